using UnityEngine;
using UnityEngine.UI;

public class GoodsEnabled : MonoBehaviour
{
    public float speed;
    public Transform target;

    bool enabled;

    public GameObject Warning;
    public Text ItemInfo;
    public GameObject cross;

	void Start () {
        // Starts disabled, so OnMouseDown returns early until another script enables this
        // component.
        gameObject.GetComponent<GoodsEnabled>().enabled = false;
	}

	void Update () {

	}

    void OnMouseDown() {
        if (!gameObject.GetComponent<GoodsEnabled>().isActiveAndEnabled) {
            return;
        }
        gameObject.GetComponent<BoxCollider>().isTrigger = true;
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
