/*
 * Shared definitions: the app mode, the product category numbers that Products.proSort holds, and
 * a helper that starts an external program.
 */
namespace Athena.Calculte
{
    public enum AppMode
    {
        /// <summary>
        /// By position, HomeMode is 0 and OfficeMode is 1; DrawRoomScript starts in OfficeMode.
        /// </summary>
        HomeMode,   // 家装模式
        OfficeMode  // 办公模式
    }
}

namespace DestMath
{
    /// <summary> 产品分类（Products.proSort） </summary>
    public static class ProduceSortList
    {
        /// <summary>
        /// These are const, so their values are copied into the code that uses them at build time;
        /// changing one requires every user to be rebuilt.
        /// </summary>
        public const int defaultMenID = 1;          // 门
        public const int defaultChuangID = 2;       // 窗
        public const int defaultLuoDiChuangID = 3;  // 落地窗
        public const int defultYangTai = 4;         // 阳台
        public const int defaultWallHole = 5;       // 墙洞
        public const int defaultQiangZhuanID = 6;   // 墙砖
        public const int defaultQiangZhiID = 7;     // 墙纸
        public const int defaultZhengQiang = 8;     // 整墙
        public const int defaultTiJiaoXian = 9;     // 踢脚线
        public const int defaultDingXian = 10;      // 顶线
        public const int defaultDiBanID = 11;       // 地板
        public const int defaultDiZhuanID = 12;     // 地砖
        public const int defaultTianHuaBanID = 13;  // 天花板
        public const int defaultPinHua = 14;        // 拼花
        public const int defaultBedID = 15;         // 床
        public const int defaultShiPinID = 16;      // 饰品
        public const int defaultDiTanID = 17;       // 地毯
        public const int defaultHuanRaoZhuo = 18;   // 环绕桌
        public const int defaultHuanRaoYi = 19;     // 环绕椅
        public const int defaultCommon = 20;        // 普通产品
        public const int defaultDingQi = 21;        // 顶漆
        public const int defaultKouBan = 22;        // 扣板
        public const int defaultGuiZaoNiChanPin = 23; // 硅藻泥产品
    }
}

namespace TestDownload
{
    public static class Shell32Data
    {
        /// <summary> 运行cmd命令：启动程序，不等待它结束 </summary>
        public static void RunDownLoadExe(string exePath, string arguments)
        {
            // With UseShellExecute false, the file is run directly as a program rather than opened
            // through the shell. Process.Start returns at once and the Process object is not kept,
            // so the exit code is never read. arguments is passed as one string, so paths with
            // spaces must be quoted by the caller.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(exePath, arguments) { UseShellExecute = false });
        }
    }
}
