using UnityEngine;
using UnityEngine.UI;

public class GoodsEnabled : MonoBehaviour
{
    public float speed;
    public Transform target;

    bool moving;

    public GameObject Warning;
    public Text ItemInfo;
    public GameObject cross;

	void Awake () {
        // Starts disabled, so OnMouseDown returns early until another script enables this
        // component. This runs in Awake: a Start put off while GameController keeps this disabled
        // would run when the delivery enables it, and disable it again.
        enabled = false;
	}

	void Update () {
        // Once clicked, the item travels on toward its target every frame.
        if (moving) {
            transform.position = Vector3.MoveTowards(transform.position, target.position, Time.deltaTime * speed);
        }
	}

    void OnMouseDown() {
        if (!isActiveAndEnabled) {
            return;
        }
        gameObject.GetComponent<BoxCollider>().isTrigger = true;
        moving = true;
        transform.position = Vector3.MoveTowards(transform.position, target.position, Time.deltaTime * speed);
    }

    /// <summary>
    /// Cargo touching terrain is lost: the warning shows, the car saved under SelectedPlayerCar is
    /// unfrozen by name, and the item is destroyed.
    /// </summary>
    void OnCollisionEnter(Collision col) {
        if (col.gameObject.tag == "Terrain") {

            Warning.SetActive(true);
            var car = PlayerPrefs.GetString("SelectedPlayerCar");
            GameObject.Find(car).GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

            print(car);
            ItemInfo.text = "Drop Some Items.";
            Destroy(gameObject);
        }
    }
}
