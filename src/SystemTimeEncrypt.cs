/*
 * Keeps a trial start time in PlayerPrefs under two keys, each holding DateTime.ToBinary of that
 * time minus a different key. TrialGameStart writes both keys. IdentDates adds the keys back and
 * sets checkIntegrity to 0 when the two values agree. CompareDates restores the start time from
 * the first key and sets trialCompare by comparing the elapsed span with trialWaitHours plus
 * trialWaitMinutes.
 */
using UnityEngine;
using System;

public class SystemTimeEncrypt : MonoBehaviour {

	// current Date compare with Stored time:
	DateTime currentDate;

	DateTime oldDateDecrypt;

	public int checkIntegrity;
	public int trialWaitHours;
	public int trialCompare;

	public int simpleKey = 9804567;
	public int simpleKey2 = 1258698;


	DateTime identDate1;
	DateTime identDate2;

	long cryptLong;
	long tempLong;
	long tempLong2;

	string tempString;
	
	public int trialWaitMinutes=10;
	

	private void IdentDates() {
		cryptLong = Convert.ToInt64(PlayerPrefs.GetString("pic1"));
		
		tempLong = cryptLong+simpleKey;
		
		// 2nd date cryptlong 2
		cryptLong = Convert.ToInt64(PlayerPrefs.GetString("pic2"));
		
		tempLong2 = cryptLong+simpleKey2;
		
		// Equal values give 0, and a mismatch gives -1 or 1.
		checkIntegrity= tempLong.CompareTo(tempLong2);
		Debug.Log("integrityCheck:"+checkIntegrity);
		
	}
	private void CompareDates(){
		currentDate= DateTime.Now;
		Debug.Log("Current date: "+currentDate);
		
		cryptLong = Convert.ToInt64(PlayerPrefs.GetString("pic1"));
			
		tempLong = cryptLong+simpleKey;
		
		oldDateDecrypt = DateTime.FromBinary(tempLong);
		Debug.Log("decrypted oldDate: "+oldDateDecrypt);

		TimeSpan difference = currentDate - oldDateDecrypt;
		Debug.Log ("Difference: "+difference);

		// With trialWaitHours 0 and trialWaitMinutes 10, the wait is 00:10:00.
		TimeSpan trialWaitTime = new TimeSpan(trialWaitHours, trialWaitMinutes, 0);
		Debug.Log ("TrialSpan: "+trialWaitTime);
		
		// The result is 1 when more time than the wait has passed, 0 when exactly the wait has
		// passed, and -1 when less has passed.
		trialCompare = TimeSpan.Compare(difference,trialWaitTime);
		
		Debug.Log("trial compare: "+trialCompare);

	}
	
	private void TrialGameStart() {
		
		currentDate= DateTime.Now;
		Debug.Log("Trial Current date: "+currentDate);

		// writing crypt date
		tempLong = currentDate.ToBinary();
		Debug.Log("temp long: "+tempLong);
		cryptLong = tempLong-simpleKey;
		Debug.Log("Encrypt long: "+cryptLong);
		tempString = cryptLong.ToString();
		Debug.Log("Encrypt string: "+tempString);
		
		PlayerPrefs.SetString("pic1", tempString);
		
		cryptLong = tempLong-simpleKey2;
		Debug.Log("Encrypt long2: "+cryptLong);
		tempString = cryptLong.ToString();
		Debug.Log("Encrypt string2: "+tempString);

		PlayerPrefs.SetString("pic2", tempString);

	}
	
}
