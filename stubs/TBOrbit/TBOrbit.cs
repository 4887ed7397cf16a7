// Stand-in of the TBOrbit camera script: only the isrotate switch the program sets. Plain replacement written from the program's callers.
using UnityEngine;

public class TBOrbit : MonoBehaviour
{
    // False stops the user orbiting the camera.
    public bool isrotate = true;
}
