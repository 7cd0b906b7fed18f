/*
 * Runs the first level. A 5-second countdown drains Polosa and then enables the engine button, and
 * UFOStart launches the selected UFO upward. If the UFO is not launched by -1.5 seconds, the level
 * is lost. Once it is launched, the level is won when the countdown reaches -10.
 */
using UnityEngine;

public class Level1Controller : MonoBehaviour
{

    public Transform[] UFO;
    public float Speed;
    public AudioSource soundUFO;
    public bool IsStart;

    public UnityEngine.UI.Button EngineStart;
    public UnityEngine.UI.Image Polosa;
    public float BackTime = 5;
    public GameManager GM;
    public int RocketOnThisLvl;

    public GameObject Staff;
    // Use this for initialization
    void Start()
    {
        GM = GameObject.Find("CanvasGame").GetComponent<GameManager>();

        RocketOnThisLvl = PlayerPrefs.GetInt("RocketNumber", 0);
        UFO[RocketOnThisLvl].gameObject.SetActive(true);
        // The LookAtObject on this same object is pointed at the chosen UFO, so the view follows
        // it. That component must exist here.
        gameObject.GetComponent<LookAtObject>().LookingObject = UFO[RocketOnThisLvl];
    }

    public void UFOStart()
    {
        soundUFO.enabled = true;
        IsStart = true;
    }
    // Update is called once per frame
    void Update()
    {
        BackTime -= Time.deltaTime;
        Polosa.fillAmount = BackTime / 5;
        if (BackTime <= 0)
        {
            EngineStart.interactable = true;
            Polosa.enabled = false;
        }
        if (BackTime <= -1.5f && IsStart == false)
        {
            soundUFO.enabled = false;
            GM.Lose();
			Destroy (this);
        }
        // The win time is tied to the countdown, not to the launch. For example, launching at -1
        // leaves about 9 seconds of flight before the win.
        if (BackTime <= -10 && IsStart == true)
        {
            soundUFO.enabled = false;
            GM.Win();
			Destroy (this);
        }
        if (IsStart)
        {
            Destroy(GameObject.Find("countdown"));
            UFO[RocketOnThisLvl].position += Vector3.up * Time.deltaTime * 70f;
            Speed += Time.deltaTime;
        }
    }
}
