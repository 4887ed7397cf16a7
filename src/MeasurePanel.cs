using UnityEngine.UI;

namespace ZalviRex
{
    /// <summary>
    /// 测量 panel: shows the measurement data sent by the engine.
    /// </summary>
    public class MeasurePanel : PopupPanel
    {
        public Text measureText;

        public override void Open(string str)
        {
            base.Open(str);
            measureText.text = str;
        }
    }
}
