using UnityEngine;
using UnityEngine.UI;


public class MenuManager : MonoBehaviour 
{
	#region 
	public void OpenGameURL(string sURL)
	{
		#if UNITY_EDITOR
		Application.OpenURL(sURL);
		#else
		Application.OpenURL(sURL);
		#endif
	}
	public void btnQuit()
	{
		Application.Quit();
		#if UNITY_EDITOR
		UnityEditor.EditorApplication.isPlaying = false;
		#endif
	}
	#endregion
	// GUI
	[Header ("GUI")]
	public GameObject PopupMainMenu; // Основное окно
	public GameObject PopupLevels; // Окно со списком уровней
	public GameObject PopupOptions; // Окно Options
	public GameObject TextLoading;
	public GameObject TextLoadingLevel;
	public GameObject windowLoading;

	// Элемент Button со спрайтом Sound Вкл./Выкл.
	[Header ("Кнопка Звук Вкл/Выкл")]
	public Image ImageSoundButton; 
	public Sprite SoundEnabled;
	public Sprite SoundDisabled;

	// Область Panel для кнопок-уровней	
	[Header ("Кнопки выбора уровня")]
	public GameObject PanelLevels; 

	// Префаб кнопки-уровня		
	public GameObject LevelButton; 	

	//Уровни			
	public LevelButton[] LevelButtons; 

	public GameObject Next;
	public GameObject Previus;
	public GameObject[] LevelCont;
	public int LevelContInt;

	public GameObject NextPl;
	public GameObject PreviusPl;
	public GameObject[] PlanetCont;
	public int PlanetContInt;

	public GameObject EarthBuy;
	public GameObject MarsBuy;
	public GameObject MoonBuy;

	public Button EarthBtn;
	public Button MarsBtn;
	public Button MoonBtn;

	// Основное количество уровней 
	[Header ("Игровые параметры")]
	public int LevelMax = 6;

	//Главная камера
	[Header ("Главная камера")]
	public Camera CameraMain;
	public AudioListener CameraAudioListener;

	void Start()
	{
		GBNHZinit.AddOnLoadListener (OnLoad);
	}

	void OnLoad(bool ok)
	{
		windowLoading.SetActive (false);

	}
	void OnDestroy()
	{
		//Отписка от события
		GBNHZinit.RemoveOnLoadListener (OnLoad);
	}
	public void SaveNumMission(int num)
	{
		PlayerPrefs.SetInt ("NumMission", num);
	}
	public void StartGame()
	{
		if (PlayerPrefs.GetInt ("NumMission", 0) == 0) 
		{
			LoadLVL1MKS ();
		} 
		else if (PlayerPrefs.GetInt ("NumMission", 0) == 1) 
		{
			LoadLVL1Sputnik ();
		}
	}
	public void LoadLVL1MKS()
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
		
