using UnityEngine;

/// <summary>
/// Static references to objects of the 3D scene, taken from this object's children when it wakes.
/// </summary>
public class GlobalObject : MonoBehaviour
{
    /// <summary> 3D相机（带 TBOrbit） </summary>
    public static Camera camera3D;
    /// <summary> 所有腰线的父物体 </summary>
    public static GameObject yaoXianParent;
    /// <summary> 所有摆放产品的父物体 </summary>
    public static GameObject productParent;

    void Awake()
    {
        camera3D = GetComponentInChildren<Camera>();
        yaoXianParent = Child("YaoXianParent");
        productParent = Child("ProductParent");
    }

    GameObject Child(string childName)
    {
        Transform child = transform.Find(childName);
        if (child == null)
        {
            child = new GameObject(childName).transform;
            child.SetParent(transform);
        }
        return child.gameObject;
    }
}
