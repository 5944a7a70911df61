/*
 * Encrypts each paired string through NVPCrypter and stores the text in PlayerPrefs under its key,
 * in the form the string get action decrypts. The action then finishes in the same frame.
 */
using UnityEngine;

/* Encryption obfustication only, not an indicator of real security!!! */

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("PlayerPrefs")]
	[Tooltip("Sets the value of the preference identified by key.")]
	public class PlayerPrefsSetStringEncrypted : FsmStateAction
	{
        [Tooltip("Case sensitive key.")]
        [CompoundArray("Count", "Key", "Value")]
        public FsmString[] keys;
        public FsmString[] values;

		public override void Reset()
		{
            keys = new FsmString[1];
            values = new FsmString[1];
		}

		public override void OnEnter()
		{
            for (int i = 0; i < keys.Length; i++)
            {
                // Entries are paired by index. A None value is stored as the encrypted form of
                // "error".
                if (!keys[i].IsNone || !keys[i].Value.Equals(string.Empty))
                {
                    PlayerPrefs.SetString(keys[i].Value, values[i].IsNone ? NVPCrypter.EncryptString("error") : NVPCrypter.EncryptString(values[i].Value));
                }
            }
            Finish();
		}
	}
}
