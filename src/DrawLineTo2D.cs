using UnityEngine;

namespace Dilitech.MLCAD.ME
{
    /// <summary>
    /// 2D line-product tool (products drawn as lines in the plan) and dragging in 2D.
    /// </summary>
    public class DrawLineTo2D : MonoBehaviour
    {
        public static DrawLineTo2D current;

        public GameObject dragGObj;
        /// <summary> 正在绘制的2D线条产品 </summary>
        public GameObject curDrawLine2DProduct;

        void Awake()
        {
            current = this;
        }

        public void OnDragMoveEnd()
        {
            dragGObj = null;
        }

        /// <summary> 删除未画完的线条产品 </summary>
        public void clearCurDrawLine2DProduct()
        {
            if (curDrawLine2DProduct != null)
            {
                Destroy(curDrawLine2DProduct);
            }
            curDrawLine2DProduct = null;
        }
    }
}
