/*
 * Lists cloud-render image types with their prices and starts a render once a type is picked and
 * the user's render-coin balance covers its price. Open stops camera orbiting, clears old entries
 * and sends two requests: one for the balance, stored in count, and one for the types, from which
 * RenderCallBack builds a button per type and keeps the list in ListData. In home mode a type
 * button only records rendertype, and RenderBtn then calls ClickRenderType; in other modes a type
 * button calls it directly. Home mode submits a render request and, on success, hands the task to
 * StartRenderPanel for status polling; other modes open StartRenderPanel with the chosen type and
 * size.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Newtonsoft.Json;
using LitJson;
using Athena.Calculte;
using System;
using UnityEngine.SceneManagement;

public class RenderImageTypePanel : UIBase
{

  public Button closeBtn;
  public Button RenderBtn;
  public GameObject prefab;
  public Transform parent;
  private int nowTimer;

  public int curRenderType;

  public int curRenderPixelWidth;//四期 暂时
  public int curRenderPixelHeight;//四期 暂时

  private int renderTaskID;

  List<GetRenderFeeImageTypeData> ListData { get; set; }

  /// <summary>
  /// Type picked in home mode; 0 means nothing picked yet. Open does not reset it, so a pick from
  /// an earlier opening carries over.
  /// </summary>
  private int rendertype;
  /// <summary>
  /// Render-coin balance set by RenderCountCallBack and compared with each type's Price. It stays 0
  /// until the balance reply succeeds, so until then every type with a positive price is refused.
  /// </summary>
  private double count;
  public override void Init()
  {
    // The lambda reads the field at click time, so it uses the latest type button pressed.
    RenderBtn.onClick.AddListener(()=> {
      ClickRenderType(rendertype);
    });
    closeBtn.onClick.AddListener(() =>
    {
      Close();
    });
  }
  float timerCount = 600;//默认为10分钟

  public override void Open(string str)
  {
    base.Open(str);
    if (GlobalObject.camera3D != null && ShareMethods.is3D)
    {
      GlobalObject.camera3D.gameObject.GetComponent<TBOrbit>().isrotate = false;
    }

    if (parent.childCount > 0)
    {
      // Walks backwards because each DestroyImmediate detaches the child at once and shifts the
      // later indices.
      for (int i = parent.childCount - 1; i >= 0; i--)
      {
        DestroyImmediate(parent.GetChild(i).gameObject);
      }
    }

    // Neither request waits for the other; each callback only writes its own state (count or
    // ListData).
    PCController.pcController.personGetRenderCoin(ZFTools.GetCustomerID(), RenderCountCallBack);
    //获取渲染图片类型 以及得知费用
    PCController.pcController.personnGetRenderType(ZFTools.GetCustomerID(), RenderCallBack);
  }

  public override void Close()
  {
    base.Close();
    RenderBtn.gameObject.SetActive(false);

    if (GlobalObject.camera3D != null && ShareMethods.is3D)
    {
      GlobalObject.camera3D.gameObject.GetComponent<TBOrbit>().isrotate = true;
    }
  }

  //渲染类型
  void RenderCallBack(bool state, GetRenderFeeReponseResultData data)
  {

    if (data.IsOperationSuccess && data.Result.Count > 0)
    {
      // Kept so that ClickRenderType can look up the price of the chosen type.
      ListData = data.Result;
      for (int i = 0; i < data.Result.Count; i++)
      {
        if (DrawRoomScript.drawRoomScript.AppCurrentMode == AppMode.HomeMode)//家装模式下
        {
          // In home mode type 3 gets no button, and the extra 6000*3000 tile later in this
          // iteration is skipped with it.
          if (data.Result[i].ImageType == 3)
          {
            continue;//跳过不生成
          }
        }
        var value = data.Result[i];
        GameObject tran = GameObject.Instantiate<GameObject>(prefab);
        tran.transform.SetParent(parent);
        // The name carries the image type as text, and the click handlers read it back with
        // int.Parse(tran.name).
        tran.name = value.ImageType.ToString();
        tran.transform.localEulerAngles = Vector3.zero;
        tran.transform.localScale = Vector3.one;
        tran.GetComponent<Image>().sprite = ZFTools.LoadSprite(value.ImageType.ToString());
        // Type 1 is labelled free whatever its Price; the balance check in ClickRenderType still
        // uses Price.
        if (value.ImageType==1)
        {
          tran.transform.Find("coin").GetComponent<Text>().text = "免费";
        }
        else
        {
          tran.transform.Find("coin").GetComponent<Text>().text = string.Format("{0}渲染币", value.Price);
        }
        // The resolution label is fixed per type (for example, 2 shows "2048*1536"), and unknown
        // types show "800*600".
        switch (value.ImageType)
        {
          case 1:
            tran.transform.Find("type").GetComponent<Text>().text = string.Format("{0}*{1}", "800", "600");
            break;
          case 2:
            tran.transform.Find("type").GetComponent<Text>().text = string.Format("{0}*{1}", "2048", "1536");
            break;
          case 3:
            tran.transform.Find("type").GetComponent<Text>().text = string.Format("{0}*{1}", "4096", "2048");
            break;
          case 4:
            tran.transform.Find("type").GetComponent<Text>().text = string.Format("{0}*{1}", "4000", "3000");
            break;
          default:
            tran.transform.Find("type").GetComponent<Text>().text = string.Format("{0}*{1}", "800", "600");
            break;
        }
        
        if (DrawRoomScript.drawRoomScript.AppCurrentMode == AppMode.HomeMode)//home
        {
          tran.GetComponent<Button>().onClick.AddListener(() => {
            rendertype = int.Parse(tran.name);
          });
        }
        else
        {
          tran.GetComponent<Button>().onClick.AddListener(() => {
            ClickRenderType(int.Parse(tran.name));
          });
        }
        #region 多生成一个6000*3000的渲染类型
        // The extra tile is only made outside home mode, because type 3 is skipped there. Its name
        // is "3" and its click sends type 3 with 6000 and 3000, so its price check uses type 3's
        // Price; the "15" on its label is only text.
        if (ShareMethods.shareMethods.curCompanyIsSolriTia() && value.ImageType == 3)
        {
          GameObject tran15 = GameObject.Instantiate<GameObject>(prefab);
          tran15.transform.SetParent(parent);
          tran15.name = value.ImageType.ToString();
          tran15.transform.localEulerAngles = Vector3.zero;
          tran15.transform.localScale = Vector3.one;
          tran15.GetComponent<Image>().sprite = ZFTools.LoadSprite("5");
          tran15.transform.Find("coin").GetComponent<Text>().text = string.Format("15渲染币");
          tran15.transform.Find("type").GetComponent<Text>().text = string.Format("{0}*{1}", "6000", "3000");
          tran15.GetComponent<Button>().onClick.AddListener(() =>
          {
            ClickRenderType(int.Parse(tran.name), 6000, 3000);
          });
        }
        #endregion
      }
      // RenderBtn is shown and re-enabled only in home mode, which undoes the disable done on
      // submit.
      if (DrawRoomScript.drawRoomScript.AppCurrentMode == AppMode.HomeMode)
      {
        RenderBtn.gameObject.SetActive(true);
        RenderBtn.enabled = true;
      }
    }
  }

  //点击渲染类型给后台发送请求
  void ClickRenderType(int rendertype,int w=0,int h=0)
  {
    // A home-mode call without a pick warns the user; in other modes a 0 type just returns.
    if (DrawRoomScript.drawRoomScript.AppCurrentMode == AppMode.HomeMode && rendertype == 0)
    {
      PCController.pcController.showAlertMessage("请先选择渲染类型", 3);
      return;
    }

    if (rendertype == 0)
    {
      return;
    }
    foreach (var item in ListData)
    {
      if (item.ImageType == rendertype)
      {
        // Price equal to the balance passes: a price of 10 with count 10 starts the render, while
        // count 9 shows the shortage alert.
        if (item.Price <= count)
        {
          if (DrawRoomScript.drawRoomScript.AppCurrentMode == AppMode.HomeMode)//home
          {
            // Disabling the button blocks a second submit until the types are loaded again.
            // fnGetCloudRenderJSON is called before RetrunRequestData reads RenderResultJson.
            RenderBtn.enabled = false;
            curRenderType = item.ImageType;
            CUserInterface.userInterface.fnGetCloudRenderJSON();
            UIBaseManger.CloseOpenPane();
            Close();
            SubmitRenderRequestData data = RetrunRequestData();
            PCController.pcController.personSubmitRender(data, RenderCallBack);
            AlertGlobalTipPanel.Instance.ShowTipsMessgae("开始渲染...");
          }
          else
          {
            // Type 3 is started as a panorama through CSencesController; every other type sets the
            // cloud-render status.
            if (rendertype != 3)
            {
              CUserInterface.userInterface.fnSetCloudRenderStatus("1");
            }
            else
            {
              CSencesController.Instance.fnSetCurCloudPanorama("1");
            }

            //进入渲染界面
            UIBaseManger.CloseOpenPane();
            // w and h are 0 unless the 6000*3000 tile was clicked.
            UIBaseManger.GetWindow<StartRenderPanel>().SetImageType(rendertype, w, h);
            UIBaseManger.GetWindow<StartRenderPanel>().Open(string.Empty);
            Close();
          }
        }
        else
        {
          PCController.pcController.showAlertMessage("渲染币不足，重新选择", 3);
          return;
        }
      }
    }
  }

  /// <summary>
  /// 构造给后台的渲染请求对象
  /// </summary>
  /// <returns></returns>
  SubmitRenderRequestData RetrunRequestData()
  {
    // The JSON is deserialized into CloudRenderResult and serialized again, so InputJson holds
    // only what that type maps.
    var result = UnityToPC.unityToPC.RenderResultJson;
    CloudRenderResult data = JsonConvert.DeserializeObject<CloudRenderResult>(result);
    return new SubmitRenderRequestData()
    {
      CustomerID = ZFTools.GetCustomerID(),
      ExportImageType = curRenderType,
      InputJson = JsonConvert.SerializeObject(data),
      RoomGUID = ShareMethods.currentClickRoomGUID,
      SolutionGUID = ShareMethods.currentProgramData.gUID
    };
  }

  /// <summary>
  /// Handles the submit reply. On success it records the task ID and creates a screenshot entry
  /// with a new GUID. It sends that entry to the photo list and starts StartRenderPanel polling
  /// with the same ID. Popups are closed and the manager reopened on both success and failure.
  /// </summary>
  void RenderCallBack(bool state, SubmitRenderReponseResultData data)
  {
    if (data.IsOperationSuccess)
    {
      //提交成功 继续查询渲染状态
      renderTaskID = data.Result.RenderTaskID;
      AddScreenshotRelationship addSS = new AddScreenshotRelationship();
      addSS.CloudRenderID = renderTaskID;
      addSS.Type = curRenderType;
      addSS.gUID = System.Guid.NewGuid().ToString();
      string str = JsonMapper.ToJson(addSS);
      CUserInterface.userInterface.fnAddCloudRenderToPhotoList(str);

      UIBaseManger.GetWindow<StartRenderPanel>().tempGUID = addSS.gUID;
      UIBaseManger.GetWindow<StartRenderPanel>().starGetRenderingStatus(addSS.CloudRenderID, addSS.CloudRenderProgress);

      
    }
    else
    {
      PCController.pcController.showAlertMessage(data.ErrorMessage, 3);
    }

    UIBaseManger.ClosePopPanel();
    UIBaseManger.Instance.Open();
  }

  /// <summary>
  /// A failed reply leaves count at its previous value.
  /// </summary>
  void RenderCountCallBack(bool state, GetRenderCoinReponseData data)
  {
    if (data.IsOperationSuccess)
    {
      count = data.Result;
    }
  }

  public class RenderTyepNode
  {
    public GameObject item;
    public Image mainImage;
    public Image typeImage;
    public Text typeText;
    public Text coinText;
  }
}
