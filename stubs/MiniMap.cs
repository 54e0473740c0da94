// Small working replacement of the minimap package: a new item is an object named as the package's item
// prefab clone, kept under the minimap at the item's position; the hit effect is only a visual, so it is logged.
using UnityEngine;

public class bl_MMItemInfo
{
	public Vector3 Position;

	public bl_MMItemInfo(Vector3 position) { Position = position; }
}

public class bl_MiniMap : MonoBehaviour
{
	public void CreateNewItem(bl_MMItemInfo info)
	{
		var item = new GameObject("Item[Button](Clone)");
		item.transform.parent = transform;
		item.transform.position = info.Position;
	}

	public void DoHitEffect() { Debug.Log("MiniMap hit effect"); }
}

public class bl_MMExampleManager : MonoBehaviour
{
	public bl_MiniMap GetActiveMiniMap
	{
		get { return FindObjectOfType(typeof(bl_MiniMap)) as bl_MiniMap; }
	}
}
