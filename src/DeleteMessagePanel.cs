using UnityEngine.UI;

namespace ZalviRex.JSON
{
    /// <summary>
    /// Confirm dialog; the tag says what is confirmed: "zuhe" split the group, "2dWall" delete the
    /// wall, "2dRoom" delete the room.
    /// </summary>
    public class DeleteMessagePanel : PopupPanel
    {
        public Text contentText;
        public Button sureBtn;

        public override void Init()
        {
            base.Init();
            sureBtn.onClick.AddListener(Close);
        }

        public void OpenSetContent(string text, string tag)
        {
            Open(tag);
            contentText.text = text;
        }
    }
}
