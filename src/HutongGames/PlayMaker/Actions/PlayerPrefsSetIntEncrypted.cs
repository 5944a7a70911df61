/*
 * Encrypts each paired int through NVPCrypter and stores the text as a PlayerPrefs string under
 * its key, in the form the int get action decrypts. The action then finishes in the same frame.
 */
using UnityEngine;

/* Encryption obfustication only, not an indicator of real security!!! */

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("PlayerPrefs")]
	[Tooltip("Sets the value of the preference identified by key.")]
	public class PlayerPrefsSetIntEncrypted : FsmStateAction
	{
        [Tooltip("Case sensitive key.")]
        [CompoundArray("Count", "Key", "Value")]
        public FsmString[] keys;
        public FsmInt[] values;

		public override void Reset()
		{
            keys = new FsmString[1];
            values = new FsmInt[1];
		}

		public override void OnEnter()
		{
            for (int i = 0; i < keys.Length; i++)
            {
                // Entries are paired by index. A None value is stored as the encrypted form of 0.
                if (!keys[i].IsNone || !keys[i].Value.Equals(string.Empty))
                {
                    PlayerPrefs.SetString(keys[i].Value, values[i].IsNone ? NVPCrypter.EncryptInt(0) :
                        NVPCrypter.EncryptInt(values[i].Value));
                }
            }
            Finish();
		}
	}
}
