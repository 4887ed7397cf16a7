using UnityEngine;

namespace Dilitech.MLCAD.ME
{
    /// <summary>
    /// The bottom-right menu of the 2D view.
    /// </summary>
    public class RightBottomBase : MonoBehaviour
    {
        /// <summary> Refreshes the menu each time it is shown: back in place after a slide. </summary>
        public void Init()
        {
            transform.localPosition = Vector3.zero;
        }
    }
}
