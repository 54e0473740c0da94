/*
 * Runs one truck level made of pick-up and drop-off stages, chosen by the MadLevelManager level
 * argument. Start hides every marker, animal, camera and civilian, then places the truck and sets
 * the stage counter q and the animal indices for that level. Each frame Update reads q to show the
 * current parking marker and sets f to say which animal set the stage uses: animals with p1, or
 * formanimals with p2. Parking collisions decrement q, freeze the truck and play a two-second shot
 * through the start or Ending coroutine, which then returns control. An Enemy hit shows the fail
 * window and stops time.
 */
using UnityEngine;
using System.Collections;

public class Gameplay : MonoBehaviour 
{
	
	/// <summary>
	/// Spawn points; Start copies the position of the one picked for the level onto Truck.
	/// </summary>
	public GameObject[] truckcol;
	public GameObject truck;
	public GameObject truckcam; 
	/// <summary>
	/// Start moves and turns this Transform, while the collision handlers freeze the Rigidbody on
	/// truck and switch truckcam off and on.
	/// </summary>
	public Transform Truck;

	/// <summary>
	/// Index 0 serves the first pick-up/drop-off pair and index 1 the second. Both arrays need at
	/// least two entries, because the parking handlers always hide indices 0 and 1.
	/// </summary>
	public GameObject[] startpark;
	public GameObject[] endpark;
	/// <summary>
	/// animals and formanimals hold the waiting animals, indexed by p1 and p2. caranimals at the
	/// same index is shown between pick-up and drop-off.
	/// </summary>
	public GameObject[] animals;
	public GameObject[] formanimals;
	public GameObject[] caranimals;
	/// <summary>
	/// Pick-up cameras, indexed by p1cam and p2cam. Every level sets these equal to p1 and p2.
	/// </summary>
	public GameObject[] animcam;
	public GameObject[] formanimcam;
	/// <summary>
	/// Drop-off shots. lastanim is indexed by pq directly, and lastanimcam is chosen from pq in
	/// pairs: pq 0 or 1 uses lastanimcam[4].
	/// </summary>
	public GameObject[] lastanim;
	public GameObject[] lastanimcam;
	/// <summary>
	/// Stages left: 2 for one pick-up/drop-off pair, 4 for two. Each parking collision subtracts
	/// one. Once it reaches 0, Ending sets it to -3, which matches no stage in Update.
	/// </summary>
	public int q;
	public int p1=0;
	public int p2=0;
	/// <summary>
	/// Set to 1 or 2 at pick-up to record which set was loaded. Update then copies p1 or p2 into
	/// pq, the index the drop-off code uses.
	/// </summary>
	public int p;
	public int pq;
	public int val;
	public int p1cam;
	public int p2cam;
	/// <summary>
	/// Incremented by the start coroutine once per completed pick-up.
	/// </summary>
	public int c = 0;
	/// <summary>
	/// Rewritten every frame by Update for the current stage: 1 means animals/p1 and 2 means
	/// formanimals/p2. The collision handlers and start branch on it.
	/// </summary>
	public int f;
	public float MyTimer;

	/// <summary>
	/// Decremented at every EndParking hit; only L1 sets a starting value.
	/// </summary>
	public int count;
	public int lastcam1;
	public int lastcam2;

	/// <summary>
	/// Indexed by p1 or p2 like the animals; shown at pick-up and hidden at drop-off.
	/// </summary>
	public GameObject[] civilians;
	private Popwindows popwindows;

	void Start () 
	
