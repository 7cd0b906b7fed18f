using UnityEngine;
using UnityEngine.UI;



public class GameManager : MonoBehaviour 
{
	// Игровые параметры
	[Header ("Игровые параметры")]
	public int ScoresOnCurrentLevel; // сколько очков набрано на уровне

	// GUI
	[Header ("GUI")]
	public GameObject PopupPause; // Pause сообщение
	public GameObject PopupWin; // Win сообщение
	public GameObject PopupLose; // Lose сообщение
	public GameObject PopupShop;
	public GameObject[] StarsEnabled; 
	public GameObject[] StarsDisabled;
	public Text TextScores;
	public Text money;
	public int moneyI;
	public bool isLose;
	public bool isFall;
	public bool isRestart;
	public bool isMenu;
	public bool isGame0Load;
	public bool isMainMenu;
	public bool isAds;
	public float timer;
	//Главная камера
	[Header ("Главная камера")]
	public Camera CameraMain;
	public AudioListener CameraAudioListener;
	public void OpenGameURL(string sURL)
	{
		#if UNITY_EDITOR
		Application.OpenURL(sURL);
		#else
		Application.OpenURL(sURL);
		#endif
	}
	void Start()
	{
		Debug.Log("LEVLELLL" + PlayerPrefs.GetInt("levelCurrent").ToString());
	}
		
