using System.Collections.Generic;
using UnityEngine;

namespace Dilitech.MLCAD.ME
{
    /// <summary>
    /// 2D wall drawing tool: the points of the wall being drawn and the walls related to the
    /// selected one.
    /// </summary>
    public class WallCenterLineDrawScript : MonoBehaviour
    {
        public static WallCenterLineDrawScript current;

        public List<Vector3> drawPoints = new List<Vector3>();
        public List<GameObject> realtionAthenaWalls = new List<GameObject>();

        void Awake()
        {
            current = this;
        }

        /// <summary> 取消未完成的画墙/画房间 </summary>
        public void OnTapCancel()
        {
            drawPoints.Clear();
            DrawRoomScript.drawRoomScript.isDrawRoom = false;
            DrawRoomScript.drawRoomScript.isDrawRectRoom = false;
        }

        public void clearRealtionAthenaWalls()
        {
            realtionAthenaWalls.Clear();
        }
    }
}
