/*
 * Runs a rocket shop screen that shows one rocket GameObject at a time. Next and previous calls
 * step through the array. The selected index, ownership flags and money are kept in PlayerPrefs.
 * Each frame, Update rereads money and ownership, applies the fixed price and name for the current
 * index, and switches between the purchased and price displays. Buy deducts Price when the player
 * can afford it. EnterShop toggles InShop and, when NumMission is 1, locks the selection to rocket
 * 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour {

    public GameObject[] Rockets;

    public int Price;
    public Text PriceT;


    public int NumberBuy;

    public Text Money;
    public Text Moneylvl;

    public int YourMoney;

    public GameObject Purchased;

    public GameObject btnMoney;

    public GameObject price;

    public int RocketNumber;

    public GameObject NextButton;
    public GameObject PreviusButton;

    public GameObject ComplexStaff;
    public bool InShop;
    public Text RocketName;

    public bool isShuttle;
    void Start() {
        // Writing the value straight back makes sure the money key exists before Buy reads it with
        // no default.
        YourMoney = PlayerPrefs.GetInt("YourMoney", 0);
        PlayerPrefs.SetInt("YourMoney", YourMoney);
        RocketNumber = 0;
        // Each Start resets the stored selection to the first rocket.
        PlayerPrefs.SetInt("RocketNumber", RocketNumber);
        Rockets[RocketNumber].SetActive(true);
    }
    public void NextRocket()
    {
        // The index advances only when it is not already on the last element; with 5 rockets,
        // index 3 moves to 4 and index 4 stays.
        if (RocketNumber <= Rockets.Length-2)
        {
            RocketNumber++;
            Rockets[RocketNumber].SetActive(true);
            PlayerPrefs.SetInt("RocketNumber", RocketNumber);
            Rockets[RocketNumber -1].SetActive(false);
        }
    }

    public void PreviusRocket()
    {
        // Stops at index 0; the rocket just left is then hidden so only one stays visible.
        if (RocketNumber >= 1)
        {
            RocketNumber--;
            Rockets[RocketNumber].SetActive(true);
            PlayerPrefs.SetInt("RocketNumber", RocketNumber);
            Rockets[RocketNumber +1].SetActive(false);
        }
    }

    public void EnterShop()
    {
        // NumMission 1 hides every rocket and shows only index 4, so Rockets needs at least 5
        // elements. Values other than 0 or 1 leave the buttons unchanged.
        if(PlayerPrefs.GetInt("NumMission", 0) == 1)
        {
            isShuttle = true;
            NextButton.SetActive(false);
            PreviusButton.SetActive(false);
            foreach (GameObject rocket in Rockets)
                rocket.SetActive(false);
            Rockets[4].SetActive(true);
            RocketNumber = 4;
            PlayerPrefs.SetInt("RocketNumber", 4);


        }
        else if (PlayerPrefs.GetInt("NumMission", 0) == 0)
        {
            isShuttle = false;
            NextButton.SetActive(true);
            PreviusButton.SetActive(true);
        }


        // InShop flips on every call, so successive calls alternate between entering and leaving.
        InShop = !InShop;
    }
    public void Buy()
    {
        


        // Ownership is stored under "RocketNumber" plus the index, such as "RocketNumber2", which
        // is separate from the plain selection key.
        if (Price <= PlayerPrefs.GetInt("YourMoney"))
        {
            PlayerPrefs.SetInt("RocketNumber" + RocketNumber, 1);
            PlayerPrefs.SetInt("RocketNumber", RocketNumber);
            PlayerPrefs.SetInt("YourMoney", PlayerPrefs.GetInt("YourMoney") - Price);
            GBNHZshow.Instance.Show("buyitem");
            Purchased.SetActive(true);
            price.SetActive(false);
            LANRIDORFlurry.Instance.pSetEventStr("Buy Item");
        }

    }
    // Update is called once per frame
    void Update() {

        YourMoney = PlayerPrefs.GetInt("YourMoney");
        Moneylvl.text = YourMoney.ToString();
        Money.text = YourMoney.ToString();

        // Any nonzero flag counts as owned.
        if (PlayerPrefs.GetInt("RocketNumber" + RocketNumber) != 0)
        {
            Purchased.SetActive(true);
            price.SetActive(false);
        }
        else
        {
            Purchased.SetActive(false);
            price.SetActive(true);
        }


        // Rocket 0 always shows as owned whatever its flag is. Its Price is not set here, so the
        // previous value remains.
        if (RocketNumber == 0)
        {
            price.SetActive(false);
            Purchased.SetActive(true);
            RocketName.text = "East";
        }
        if (RocketNumber == 1)
        {
            Price = 500;
            RocketName.text = "Satellite";
        }
        if (RocketNumber == 2)
        {
            Price = 2000;
            RocketName.text = "Proton";
        }
        if (RocketNumber == 3)
        {
            Price = 6000;
            RocketName.text = "Union";
        }

        if (RocketNumber == 4)
        {
            Price = 20000;
            RocketName.text = "Energy";
        }

        // Indexes above 4 keep whatever Price was last set.
        PriceT.text = Price.ToString();

        

        // While in the shop, buttons hide at either end of the array unless the shuttle lock is
        // on. With one rocket, the later checks run last and show no button.
        if (InShop == true)
        {
            if(RocketNumber ==0 && !isShuttle)
            {
                PreviusButton.SetActive(false);
            }
            if (RocketNumber == Rockets.Length-1 && !isShuttle)
            {
                NextButton.SetActive(false);
            }
            if (RocketNumber >= 1 && !isShuttle)
            {
                PreviusButton.SetActive(true);
            }
            if (RocketNumber <= Rockets.Length-2 && !isShuttle)
            {
                NextButton.SetActive(true);
            }
        }
















    }
}
