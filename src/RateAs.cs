/*
 * Drives a five-star rating panel. RateAsButton(n) lights the first n stars, dims the rest and
 * then sends feedback. Ratings below 4 open a mail draft to a support address picked by company
 * name, and ratings of 4 or 5 open this app's store page. One company name always gets the Amazon
 * app-store page instead. Disabling the panel resets all stars to off.
 */
using UnityEngine;

public class RateAs : MonoBehaviour
{
	void OnDisable()
	{
		// Both star arrays need at least 5 entries, because these loops and the ones in
		// RateAsButton assume five stars.
		for(int i=0; i<5; i++)
		{
			starsOn[i].SetActive(false);
			starsOff[i].SetActive(true);
		}
	}
	
	public GameObject[] starsOn;
	public GameObject[] starsOff;
	string email = "support@lanridor.example";

	void Awake()
	{
		email = GetEmail();
	}

	string GetEmail()
	{
		string result = Application.companyName;
		// The name is lowercased, trimmed and stripped of spaces before matching, unlike BtnUrl's
		// case-sensitive match. An unlisted name yields an empty address.
		result = result.ToLower ().Trim ().Replace (" ", string.Empty);
		switch (result) {
			case "dorsatix":
				result = "support@dorsatix.example";
				break;
			case "talnedex":
				result = "support@talnedex.example";
				break;
			case "talnelor":
				result = "support@talnelor.example";
				break;
			case "dalbevex":
				result = "support@dalbevex.example";
				break;
			case "fensazo":
				result = "support@fensazo.example";
				break;
			case "zendevex":
				result = "support@zendevex.example";
				break;
			case "briberio":
				result = "support@briberio.example";
				break;
			case "lanridor":
				result = "support@lanridor.example";
				break;
			case "norrotec":
				result = "support@norrotec.example";
				break;
			case "fenvivo":
				result = "support@fenvivo.example";
				break;
			case "valdatix":
				result = "support@valdatix.example";
				break;
			case "galnonor":
				result = "support@galnonor.example";
				break;

			case "torsavia":
				result = "support@torsavia.example";
				break;
			case "branotor":
				result = "support@branotor.example";
				break;
			case "ixsaro":
				result = "support@ixsaro.example";
				break;
			case "melleto":
				result = "support@melleto.example";
				break;
			case "calrolor":
				result = "support@calrolor.example";
				break;
			case "galravo":
				result = "support@galravo.example";
				break;
			case "branonex":
				result = "support@branonex.example";
				break;
			default:
				result = string.Empty;
				break;
		}
		return result;
	}

	public void RateAsButton(int n)
	{
		// For n = 3, stars 0 to 2 turn on and stars 3 to 4 turn off, and a mail draft whose body
		// ends in 3 is opened.
		for(int i=0; i<n; i++)
		{
			starsOn[i].SetActive(true);
			starsOff[i].SetActive(false);
		}
		for(int i=n; i<5; i++)
		{
			starsOn[i].SetActive(false);
			starsOff[i].SetActive(true);
		}
		if (Application.companyName != "ValnoNix" &&
		    Application.companyName != "ValnoNix") {
			if (n < 4) {
				Application.OpenURL ("mailto:" + GetEmail () + "?subject=" + Application.productName + "&body=I rate this game at " + n.ToString ());
			} else {
				Application.OpenURL ("market://details?id=" + Application.bundleIdentifier);
			}
		} else {
			Application.OpenURL ("http://www.amazon.com/gp/mas/dl/android?p=" + Application.bundleIdentifier);
		}
	}
}
