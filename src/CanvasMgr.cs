/*
 * Stores itself in a static Instance on Awake and caches its RectTransform, which LaJi uses to
 * convert pointer positions.
 */
using UnityEngine;

public class CanvasMgr : MonoBehaviour
{
    [HideInInspector]
    public RectTransform canvas;
    public static CanvasMgr Instance;
    void Awake()
    {
        Instance = this;
        canvas = GetComponent<RectTransform>();
    }
}