	{
		// Time.timeScale is global and the Enemy handler sets it to 0, so it is restored when the
		// level starts.
		Time.timeScale = 1;

		// animals, formanimals and lastanim are walked with caranimals' length, so each must be at
		// least that long.
		for(int a=0; a<caranimals.Length; a++)
	    {
	       caranimals[a].SetActive(false);
		  animals[a].SetActive(false);
		  formanimals[a].SetActive(false);
		  lastanim[a].SetActive(false);
		}

		// endpark is walked with startpark's length, so it must be at least as long.
		for(int b=0; b<startpark.Length; b++)
	    {
	
	        startpark[b].SetActive(false);
		  endpark[b].SetActive(false);
		}

		// formanimcam must be at least as long as animcam.
		for(int e=0; e<animcam.Length; e++)
	    {
	
	        animcam[e].SetActive(false);
		  formanimcam[e].SetActive(false);
		}

		for(int g=0; g<lastanimcam.Length; g++)
	    {
	
	        lastanimcam[g].SetActive(false);
		}
	
		for(int h=0; h<civilians.Length; h++)
	    {
	
	        civilians[h].SetActive(false);
		}

		// Needed for the fail window on an Enemy hit. If no Popwindows is in the scene, popwindows
		// stays null.
		popwindows = FindObjectOfType(typeof(Popwindows)) as Popwindows; 
		
		// Only the block matching the level argument takes effect. Each block places Truck on a
		// spawn point and turns it by a yaw added to its scene rotation, then sets q and the
		// indices. For example, L1 uses truckcol[2], turns 148 degrees, and sets q=2 and p1=0, so
		// the level is one pick-up and drop-off of animals[0].
		if(MadLevelManager.MadLevel.arguments == "L1")
	  	{
	  		Truck.transform.position = truckcol[2].transform.position;
	  		Truck.transform.Rotate(0, 148, 0);
	  		q=2;
	  		p1=0;
	  		p1cam=0;
	  		count = 1;
	  		lastcam1 = 4;
		}

		if(MadLevelManager.MadLevel.arguments == "L2")
	   	{
	  		Truck.transform.position = truckcol[4].transform.position;
	 		Truck.transform.Rotate(0, 15, 0);
	  		q=2;
	        p2=2;
		  p2cam=2;
		  lastcam1 = 0;
		}

		if(MadLevelManager.MadLevel.arguments == "L3")
	  	{
	  		Truck.transform.position = truckcol[1].transform.position;
	  		Truck.transform.Rotate(0, 80, 0);
	  		q=2;
		  p1=4;
		  p1cam=4;
		  lastcam1 = 3;
		}

		if(MadLevelManager.MadLevel.arguments == "L4")
	  	{
	  		Truck.transform.position = truckcol[5].transform.position;
	  		Truck.transform.Rotate(0, 260, 0);
	  		q=2;
	        p2=6;
		  p2cam=6;
		  lastcam1 = 1;
		}

		if(MadLevelManager.MadLevel.arguments == "L5")
	  	{
	  		Truck.transform.position = truckcol[0].transform.position;
	 		Truck.transform.Rotate(0,-10, 0);
	  		// A two-pair level: animals[8] is handled at q 4 and 3, then formanimals[10] at q 2
	  		// and 1.
	  		q=4;
		  p1=8;
		  p1cam=8;
	        p2=10;
		  p2cam=10;
		  lastcam1 = 2;
		  lastcam2 = 5;
		}

		if(MadLevelManager.MadLevel.arguments == "L6")
	 	{
	  		// No Rotate call here, as in L12 and L17, so the truck keeps its scene yaw.
	  		Truck.transform.position = truckcol[3].transform.position;
	  		q=2;
	        p2=12;
		  p2cam=12;
		  lastcam1 = 6;
		}

		if(MadLevelManager.MadLevel.arguments == "L7")
	  	{
	  		Truck.transform.position = truckcol[1].transform.position;
	  		Truck.transform.Rotate(0, 80, 0);
	  		q=2;
		  p1=3;
		  p1cam=3;
		  lastcam1 = 0;
		}
		if(MadLevelManager.MadLevel.arguments == "L8")
	   	{
	  		Truck.transform.position = truckcol[7].transform.position;
	 		Truck.transform.Rotate(0, 175, 0);
	  		q=2;
	        p2=5;
		  p2cam=5;
		  lastcam1 = 1;
		}
		if(MadLevelManager.MadLevel.arguments == "L9")
	 	{
	  		Truck.transform.position = truckcol[8].transform.position;
	  		Truck.transform.Rotate(0, 82, 0);
	  		q=4;
		  p1=7;
		  p1cam=7;
	        p2=9;
		  p2cam=9;
		  lastcam1 = 2;
		  lastcam2 = 3;
		}
		if(MadLevelManager.MadLevel.arguments == "L10")
	   	{
	  		Truck.transform.position = truckcol[6].transform.position;
	  		Truck.transform.Rotate(0, 255, 0);
	  		q=4;
		  p1=11;
		  p1cam=11;
	        p2=13;
		  p2cam=13;
		  lastcam1 = 5;
		  lastcam2 = 6;
		}
		if(MadLevelManager.MadLevel.arguments == "L11")
	   	{
	  		Truck.transform.position = truckcol[0].transform.position;
	  		Truck.transform.Rotate(0,-10, 0);
	  		q=2;
	        p1=1;
		  p1cam=1;
		  lastcam1 = 4;
		 }
		if(MadLevelManager.MadLevel.arguments == "L12")
	  	{
	  		Truck.transform.position = truckcol[3].transform.position;
	  		q=2;
	        p2=3;
		  p2cam=3;
		  lastcam1 = 0;
		}
		if(MadLevelManager.MadLevel.arguments == "L13")
	   	{
	  		Truck.transform.position = truckcol[2].transform.position;
	  		Truck.transform.Rotate(0, 148, 0);
	  		q=4;
		  p1=2;
		  p1cam=2;
	        p2=5;
		  p2cam=5;
		  lastcam1 = 0;
		  lastcam2 = 1;
		}
		if(MadLevelManager.MadLevel.arguments == "L14")
	 	{
	  		Truck.transform.position = truckcol[7].transform.position;
	  		Truck.transform.Rotate(0, 175, 0);
	  		q=4;
		  p1=8;
		  p1cam=8;
	        p2=6;
		  p2cam=6;
		  lastcam1 = 2;
		  lastcam2 = 1;
		}
		if(MadLevelManager.MadLevel.arguments == "L15")
	  	{
	  		Truck.transform.position = truckcol[8].transform.position;
	  		Truck.transform.Rotate(0, 82, 0);
	  		q=4;
		  p1=11;
		  p1cam=11;
	        p2=7;
		  p2cam=7;
		  lastcam1 = 5;
		  lastcam2 = 2;
		}
		if(MadLevelManager.MadLevel.arguments == "L16")
	  	{
	  		Truck.transform.position = truckcol[0].transform.position;
	 		Truck.transform.Rotate(0,-10, 0);
	  		q=4;
		  p1=8;
		  p1cam=8;
	        p2=10;
		  p2cam=10;
		  lastcam1 = 2;
		  lastcam2 = 5;
		}

		if(MadLevelManager.MadLevel.arguments == "L17")
	   	{
	  		Truck.transform.position = truckcol[3].transform.position;
	  		q=2;
	        p2=12;
		  p2cam=12;
		  lastcam1 = 6;
		}
		
		if(MadLevelManager.MadLevel.arguments == "L18")
	 	{
	  		Truck.transform.position = truckcol[8].transform.position;
	  		Truck.transform.Rotate(0, 82, 0);
	  		q=4;
		  p1=7;
		  p1cam=7;
	        p2=9;
		  p2cam=9;
		  lastcam1 = 2;
		  lastcam2 = 3;
		}

		if(MadLevelManager.MadLevel.arguments == "L19")
	  	{
	  		Truck.transform.position = truckcol[6].transform.position;
	  		Truck.transform.Rotate(0, 255, 0);
	  		q=4;
		  p1=11;
		  p1cam=11;
	        p2=13;
		  p2cam=13;
		  lastcam1 = 5;
		  lastcam2 = 6;
		}
		if(MadLevelManager.MadLevel.arguments == "L20")
	  	{
	  		Truck.transform.position = truckcol[2].transform.position;
	  		Truck.transform.Rotate(0, 148, 0);
	  		q=4;
		  p1=2;
		  p1cam=2;
	        p2=5;
		  p2cam=5;
		  lastcam1 = 0;
		  lastcam2 = 1;
		}
		if(MadLevelManager.MadLevel.arguments == "L21")
	   	{
	  		Truck.transform.position = truckcol[7].transform.position;
	  		Truck.transform.Rotate(0, 175, 0);
	  		q=4;
		  p1=8;
		  p1cam=8;
	        p2=6;
		  p2cam=6;
		  lastcam1 = 2;
		  lastcam2 = 1;
		}
		if(MadLevelManager.MadLevel.arguments == "L22")
	 	{
	  		Truck.transform.position = truckcol[8].transform.position;
	 		Truck.transform.Rotate(0, 82, 0);
	  		q=4;
		  p1=11;
		  p1cam=11;
	        p2=7;
		  p2cam=7;
		  lastcam1 = 5;
		  lastcam2 = 2;
		}
	}

	
	void Update () 
	{ 	

		Debug.Log(MadLevelManager.MadLevel.arguments);
	// Each block maps q to a stage. In a two-pair level, q=4 shows startpark[0], q=3 shows
	// endpark[0], q=2 shows startpark[1] and q=1 shows endpark[1]. The markers are re-enabled
	// every frame. A collision hides them once, and on the next frame the lowered q picks the next
	// marker.
	if(MadLevelManager.MadLevel.arguments == "L1")
    {
		if(q == 2)
		{
			startpark[0].SetActive(true);
			animals[p1].SetActive(true);
			f=1;
		}
		if(q == 1)
		{
			endpark[0].SetActive(true);
			f=1;
		}
    }

	// Single-pair levels that use the second set follow this pattern: startpark[0] and endpark[0]
	// with formanimals[p2] and f=2.
	if(MadLevelManager.MadLevel.arguments == "L2")
    {
		if(q == 2)
		{
			startpark[0].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 1)
		{
			endpark[0].SetActive(true);
			f=2;
		}
    }

	if(MadLevelManager.MadLevel.arguments == "L3")
    {
		if(q == 2)
		{
			startpark[0].SetActive(true);
			animals[p1].SetActive(true);
			f=1;
		}
		if(q == 1)
		{
			endpark[0].SetActive(true);
			f=1;
		}
    }

	if(MadLevelManager.MadLevel.arguments == "L4")
    {
		if(q == 2)
		{
			startpark[0].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 1)
		{
			endpark[0].SetActive(true);
			f=2;
		}
    }

    if(MadLevelManager.MadLevel.arguments == "L5")
    {
		if(q == 4)
		{
			startpark[0].SetActive(true);
			animals[p1].SetActive(true);
			f=1;
		}
		if(q == 3)
		{
			endpark[0].SetActive(true);
			f=1;
		}
		if(q == 2)
		{
			startpark[1].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 1)
		{
			endpark[1].SetActive(true);
			f=2;
		}
    }

	if(MadLevelManager.MadLevel.arguments == "L6")
    {
		if(q == 2)
		{
			startpark[0].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 1)
		{
			endpark[0].SetActive(true);
			f=2;
		}
    }

	if(MadLevelManager.MadLevel.arguments == "L7")
    {
		if(q == 2)
		{
			startpark[0].SetActive(true);
			animals[p1].SetActive(true);
			f=1;
		}
		if(q == 1)
		{
			endpark[0].SetActive(true);
			f=1;
		}
    }

	if(MadLevelManager.MadLevel.arguments == "L8")
    {
		if(q == 2)
		{
			startpark[0].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 1)
		{
			endpark[0].SetActive(true);
			f=2;
		}
    }

	if(MadLevelManager.MadLevel.arguments == "L9")
    {
		if(q == 4)
		{
			startpark[0].SetActive(true);
			animals[p1].SetActive(true);
			f=1;
		}
		if(q == 3)
		{
			endpark[0].SetActive(true);
			f=1;
		}
		if(q == 2)
		{
			startpark[1].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 1)
		{
			endpark[1].SetActive(true);
			f=2;
		}
    }

	// This level reverses the order, as L14, L19 and L21 do: formanimals[p2] at q 4 and 3, then
	// animals[p1] at q 2 and 1, still using markers 0 then 1.
	if(MadLevelManager.MadLevel.arguments == "L10")
    {
		if(q == 4)
		{
			startpark[0].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 3)
		{
			endpark[0].SetActive(true);
			f=2;
		}
		if(q == 2)
		{
			startpark[1].SetActive(true);
			animals[p1].SetActive(true);
			f=1;
		}
		if(q == 1)
		{
			endpark[1].SetActive(true);
			f=1;
		}
    }
	
	if(MadLevelManager.MadLevel.arguments == "L11")
    {
		if(q == 2)
		{
			startpark[0].SetActive(true);
			animals[p1].SetActive(true);
			f=1;
		}
		if(q == 1)
		{
			endpark[0].SetActive(true);
			f=1;
		}
    }

	if(MadLevelManager.MadLevel.arguments == "L12")
    {
		if(q == 2)
		{
			startpark[0].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 1)
		{
			endpark[0].SetActive(true);
			f=2;
		}
    }

	if(MadLevelManager.MadLevel.arguments == "L13")
    {
		if(q == 4)
		{
			startpark[0].SetActive(true);
			animals[p1].SetActive(true);
			f=1;
		}
		if(q == 3)
		{
			endpark[0].SetActive(true);
			f=1;
		}
		if(q == 2)
		{
			startpark[1].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 1)
		{
			endpark[1].SetActive(true);
			f=2;
		}
    }

	if(MadLevelManager.MadLevel.arguments == "L14")
    {
		if(q == 4)
		{
			startpark[0].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 3)
		{
			endpark[0].SetActive(true);
			f=2;
		}
		if(q == 2)
		{
			startpark[1].SetActive(true);
			animals[p1].SetActive(true);
			f=1;
		}
		if(q == 1)
		{
			endpark[1].SetActive(true);
			f=1;
		}
    }

	if(MadLevelManager.MadLevel.arguments == "L15")
    {
		if(q == 4)
		{
			startpark[0].SetActive(true);
			animals[p1].SetActive(true);
			f=1;
		}
		if(q == 3)
		{
			endpark[0].SetActive(true);
			f=1;
		}
		if(q == 2)
		{
			startpark[1].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 1)
		{
			endpark[1].SetActive(true);
			f=2;
		}
    }

	if(MadLevelManager.MadLevel.arguments == "L16")
    {
		Debug.Log(q + " Value of Q is printed at madargument 'L16'");
		if(q == 4)
		{
			startpark[0].SetActive(true);
			animals[p1].SetActive(true);
			f=1;
		}
		if(q == 3)
		{
			endpark[0].SetActive(true);
			f=1;
		}
		if(q == 2)
		{
			startpark[1].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 1)
		{
			endpark[1].SetActive(true);
			f=2;
		}
    }

	if(MadLevelManager.MadLevel.arguments == "L17")
    {
		Debug.Log(q + " Value of Q is printed at madargument 'L17'");
		if(q == 2)
		{
			startpark[0].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 1)
		{
			endpark[0].SetActive(true);
			f=2;
		}
    }
	
	if(MadLevelManager.MadLevel.arguments == "L18")
    {
		Debug.Log(q + " Value of Q is printed at madargument 'L18'");
		if(q == 4)
		{
			startpark[0].SetActive(true);
			animals[p1].SetActive(true);
			f=1;
		}
		if(q == 3)
		{
			endpark[0].SetActive(true);
			f=1;
		}
		if(q == 2)
		{
			startpark[1].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 1)
		{
			endpark[1].SetActive(true);
			f=2;
		}
    }

	if(MadLevelManager.MadLevel.arguments == "L19")
    {
		Debug.Log(q + " Value of Q is printed at madargument 'L19'");
		if(q == 4)
		{
			startpark[0].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 3)
		{
			endpark[0].SetActive(true);
			f=2;
		}
		if(q == 2)
		{
			startpark[1].SetActive(true);
			animals[p1].SetActive(true);
			f=1;
		}
		if(q == 1)
		{
			endpark[1].SetActive(true);
			f=1;
		}
    }

	if(MadLevelManager.MadLevel.arguments == "L20")
    {
		Debug.Log(q + " Value of Q is printed at madargument 'L20'");
		if(q == 4)
		{
			startpark[0].SetActive(true);
			animals[p1].SetActive(true);
			f=1;
		}
		if(q == 3)
		{
			endpark[0].SetActive(true);
			f=1;
		}
		if(q == 2)
		{
			startpark[1].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 1)
		{
			endpark[1].SetActive(true);
			f=2;
		}
    }
	
	if(MadLevelManager.MadLevel.arguments == "L21")
    {
		if(q == 4)
		{
			startpark[0].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 3)
		{
			endpark[0].SetActive(true);
			f=2;
		}
		if(q == 2)
		{
			startpark[1].SetActive(true);
			animals[p1].SetActive(true);
			f=1;
		}
		if(q == 1)
		{
			endpark[1].SetActive(true);
			f=1;
		}
    }

	if(MadLevelManager.MadLevel.arguments == "L22")
    {
		if(q == 4)
		{
			startpark[0].SetActive(true);
			animals[p1].SetActive(true);
			f=1;
		}
		if(q == 3)
		{
			endpark[0].SetActive(true);
			f=1;
		}
		if(q == 2)
		{
			startpark[1].SetActive(true);
			formanimals[p2].SetActive(true);
			f=2;
		}
		if(q == 1)
		{
			endpark[1].SetActive(true);
			f=2;
		}
    }

	// pq follows the set loaded last and is read at drop-off and in Ending. While p is still 0
	// before the first pick-up, pq keeps its earlier value.
	if(p == 1)
	{
		pq = p1;
	}

	if(p == 2)
	{
		pq = p2;
	}
}
	
