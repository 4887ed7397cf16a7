using UnityEngine.UI;

namespace ZalviRex
{
    /// <summary>
    /// How to draw the plan: by hand (close) or by tracing (临摹) a picture.
    /// </summary>
    public class DrawWayPanel : PopupPanel
    {
        public Button facsimileBtn;

        public override void Init()
        {
            base.Init();
            facsimileBtn.onClick.AddListener(() =>
            {
                // Tracing mode: the cleared view is answered by _UserClearCurrentProgramDataEnd,
                // which opens the picture chooser.
                Close();
                UIBaseManger.GetWindow<TopOpratePanel>().fascimlie = true;
                CUserInterface.userInterface.fnClearCurrentProgramData("ClearView");
            });
        }
    }
}
