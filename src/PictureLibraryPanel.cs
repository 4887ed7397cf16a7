using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The plan's picture library (配图): one item per picture of the engine's list, named by its
/// gUID, and the progress of the pending render.
/// </summary>
public class PictureLibraryPanel : PopupPanel
{
    public GameObject itemPrefab;
    public Transform itemParent;
    public Text progressText;

    public override void Open(string str)
    {
        base.Open(str);
        UnityToPC.unityToPC.OpenEffectPictureLibraryType = 0;
    }

    /// <summary> Fills the library from the engine's JSON array of pictures (objects with gUID). </summary>
    public void createGObjByData(string json)
    {
        for (int i = itemParent.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(itemParent.GetChild(i).gameObject);
        }
        foreach (JToken picture in JArray.Parse(json))
        {
            GameObject item = Instantiate(itemPrefab, itemParent);
            item.name = (string)picture["gUID"];
            item.SetActive(true);
        }
    }

    /// <summary> Removes the pictures with these gUIDs (the placeholders of a failed render). </summary>
    public void DeleteCallBack(List<string> guids, int type)
    {
        foreach (string guid in guids)
        {
            Transform item = itemParent.Find(guid);
            if (item != null)
            {
                DestroyImmediate(item.gameObject);
            }
        }
    }

    /// <summary> Status 0 not started, 1 rendering, 3 done. </summary>
    public void setCurRenderProgress(int status, SetRenderProgressData data)
    {
        progressText.text = status == 3 ? "渲染完成" : data.RenderProgress + "%";
    }
}
