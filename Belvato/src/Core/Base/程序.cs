using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Belvato.Core.Base
{
    /// <summary>
    /// 剪切板
    /// </summary>
    public static class 程序
    {
        /// <summary>
        /// 将文本写入剪切板，空文本清空剪切板
        /// </summary>
        /// <param name="提示错误">为 true 时（用户按下复制）复制失败弹出提示，否则不打扰</param>
        public static void 复制文本(string 文本, bool 提示错误)
        {
            try
            {
                if (string.IsNullOrEmpty(文本)) Clipboard.Clear();
                else Clipboard.SetText(文本);
            }
            catch (Exception ex)
            {
                if (提示错误) MessageBox.Show(ex.Message, "复制失败");
            }
        }

        /// <summary>
        /// 剪切板中的文本
        /// </summary>
        public static string 粘贴文本
        {
            get { return Clipboard.GetText(); }
        }
    }

    public static class 文件
    {
        /// <summary>
        /// 用系统关联的程序打开文件（Mono 不按关联打开文件，交给 xdg-open）
        /// </summary>
        public static void 打开(string 文件)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                Process.Start(文件);
            else
                Process.Start("xdg-open", "\"" + 文件 + "\"");
        }
    }

    public static class 路径
    {
        /// <summary>
        /// 在资源管理器中选中文件；没有资源管理器时打开所在的目录
        /// </summary>
        public static void 定位(string 文件)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                Process.Start("explorer.exe", "/select,\"" + 文件 + "\"");
            else
                Process.Start("xdg-open", "\"" + Path.GetDirectoryName(文件) + "\"");
        }
    }
}
