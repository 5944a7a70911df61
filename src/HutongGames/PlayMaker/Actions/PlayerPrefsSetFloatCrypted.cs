/*
 * Encrypts each paired float through NVPCrypter and stores the text as a PlayerPrefs string under
 * its key, in the form the float get action decrypts. The action then finishes in the same frame.
 */
using UnityEngine;

/* Encryption obfustication only, not an indicator of real security!!! */

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("PlayerPrefs")]
	[Tooltip("Sets the value of the preference identified by key.")]
	public class PlayerPrefsSetFloatCrypted : FsmStateAction
	{
        [Tooltip("Case sensitive key.")]
        [CompoundArray("Count", "Key", "Value")]
        public FsmString[] keys;
        public FsmFloat[] values;

		public override void Reset()
		{
            keys = new FsmString[1];
            values = new FsmFloat[1];
		}

		public override void OnEnter()
		{
            for (int i = 0; i < keys.Length; i++)
            {
                // Entries are paired by index. A None value is stored as the encrypted form of 0.
                if (!keys[i].IsNone || !keys[i].Value.Equals(string.Empty))
                {
                    PlayerPrefs.SetString(keys[i].Value, values[i].IsNone ? NVPCrypter.EncryptFloat(0f) : 
                        NVPCrypter.EncryptFloat(values[i].Value));
                }
            }
            Finish();
		}
	}
}
