using UnityEngine;

/// <summary>
/// Light list item that places its light when dragged.
/// </summary>
public class DragLight : MonoBehaviour
{
    public LightTypeData lightData;
}
