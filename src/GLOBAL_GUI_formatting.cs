/*
 * Standalone formatting helpers for GUI input and display; they share no state.
 */
using UnityEngine;

[System.Serializable]
public partial class GLOBAL_GUI : MonoBehaviour {
	public static float roundDecimal2(float number) {
		return Mathf.Round(number * 100f) / 100f;
	}

	public virtual string floatOnlyTextField(string inputString) {
		string strippedString = "";
		bool decimalMark = false;
		for(int c = 0; c < inputString.Length; c++) {
			string checkString = inputString.Substring(c,1);
			int digit;
			// Keeps each digit and only the first dot; later dots, signs and letters are dropped,
			// so "1.2.3a" becomes "1.23".
			if((int.TryParse(checkString,out digit) || (checkString == "." && !decimalMark))) {
				if(checkString == ".") decimalMark = true;
				strippedString = strippedString + checkString;
			}
		}
		return strippedString;
	}

	public virtual string getTimeString (float t) {
		// Example: 3725 seconds gives 1 hour, 125 / 60 = 2 minutes and 5 seconds, so "01:02:05".
		int hours = (int)(t/3600);
		int min = (int)((t%3600)/60);
		int sec = (int)(t%60);
		return hours.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00");
	}
	
	public virtual void Main () {}
}