	void OnCollisionEnter(Collision col)
	{
		// Pick-up. q moves on to the drop-off stage, and the truck is frozen with its camera off
		// while the animal's camera runs. The f value left by the last Update picks the set.
		if(col.gameObject.tag == "CarParking")
		{
		    q--;
			
			// FreezeAll stops all movement and rotation until start or Ending sets the constraints
			// back to None.
			truck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			truckcam.SetActive(false);
			
			if(f == 1)
			{
				p=1;
				// Removes the spawned UI item found by its clone name before the shot plays.
				GameObject foundObj = GameObject.Find("Item[Button](Clone)");
				Destroy(foundObj);
				// Both start markers are hidden, so startpark needs two entries even in
				// single-pair levels.
				startpark[0].SetActive(false);
				startpark[1].SetActive(false);
			    animcam[p1cam].SetActive(true);
				animals[p1].SetActive(true);
				civilians[p1].SetActive(true);
		    }
		
		    if(f == 2)
		    {
				p=2;
				GameObject foundObj = GameObject.Find("Item[Button](Clone)");
				Destroy(foundObj);
				startpark[0].SetActive(false);
				startpark[1].SetActive(false);
			    formanimcam[p2cam].SetActive(true);
				formanimals[p2].SetActive(true);
				civilians[p2].SetActive(true);
		    }
			
			// start returns control to the player after two seconds.
			StartCoroutine(start());
			
		}
		// Drop-off. The truck is frozen the same way, the carried animal and its civilian are
		// hidden, and the drop-off shot for pq is shown.
		if(col.gameObject.tag == "EndParking")
		{
		    q--;
			count--;
			
			truck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			truckcam.SetActive(false);
			if(f == 1)
			{
				GameObject foundObj = GameObject.Find("Item[Button](Clone)");
				Destroy(foundObj);
				endpark[0].SetActive(false);
				endpark[1].SetActive(false);
				caranimals[p1].SetActive(false);
		   		civilians[p1].SetActive(false);
		    }
		
			if(f == 2)
		    {
				GameObject foundObj = GameObject.Find("Item[Button](Clone)");
				Destroy(foundObj);
				endpark[0].SetActive(false);
				endpark[1].SetActive(false);
				caranimals[p2].SetActive(false);
		   		civilians[p2].SetActive(false);
		   	}

			// pq picks the camera in pairs and the lastanim entry by itself. For example, L3 has
			// p1=4, so pq=4 shows lastanimcam[3] and lastanim[4]. A pq outside 0 to 13 shows no
			// shot.
			if(pq == 0 || pq == 1)
	  		{
	  			lastanimcam[4].SetActive(true);
				if(pq == 0)
				{
					lastanim[0].SetActive(true);
				}
				if(pq == 1)
				{
					lastanim[1].SetActive(true);
				}
	  		}
			
			if(pq == 2 || pq == 3)
			{
				lastanimcam[0].SetActive(true);
				if(pq == 2)
				{
					lastanim[2].SetActive(true);
				}
				if(pq == 3)
				{
					lastanim[3].SetActive(true);
				}
			}
			
			if(pq == 5 || pq == 6)
			{
				lastanimcam[1].SetActive(true);
				if(pq == 5)
				{
					lastanim[5].SetActive(true);
				}
				if(pq == 6)
				{
					lastanim[6].SetActive(true);
				}
			}

			if(pq == 7 || pq == 8)
			{
				lastanimcam[2].SetActive(true);
				if(pq == 7)
				{
					lastanim[7].SetActive(true);
				}
				if(pq == 8)
				{
					lastanim[8].SetActive(true);
				}
			}
			
			if(pq == 4 || pq == 9)
			{
				lastanimcam[3].SetActive(true);
				if(pq == 4)
				{
					lastanim[4].SetActive(true);
				}
				if(pq == 9)
				{
					lastanim[9].SetActive(true);
				}
			}
			
			if(pq == 10 || pq == 11)
			{
				lastanimcam[5].SetActive(true);
				if(pq == 10)
				{
					lastanim[10].SetActive(true);
				}
				if(pq == 11)
				{
					lastanim[11].SetActive(true);
				}
			}
			
			if(pq == 12 || pq == 13)
			{
				lastanimcam[6].SetActive(true);
				if(pq == 12)
				{
					lastanim[12].SetActive(true);
				}
				if(pq == 13)
				{
					lastanim[13].SetActive(true);
				}
			}
			
			// Ending either returns control or, after the last drop-off, leaves the truck frozen.
			StartCoroutine(Ending());
			
		}

		// The truck stays frozen and time stops. At timeScale 0, a WaitForSeconds in a running
		// start or Ending coroutine also stops counting.
		if(col.gameObject.tag == "Enemy")
		{
		     truck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			
			 popwindows.fail.SetActive(true);
			 Time.timeScale = 0;
		}
		
	}
	/// <summary>
	/// Runs after a pick-up. It waits two scaled seconds, swaps the waiting animal and its camera
	/// for the caranimals entry at the same index, counts the pick-up in c, then frees the truck
	/// and turns its camera back on.
	/// </summary>
	IEnumerator start()
	
