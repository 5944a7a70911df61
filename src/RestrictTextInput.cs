/*
 * ConvertInput keeps only ASCII letters, digits and spaces, so "a-b c!" becomes "ab c".
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class RestrictTextInput : MonoBehaviour {

	public string textInput;
	public string correctedOutput;

	void Start () {
		
	}
	

	void Update () {
		
	}


	public void ConvertInput(){

		correctedOutput = Regex.Replace(textInput, "[^a-zA-Z0-9 ]", string.Empty);

	}


}
