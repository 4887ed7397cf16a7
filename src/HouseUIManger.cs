using UnityEngine;

namespace ZalviRex
{
    /// <summary>
    /// UI of the house design: the measurement panel and the how-to-draw chooser, both windows of
    /// UIBaseManger.
    /// </summary>
    public class HouseUIManger : MonoBehaviour
    {
        public static HouseUIManger Instance;

        public MeasurePanel MeaasurePanel
        {
            get { return UIBaseManger.GetWindow<MeasurePanel>(); }
        }

        public DrawWayPanel DrawWay
        {
            get { return UIBaseManger.GetWindow<DrawWayPanel>(); }
        }

        void Awake()
        {
            Instance = this;
        }
    }
}
