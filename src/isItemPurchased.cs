using UnityEngine;

public class isItemPurchased : MonoBehaviour
{

    public static isItemPurchased instance = null;

    public bool isItemBuy;
    public bool Gamelock;
    public bool PlayStore;

    public int price;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else {
            return;
        }
    }

	void Start ()
    {
        // A purchase is saved as 1 under the object's own name, so car names must stay unique and
        // unchanged.
        if (PlayerPrefs.GetInt(gameObject.name) == 1)
        {
            isItemBuy = true;
        }

        // Prices are matched by exact name. Any other name keeps the Inspector price, and Police_2
        // is free.
        if (gameObject.name == "Police_1")
        {
            price = 25000;
        }

        if (gameObject.name == "Police_2")
        {
            price = 0;
        }

        if (gameObject.name == "Police_3")
        {
            price = 35000;
        }

        if (gameObject.name == "Police_4")
        {
            price = 60000;
        }

        if (gameObject.name == "Police_5")
        {
            price = 80000;
        }

        if (gameObject.name == "Police_6")
        {
            price = 100000;
        }
    }
}
