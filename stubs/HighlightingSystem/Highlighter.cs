// Stand-in of the Unity asset Highlighting System: its component, which draws nothing here. Plain replacement written from the program's callers.
using UnityEngine;

namespace HighlightingSystem
{
    public class Highlighter : MonoBehaviour
    {
    }
}
