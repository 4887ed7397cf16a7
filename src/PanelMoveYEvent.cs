using DG.Tweening;
using UnityEngine;

namespace Dilitech.MLCAD.ME
{
    /// <summary>
    /// Menu panel that slides away along Y when closed.
    /// </summary>
    public class PanelMoveYEvent : MonoBehaviour
    {
        const float MoveY = -300f;

        /// <summary> Slides down, then hides and goes back in place for the next show. </summary>
        public void CloseWithAnmi()
        {
            Vector3 start = transform.localPosition;
            transform.DOLocalMoveY(start.y + MoveY, 0.3f).OnComplete(() =>
            {
                gameObject.SetActive(false);
                transform.localPosition = start;
            });
        }
    }
}
