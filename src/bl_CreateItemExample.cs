using UnityEngine;

public class bl_CreateItemExample : MonoBehaviour {

	bl_MMExampleManager exampler;
	bl_MiniMap MiniMap;

	// Use this for initialization
	void Start () 
	{
		exampler = GetComponent<bl_MMExampleManager>();
		// Cached once here; if no active minimap is returned, Update does nothing for the life of
		// this component.
		MiniMap = exampler.GetActiveMiniMap;
	}

	void Update()
	{
		if (MiniMap == null) { return; }
		if (Input.GetButtonDown("Fire1"))
		{
			CreateItem();
		}
		if(Input.GetKeyDown(KeyCode.H))
		{
			MiniMap.DoHitEffect();
		}
	}

	void CreateItem()
	{
		Ray m_ScreenRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		// A click that hits no collider creates no item.
		if (Physics.Raycast(m_ScreenRay, out hit))
		{
			Debug.DrawLine(m_ScreenRay.origin, hit.point, Color.red);
			//Add new item to MiniMap where raycast hit point
			bl_MMItemInfo newItem = new bl_MMItemInfo(hit.point);

			//The way it add item at Minimap is to calling follow function:
			MiniMap.CreateNewItem(newItem);
		}
	}
}
