using UnityEngine;

public class bl_CreateItemExample : MonoBehaviour {

    bl_MMExampleManager exampler;
    bl_MiniMap MiniMap;
	// Use this for initialization
	void Start () {
        exampler = GetComponent<bl_MMExampleManager>();
        // Read once here; if no minimap is active at Start, Update keeps returning early.
        MiniMap = exampler.GetActiveMiniMap;
    }

    void Update()
    {
        if (MiniMap == null)//Always check the minimap reference is not missing
            return;

        //and example to create an item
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

        // Only a ray that hits some collider creates an item, placed at the hit point.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        
        //Raycast to the floor
        if (Physics.Raycast(ray, out hit))
        {
            Debug.DrawLine(ray.origin, hit.point, Color.red);

            bl_MMItemInfo info = new bl_MMItemInfo(hit.point);
            MiniMap.CreateNewItem(info);
        }
    }
}
