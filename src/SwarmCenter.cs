using UnityEngine;

public class SwarmCenter : MonoBehaviour
{
    public float speed;

	void Start ()
    {
        // A random starting yaw keeps copies from turning in step.
        transform.Rotate(new Vector3(0, Random.Range(0f,360f), 0));
    }
	
	void Update ()
    { transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0)); }

}
