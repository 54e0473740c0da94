/*
 * Places the parking markers and the waiting person for the current level once, when the scene
 * starts. Start compares the level argument string with "L1" to "L22". For the matching level it
 * copies the positions of chosen anchor objects onto the start markers, the end markers and one or
 * two persons, then turns some of them. The anchors in startparkcol, endparkcol and personcol act
 * as fixed slots, while startpark, endpark and persons are the objects that get moved. A string
 * that matches no level leaves every object where the scene put it.
 */
using UnityEngine;

public class Parkingpositions : MonoBehaviour
{
	/// <summary>
	/// Anchor objects whose positions the start markers copy. The levels use indices 0 to 3, so at
	/// least four entries are needed.
	/// </summary>
	public GameObject[] startparkcol;
	/// <summary>
	/// Start markers that get moved. Single-slot levels use only index 0 and two-slot levels also
	/// use index 1, so two entries are needed.
	/// </summary>
	public Transform[] startpark;
	/// <summary>
	/// End markers that get moved, indexed like startpark: entry 0 in every level, entry 1 only in
	/// two-slot levels.
	/// </summary>
	public Transform[] endpark;
	/// <summary>
	/// Anchor objects for end positions. Indices reach 19, so at least twenty entries are needed,
	/// or the level that reads a missing one throws IndexOutOfRangeException.
	/// </summary>
	public GameObject[] endparkcol;
	/// <summary>
	/// Person objects. Each level moves one or two of them, picked by index up to 13, so fourteen
	/// entries are needed.
	/// </summary>
	public Transform[] persons;
	/// <summary>
	/// Anchors for the persons. Every level reads the same index here as in endparkcol (for
	/// example, L2 uses 9 in both), so the two arrays run in parallel and each person lands on the
	/// slot with the same number as its end marker.
	/// </summary>
	public GameObject[] personcol;

