using UnityEngine;

namespace LantaviaService
{
    /// <summary>
    /// Autosave timer: while beginAutoSaveTime is set it counts frame time, and at each interval it
    /// asks the engine to save the open design straight to the cloud for the selected client.
    /// </summary>
    public class AutoSave : MonoBehaviour
    {
        public static bool beginAutoSaveTime;
        public static float autoSaveCurTimer;
        public static bool autoSaving;
        /// <summary> 自动保存间隔（秒） </summary>
        public static float autoSaveInterval = 300f;

        void Update()
        {
            if (!beginAutoSaveTime || autoSaving)
            {
                return;
            }
            autoSaveCurTimer += Time.deltaTime;
            if (autoSaveCurTimer < autoSaveInterval)
            {
                return;
            }
            autoSaveCurTimer = 0f;
            // Without a selected client the engine's save would open the save dialog, so the
            // autosave waits for the next interval.
            if (ShareMethods.currentProgramData == null || CUserInterface.userInterface == null || ZFTools.GetCurSelectClientDataJsonStr() == null)
            {
                return;
            }
            autoSaving = true;
            // saveStatus 0 makes UnityToPC._UserHouseSaveToDataBase save without the dialog.
            PCController.saveStatus = 0;
            CUserInterface.userInterface.fnModifySaveDataBase(string.Empty);
        }
    }
}
