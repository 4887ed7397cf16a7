/*
 * Popup for editing a 2D room's function name, style and height, or for deleting the room. The
 * room data is read through CType, which deserializes JsonValue again on every access. SureClick
 * therefore takes one copy, fills it from the controls and sends it as "sure_ChangeRoom" through
 * CombineMethod to fnModify2DWall. Delete sends "delete_Room" only after the confirm dialog
 * returns true. The function dropdown holds "请选择", then the room types, then "自定义+" last; picking
 * that last option shows the custom field, and confirming then needs non-empty text.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System.Collections.Generic;

/// <summary>
/// 名称 以及 类型的选择
/// </summary>
public class RoomChickMessage2DPanel : UIBase
{
  /// <summary>
  /// 关闭按钮
  /// </summary>
  public Button closeBtn;
  /// <summary>
  /// 确认按钮
  /// </summary>
  public Button sureBtn;
  /// <summary>
  /// 功能下拉框
  /// </summary>
  public Dropdown functionDrop;
  /// <summary>
  /// 风格下拉框
  /// </summary>
  public Dropdown styleDrop;

  /// <summary>
  /// 高度输入框
  /// </summary>
  public InputField heigtInput;

  /// <summary>
  /// 删除按钮
  /// </summary>
  public Button delBtn;

  /// <summary>
  /// 自定义输入框
  /// </summary>
  public InputField CustomField;

  /// <summary>
  /// 需要移动的objAnimator
  /// </summary>
  public Animator movingObj;

  public override void Init()
  {
    // Marks the panel as a popup, so the UI manager's popup handling covers it.
    IsPopup = true;
    closeBtn.onClick.AddListener(() =>
    {
      movingObj.SetBool("IsMoving", false);
      movingObj.transform.localPosition = Vector3.zero;
      Close();
    });

    sureBtn.onClick.AddListener(SureClick);

    delBtn.onClick.AddListener(() =>
    {
      UIBaseManger.GetWindow<ClickToDeletePanel>().SetContent("删除房间", IsClickBack);
    });

    functionDrop.ClearOptions();
    styleDrop.ClearOptions();

    // Style options are filled once at Init from CurrentRangeStyle, so Open's index search matches
    // this order.
    styleDrop.AddOptions(RoomStyleAndType.Instance.CurrentRangeStyle);

    functionDrop.onValueChanged.AddListener((int a) =>
    {
      // Index 0 is the placeholder; its caption is replaced with the room's name, or "未命名" if the
      // name is empty.
      if (functionDrop.value == 0)
      {
        if (string.IsNullOrEmpty(CType.paramsAry.RoomName))
        {
          functionDrop.captionText.text = "未命名";
        }
        else
        {
          functionDrop.captionText.text = CType.paramsAry.RoomName;
        }
      }

      // The last option is the custom entry. Confirm stays disabled while the custom text is
      // empty.
      if (functionDrop.value == functionDrop.options.Count - 1)
      {
        movingObj.SetBool("IsMoving", true);
        CustomField.gameObject.SetActive(true);
        CustomField.ActivateInputField();
        if (!string.IsNullOrEmpty(CustomField.text))
        {
          sureBtn.interactable = true;
        }
        else
        {
          sureBtn.interactable = false;
        }
      }
      else
      {
        movingObj.SetBool("IsMoving", false);
        CustomField.gameObject.SetActive(false);
        sureBtn.interactable = true;
      }
    });

    CustomField.onValueChanged.AddListener((string a) =>
    {
      if (!string.IsNullOrEmpty(CustomField.text))
      {
        sureBtn.interactable = true;
      }
      else
      {
        sureBtn.interactable = false;
      }
    });
  }

  /// <summary>
  /// Confirm-dialog result: true deletes the room and closes; false leaves the panel open.
  /// </summary>
  void IsClickBack(bool state)
  {
    if (state)
    {
      CombineMethod("delete_Room", CType);
      Close();
    }
    else
    {
      return;
    }
  }

  public void setType()
  {
    // Options are added only while the dropdown is empty, since Init cleared it. If the room types
    // are not loaded yet, a fetch starts and no options are added, so a later Open tries again.
    if (functionDrop.options.Count <= 1)
    {
      List<string> strList = new List<string>();
      strList.Add("请选择");
      if (RoomStyleAndType.Instance.CurrentRangeType.Count == 0)
      {
        ZFTools.OpenLoadingPanel("正在获取房间类型");
        RoomStyleAndType.Instance.GetRoomType();
      }
      else
      {
        strList.AddRange(RoomStyleAndType.Instance.CurrentRangeType);
        strList.Add("自定义+");
        functionDrop.AddOptions(strList);
      }
    }
  }

  public override void Open(string str)
  {
    base.Open(str);
    UIBaseManger.AddPop(this);

    setType();

    styleDrop.captionText.text = RoomStyleAndType.Instance.FindRoomStyleByCode(CType.paramsAry.roomStyleID);
    string styleName = RoomStyleAndType.Instance.FindRoomStyleByCode(CType.paramsAry.roomStyleID);

    // Falls back to index 0 when no style name matches.
    styleDrop.value = 0;
    for (int i = 0; i < RoomStyleAndType.Instance.CurrentRangeStyle.Count; i++)
    {
      if (RoomStyleAndType.Instance.CurrentRangeStyle[i].Equals(styleName))
      {
        styleDrop.value = i;
        break;
      }
    }

    // The caption is cleared and the value reset to 0 before the room's own name is shown.
    functionDrop.captionText.text = null;
    functionDrop.value = 0;
    CustomField.gameObject.SetActive(false);
    movingObj.SetBool("IsMoving", false);

    if (string.IsNullOrEmpty(CType.paramsAry.RoomName))
    {
      functionDrop.captionText.text = "未命名";
    }
    else
    {
      functionDrop.captionText.text = CType.paramsAry.RoomName;
    }

    // Selects the option matching the room name only when a name exists and the type code is
    // non-zero; otherwise the value stays 0 with the name shown as the caption.
    if (!string.IsNullOrEmpty(CType.paramsAry.RoomName) && CType.paramsAry.romeTypeCode != 0)
    {
      for (int i = 0; i < functionDrop.options.Count; i++)
      {
        if (functionDrop.options[i].text.Equals(CType.paramsAry.RoomName))
        {
          functionDrop.value = i;
          break;
        }
      }
    }
    // F0 rounds to a whole number, so 2800.6 shows as "2801".
    heigtInput.text = CType.paramsAry.RoomHeight.ToString("F0");
  }

  void SureClick()
  {
    // Returns early when ZFTools.JudgeInput rejects the height field with bounds 10 and 100000000.
    if (!ZFTools.JudgeInput(heigtInput, 10, 100000000))
    {
      return;
    }

    // Copied once because every CType read returns a new object.
    ChangeType t = CType;

    t.paramsAry.roomStyleID = RoomStyleAndType.Instance.FindRStyleCodeByName(styleDrop.captionText.text);

    // A visible custom field wins: its text becomes the name with type code 9999, and the field is
    // cleared. Otherwise a real dropdown pick that differs from the current name sets the name and
    // looks up its code; in every other case the name and code are kept.
    if (CustomField.gameObject.activeSelf)
    {
      t.paramsAry.RoomName = CustomField.text;
      t.paramsAry.romeTypeCode = 9999;
      CustomField.text = null;
    }
    else if (!string.IsNullOrEmpty(functionDrop.captionText.text) &&
        functionDrop.captionText.text != "未命名" && functionDrop.captionText.text != "请选择"
        && t.paramsAry.RoomName != functionDrop.captionText.text)
    {
      t.paramsAry.RoomName = functionDrop.captionText.text;
      t.paramsAry.romeTypeCode = RoomStyleAndType.Instance.FindRTypeCodeByName(functionDrop.captionText.text);
    }
    // The same parsed height is written to both height and RoomHeight.
    t.paramsAry.height = double.Parse(heigtInput.text);
    t.paramsAry.RoomHeight = double.Parse(heigtInput.text);
    CombineMethod("sure_ChangeRoom", t);
    movingObj.SetBool("IsMoving", false);
    movingObj.transform.localPosition = Vector3.zero;
    Close();
  }
  /// <summary>
  /// Sets the action name on the object and sends it as LitJson text to the 2D wall handler.
  /// </summary>
  void CombineMethod(string str, ChangeType ct)
  {
    ct.methodType = str;
    var data = JsonMapper.ToJson(ct);
    CUserInterface.userInterface.fnModify2DWall(data);
  }

  /// <summary>
  /// Each read deserializes JsonValue again, so changes made to one returned object are lost unless
  /// they are sent through CombineMethod.
  /// </summary>
  private ChangeType CType
  {
    get
    {
      return JsonMapper.ToObject<ChangeType>(JsonValue);
    }
  }
}
