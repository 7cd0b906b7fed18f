/*
 * One button in the level-select list: SetStars draws it locked or open with its earned stars, and
 * LoadLevel starts its level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour 
{
	// Номер уровня		
	public int LevelNumber;

	// Текстовый объект
	public Text TextLevelNumber;

	// Спрайт Button - открыт
	public Sprite SpriteButtonOpened; 
	// Спрайт Button - закрыт
	public Sprite SpriteButtonLocked; 

	// Спрайт звездочек - открыты
	public GameObject[] StarsOpened; 
	// Спрайт звездочек - закрыты
	public GameObject[] StarsLocked; 


	// Загрузка уровня
	public void LoadLevel()
	{
		Time.timeScale = 1;
		// The number is saved before loading, since every level opens the same Game scene.
		PlayerPrefs.SetInt("levelCurrent", LevelNumber);
		Debug.Log("<color=yellow><b>Уровень " + LevelNumber + " загружен</b></color>");
		Application.LoadLevel("Game");
	}



	// Установка состояния
	public void SetStars(int n)
	{
		// -1 marks a locked level: no stars or number are shown, and the button stops reacting.
		if (n == -1) 
		{
			GetComponent<Image>().sprite = SpriteButtonLocked;
			for (int i = 0; i < 3; i++) 
			{
				StarsOpened[i].SetActive (false);
				StarsLocked[i].SetActive (false);
			}
			GetComponent<Button>().enabled = false;
			TextLevelNumber.text = "";
		}
		else 
		{
			GetComponent<Image>().sprite = SpriteButtonOpened;

			// Valid n is 0 to 3; for n = 2, locked stars 0 and 1 are hidden, opened stars 0 and 1
			// shown and opened star 2 hidden, while locked stars from index n up keep their state.
			for (int i = 0; i <= n-1; i++) 
			{
				StarsLocked[i].SetActive (false);			
			}

			for (int i = 0; i < n; i++) 
			{
				StarsOpened[i].SetActive (true);
			}

			for (int i = n; i < 3; i++) 
			{
				StarsOpened[i].SetActive (false);
			}

			TextLevelNumber.text = LevelNumber.ToString();
		}
	}

}
