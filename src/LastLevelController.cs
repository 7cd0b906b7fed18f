/*
 * Runs the final level. A 5-second countdown drains Polosa and then enables the engine button, and
 * the player must call ParachutOn before the countdown passes -1.5, or the level is lost. Once
 * Final is set, LastTimer counts down to a win. Touching an Earth-tagged collider loses at any
 * time.
 */
using UnityEngine;

using UnityEngine.UI;

public class LastLevelController : MonoBehaviour {

    public Vector3 _direction;
    public GameObject strelka;
    public GameObject[] Rocket;
    public bool ShuttleRocket;
    public float BackTime = 5;
    public float LastTimer;
    public bool Final;

    public Image Polosa;
    public GameManager GM;

    public Button EngineStart;

    public GameObject Parachut;
    public bool ParachutIsOn;
    // Use this for initialization
    void Start () {
        GM = GameObject.Find("CanvasGame").GetComponent<GameManager>();
        // RocketNumber, which defaults to 0, selects which rocket model to enable. Rocket
        // therefore needs an entry for every saved number.
        Rocket[(PlayerPrefs.GetInt("RocketNumber"))].SetActive(true);
    }
	
		public void OnCollisionEnter(Collision other)
        {
        if (other.gameObject.CompareTag("Earth"))
        {
            GM.Lose();
        }
    }
    public void ParachutOn()
    {
        ParachutIsOn = true;
        Final = true;
    }
	// Update is called once per frame
	void Update () {

        if (ParachutIsOn){
            // The parachute grows by 0.03 per frame, not per second, until its x scale reaches 1.
            Parachut.transform.localScale += new Vector3(0.03f, 0.03f, 0.03f);
            if (Parachut.transform.localScale.x >= 1){
                ParachutIsOn = false;
            }
        }

        BackTime -= Time.deltaTime;
        if (BackTime <= 0){
            EngineStart.interactable = true;
        }
        if (BackTime <= -1.5f&&!Final){
            GM.Lose();
			Destroy (this);
        }

        if (Final){
            LastTimer -= Time.deltaTime;
            if (LastTimer <= 0){
				Destroy (this);
                GM.Win();
            }
        }
        Polosa.fillAmount = BackTime / 5;
    }
}