	{
		
        yield return new WaitForSeconds(2);
		
		if(f == 1)
		{
			animcam[p1cam].SetActive(false);
		    animals[p1].SetActive(false);
		    caranimals[p1].SetActive(true);
		    c +=1;
		}
		
		if(f == 2)
		{
			formanimcam[p2cam].SetActive(false);
		    formanimals[p2].SetActive(false);
		    caranimals[p2].SetActive(true);
		    c +=1;
		}
		
	    truck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		truckcam.SetActive(true);
	}
	
	/// <summary>
	/// Runs after a drop-off. While stages remain (q&gt;0), it frees the truck and its camera, then
	/// hides the same lastanimcam and lastanim the EndParking handler showed. It relies on pq being
	/// unchanged, which holds while the truck is frozen.
	/// </summary>
	IEnumerator Ending()
	
	{
		
        yield return new WaitForSeconds(2);
	   if(q>0)
	   { 
					truck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		            truckcam.SetActive(true);
					if(pq == 0 || pq == 1)
			  		{
			  			lastanimcam[4].SetActive(false);
						if(pq == 0)
						{
							lastanim[0].SetActive(false);
						}
						if(pq == 1)
						{
							lastanim[1].SetActive(false);
						}
			  		}
					
					if(pq == 2 || pq == 3)
					{
						lastanimcam[0].SetActive(false);
						if(pq == 2)
						{
							lastanim[2].SetActive(false);
						}
						if(pq == 3)
						{
							lastanim[3].SetActive(false);
						}
					}
					
					if(pq == 5 || pq == 6)
					{
						lastanimcam[1].SetActive(false);
						if(pq == 5)
						{
							lastanim[5].SetActive(false);
						}
						if(pq == 6)
						{
							lastanim[6].SetActive(false);
						}
					}

					if(pq == 7 || pq == 8)
					{
						lastanimcam[2].SetActive(false);
						if(pq == 7)
						{
							lastanim[7].SetActive(false);
						}
						if(pq == 8)
						{
							lastanim[8].SetActive(false);
						}
					}
					
					if(pq == 4 || pq == 9)
					{
						lastanimcam[3].SetActive(false);
						if(pq == 4)
						{
							lastanim[4].SetActive(false);
						}
						if(pq == 9)
						{
							lastanim[9].SetActive(false);
						}
					}
					
					if(pq == 10 || pq == 11)
					{
						lastanimcam[5].SetActive(false);
						if(pq == 10)
						{
							lastanim[10].SetActive(false);
						}
						if(pq == 11)
						{
							lastanim[11].SetActive(false);
						}
					}
					
					if(pq == 12 || pq == 13)
					{
						lastanimcam[6].SetActive(false);
						if(pq == 12)
						{
							lastanim[12].SetActive(false);
						}
						if(pq == 13)
						{
							lastanim[13].SetActive(false);
						}
					}
	} 
	
	     // After the final drop-off, the truck and the last shot stay as they are, and q becomes
	     // -3, which, like 0, matches no stage in Update.
	     if(q==0)
	     {
		     q = -3;
	     }
	}
	
}