		TextLoading.SetActive (true);
		PlayerPrefs.SetInt ("levelCurrent", 1);
		PlayerPrefs.SetInt ("Sputnik", 0);
	}
	public void LoadLVL1Sputnik()
	{
		if (PlayerPrefs.GetInt ("RocketNumber4") == 1) 
		{
			if (PlayerPrefs.GetInt ("Mars")==1) 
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
			TextLoading.SetActive (true);
			PlayerPrefs.SetInt ("levelCurrent", 1);
			PlayerPrefs.SetInt ("Sputnik", 1);
		}
	}
	public void Earth()
	{
		PlayerPrefs.SetInt ("Moon", 0);
		PlayerPrefs.SetInt ("Mars", 0);
		PlayerPrefs.SetInt ("Earth", 0);
	}
	public void Earth2()
	{
		PlayerPrefs.SetInt ("Moon", 0);
		PlayerPrefs.SetInt ("Mars", 0);
		PlayerPrefs.SetInt ("Earth", 1);
	}
	public void Mars()
	{
		PlayerPrefs.SetInt ("Moon", 0);
		PlayerPrefs.SetInt ("Mars", 1);
		PlayerPrefs.SetInt ("Earth", 0);
	}
	public void Moon()
	{
		PlayerPrefs.SetInt ("Moon", 1);
		PlayerPrefs.SetInt ("Mars", 0);
		PlayerPrefs.SetInt ("Earth", 0);
	}
	public void NextLVL()
	{
		if (LevelContInt <= LevelCont.Length-2) 
		{
			LevelContInt++;
			LevelCont [LevelContInt].SetActive (true);
			LevelCont [LevelContInt - 1].SetActive (false);		
		}
	}
	public void PreviusLVL()
	{
		if (LevelContInt >= 1) 
		{
			LevelContInt--;
			LevelCont [LevelContInt].SetActive (true);
			LevelCont [LevelContInt + 1].SetActive (false);
		}
	}
	public void NextPlanet()
	{
		if (PlanetContInt <= PlanetCont.Length - 2) 
		{
			PlanetContInt++;
			PlanetCont [PlanetContInt].SetActive (true);
			PlanetCont [PlanetContInt - 1].SetActive (false);
		}
		if (PlanetContInt == 1) 
		{
			ChangePanelBuy ("EarthBuy", MoonBuy, EarthBuy, EarthBtn);
		} 
		else if (PlanetContInt == 2) 
		{
			ChangePanelBuy ("MarsBuy", EarthBuy, MarsBuy, MarsBtn);
		} 
		else if (PlanetContInt == 3) 
		{
			ChangePanelBuy ("MoonBuy", MarsBuy, MoonBuy, MoonBtn);
		}
	}
	public void PreviusPlanet()
	{
		if (PlanetContInt >= 1) 
		{
			PlanetContInt--;
			PlanetCont [PlanetContInt].SetActive (true);
			PlanetCont [PlanetContInt + 1].SetActive (false);
		}
		if (PlanetContInt == 0) 
		{
			MarsBuy.SetActive (false);
			MoonBuy.SetActive (false);
			EarthBuy.SetActive (false);
		} 
		else if (PlanetContInt == 1) 
		{
			ChangePanelBuy ("EarthBuy", MarsBuy, EarthBuy, EarthBtn);
		} 
		else if (PlanetContInt == 2) 
		{
			ChangePanelBuy ("MarsBuy", MoonBuy, MarsBuy, MarsBtn);
		} 
		else if (PlanetContInt == 3) 
		{
			ChangePanelBuy ("MoonBuy", MarsBuy, MoonBuy, MoonBtn);
		}
	}
	#region PlanetLVLs

	private void ChangePanelBuy(string idLevel, GameObject offPrevPanel, GameObject levelPanel, Button levelBuyButton)
	{
		offPrevPanel.SetActive(false);
		levelPanel.SetActive(PlayerPrefs.GetInt(idLevel) == 0);
		levelBuyButton.enabled = !(PlayerPrefs.GetInt (idLevel) == 0);

	}
	public void EarthBuying()
	{
		Buying ("EarthBuy", EarthBuy, EarthBtn, 5000);
	}

	public void MarsBuying()
	{
		Buying("MarsBuy", MarsBuy, MarsBtn, 5000);
	}

	public void MoonBuying()
	{
		Buying("MoonBuy", MoonBuy, MoonBtn, 12000);
	}

	private void Buying(string idPurchase, GameObject offPanel, Button onButton, int cost)
	{
		if (PlayerPrefs.GetInt ("YourMoney") >= cost) 
		{
			PlayerPrefs.SetInt (idPurchase, 1);
			PlayerPrefs.SetInt ("YourMoney", PlayerPrefs.GetInt ("YourMoney") - cost);
			offPanel.SetActive(false);
			onButton.enabled = true;
			GBNHZshow.Instance.Show ("buyitem");
		}
	}
	#endregion
	// Нажатие кнопки Start	
	public void btnStart()
	{
		Time.timeScale = 1;

		// Если закрыт ВСЕ кроме первого 

		if (PlayerPrefs.GetInt("levelMax") == 1)
		{
			PlayerPrefs.SetInt ("levelCurrent", 1);
			TextLoading.SetActive (true);
			Application.LoadLevel ("Game");
		} 
		else 
		{
			PopupMainMenu.SetActive (false);
			PopupLevels.SetActive (true);
		}
	}
		
	// Нажатие кнопки-уровня
	//	n - номер уровня
	public void btnLevel(int n)
	{
		Debug.Log("<color=yellow><b>Уровень " + n + " загружен</b></color>");
		Time.timeScale = 1;
		PlayerPrefs.SetInt("levelCurrent", n);
		TextLoadingLevel.SetActive (true);
		Application.LoadLevel ("Game");
	}
	#region Save
	// Загрузка данных в PlayerPrefs
	public void PlayerPrefsLoad() 
	{
		// Основное количество уровней 
		PlayerPrefs.SetInt("levelMax", LevelMax);
		// Звук	
		if (PlayerPrefs.HasKey("sound") == false) 
		{
			// PlayerPrefs.SetInt("sound", 0) - звук выключен
			// PlayerPrefs.SetInt("sound", 1) - звук включен
			PlayerPrefs.SetInt("sound", 1);
		}
		// Количество очков в игре
		if (PlayerPrefs.HasKey("scores") == false) 
		{
			PlayerPrefs.SetInt("scores", 0);
		}
		// Номер текущего уровня
		if (PlayerPrefs.HasKey("levelCurrent") == false) 
		{
			PlayerPrefs.SetInt("levelCurrent", 0);
		}
		// Звездочки уровня 1
		if (PlayerPrefs.HasKey("levelStars1") == false) 
		{
			// PlayerPrefs.SetInt("levelStars1", -1) - уровень НЕ доступен
			// PlayerPrefs.SetInt("levelStars1",  0) - уровень доступен и у него 0 звезд 
			// PlayerPrefs.SetInt("levelStars1",  1) - уровень доступен и у него 1 звезда 
			// PlayerPrefs.SetInt("levelStars1",  2) - уровень доступен и у него 2 звезды 
			// PlayerPrefs.SetInt("levelStars1",  3) - уровень доступен и у него 3 звезды
			PlayerPrefs.SetInt("levelStars1", 0); 
		}

		// Звездочки всех уровней
		for (int i = 1; i <= LevelMax; i++) 
		{
			if (PlayerPrefs.HasKey("levelStars" + i) == false)
			{
				PlayerPrefs.SetInt("levelStars" +  i, -1);
			}
			else 
			{
				if ((PlayerPrefs.GetInt ("levelStars" + i) > 0) && (i != PlayerPrefs.GetInt ("levelMax"))) 
				{
					if (PlayerPrefs.GetInt ("levelStars" + (i + 1)) == -1) 
					{
						PlayerPrefs.SetInt ("levelStars" + (i + 1), 0);
					}
				}
			}
		}
		// Если существует больше одного уровня
		if (LevelMax != 1) 
		{
			// Создание кнопок для каждого уровня
			LevelButtons = new LevelButton[LevelMax];
			LevelButtons[0] = LevelButton.GetComponent<LevelButton>();

			for (int i = 2; i <= LevelMax; i++) 
			{
				GameObject temp_LevelButton = (GameObject)Instantiate(LevelButton);
				temp_LevelButton.transform.parent = PanelLevels.transform;
				temp_LevelButton.name = "btnLevel" + i;
				temp_LevelButton.GetComponent<LevelButton>().LevelNumber = i;
				temp_LevelButton.GetComponent<LevelButton>().TextLevelNumber.text = i.ToString();
				temp_LevelButton.transform.localScale = new Vector3(1, 1, 1);	

				LevelButtons[i-1] = temp_LevelButton.GetComponent<LevelButton>();
			}
			LoadLevelButtons();
		}
		// Загрузка Sound - вкл./выкл.
		CameraAudioListener.enabled = PlayerPrefs.GetInt("sound") == 1;
	}

	// Разблокирование кнопок в окне--списке уровней
	public void LoadLevelButtons()
	{
		for (int i = 0; i < LevelMax; i++) 
		{
			LevelButtons[i].SetStars(PlayerPrefs.GetInt("levelStars" + (i+1)));
		}
	}
	#endregion
	// Нажатие кнопки звук вкл/выкл
	public void btnSoundOnOff()
	{
		bool isAudioOn;
		if (PlayerPrefs.GetInt("sound") == 0) 
		{
			PlayerPrefs.SetInt("sound", 1);
			isAudioOn = true;
			ImageSoundButton.sprite = SoundEnabled;
		}
		else 
		{
			PlayerPrefs.SetInt("sound", 0);
			isAudioOn = false;
			ImageSoundButton.sprite = SoundDisabled;
		}
		// Включение/выключение звука
		GameObject.Find ("Main Camera").GetComponent<AudioListener> ().enabled = isAudioOn;
	}	
	void Awake()
	{
		PlayerPrefsLoad ();
	}
	void Update()
	{
		// Звуки
		ftimer = ftimer + Time.unscaledDeltaTime;

		if (LevelContInt == 0) 
		{
			Previus.SetActive (false);
		}
		if (LevelContInt == LevelCont.Length-1) 
		{
			Next.SetActive (false);
		}
		if (LevelContInt >= 1) 
		{
			Previus.SetActive (true);
		}
		if (LevelContInt <= LevelCont.Length-2) 
		{
			Next.SetActive (true);
		}
		if (PlanetContInt == 0) 
		{
			PreviusPl.SetActive (false);
		}
		if (PlanetContInt == PlanetCont.Length-1) 
		{
			NextPl.SetActive (false);
		}
		if (PlanetContInt >= 1) 
		{
			PreviusPl.SetActive (true);
		}
		if (PlanetContInt <= PlanetCont.Length-2) 
		{
			NextPl.SetActive (true);
		}
	}
	[Header ("Звуки")]
	float ftimer;
}
