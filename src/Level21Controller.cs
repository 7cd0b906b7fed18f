/*
 * Runs a docking level. The arrow strelka points at the Station-tagged object. Entering the
 * station's trigger enables StartEngine and gives 1.5 seconds to call Opened before the level is
 * lost. Opened hides the oil leak, stops that countdown and starts a 10-second countdown to a win.
 * Entering an Earth-tagged trigger loses at once.
 */
using UnityEngine;

public class Level21Controller : MonoBehaviour {

    public GameObject[] Antenna;
    public GameObject OilLeak;
    // Use this for initialization

    public Vector3 _direction;
    public GameObject strelka;

    public UnityEngine.UI.Button StartEngine;
    public bool StartEnd;
    public float EndTimer;

    public float Finish;
    public bool Gameover;
    public GameObject Direction;
    private GameManager GM;

    public Material[] Mat; // 0 - earth,1 - mars, 2 - moon
    public MeshRenderer ThisMat;

    /// <summary>
    /// Mars takes precedence over Moon when both flags are 1; if neither is set, the earth material
    /// is used. The order of Mat must match the index comment above.
    /// </summary>
    void Start () {
        /// тут будет скин устанавливаться
        if (PlayerPrefs.GetInt("Mars") == 1)
        {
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

        // The station position is captured once here, so the arrow keeps pointing where the
        // station was at Start even if it later moves.
        _direction = GameObject.FindGameObjectWithTag("Station").transform.position;
        Direction = GameObject.FindGameObjectWithTag("Station");
        GM = GameObject.Find("CanvasGame").GetComponent<GameManager>();

    }

    public void Opened()
    {
        OilLeak.SetActive(false);
        Gameover = true;

        StartEnd = false;
        Finish = 10;
        strelka.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("Station"))
        {
            StartEngine.interactable = true;
            StartEnd = true;
            EndTimer = 1.5f;
        }

        if (other.CompareTag("Earth"))
        {
            GameObject.Find("CanvasGame").GetComponent<GameManager>().Lose();
        }
    }

    // Update is called once per frame
    void Update () {

        strelka.transform.LookAt(_direction);

        if (StartEnd)
        {
            EndTimer -= Time.deltaTime;
            if (EndTimer <= 0)
            {
                GM.Lose();
				Destroy (this);
            }
        }

        if (Gameover)
        {
            Finish -= Time.deltaTime;
            if (Finish <= 0)
            {
                GM.Win();
				Destroy (this);
            }
        }
    }
}
