/*
 * Reads each listed key from PlayerPrefs as a string, decrypts it through NVPCrypter into a float,
 * and writes it into the variable at the same index. The action then finishes in the same frame.
 */
using UnityEngine;

/* Encryption obfustication only, not an indicator of real security!!! */

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("PlayerPrefs")]
	[Tooltip("Returns the value corresponding to key in the preference file if it exists.")]
	public class PlayerPrefsGetFloatCrypted : FsmStateAction
	{
        [Tooltip("Case sensitive key.")]
        [CompoundArray("Count", "Key", "Variable")]
        public FsmString[] keys;
        [UIHint(UIHint.Variable)]
        public FsmFloat[] variables;

		public override void Reset()
		{
            keys = new FsmString[1];
            variables = new FsmFloat[1];
		}

		public override void OnEnter()
		{
            for(int i = 0; i < keys.Length; i++)
            {
                // An entry is read when its key is not None or its text is not empty.
                if(!keys[i].IsNone || !keys[i].Value.Equals(string.Empty))
                {
                    string check = PlayerPrefs.GetString(keys[i].Value);

                    // PlayerPrefs.GetString returns an empty string for a missing key. In that
                    // case the variable keeps its current value, or is set to 0 when it is None.
                    if (check == string.Empty)
                    {
                        variables[i].Value = variables[i].IsNone ? 0f : variables[i].Value;
                    }

                    else
                    {
                        variables[i].Value = NVPCrypter.DecryptFloat(PlayerPrefs.GetString(keys[i].Value));
                    }
                }
            }
            Finish();
		}
	}
}
