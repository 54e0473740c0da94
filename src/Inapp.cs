/*
 * Hides every tractor and map below tractor.Length, then shows only those at index
 * inappurchase.count.
 */
using UnityEngine;

public class Inapp : MonoBehaviour 
{
	public GameObject[] tractor;
	public GameObject [] maps;
    void Start () 
	{
        for(int i=0;i<tractor.Length;i++)
       {
		   tractor[i].SetActive(false);
		    maps[i].SetActive(false);
		}
	    tractor[inappurchase.count].SetActive(true);
		maps[inappurchase.count].SetActive(true);
	}
	
	void Update () 
	{
	
	}
}
