using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One lighting-preset item: label, picture and its toggle.
/// </summary>
public class RenderImageItemNode : MonoBehaviour
{
    public Text Text;
    public Image Image;
    public Toggle Toggle;
}
