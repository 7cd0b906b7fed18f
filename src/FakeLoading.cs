/*
 * Fills a progress bar and a percentage label at a randomly changing speed, then loads the Menu
 * scene once the accumulated time passes FakeLoadingTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class FakeLoading : MonoBehaviour {

    public Image ProgressBar;
    float percent;
    float time;

    // Use this for initialization
    void Awake() {
        time = 0f;
    }
    public float FakeLoadingTime = 3f;
    float speed, fs;
    public Text Progress;

    // Update is called once per frame
    void Update() {

        // fs grows at a random rate; each time it passes 1, a new speed from 0.1 to 3 is picked.
        // Until then, speed is 0 and the bar does not move.
        fs += Time.deltaTime * Random.Range(0.25f, 1.5f);
        if (fs > 1f)
        {
            speed = Random.Range(0.1f, 3f);
            fs = 0f;
        }
            

        time += Time.deltaTime*speed;
        // On the final frame percent can go past 1; for example, time 3.06 of 3 shows 102%.
        percent = time / FakeLoadingTime;
        ProgressBar.fillAmount = percent;

        Progress.text = "LOADING..." + ((int)(100 * percent)).ToString() + "%";
        if (time > FakeLoadingTime)
            Application.LoadLevel("Menu");
    }
}
