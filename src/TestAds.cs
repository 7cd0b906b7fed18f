/*
 * Test screen that waits for two asynchronous loads, ad data through GBNHZinit and a cloud sheet
 * through LANRIDORCloud, and appends a status line for each to charText. The ad listener is added
 * in OnEnable and removed in OnDisable, while the cloud listener is added once in Start. The
 * loading panel shown in OnEnable stays up until a callback hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TestAds : MonoBehaviour 
{
	[System.Serializable]
	public class CharInfo
	{
		public string name;
		public int age;
		public float health;
	}


	[SerializeField]
	private GameObject loadingPanel;
	[SerializeField]
	private Text charText;
	[SerializeField]
	private string bookId;

	private bool adsLoaded;
	private bool balanceLoaded;
	// Use this for initialization
	void Start () 
	{
		charText.text = "Загрузка данных..\n";
		LANRIDORCloud.AddOnLoadListener(OnLoad);
	}

	void OnEnable()
	{
		loadingPanel.SetActive(true);

		//Подписка на событие
		GBNHZinit.AddOnLoadListener(OnAdsLoad); 
	}
	void OnDisable()
	{
		GBNHZinit.RemoveOnLoadListener(OnAdsLoad);
	}
	void OnAdsLoad(bool ok)
	{
		charText.text += (ok == true) ? "Загружены данные по Crosspromo и Youtube\n" : "Не загружены данные по Crosspromo и Youtube\n";
		adsLoaded = true;
		loadingPanel.SetActive(false);
	}
	void OnLoad(string id, bool success)
	{

		// Callbacks for other book ids are ignored; only the configured bookId has its characters
		// sheet read into CharInfo rows.
		if (id == bookId)
		{
			var data = LANRIDORCloud.ReadSheet<CharInfo>(bookId, "characters");
			if (data != null)
			{
				charText.text += (success == false) ? "<color=red>Облако недоступно</color>\nЗагружены данные из <b>файла</b>\n" : "Облако доступно\nЗагружены данные из <b>облака</b>\n";
				for (int i = 0; i < data.Length; i++)
				{
					charText.text += i + " - " + data[i].name + " (" + data[i].age + ") <color=red>" + data[i].health + "</color>\n";
				}
			}
			else
			{
				charText.text += (success == false) ? "<color=red>Облако недоступно</color>\nДанных в файле нет\n" : "Облако доступно\nДанных нет\n";
			}
			balanceLoaded = true;
			// If the ad callback came first, the panel is hidden here; OnAdsLoad hides it on its
			// own regardless of the sheet.
			if (adsLoaded)
				loadingPanel.SetActive(false);
		}
		
	}
		

	public void Restart()
	{
		loadingPanel.SetActive(true);
		SceneManager.LoadScene(0);
	}

	public void Reward()
	{
		charText.text ="Reward" + "\n";
	}


}
