/*
 * Checks the encrypted PlayerPrefs actions and the NVPCrypter helper they store through. Setter
 * actions take parallel keys and values arrays and write each value as an encrypted string pref.
 * Getter actions take keys and variables arrays and decrypt into the variables. The Scene
 * constructor deletes all prefs first, so each test sees only what it wrote. NVPCrypterTests calls
 * the crypter directly to check round trips and the exceptions for text it did not make.
 */
using System;
using System.Security.Cryptography;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

namespace Scripts.Tests
{
	public class PlayerPrefsCryptedTests : Scene
	{
		[Fact]
		public void ValuesSetEncryptedAreReadBackByTheCryptedGetters()
		{
			var setInt = Action<PlayerPrefsSetIntEncrypted>();
			setInt.keys = new FsmString[] { "coins" };
			setInt.values = new FsmInt[] { 42 };
			var setFloat = Action<PlayerPrefsSetFloatCrypted>();
			setFloat.keys = new FsmString[] { "speed" };
			setFloat.values = new FsmFloat[] { 1.5f };
			var setString = Action<PlayerPrefsSetStringEncrypted>();
			setString.keys = new FsmString[] { "player" };
			setString.values = new FsmString[] { "Ann" };
			var getInt = Action<PlayerPrefsGetIntCrypted>();
			getInt.keys = new FsmString[] { "coins" };
			getInt.variables = new FsmInt[] { 0 };
			var getFloat = Action<PlayerPrefsGetFloatCrypted>();
			getFloat.keys = new FsmString[] { "speed" };
			getFloat.variables = new FsmFloat[] { 0f };
			var getString = Action<PlayerPrefsGetStringCrypted>();
			getString.keys = new FsmString[] { "player" };
			getString.variables = new FsmString[] { "" };

			// Every write is in the first state and every read in the second, so the getters read
			// values that are already stored.
			RunStates(new GameObject(), new FsmStateAction[] { setInt, setFloat, setString },
				new FsmStateAction[] { getInt, getFloat, getString });

			Assert.Equal(42, getInt.variables[0].Value);
			Assert.Equal(1.5f, getFloat.variables[0].Value);
			Assert.Equal("Ann", getString.variables[0].Value);
			// The raw pref under "coins" must differ from the plain number, which shows it was
			// stored encrypted.
			Assert.NotEqual("42", PlayerPrefs.GetString("coins"));
		}

		[Fact]
		public void ANoneKeyIsSkippedAndAnEmptyOneIsStoredUnderTheEmptyName()
		{
			var set = Action<PlayerPrefsSetIntEncrypted>();
			// The None key skips its pair, so 5 is never written. The empty string is a real key
			// name and stores 7.
			set.keys = new FsmString[] { new FsmString { IsNone = true }, "" };
			set.values = new FsmInt[] { 5, 7 };

			RunStates(new GameObject(), new FsmStateAction[] { set });

			// Decrypts the stored string directly rather than through a getter action.
			Assert.Equal(7, NVPCrypter.DecryptInt(PlayerPrefs.GetString("")));
		}

		[Fact]
		public void AMissingKeyKeepsTheVariableAndGivesANoneVariableItsDefault()
		{
			var getInt = Action<PlayerPrefsGetIntCrypted>();
			// Neither key exists. The plain variable keeps its 9, while the None variable is set
			// to its default 0 even though it held 9.
			getInt.keys = new FsmString[] { "nothing", "nothing" };
			getInt.variables = new FsmInt[] { 9, new FsmInt { Value = 9, IsNone = true } };
			var getString = Action<PlayerPrefsGetStringCrypted>();
			getString.keys = new FsmString[] { "nothing" };
			getString.variables = new FsmString[] { "kept" };

			RunStates(new GameObject(), new FsmStateAction[] { getInt, getString });

			Assert.Equal(9, getInt.variables[0].Value);
			Assert.Equal(0, getInt.variables[1].Value);
			Assert.Equal("kept", getString.variables[0].Value);
		}

		[Fact]
		public void ANoneValueIsStoredAsZeroOrAsTheTextError()
		{
			var setFloat = Action<PlayerPrefsSetFloatCrypted>();
			setFloat.keys = new FsmString[] { "f" };
			// Values marked None are stored as a fallback whatever their Value holds: 0 for the
			// float and the text "error" for the string.
			setFloat.values = new FsmFloat[] { new FsmFloat { Value = 3f, IsNone = true } };
			var setString = Action<PlayerPrefsSetStringEncrypted>();
			setString.keys = new FsmString[] { "s" };
			setString.values = new FsmString[] { new FsmString { Value = "x", IsNone = true } };

			RunStates(new GameObject(), new FsmStateAction[] { setFloat, setString });

			Assert.Equal(0f, NVPCrypter.DecryptFloat(PlayerPrefs.GetString("f")));
			Assert.Equal("error", NVPCrypter.DecryptString(PlayerPrefs.GetString("s")));
		}

		[Fact]
		public void AStoredValueThatWasNotEncryptedThrows()
		{
			// A plain "42" sits where an encrypted value is expected, so decrypting it must fail.
			PlayerPrefs.SetString("coins", "42");
			var getInt = Action<PlayerPrefsGetIntCrypted>();
			getInt.keys = new FsmString[] { "coins" };
			getInt.variables = new FsmInt[] { 0 };
			// The FSM is built by hand and started inside the assertion, so the exception comes
			// out there.
			var fsm = new GameObject().AddComponent<PlayMakerFSM>();
			fsm.Fsm.AddState("Get", getInt);

			Assert.ThrowsAny<Exception>(() => fsm.Fsm.Start());
		}
	}

	/// <summary>
	/// Calls NVPCrypter directly, without the Scene setup.
	/// </summary>
	public class NVPCrypterTests
	{
		[Fact]
		public void StringsIntsAndFloatsRoundTrip()
		{
			string secret = NVPCrypter.EncryptString("hello");

			Assert.NotEqual("hello", secret);
			// EncryptString and EncryptMessage give the same text for the same input, so the
			// output is repeatable.
			Assert.Equal(secret, NVPCrypter.EncryptMessage("hello"));
			Assert.Equal("hello", NVPCrypter.DecryptString(secret));
			Assert.Equal(-17, NVPCrypter.DecryptInt(NVPCrypter.EncryptInt(-17)));
			Assert.Equal(0.25f, NVPCrypter.DecryptFloat(NVPCrypter.EncryptFloat(0.25f)));
			// A very small float checks that the float encoding keeps precision through the round
			// trip.
			Assert.Equal(0.00001f, NVPCrypter.DecryptFloat(NVPCrypter.EncryptFloat(0.00001f)));
		}

		[Fact]
		public void TextThatEncryptMessageDidNotMakeThrows()
		{
			// Three failures: text that is not Base64 fails to parse, Base64 that EncryptMessage
			// did not produce fails decryption, and an encrypted non-number fails the integer
			// parse.
			Assert.Throws<FormatException>(() => NVPCrypter.DecryptMessage("not base64!"));
			Assert.ThrowsAny<CryptographicException>(() => NVPCrypter.DecryptMessage(Convert.ToBase64String(new byte[16])));
			Assert.Throws<FormatException>(() => NVPCrypter.DecryptInt(NVPCrypter.EncryptString("ten")));
		}
	}
}
