using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine.UI;

/// <summary>
/// Panorama tour (漫游): keeps the engine's panorama list and asks the service for the tour link.
/// </summary>
public class GenerateKrPanoNavUrlPanel : PopupPanel
{
    public InputField nameInput;
    public Button generateBtn;
    public Text urlText;

    public List<PanoImagesList> PanoImages = new List<PanoImagesList>();

    public override void Init()
    {
        base.Init();
        generateBtn.onClick.AddListener(() =>
        {
            GenerateKrPanoNavUrlRequestData data = new GenerateKrPanoNavUrlRequestData
            {
                CustomerID = ZFTools.GetCustomerID(),
                SolutionGUID = ShareMethods.currentProgramData.gUID,
                PanoNavName = nameInput.text,
                PanoImages = PanoImages
            };
            PCController.pcController.PersonGenerateKrPanoNavUrl(data, (ok, result) =>
            {
                urlText.text = result.IsOperationSuccess ? result.Result : result.ErrorMessage;
            });
        });
    }

    public override void Open(string str)
    {
        base.Open(str);
        UnityToPC.unityToPC.OpenEffectPictureLibraryType = 1;
    }

    /// <summary> Keeps the engine's JSON array of panoramas. </summary>
    public void createGObjByData(string json)
    {
        PanoImages = JsonConvert.DeserializeObject<List<PanoImagesList>>(json);
    }
}
