using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 3D scene controller: the 3D walls and the lighting used for cloud rendering.
/// </summary>
public class CHouse3D : MonoBehaviour
{
    public static CHouse3D cHouse3D;
    /// <summary> 所有3D墙的父物体，以墙GUID命名，子物体 WallMesh_A / WallMesh_B </summary>
    public static List<GameObject> all3DWallParent = new List<GameObject>();

    public RenderLightPackage curSelectRenderLightPackage = RenderLightPackage.Plywood;
    /// <summary> 添加灯光模式下放进场景的灯光 </summary>
    public List<GameObject> addLights = new List<GameObject>();
    public bool cloudLightOn;

    void Awake()
    {
        cHouse3D = this;
    }

    /// <summary>
    /// Drops the added lights, so the lighting is the selected package alone again.
    /// </summary>
    public void resetAddLight()
    {
        foreach (GameObject light in addLights)
        {
            if (light != null)
            {
                Destroy(light);
            }
        }
        addLights.Clear();
    }

    public void OpenOrCloseCloudLight(bool on)
    {
        cloudLightOn = on;
    }
}
