// Stand-in for the minimap asset (bl_MiniMap, bl_MiniMapItem): no map is drawn; it keeps its target and which icons show.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public static bl_MiniMap instance;
    public static bool isFullScreen;
    public GameObject m_Target;

    void Awake()
    {
        instance = this;
    }
}

public class bl_MiniMapItem : MonoBehaviour
{
    public bool shown = true;

    public void ShowItem() => shown = true;
    public void HideItem() => shown = false;
}
