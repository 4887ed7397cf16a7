/*
 * Shows a scrollable set of light items that the user can drag into the scene, switching between a
 * spot list and an area list from RoomStyleAndType. Items come from a pool that only grows:
 * CreatePoint adds objects up to the requested count and hides all of them. RefreshLights then
 * fills and shows one item per light it keeps, attaching a DragLight that carries that light's
 * data. The close and complete buttons leave add-light mode through CUserInterface and return to
 * StartRenderPanel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class RenderImageLightPanel : UIBase
{
    /// <summary>
    /// A single pooled item with its image and label, cached so refreshes avoid repeated component
    /// lookups.
    /// </summary>
    public class LightNode
    {
        public GameObject item;
        public Image image;
        public Text text;
    }
    public Button closeBtn;
    public Button resetBtn;
    public Button completeBtn;
    public GameObject lightPrefab;
    public Transform pointParent;
    public Transform areaParent;
    public GameObject pointView;
    [SerializeField] private Button spotBtn;
    [SerializeField] private Button areaBtn;

    private List<LightNode> pointNode;
    private List<LightNode> areaNode;
    
    private static UnityEngine.Events.UnityAction avs;

    public override void Init()
    {
        closeBtn.onClick.AddListener(() =>
        {
            CUserInterface.userInterface.fnQuitAddLight();
            Close();
            UIBaseManger.GetWindow<StartRenderPanel>().Open(string.Empty);
        });
        resetBtn.onClick.AddListener(() =>
        {
            // Reset leaves the panel open; only close and complete return to the start panel.
            CUserInterface.userInterface.fnResetAddLight();
        });
        completeBtn.onClick.AddListener(() =>
        {
            CUserInterface.userInterface.fnOpenOrCloseAddLight("Close");
            Close();
            UIBaseManger.GetWindow<StartRenderPanel>().Open(string.Empty);
        });
        // Pre-builds ten pooled items at Init.
        CreatePoint(10);
        spotBtn.onClick.AddListener(() =>
        {
            // The green label marks the active list tab.
            spotBtn.GetComponent<Text>().color = Color.green;
            areaBtn.GetComponent<Text>().color = Color.black;
            RefreshLights(RoomStyleAndType.Instance.SpotLightList);
        });
        areaBtn.onClick.AddListener(() =>
        {
            spotBtn.GetComponent<Text>().color = Color.black;
            areaBtn.GetComponent<Text>().color = Color.green;
            RefreshLights(RoomStyleAndType.Instance.MianGuagnList);
        });
    }
    public override void Open(string str)
    {
        base.Open(str);
        spotBtn.GetComponent<Text>().color = Color.green;
        areaBtn.GetComponent<Text>().color = Color.black;
        RefreshLights(RoomStyleAndType.Instance.SpotLightList);
    }
    void RefreshLights(List<LightTypeData> typeList)
    {
        int index = 0;
        // The index is kept apart from j so that skipped entries leave no gaps. Example: in a list
        // of five where entries 1 and 3 have type "103", entries 0, 2 and 4 fill items 0, 1 and 2,
        // and items 3 and 4 stay hidden.
        if (CreatePoint(typeList.Count))
        {
            for (int j = 0; j < typeList.Count; j++)
            {
                if (typeList[j].LightType == "101" || typeList[j].LightType == "102" ||
                    typeList[j].LightType == "103" || typeList[j].LightType == "104" ||
                    typeList[j].LightType == "105" || typeList[j].LightType == "106" ||
                    typeList[j].LightType == "107")
                {
                    continue;
                }
                pointNode[index].item.SetActive(true);
                // Reuses the DragLight left by an earlier refresh instead of adding a second one.
                DragLight dl = pointNode[index].item.GetComponent<DragLight>();
                if (dl == null)
                {
                    dl = pointNode[index].item.AddComponent<DragLight>();
                }
                dl.lightData = typeList[j];
                // The sprite is looked up by the light's name.
                pointNode[index].image.sprite = ZFTools.LoadSprite(typeList[j].Name, "2D/NewLight");
                pointNode[index].text.text = typeList[j].Name;
                index++;
            }
        }
    }

    //根据要创建的类型生成对于数量的物体
    bool CreatePoint(int count)
    {
        // Without a prefab nothing is built and RefreshLights shows nothing.
        if (lightPrefab == null)
        {
            return false;
        }
        if (pointNode == null)
        {
            pointNode = new List<LightNode>();
        }
        // Creates only the missing items and never removes any. Example: with ten pooled items and
        // a count of 12, items named "10" and "11" are added.
        for (int i = pointNode.Count; i < count; i++)
        {
            GameObject obj = Instantiate(lightPrefab);
            obj.name = i.ToString();
            obj.transform.SetParent(pointParent);
            // SetParent keeps world transform by default, so local rotation and scale are reset
            // afterwards.
            obj.transform.localEulerAngles = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            LightNode node = new LightNode();
            node.item = obj;
            node.image = obj.GetComponent<Image>();
            node.text = obj.GetComponentInChildren<Text>();
            pointNode.Add(node);
        }
        // Every pooled item is hidden, including any beyond count, so RefreshLights shows only
        // what it fills.
        for (int i = 0; i < pointNode.Count; i++)
        {
            pointNode[i].item.SetActive(false);
        }
        return true;
    }
}
