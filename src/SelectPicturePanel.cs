/*
 * File-path picture chooser. OpenDiaogBack stores the callback and shows the panel, and each
 * button closes the panel before it calls the callback. Confirm tries to load the typed path as an
 * image, and cancel reports an empty path and no success.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Picture chooser: the picked file is loaded and handed to the callback (texture, path, success).
/// </summary>
public class SelectPicturePanel : UIBase
{
    public static SelectPicturePanel Instance;
    public InputField pathInput;
    public Button sureBtn;
    public Button cancelBtn;
    private Action<Texture2D, string, bool> callback;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public override void Init()
    {
        sureBtn.onClick.AddListener(() =>
        {
            string path = pathInput.text;
            Texture2D texture = null;
            bool loaded = false;
            if (File.Exists(path))
            {
                // The 2x2 size is a placeholder; LoadImage resizes the texture to the image and
                // returns false for data it cannot decode.
                texture = new Texture2D(2, 2);
                loaded = texture.LoadImage(File.ReadAllBytes(path));
            }
            Close();
            // On a failed load the texture is dropped and null is passed, but the typed path is
            // still reported.
            callback(loaded ? texture : null, path, loaded);
        });
        cancelBtn.onClick.AddListener(() =>
        {
            Close();
            callback(null, string.Empty, false);
        });
    }

    public void OpenDiaogBack(Action<Texture2D, string, bool> callback)
    {
        this.callback = callback;
        Open(string.Empty);
    }
}
