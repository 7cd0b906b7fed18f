/*
 * Opens external pages from UI buttons and picks the destination by the application's company
 * name. OpenPolicy opens a privacy-policy address supplied by GBNHZinit, and falls back to a
 * hard-coded per-company address when that value is too short. OpenGameURL opens either this app's
 * own store page or a developer catalogue page, depending on isMoreGames. Company names are
 * matched case-sensitively after spaces are removed, so a name that is not listed gets no fallback
 * address or no page.
 */
using UnityEngine;

public class BtnUrl : MonoBehaviour
{
	/// <summary>
	/// Set in the inspector: when true, OpenGameURL opens a developer catalogue instead of this
	/// app's store page.
	/// </summary>
	public bool isMoreGames;
	
	public void OpenPolicy()
	{
		// A value from GBNHZinit with 10 or more characters is used as-is, so a supplied policy
		// address always takes precedence over the table below.
		string openUrl = GBNHZinit.GetUrlPolicy();
		// A value under 10 characters is treated as unusable and replaced from the table. If the
		// company name matches no case, the short value is still opened unchanged.
		if (openUrl.Length < 10)
		{
			// Spaces are stripped but case is kept, so the company name must match a case label
			// letter for letter, apart from spaces.
			switch (Application.companyName.Replace(" ", string.Empty))
			{
				case "DorsaTix":
					openUrl = "https://privacy.example/dorsatix/privacy-policy";
					break;
				case "TalneDex":
					openUrl = "http://privacy.example/talnedex/privacy-policy";
					break;
				case "LANRIDOR":
					openUrl = "http://privacy.example/lanridor/privacy-policy";
					break;
				case "DalbeVex":
					openUrl = "http://privacy.example/dalbevex/privacy-policy";
					break;
				case "TalneLor":
					openUrl = "http://privacy.example/talnelor/privacy-policy";
					break;
				case "FensaZo":
					openUrl = "http://privacy.example/fensazo/privacy-policy";
					break;
				case "BribeRio":
					openUrl = "https://privacy.example/briberio/privacy-policy";
					break;

				case "ZendeVex":
					openUrl = "https://privacy.example/zendevex/privacy-policy";
					break;

				case "NorroTec":
					openUrl = "https://privacy.example/norrotec/privacy-policy";
					break;

				case "FenviVo":
					openUrl = "https://privacy.example/fenvivo/privacy-policy";
					break;

				case "ValdaTix":
					openUrl = "https://privacy.example/valdatix/privacy-policy";
					break;

				case "GalnoNor":
					openUrl = "https://privacy.example/galnonor/privacy-policy";
					break;
				case "TorsaVia":
					openUrl = "https://privacy.example/torsavia/privacy-policy";
					break;
				case "BranoTor":
					openUrl = "https://privacy.example/branotor/privacy-policy";
					break;
				case "MelleTo":
					openUrl = "https://privacy.example/melleto/privacy-policy";
					break;
				case "IxsaRo":
					openUrl = "https://privacy.example/ixsaro/privacy-policy";
					break;
				case "ValreZa":
					openUrl = "https://privacy.example/valreza/privacy-policy";
					break;
				case "CalroLor":
					openUrl = "https://privacy.example/calrolor/privacy-policy";
					break;
				case "TorroVik":
					openUrl = "https://privacy.example/torrovik/privacy-policy";
					break;
				case "CalmeVex":
					openUrl = "https://privacy.example/calmevex/privacy-policy";
					break;
				case "EvveNor":
					openUrl = "https://privacy.example/evvenor/privacy-policy";
					break;
				case "QuasaTo":
					openUrl = "https://privacy.example/quasato/privacy-policy";
					break;
				case "MelveVan":
					openUrl = "https://privacy.example/melvevan/privacy-policy";
					break;
				case "LannoVex":
					openUrl = "https://privacy.example/lannovex/privacy-policy";
					break;
				case "BranoNex":
					openUrl = "https://privacy.example/branonex/privacy-policy";
					break;
				case "DraleVan":
					openUrl = "https://privacy.example/dralevan/privacy-policy";
					break;
			}
		}
		// This runs on every path, including an unmatched name, so whatever string GetUrlPolicy
		// returned may be passed to the platform.
		Application.OpenURL(openUrl);
	}
	
	public void OpenGameURL()
	{
		// Opens the app's own page. The market scheme hands the bundle identifier to the device's
		// store app, while one specific company name is sent to the Amazon app-store page for the
		// same identifier. This comparison uses the raw company name, without the space stripping
		// used elsewhere.
		if (!isMoreGames)
		{
			if (Application.companyName != "ValnoNix" &&
			    Application.companyName != "ValnoNix")
			{
				Application.OpenURL ("market://details?id=" + Application.bundleIdentifier);
			} else
			{
				Application.OpenURL ("http://www.amazon.com/gp/mas/dl/android?p=" + Application.bundleIdentifier);
					
			}
		} else
		{
			// Opens a catalogue page chosen per company name. An unlisted name opens nothing,
			// because there is no default case.
			switch (Application.companyName.Replace (" ", string.Empty))
			{
				case "ValnoNix":
					Application.OpenURL ("http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Amazing%203D%20Games&node=2350149011");
					break;
				case "FensaZo":
					Application.OpenURL ("https://play.google.com/store/apps/developer?id=FensaZo");
					break;
				case "TalneDex":
					Application.OpenURL ("https://play.google.com/store/apps/developer?id=TalneDex");
					break;
				case "DalbeVex":
					Application.OpenURL ("https://play.google.com/store/apps/developer?id=Trigger%20Team");
					break;
				case "LANRIDOR":
					Application.OpenURL ("https://play.google.com/store/apps/developer?id=LANRIDOR,+Llc");
					break;
				case "DorsaTix":
					Application.OpenURL ("https://play.google.com/store/apps/developer?id=DorsaTix");
					break;
				case "TalneLor":
					Application.OpenURL ("https://play.google.com/store/apps/developer?id=TalneLor");
					break;
				case "ZendeVex":
					Application.OpenURL ("https://play.google.com/store/apps/developer?id=ZendeVex");
					break;
				case "BribeRio":
				// A fall-through label: this company name reuses the catalogue page of the case
				// above it.
				case "ValdaBex":
					Application.OpenURL ("https://play.google.com/store/apps/developer?id=BribeRio");
					break;
				case "NorroTec":
					Application.OpenURL("https://play.google.com/store/apps/developer?id=NorroTec");
					break;
				case "ValdaTix":
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Cartoon+World+Games");
					break;
				case "FenviVo":
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Big%20Mad%20Games");
					break;
				case "GalnoNor":
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Pixel%20Island");
					break;
				case "TorsaVia":
					Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
					break;
				case "BranoTor":
					Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_OTHER_DEVELOPER_ID");
					break;
				case "IxdaLix":
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Fair+Casino+Games");
					break;
				case "IxsaRo":
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Wild%20Animals%20Life");
					break;
				case "CalroLor":
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Go%20Reality");
					break;
				case "MelleTo":
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Life%20Sim%20Games");
					break;
				case "TorroVik":
					Application.OpenURL("https://play.google.com/store/apps/developer?id=TorroVik");
					break;
				case "BranoNex":
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Power+Gaming");
					break;
			}
		}
	}
}
