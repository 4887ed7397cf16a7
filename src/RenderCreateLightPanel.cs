/*
 * Lets the user pick one of three light presets and, on confirm, applies it to the 3D house and
 * stores it as a numbered custom light mode, either on the program-wide data or on the room held
 * by RenderImagePanel. Open builds the preset toggles under LightTrans, turns the first child on
 * and resets OnSelectPackage. The toggle listeners then keep OnSelectPackage in step with the
 * user's choice. ConfirmLight reads that value, records the mode, hides the render image panel and
 * hands off to RenderImageLightSettingPanel.
 */
using UnityEngine;
using UnityEngine.UI;


public class RenderCreateLightPanel :UIBase
{
    public Button CloseBtn;
    public Button ConfirmBtn;
    public Transform LightTrans;
    public GameObject ImageSelectPrefab;
    public GameObject RenderImagePanelObj;

    /// <summary>
    /// Dark grey applied to every preset label.
    /// </summary>
    Color color= new Color(0.2f,0.2f,0.2f,1f);
    /// <summary>
    /// Written by the toggle listeners and read by ConfirmLight; it is reset to Plywood on each
    /// Open.
    /// </summary>
    public RenderLightPackage OnSelectPackage = RenderLightPackage.Plywood;

    public override void Init()
    {
        CloseBtn.onClick.AddListener(() =>
        {
            Close();
        });

        ConfirmBtn.onClick.AddListener(() =>
        {
            ConfirmLight();
        });
    }

    public override void Open(string str)
    {
        base.Open(str);
        CreateLightPrefab();
        // Setting isOn to true on a toggle that is already on raises no event, so the listeners
        // alone cannot reset the value. This line does it, matching light_1 when light_1 is the
        // first child.
        OnSelectPackage = RenderLightPackage.Plywood; 
    }
    /// <summary>
    /// 初始化套餐
    /// </summary>
    public void CreateLightPrefab() {
        // Each preset is built only when no child with its name exists, so reopening reuses the
        // items. Label and sprite follow CurrentRangeType only at creation, so a later change of
        // range type does not relabel an existing item.
        if (LightTrans.Find("light_1") == null)
        {
            GameObject go = Instantiate(ImageSelectPrefab, LightTrans);
            RenderImageItemNode light_1_Node = go.GetComponent<RenderImageItemNode>();
            go.name = "light_1";
            light_1_Node.Text.text = PCController.CurrentRangeType == 0? "办公胶板灯光": "浅色";
            light_1_Node.Text.color = color;
            light_1_Node.Image.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
            light_1_Node.Image.sprite = PCController.CurrentRangeType == 0 ? ZFTools.LoadSprite("胶板", "3D/灯光套餐主图") : ZFTools.LoadSprite("浅色", "3D/灯光套餐主图");
            // All presets share the ToggleGroup on LightTrans, so turning one on turns the others
            // off.
            light_1_Node.Toggle.group = LightTrans.GetComponent<ToggleGroup>();
            // The event fires for both on and off changes; the isOn check makes only the toggle
            // that was just switched on write OnSelectPackage.
            light_1_Node.Toggle.onValueChanged.AddListener((bool a) =>
            {
                if (light_1_Node.Toggle.isOn)
                {
                    OnSelectPackage = RenderLightPackage.Plywood;
                }
            });
        }
        if (LightTrans.Find("light_2") == null)
        {
            GameObject go = Instantiate(ImageSelectPrefab, LightTrans);
            RenderImageItemNode light_2_Node = go.GetComponent<RenderImageItemNode>();
            go.name = "light_2";
            light_2_Node.Text.text = PCController.CurrentRangeType == 0 ? "办公油漆灯光": "深色";
            light_2_Node.Text.color = color;
            light_2_Node.Image.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
            light_2_Node.Image.sprite = PCController.CurrentRangeType == 0 ? ZFTools.LoadSprite("油漆", "3D/灯光套餐主图") : ZFTools.LoadSprite("深色", "3D/灯光套餐主图");
            light_2_Node.Toggle.group = LightTrans.GetComponent<ToggleGroup>();
            light_2_Node.Toggle.onValueChanged.AddListener((bool a) =>
            {
                if (light_2_Node.Toggle.isOn)
                {
                    OnSelectPackage = RenderLightPackage.Paint;
                }
            });
        }
        // The third preset uses the same label and sprite for both range types.
        if (LightTrans.Find("light_3") == null)
        {
            GameObject go = Instantiate(ImageSelectPrefab, LightTrans);
            RenderImageItemNode light_3_Node = go.GetComponent<RenderImageItemNode>();
            go.name = "light_3";
            light_3_Node.Text.text = "空白模板";
            light_3_Node.Text.color = color;
            light_3_Node.Image.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
            light_3_Node.Image.sprite = ZFTools.LoadSprite("空白", "3D/灯光套餐主图");
            light_3_Node.Toggle.group = LightTrans.GetComponent<ToggleGroup>();
            light_3_Node.Toggle.onValueChanged.AddListener((bool a) =>
            {
                if (light_3_Node.Toggle.isOn)
                {
                    OnSelectPackage = RenderLightPackage.Empty;
                }
            });
        }

        //设置default toggle
        if (LightTrans.childCount > 0)
        {
            // Turning child 0 on goes through the group, which switches off any earlier choice and
            // fires the listeners.
            LightTrans.GetChild(0).GetComponent<RenderImageItemNode>().Toggle.isOn = true;
        }
    }

    public void ConfirmLight() {
        // Closes the tip panel only if it is visible.
        if (UIBaseManger.GetWindow<RenderTipImagePanel>().gameObject.activeSelf)
        {
            UIBaseManger.GetWindow<RenderTipImagePanel>().Close();
        }
        // "BirdView" stores the mode in the program-wide list; any other value stores it on the
        // panel's current room. Both branches set the package and call resetAddLight before
        // recording. Example: with two existing modes, the new name ends in 3.
        if (UIBaseManger.GetWindow<RenderImagePanel>().JsonValue == "BirdView")
        {
            CHouse3D.cHouse3D.curSelectRenderLightPackage = OnSelectPackage;
            CHouse3D.cHouse3D.resetAddLight();
            ShareMethods.currentProgramData.addCustomerLightMode(OnSelectPackage, "我的灯光" + (ShareMethods.currentProgramData.homeModeCustomerLightModeList.Count+1));
        }
        else
        {
            CHouse3D.cHouse3D.curSelectRenderLightPackage = OnSelectPackage;
            CHouse3D.cHouse3D.resetAddLight();
            RoomDto roomDto = UIBaseManger.GetWindow<RenderImagePanel>()._room;
            roomDto.addCustomerLightMode(OnSelectPackage, "我的灯光" + (roomDto.customerLightModeList.Count+1));
        }
        // The steps after both branches turn the cloud light on, rebuild the packages on the
        // render panel, hide that panel and open the light setting panel before closing this one.
        CHouse3D.cHouse3D.OpenOrCloseCloudLight(true); 
        //添加自定义灯光时赋值渲染灯光为自定义
        UIBaseManger.GetWindow<RenderImagePanel>().CreateLighPackage(true);
        RenderImagePanelObj.SetActive(false);
        UIBaseManger.GetWindow<RenderImageLightSettingPanel>().Open(string.Empty);
        Close();
    }
}