	public void ChangeFarCamera()
	{
		CameraMain.far = 10000;
	}
	public void ButtonRestart()
	{
		PopupLose.SetActive(false);
		if (PlayerPrefs.GetInt ("levelCurrent") == 4) 
		{
			Application.LoadLevel("Game 3");
		}
		if (PlayerPrefs.GetInt ("levelCurrent") == 1) 
		{
			LoadGameLevel ();
		} 
		else if (PlayerPrefs.GetInt ("Sputnik") == 0) 
		{
			Debug.Log ("ButtonRestartSputnik0");
			Time.timeScale = 1f;
			Application.LoadLevel ("Game " + (PlayerPrefs.GetInt ("levelCurrent") - 1));

		} 
		else if (PlayerPrefs.GetInt ("Sputnik") == 1) 
			{
				if (PlayerPrefs.GetInt ("levelCurrent") == 3) 
				{
					Time.timeScale = 1f;
					Application.LoadLevel ("Game 2.1");
				} 
				else if (PlayerPrefs.GetInt ("levelCurrent") == 5) 
				{
					Time.timeScale = 1f;
					Application.LoadLevel ("Game 4.1");
				} 
				else 
				{
					Time.timeScale = 1f;
					Application.LoadLevel ("Game " + (PlayerPrefs.GetInt ("levelCurrent") - 1));
				}
			}

	}
	static void LoadGameLevel()
	{
		if (PlayerPrefs.GetInt("Mars")==1) 
		{
			Application.LoadLevel ("Game 0mars");
		} 
		else if (PlayerPrefs.GetInt ("Moon")==1) 
		{
			Application.LoadLevel ("Game 0moon");
		} 
		else if (PlayerPrefs.GetInt ("Earth")==1) 
		{
			Application.LoadLevel ("Game 0_2");
		} 
		else 
			Application.LoadLevel ("Game 0");
	}
	public void ButtonNextLevel()
	{
		Debug.Log ("<color=yellow><b>Уровень " + (PlayerPrefs.GetInt ("levelCurrent") + 1) + " загружен</b></color>");
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt ("levelCurrent") < PlayerPrefs.GetInt ("levelMax")) 
		{
			PlayerPrefs.SetInt ("levelCurrent", PlayerPrefs.GetInt ("levelCurrent") + 1);
		}
		Application.LoadLevel ("Game");
	}
	public void Game0Load()
	{
		isGame0Load = true;
	}
	public void Game1Load()
	{
		LANRIDORFlurry.Instance.pSetEventStr ("Start Level 1");
		Time.timeScale = 1f;
		Application.LoadLevel ("Game 1");
		if (PlayerPrefs.GetInt ("levelCurrent") < PlayerPrefs.GetInt ("levelMax")) 
		{
			PlayerPrefs.SetInt ("levelCurrent", PlayerPrefs.GetInt ("levelCurrent") + 1);
		}
	}
	public void Game2Load()
	{
		LANRIDORFlurry.Instance.pSetEventStr ("Start Level 2");
		Time.timeScale = 1f;
		if (PlayerPrefs.GetInt ("Sputnik") == 0) 
		{
			Application.LoadLevel ("Game 2");
		} 
		else 
		{
			Application.LoadLevel ("Game 2.1");
		}
		if (PlayerPrefs.GetInt ("levelCurrent") < PlayerPrefs.GetInt ("levelMax")) 
		{
			PlayerPrefs.SetInt ("levelCurrent", PlayerPrefs.GetInt ("levelCurrent") + 1);
		}
	}
	public void Game3Load()
	{
		Time.timeScale = 1f;
		LANRIDORFlurry.Instance.pSetEventStr ("Start Level 3");
		Application.LoadLevel ("Game 3");
		if (PlayerPrefs.GetInt ("levelCurrent") < PlayerPrefs.GetInt ("levelMax")) 
		{
			PlayerPrefs.SetInt ("levelCurrent", PlayerPrefs.GetInt ("levelCurrent") + 1);
		}
	}
	public void Game4Load()
	{
		Time.timeScale = 1f;
		LANRIDORFlurry.Instance.pSetEventStr ("Start Level 4");
		if (PlayerPrefs.GetInt ("RocketNumber") == 4) 
		{
			Application.LoadLevel ("Game 4.1");
		} 
		else 
		{
			Application.LoadLevel ("Game 4");
		}
		if (PlayerPrefs.GetInt ("levelCurrent") < PlayerPrefs.GetInt ("levelMax")) 
		{
			PlayerPrefs.SetInt ("levelCurrent", PlayerPrefs.GetInt ("levelCurrent") + 1);
		}
	}
	public void SoundPlay(string s)
	{
		GameObject.Find (s).GetComponent<AudioSource> ().Play ();
	}			
	public void ButtonMainMenu()
	{
		isMainMenu = true;

	}
	public void ButtonPause(bool pauseOn)
	{
		if (pauseOn) 
		{
			Time.timeScale = 0;
			PopupPause.SetActive (true);
			GameObject.Find ("LANRIDORFlurry").GetComponent<LANRIDORFlurry> ().pSetEventStr ("Pause");
			GBNHZshow.Instance.Show ("pause");
		} 
		else 
		{
			Time.timeScale = 1;
			PopupPause.SetActive (false);
			GameObject.Find ("LANRIDORFlurry").GetComponent<LANRIDORFlurry> ().pSetEventStr ("Tap Resume PW");
		}
	}
	public void Win()
	{
		LANRIDORFlurry.Instance.pSetEventStr ("Win Level " + PlayerPrefs.GetInt ("levelCurrent"));
		if (PlayerPrefs.GetInt ("RocketNumber") == 0) 
		{
			PlayerPrefs.SetInt ("YourMoney", PlayerPrefs.GetInt ("YourMoney") + 100);
			money.text = "+100!";
		} 
		else 
		{
			PlayerPrefs.SetInt ("YourMoney", PlayerPrefs.GetInt ("YourMoney") + 100);
			money.text = "+100!";
		}
		Debug.Log (PlayerPrefs.GetInt ("YourMoney"));
		Time.timeScale = 0;
		int stars = 0;
		PlayerPrefs.SetInt ("scores", PlayerPrefs.GetInt ("scores") + ScoresOnCurrentLevel);
		PopupWin.SetActive (true);
		ScoresOnCurrentLevel = 400;
		if (ScoresOnCurrentLevel >= 300) 
		{
			stars = 3; 
		} 
		else
		if (ScoresOnCurrentLevel >= 200) 
		{
			stars = 2; 
		} 
		else 
		{
			stars = 1;
		}
	
		for (int i = 0; i < stars; i++) 
		{
			StarsEnabled[i].SetActive (true);
			StarsDisabled[i].SetActive (false);
		}
		for (int i = stars; i < 3; i++) 
		{
			StarsEnabled[i].SetActive (false);
			StarsDisabled[i].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("levelStars" + PlayerPrefs.GetInt ("levelCurrent")) < stars) 
		{
			PlayerPrefs.SetInt ("levelStars" + PlayerPrefs.GetInt ("levelCurrent"), stars);
		}
			
	}

	public void Lose()
	{
		isAds = true;
		Time.timeScale = 0;
		PopupLose.SetActive (true);
		GameObject.Find ("LANRIDORFlurry").GetComponent<LANRIDORFlurry> ().pSetEventStr ("Lose Level " + PlayerPrefs.GetInt ("levelCurrent"));
	}
	void Awake()
	{
		PlayerPrefs.SetInt("levelMax", 10);

		Time.timeScale = 1;
		ScoresOnCurrentLevel = 0;
	}
	void Update()
	{
		if (isMainMenu) {
			if (isAds) {
				GBNHZshow.Instance.Show ("lose");
				isAds = false;
			} else if (!isAds) {
				timer += Time.unscaledDeltaTime;
				if (timer >= 2f) {
					Time.timeScale = 1;
					Application.LoadLevel ("Menu");
					GameObject.Find ("LANRIDORFlurry").GetComponent<LANRIDORFlurry> ().pSetEventStr ("Tap Main Menu PW");
					isMainMenu = false;
					timer = 0;
				}
			}
		}

		if (isGame0Load) {
			if (isAds) {
				GBNHZshow.Instance.Show ("lose");
				isAds = false;
			} else if (!isAds) {
				timer += Time.unscaledDeltaTime;
				if (timer >= 2f) {
					Time.timeScale = 1;
					LoadGameLevel ();
					isGame0Load = false;
					timer = 0;
				}
			}
		}
		if (Input.GetKeyDown (KeyCode.W)) 
		{
			Win ();
		}
		if (Input.GetKeyDown (KeyCode.L)) 
		{
			Lose ();
		}
		// Если нажали кнопку P, добавляем 50 очков	
		if (Input.GetKeyDown (KeyCode.P)) 
		{
			ScoresOnCurrentLevel = ScoresOnCurrentLevel + 50;
		}
		// Если нажали кнопку M, убавляем 50 очков
		if (Input.GetKeyDown (KeyCode.M)) 
		{
			ScoresOnCurrentLevel = ScoresOnCurrentLevel - 50;
		}
		TextScores.text = ScoresOnCurrentLevel.ToString();
		ftimer += Time.unscaledDeltaTime;
	}
	[Header ("Звуки")]
	float ftimer;
}
