/*
 * Connects the 3D bottom-right menu buttons to their actions and turns MenuTog off when a click
 * lands outside any UI. Most buttons first turn the toggle off and then open a panel or call into
 * CUserInterface. The capture button leaves the toggle alone and hides alerts before capturing.
 */
using UnityEngine;
using UnityEngine.UI;

public class RightBottom3DPanel : MonoBehaviour
{
  public Button renderBtn;
  public Button GeneratePanoBtn;
  public Button captureBtn;

  public Button libraryBtn;

  public Button saveBtn;
  public Button quotaionBtn;


  public Toggle MenuTog;

  void Start()
  {
    renderBtn.onClick.AddListener(() =>
    {
      MenuTog.isOn = false;
      // Rendering needs an internet connection and VIP status; a non-VIP user gets VipPanel with a
      // callback that does nothing.
      if (ZFTools.IsConnectInternet())
      { 
          if (ZFTools.IsVip)
          {
            UIBaseManger.GetWindow<RenderImagePanel>().Open("Normal");
          }  
          else
          {
            VipPanel.Instance.Open(() =>
            {
              return;
            });
          }        
      }
      else
      {
        AlertGlobalTipPanel.Instance.ShowTipsMessgae("没有检查到网络，请检查网络");
        return;
      }
    });

    GeneratePanoBtn.onClick.AddListener(() =>
    {
      MenuTog.isOn = false;
      UIBaseManger.GetWindow<GenerateKrPanoNavUrlPanel>().Open(string.Empty);
    });

    captureBtn.onClick.AddListener(() =>
    {
      ZFTools.HideAlert();

      //截屏
      CUserInterface.userInterface.fnProCaptureEffectPicture(string.Empty);
    });

    libraryBtn.onClick.AddListener(() =>
    {
      MenuTog.isOn = false;
      UIBaseManger.GetWindow<PictureLibraryPanel>().Open(string.Empty);
    });

    saveBtn.onClick.AddListener(() =>
    {
      MenuTog.isOn = false;

      // saveStatus is set to 1 before the save call is made.
      PCController.saveStatus = 1;
      SaveDataBaseDto saveDataBaseDto = new SaveDataBaseDto(1, 1);
      CUserInterface.userInterface.fnModifySaveDataBase(saveDataBaseDto.toJsonStr());
    });
    quotaionBtn.onClick.AddListener(() =>
    {
      MenuTog.isOn = false;
      CUserInterface.userInterface.fnGetPrintData();
    });
  }

  void Update()
  {

    // Clicks on the menu's own buttons are over UI and so do not close it; only clicks elsewhere,
    // while this object is active, do.
    if (Input.GetMouseButtonDown(0) && this.gameObject.activeSelf)
    {
      if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
      {
        MenuTog.isOn = false;
      }
    }
  }
}
