/*
 * Drives a parking and delivery loop for a rigidbody vehicle. Awake picks a starting index from
 * the level argument, and Start shows the parking and civilian at that index. Entering a trigger
 * tagged "Parking" freezes the vehicle and calls CheckGoods, which advances the shared Active
 * index. OnTriggerEnter then wraps that index and shows the next pair. Update copies the vehicle's
 * freeze state onto the trailer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public GameObject[] goods;
    public GameObject[] Civilians;
    public GameObject[] Parkings;
    /// <summary>
    /// One index into both Parkings and Civilians, so both arrays must have an entry at every value
    /// it can reach.
    /// </summary>
    int Active = 0;
    public GameObject Warning;
    public Text ItemInfo;
    public GameObject pos;
    Rigidbody rb;
    public Transform PlayerPos;
    public AudioSource audio;
    public AudioSource Wrongaudio;
    public Rigidbody trailer;
    /// <summary>
    /// Refreshed from goods on each parking entry so that CheckGoods can search it with
    /// Array.IndexOf; null goods leave their slot unchanged.
    /// </summary>
    string[] goodsName = new string[10];
    // Use this for initialization
    void Awake()
    {
        // Any argument not listed keeps Active at 0, the same as L1, and L12 through L20 all share
        // index 11.
        if (MadLevelManager.MadLevel.arguments == "L1")
        {
            Active = 0;
        }
        if (MadLevelManager.MadLevel.arguments == "L2")
        {
            Active = 2;
        }
        if (MadLevelManager.MadLevel.arguments == "L3")
        {
            Active = 5;
        }

        if (MadLevelManager.MadLevel.arguments == "L4")
        {
            Active = 1;
        }
        if (MadLevelManager.MadLevel.arguments == "L5")
        {
            Active = 6;
        }
        if (MadLevelManager.MadLevel.arguments == "L6")
        {
            Active = 3;
        }
        if (MadLevelManager.MadLevel.arguments == "L7")
        {
            Active = 7;
        }
        if (MadLevelManager.MadLevel.arguments == "L8")
        {
            Active = 4;
        }
        if (MadLevelManager.MadLevel.arguments == "L9")
        {
            // From L9 on, the vehicle is also moved to PlayerPos before Start runs.
            transform.position = PlayerPos.position;
            Active = 8;
        }
        if (MadLevelManager.MadLevel.arguments == "L10")
        {
            transform.position = PlayerPos.position;
            Active = 10;
        }
        if (MadLevelManager.MadLevel.arguments == "L11")
        {
            transform.position = PlayerPos.position;
            Active = 9;
        }
        if (MadLevelManager.MadLevel.arguments == "L12")
        {
            transform.position = PlayerPos.position;
            Active = 11;
        }
        if (MadLevelManager.MadLevel.arguments == "L13")
        {
            transform.position = PlayerPos.position;
            Active = 11;
        }
        if (MadLevelManager.MadLevel.arguments == "L14")
        {
            transform.position = PlayerPos.position;
            Active = 11;
        }
        if (MadLevelManager.MadLevel.arguments == "L15")
        {
            transform.position = PlayerPos.position;
            Active = 11;
        }
        if (MadLevelManager.MadLevel.arguments == "L16")
        {
            transform.position = PlayerPos.position;
            Active = 11;
        }
        if (MadLevelManager.MadLevel.arguments == "L17")
        {
            transform.position = PlayerPos.position;
            Active = 11;
        }
        if (MadLevelManager.MadLevel.arguments == "L18")
        {
            transform.position = PlayerPos.position;
            Active = 11;
        }
        if (MadLevelManager.MadLevel.arguments == "L19")
        {
            transform.position = PlayerPos.position;
            Active = 11;
        }
        if (MadLevelManager.MadLevel.arguments == "L20")
        {
            transform.position = PlayerPos.position;
            Active = 11;
        }
    }
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        foreach (GameObject go in goods)
        {
            // Every delivered good starts inactive; CheckGoods turns its script back on.
            go.GetComponent<GoodsEnabled>().enabled = false;
        }
        Parkings[Active].SetActive(true);
        Civilians[Active].SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        // Only None and FreezeAll are mirrored, so any other constraint leaves the trailer as it
        // was.
        if(rb.constraints == RigidbodyConstraints.None)
        {
            trailer.constraints = RigidbodyConstraints.None;
        }
        if(rb.constraints == RigidbodyConstraints.FreezeAll)
        {
            trailer.constraints = RigidbodyConstraints.FreezeAll;
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Parking")
        {
            for(int i = 0; i < goods.Length; i++)
            {
                if (goods[i])
                {
                    goodsName[i] = goods[i].name;
                }
            }
            audio.Play();
            // The vehicle stays frozen after a match, and only the no-match branch of CheckGoods
            // releases it.
            rb.constraints = RigidbodyConstraints.FreezeAll;
            CheckGoods();
            GameObject foundObj = GameObject.Find("Item[Button](Clone)");
            foundObj.SetActive(false);
            col.gameObject.SetActive(false);
            // CheckGoods has already incremented Active, so the modulo loops back; with 12
            // parkings and Active at 11, it goes to 12, and 12 % 12 gives 0.
            Active = Active % Parkings.Length;
            Parkings[Active].SetActive(true);
            Civilians[Active].SetActive(true);
        }
    }
    public void CheckGoods()
    {
        // name is this vehicle's own GameObject name, so a match needs a good with exactly the
        // same name.
        if (Array.IndexOf(goodsName, name) != -1)
        {
            foreach (GameObject go in goods)
            {
                if (go!=null && go.name == name)
                {
                    go.transform.position = pos.transform.position;
                    go.GetComponent<GoodsEnabled>().enabled = true;
                    go.GetComponent<GoodsEnabled>().cross.SetActive(true);
                    // Active increases once for each good with that name, so two goods with the
                    // name skip one parking.
                    Active++;
                }
            }

        }
        else
        {
            Active++;
            print("You Don't have item for sell");
            Wrongaudio.Play();
            // Unfreezing lets Update release the trailer on the next frame.
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

            
        }
    }
    
}
