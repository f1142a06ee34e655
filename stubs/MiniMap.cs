// Stand-in for the minimap asset (bl_MMExampleManager, bl_MiniMap, bl_MMItemInfo): items are
// objects under the minimap at the item's position; the hit effect only prints that it played.
using UnityEngine;

public class bl_MMExampleManager : MonoBehaviour
{
    // The active minimap in the scene, or null.
    public bl_MiniMap GetActiveMiniMap
    {
        get { return FindObjectOfType<bl_MiniMap>(); }
    }
}

public class bl_MiniMap : MonoBehaviour
{
    public void CreateNewItem(bl_MMItemInfo info)
    {
        GameObject item = new GameObject("MiniMapItem");
        item.transform.SetParent(transform);
        item.transform.position = info.Position;
        item.SetActive(true);
    }
    public void DoHitEffect()
    {
        print("Minimap hit effect played");
    }
}

public class bl_MMItemInfo
{
    public Vector3 Position;

    public bl_MMItemInfo(Vector3 position)
    {
        Position = position;
    }
}
