/*
 * Runs a staged launch. MegaTimer drains Bar, and when it reaches zero the current button in
 * NextStepB becomes pressable. Each press goes through NextStep, which refills the timer, disables
 * that button and moves on to the next one. Once there have been NextStepToWin presses,
 * NextStepToWinTimer counts down to a win, while letting MegaTimer fall to MegaTimerMin loses the
 * level.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level2Controller : MonoBehaviour {

    public Image Bar;
    public float MegaTimer = 5;
    public float MegaTimerMax;
    public float MegaTimerMin;
    public int NextStepToWin;
    public int Step;
    public float NextStepToWinTimer;
    public Button[] NextStepB;
    public GameManager GM;
    public int RocketOnThisLvl;
    public GameObject[] Rocket;
    public GameObject[] RocketB;

    public Material[] Mat; // 0 - earth,1 - mars, 2 - moon
    public MeshRenderer ThisMat;

    // Use this for initialization
    void Start () {
        /// тут будет скин устанавливаться
        if (PlayerPrefs.GetInt("Mars") == 1) {
            ThisMat.material = Mat[1];
        }
        else
            if (PlayerPrefs.GetInt("Moon") == 1)
            {
                ThisMat.material = Mat[2];
            }
            else
            {
                ThisMat.material = Mat[0];
            }

        Debug.Log(PlayerPrefs.GetInt("RocketNumber"));
        GM = GameObject.Find("CanvasGame").GetComponent<GameManager>();
        RocketOnThisLvl = PlayerPrefs.GetInt("RocketNumber");
        ///подставляю ракету
        Rocket[RocketOnThisLvl].SetActive(true);
        RocketB[RocketOnThisLvl].SetActive(true);

        Debug.Log(RocketOnThisLvl + "  RocketOnThisLVL");

        // Converts the saved rocket number into the first NextStepB index for that rocket's group
        // of buttons and sets its stage count to 3. Rocket 0 starts at index 0 and keeps the
        // inspector value of NextStepToWin. For example, rocket 2 starts at index 7, so its
        // presses use buttons 7, 8 and 9.
        if (RocketOnThisLvl == 1)
        {
            RocketOnThisLvl = 4;
            NextStepToWin = 3;
        }
        else
            if (RocketOnThisLvl == 2)
            {
                RocketOnThisLvl = 7;
                NextStepToWin = 3;

            }
        else
            if (RocketOnThisLvl == 3)
            {
                RocketOnThisLvl = 10;
                NextStepToWin = 3;

            }
        else
            if (RocketOnThisLvl == 4)
            {
                RocketOnThisLvl = 14;
                NextStepToWin = 3;

            }
        Debug.Log(PlayerPrefs.GetInt("RocketNumber")+"  RocketNumber");
    }

    public void NextStep()
    {
        MegaTimer = MegaTimerMax;
        NextStepB[RocketOnThisLvl].interactable = false;
        Step++;
        RocketOnThisLvl++;
        Debug.Log("Steppp " + Step);
        Debug.Log("NextStepToWin " + NextStepToWin);

    }
	// Update is called once per frame
	void Update () {
        MegaTimer -= Time.deltaTime;
        Bar.fillAmount = MegaTimer / MegaTimerMax;

        if (Step >= NextStepToWin)
        {
            NextStepToWinTimer -= Time.deltaTime;
            if (NextStepToWinTimer <= 0)
            {
                Debug.Log("Step " + NextStepToWinTimer);
                GM.Win();
				Destroy (this);
            }
        }

        if (MegaTimer <= 0) {
            NextStepB[RocketOnThisLvl].interactable = true;
            // MegaTimerMin must be below zero for the player to get any window to press. Between 0
            // and MegaTimerMin the button is open; past MegaTimerMin the level is lost.
            // Destroy(this) removes only this component, so Win or Lose fires once.
            if (MegaTimer <= MegaTimerMin) { GM.Lose(); Destroy (this);
            }
        } }
}