	// Use this for initialization
	void Start ()
	{
		// Each test is a separate if with an exact, case-sensitive string match, so at most one
		// block runs, and "l1" or "L01" matches nothing. Rotate turns relative to the rotation the
		// object already has in the scene, so these angles add to that orientation rather than
		// replace it.
		if (MadLevelManager.MadLevel.arguments == "L1") 

		{

			// Only the position is copied, not the anchor's rotation, which is why turns are
			// applied separately with Rotate.
			startpark[0].transform.position = startparkcol[0].transform.position;
			endpark[0].transform.position = endparkcol[0].transform.position;
			endpark[0].transform.Rotate(0,0,0);
			persons[0].transform.position = personcol[0].transform.position;
			// persons[0] is used only in L1. Each level picks its own person entries, so a person
			// the active level does not name stays at its scene position.
			persons[0].transform.Rotate(0,-90,0);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L2") 
		{

			startpark[0].transform.position = startparkcol[2].transform.position;
			// Anchors 0 and 1 are never followed by a turn, while a start marker taken from
			// startparkcol[2] or [3] is always turned 90 degrees about z, as here.
			startpark[0].transform.Rotate(0,0,90);
			endpark[0].transform.position = endparkcol[9].transform.position;
			// persons[2] goes to personcol[9], the same index as endparkcol[9] above, then turns
			// 90 degrees about y and tilts -10 degrees about z.
			persons[2].transform.position = personcol[9].transform.position;
			persons[2].transform.Rotate(0,90,-10);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L3") 
		{

			startpark[0].transform.position = startparkcol[1].transform.position;
			endpark[0].transform.position = endparkcol[1].transform.position;
			endpark[0].transform.Rotate(0,0,90);
			persons[4].transform.position = personcol[1].transform.position;
			persons[4].transform.Rotate(0,135,0);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L4") 
		{

			startpark[0].transform.position = startparkcol[3].transform.position;
			startpark[0].transform.Rotate(0,0,90);
			endpark[0].transform.position = endparkcol[8].transform.position;
			endpark[0].transform.Rotate(0,0,145);
			// persons[6] gets no Rotate in L4, and neither does persons[5] in L8, so both keep
			// their scene rotation.
			persons[6].transform.position = personcol[8].transform.position;
		}
		
		if (MadLevelManager.MadLevel.arguments == "L5") 
		{

			// Two-slot level: startpark[1] and endpark[1] are placed as well, and two persons go
			// to personcol 19 and 9, matching the two end anchors.
			startpark[0].transform.position = startparkcol[0].transform.position;
			startpark[1].transform.position = startparkcol[2].transform.position;
			startpark[1].transform.Rotate(0,0,90);
			// endparkcol[19] is paired with a 150 degree z turn here and again for endpark[1] in
			// L10.
			endpark[0].transform.position = endparkcol[19].transform.position;
			endpark[0].transform.Rotate(0,0,150);
			// endpark[1] gets no Rotate, so it keeps the orientation it had in the scene.
			endpark[1].transform.position = endparkcol[9].transform.position;
			persons[8].transform.position = personcol[19].transform.position;
			persons[8].transform.Rotate(0,145,0);
			persons[10].transform.position = personcol[9].transform.position;
			persons[10].transform.Rotate(0,90,-10);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L6") 
		{

			startpark[0].transform.position = startparkcol[3].transform.position;
			startpark[0].transform.Rotate(0,0,90);
			endpark[0].transform.position = endparkcol[17].transform.position;
			endpark[0].transform.Rotate(0,0,90);
			persons[12].transform.position = personcol[17].transform.position;
			persons[12].transform.Rotate(0,-130,0);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L7") 
		{

			startpark[0].transform.position = startparkcol[1].transform.position;
			endpark[0].transform.position = endparkcol[2].transform.position;
			endpark[0].transform.Rotate(0,0,15);
			persons[3].transform.position = personcol[2].transform.position;
			persons[3].transform.Rotate(0,10,0);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L8") 
		{

			startpark[0].transform.position = startparkcol[2].transform.position;
			startpark[0].transform.Rotate(0,0,90);
			endpark[0].transform.position = endparkcol[8].transform.position;
			endpark[0].transform.Rotate(0,0,-30);
			persons[5].transform.position = personcol[8].transform.position;
		}
		
		if (MadLevelManager.MadLevel.arguments == "L9") 
		{

			startpark[0].transform.position = startparkcol[0].transform.position;
			startpark[1].transform.position = startparkcol[3].transform.position;
			startpark[1].transform.Rotate(0,0,90);
			endpark[0].transform.position = endparkcol[5].transform.position;
			endpark[0].transform.Rotate(0,0,-10);
			endpark[1].transform.position = endparkcol[10].transform.position;
			persons[7].transform.position = personcol[5].transform.position;
			persons[7].transform.Rotate(0,180,0);
			persons[9].transform.position = personcol[10].transform.position;
			// Rotate(0,-260,0) leaves the same final turn as Rotate(0,100,0), since -260 + 360 =
			// 100.
			persons[9].transform.Rotate(0,-260,0);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L10") 
		{

			startpark[0].transform.position = startparkcol[2].transform.position;
			startpark[0].transform.Rotate(0,0,90);
			startpark[1].transform.position = startparkcol[1].transform.position;
			endpark[0].transform.position = endparkcol[7].transform.position;
			endpark[0].transform.Rotate(0,0,115);
			endpark[1].transform.position = endparkcol[19].transform.position;
			endpark[1].transform.Rotate(0,0,150);
			persons[11].transform.position = personcol[7].transform.position;
			persons[11].transform.Rotate(0,-100,0);
			persons[13].transform.position = personcol[19].transform.position;
			persons[13].transform.Rotate(0,-30,0);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L11") 
		{

			startpark[0].transform.position = startparkcol[0].transform.position;
			endpark[0].transform.position = endparkcol[4].transform.position;
			endpark[0].transform.Rotate(0,0,15);
			persons[1].transform.position = personcol[4].transform.position;
			persons[1].transform.Rotate(0,-20,0);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L12") 
		{

			startpark[0].transform.position = startparkcol[3].transform.position;
			startpark[0].transform.Rotate(0,0,90);
			endpark[0].transform.position = endparkcol[18].transform.position;
			endpark[0].transform.Rotate(0,0,70);
			persons[3].transform.position = personcol[18].transform.position;
			persons[3].transform.Rotate(0,90,0);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L13") 
		{

			startpark[0].transform.position = startparkcol[1].transform.position;
			startpark[1].transform.position = startparkcol[2].transform.position;
			startpark[1].transform.Rotate(0,0,90);
			endpark[0].transform.position = endparkcol[6].transform.position;
			endpark[0].transform.Rotate(0,0,68);
			endpark[1].transform.position = endparkcol[11].transform.position;
			endpark[1].transform.Rotate(0,0,5);
			persons[2].transform.position = personcol[6].transform.position;
			persons[2].transform.Rotate(0,-55,0);
			persons[5].transform.position = personcol[11].transform.position;
			persons[5].transform.Rotate(0,90,0);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L14") 
		{

			startpark[0].transform.position = startparkcol[3].transform.position;
			startpark[0].transform.Rotate(0,0,90);
			startpark[1].transform.position = startparkcol[0].transform.position;
			endpark[0].transform.position = endparkcol[5].transform.position;
			endpark[0].transform.Rotate(0,0,-10);
			endpark[1].transform.position = endparkcol[3].transform.position;
			// Together with L21, this is the only turn with a non-zero x value. Unity applies it z
			// first (15 degrees), then x (10 degrees), then y.
			endpark[1].transform.Rotate(10,0,15);
			persons[8].transform.position = personcol[5].transform.position;
			persons[8].transform.Rotate(0,65,0);
			persons[6].transform.position = personcol[3].transform.position;
			persons[6].transform.Rotate(0,-65,0);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L15") 
		{

			startpark[0].transform.position = startparkcol[1].transform.position;
			startpark[1].transform.position = startparkcol[2].transform.position;
			startpark[1].transform.Rotate(0,0,90);
			endpark[0].transform.position = endparkcol[8].transform.position;
			endpark[0].transform.Rotate(0,0,145);
			endpark[1].transform.position = endparkcol[15].transform.position;
			endpark[1].transform.Rotate(0,0,30);
			persons[11].transform.position = personcol[8].transform.position;
			persons[11].transform.Rotate(0,-80,0);
			persons[7].transform.position = personcol[15].transform.position;
			persons[7].transform.Rotate(0,-80,0);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L16") 
		{

			// L16 repeats L5's placements exactly, and L17 to L22 likewise repeat L6, L9, L10,
			// L13, L14 and L15, so editing one block of such a pair leaves the other unchanged.
			startpark[0].transform.position = startparkcol[0].transform.position;
			startpark[1].transform.position = startparkcol[2].transform.position;
			startpark[1].transform.Rotate(0,0,90);
			endpark[0].transform.position = endparkcol[19].transform.position;
			endpark[0].transform.Rotate(0,0,150);
			endpark[1].transform.position = endparkcol[9].transform.position;
			persons[8].transform.position = personcol[19].transform.position;
			persons[8].transform.Rotate(0,145,0);
			persons[10].transform.position = personcol[9].transform.position;
			persons[10].transform.Rotate(0,90,-10);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L17") 
		{

			startpark[0].transform.position = startparkcol[3].transform.position;
			startpark[0].transform.Rotate(0,0,90);
			endpark[0].transform.position = endparkcol[17].transform.position;
			endpark[0].transform.Rotate(0,0,90);
			persons[12].transform.position = personcol[17].transform.position;
			persons[12].transform.Rotate(0,-130,0);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L18") 
		{

			startpark[0].transform.position = startparkcol[0].transform.position;
			startpark[1].transform.position = startparkcol[3].transform.position;
			startpark[1].transform.Rotate(0,0,90);
			endpark[0].transform.position = endparkcol[5].transform.position;
			endpark[0].transform.Rotate(0,0,-10);
			endpark[1].transform.position = endparkcol[10].transform.position;
			persons[7].transform.position = personcol[5].transform.position;
			persons[7].transform.Rotate(0,180,0);
			persons[9].transform.position = personcol[10].transform.position;
			persons[9].transform.Rotate(0,-260,0);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L19") 
		{

			startpark[0].transform.position = startparkcol[2].transform.position;
			startpark[0].transform.Rotate(0,0,90);
			startpark[1].transform.position = startparkcol[1].transform.position;
			endpark[0].transform.position = endparkcol[7].transform.position;
			endpark[0].transform.Rotate(0,0,115);
			endpark[1].transform.position = endparkcol[19].transform.position;
			endpark[1].transform.Rotate(0,0,150);
			persons[11].transform.position = personcol[7].transform.position;
			persons[11].transform.Rotate(0,-100,0);
			persons[13].transform.position = personcol[19].transform.position;
			persons[13].transform.Rotate(0,-30,0);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L20") 
		{

			startpark[0].transform.position = startparkcol[1].transform.position;
			startpark[1].transform.position = startparkcol[2].transform.position;
			startpark[1].transform.Rotate(0,0,90);
			endpark[0].transform.position = endparkcol[6].transform.position;
			endpark[0].transform.Rotate(0,0,68);
			endpark[1].transform.position = endparkcol[11].transform.position;
			endpark[1].transform.Rotate(0,0,5);
			persons[2].transform.position = personcol[6].transform.position;
			persons[2].transform.Rotate(0,-55,0);
			persons[5].transform.position = personcol[11].transform.position;
			persons[5].transform.Rotate(0,90,0);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L21") 
		{

			startpark[0].transform.position = startparkcol[3].transform.position;
			startpark[0].transform.Rotate(0,0,90);
			startpark[1].transform.position = startparkcol[0].transform.position;
			endpark[0].transform.position = endparkcol[5].transform.position;
			endpark[0].transform.Rotate(0,0,-10);
			endpark[1].transform.position = endparkcol[3].transform.position;
			endpark[1].transform.Rotate(10,0,15);
			persons[8].transform.position = personcol[5].transform.position;
			persons[8].transform.Rotate(0,65,0);
			persons[6].transform.position = personcol[3].transform.position;
			persons[6].transform.Rotate(0,-65,0);
		}
		
		if (MadLevelManager.MadLevel.arguments == "L22") 
		{

			startpark[0].transform.position = startparkcol[1].transform.position;
			startpark[1].transform.position = startparkcol[2].transform.position;
			startpark[1].transform.Rotate(0,0,90);
			endpark[0].transform.position = endparkcol[8].transform.position;
			endpark[0].transform.Rotate(0,0,145);
			endpark[1].transform.position = endparkcol[15].transform.position;
			endpark[1].transform.Rotate(0,0,30);
			persons[11].transform.position = personcol[8].transform.position;
			persons[11].transform.Rotate(0,-80,0);
			persons[7].transform.position = personcol[15].transform.position;
			persons[7].transform.Rotate(0,-80,0);
		}

	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
