using UnityEngine.UI;

namespace zFrame.JsonCmd
{
    /// <summary>
    /// "AI placement running" box with its cancel button; closed on every AI reply.
    /// </summary>
    public class AiRoomCancelPanel : UIBase
    {
        public static AiRoomCancelPanel Instance;
        public Button cancelBtn;

        void Awake()
        {
            Instance = this;
            gameObject.SetActive(false);
        }

        public override void Init()
        {
            cancelBtn.onClick.AddListener(Close);
        }
    }
}
