/*
 * Bottom-right menu driven by a toggle that switches between a 2D and a 3D subpanel. Turning it on
 * tints the icon and text white and closes popups. In 3D it then shows the 3D subpanel; in 2D it
 * first cancels any drawing or selection in progress, then shows and initializes the 2D subpanel.
 * Turning it off animates any visible subpanel closed. Open resets the toggle to off, and Close
 * animates the subpanels closed before the base close.
 */
using UnityEngine;
using UnityEngine.UI;
using Dilitech.MLCAD.ME;

public class RightBottomPanel : UIBase
{
  public Toggle menuTog;
  public Image menuImage;
  public Text menuText;
  public GameObject menu2dPanel;
  public GameObject menu3dPanel;

  public override void Init()
  {
    menuTog.onValueChanged.AddListener((a) =>
    {
      menuImage.color = menuTog.isOn ? Color.white : PCController.textGreenColor;

      // Off state uses dark gray text and the green from PCController for the icon.
      menuText.color = menuTog.isOn ?Color.white: new Color(0.3f,0.3f,0.3f,1f);

      if (menuTog.isOn)
      {
        UIBaseManger.ClosePopPanel();
        if (ShareMethods.is3D)
        {
          menu2dPanel.SetActive(false);
          menu3dPanel.SetActive(true);
        }
        else
        {
          CloseOtherState2D();
          menu2dPanel.SetActive(true);
          menu2dPanel.GetComponent<RightBottomBase>().Init();
          menu3dPanel.SetActive(false);
        }

      }
      else
      {
        // The closing animation runs only if a subpanel is showing.
        if (menu2dPanel.activeSelf || menu3dPanel.activeSelf)
        {
          CloseRightPop();
        }
      }
    });

    menu2dPanel.SetActive(false);
    menu3dPanel.SetActive(false);
  }

  /// <summary>
  /// 当画房间或者绘制墙后 打开右下角菜单 取消之前的状态
  /// </summary>
  public void CloseOtherState2D()
  {
    // A room or wall drawing still in progress is cancelled; otherwise the current wall, point,
    // room and line selections are cleared.
    if (DrawRoomScript.drawRoomScript.isDrawRoom
   || DrawRoomScript.drawRoomScript.isDrawRectRoom)
    {//画墙没完成
      WallCenterLineDrawScript.current.OnTapCancel();
      UIBaseManger.GetWindow<TopOpratePanel>().DrawSpriteChange();
    }
    else
    {
      //选中墙 清除关系
      WallCenterLineDrawScript.current.clearRealtionAthenaWalls();
      DrawRoomScript.drawRoomScript.clearCurChooseWall();
      DrawRoomScript.drawRoomScript.clearCurChosePoint();
      DrawRoomScript.drawRoomScript.UnselectedRoom();
      DrawRoomScript.drawRoomScript.ontapGObj = null;

      DrawLineTo2D.current.OnDragMoveEnd();
      DrawLineTo2D.current.clearCurDrawLine2DProduct();
    }
  }

  public override void Open(string str)
  {
    base.Open(str);
    // Unity's Toggle fires onValueChanged only when the value actually changes, so this closes the
    // subpanels only if the menu was on.
    menuTog.isOn = false;
  }

  public override void Close()
  {
    CloseRightPop();
    base.Close();
  }

  /// <summary>
  /// 关闭右下的的panel
  /// </summary>
  public void CloseRightPop()
  {
    if (menu2dPanel.activeSelf)
    {
      menu2dPanel.GetComponent<PanelMoveYEvent>().CloseWithAnmi();
    }
    if (menu3dPanel.activeSelf)
    {
      menu3dPanel.GetComponent<PanelMoveYEvent>().CloseWithAnmi();
    }
  }
}
