using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Belvato.Core
{
    #region 探测管理
    /// <summary>
    /// Ties the mouse drag on the picker image to 探测计划 and reports the chosen window handle and its
    /// text through 弹起通知.
    /// </summary>
    internal class 探测管理
    {
        // 注册通知
        public event Action<string, string> 弹起通知 = (H, S) => { };

        // 控件句柄
        public string 目标句柄 { get; set; } = "0";

        // 正在探测
        private bool 正在探测 { get; set; } = false;

        // 探测计划
        private 探测计划 探测计划 { get; set; }

        // 探测目标
        public string 目标文本 => 探测计划.计划内容(this.目标句柄);

        // 禁止响应
        public bool 禁止响应 { get; set; }

        // 注册控件
        public void 注册控件(Control 父级控件, PictureBox 探测控件)
        {
            this.探测计划 = new 探测计划(父级控件, 探测控件);

            探测控件.MouseDown += (S, E) =>
            {
                if (this.禁止响应) { return; }

                if (E.Button == MouseButtons.Left)
                {
                    this.正在探测 = true;
                    this.探测计划.鼠标按下(E);
                }
            };

            探测控件.MouseMove += (S, E) =>
            {
                if (this.禁止响应) { return; }

                if (this.正在探测)
                {
                    this.探测计划.鼠标移动();
                }
            };

            探测控件.MouseUp += (S, E) =>
            {
                if (this.禁止响应) { return; }

                if (this.正在探测)
                {
                    this.探测计划.鼠标松开();
                    // The handle is read after 鼠标松开 has run, so the frame is already erased from
                    // the screen first.
                    this.目标句柄 = 探测计划.坐标句柄;
                    this.弹起通知(this.目标句柄, this.目标文本);
                    this.正在探测 = false;
                }
            };
        }

        // 处理消息
        public void 处理消息(int 消息值, Action<string> 刷新句柄)
        {
            // The host's message loop is expected to pass every message here; the handle is
            // refreshed only while a drag is under way.
            if (this.禁止响应) { return; }

            if (this.正在探测)
            {
                this.目标句柄 = 探测计划.处理消息(消息值);
                刷新句柄(this.目标句柄);
            }
        }

        // 设置文本
        public void 设置文本(int 目标文本) => 设置文本(目标文本.ToString());
        /// <summary>
        /// Handles are kept as decimal strings; "0" means nothing has been picked.
        /// </summary>
        public void 设置文本(string 目标文本) => WinAPI.SetText(WinAPI.ConvertIntPtr(this.目标句柄), 目标文本);
    }
    #endregion

    #region 探测计划
    internal class 探测计划
    {
        // 反色光栅操作码
        private const int DSTINVERT = 0x00550009;

        // 当前句柄
        private System.IntPtr 当前句柄 { get; set; }

        // 正在探测
        private bool 正在探测 { get; set; }

        // 发现句柄
        private bool 发现句柄 { get; set; }

        // 坐标句柄
        public string 坐标句柄 { get; private set; } = "0";

        // 跳过句柄
        private List<IntPtr> 跳过句柄 { get; } = new List<IntPtr>();

        // 父级控件
        private Control 父级控件 { get; }

        // 探测按钮
        private PictureBox 探测按钮 { get; }

        public 探测计划(Control 父级控件, PictureBox 探测按钮)
        {
            this.父级控件 = 父级控件;
            this.探测按钮 = 探测按钮;
            // The picker image itself is skipped, so pressing on it does not pick it as the
            // target.
            this.跳过句柄.Add(探测按钮.Handle);
        }

        // 鼠按:创建自定义探测光标
        public void 鼠标按下(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.正在探测 = true;
                // The crosshair cursor is set on the parent control, so it stays visible while the
                // mouse moves outside the picker image.
                this.父级控件.Cursor = new Cursor(new Bitmap(Alone.Properties.Resources.探测准星).GetHicon());
                this.探测按钮.Image = Alone.Properties.Resources.空白窗口;
            }
        }

        // 鼠松:恢复默认光标
        public void 鼠标松开()
        {
            if (this.正在探测)
            {
                this.正在探测 = false;
                this.父级控件.Cursor = Cursors.Default;

                // 判断窗体有效再处理
                if (this.当前句柄 != IntPtr.Zero)
                {
                    // 去掉框后，再设空
                    this.绘制框架(this.当前句柄);
                    this.当前句柄 = IntPtr.Zero;

                    // 0x202 is WM_LBUTTONUP, sent to the parent after the drag ends.
                    WinAPI.SendMessage(this.父级控件.Handle, 0x202, 0, 0);
                }
                this.探测按钮.Image = Alone.Properties.Resources.探测窗口;
            }
        }

        // 鼠动:查找当前鼠标所在的窗体
        public void 鼠标移动()
        {
            if (this.正在探测)
            {
                IntPtr hParent = WinAPI.WindowFromPoint(Control.MousePosition);
                if (this.跳过句柄.Contains(hParent)) { hParent = IntPtr.Zero; }

                // 句柄改变,重绘制新句柄
                if (hParent != this.当前句柄)
                {
                    // DSTINVERT is its own inverse, so drawing over the old window again erases
                    // its frame before the new one is drawn.
                    this.绘制框架(this.当前句柄);
                    this.绘制框架(hParent);

                    this.当前句柄 = hParent;
                    this.发现句柄 = true;
                }
            }
        }

        // 绘制框架:反色绘制窗口边框
        private void 绘制框架(IntPtr 窗口句柄)
        {
            if (窗口句柄 != IntPtr.Zero)
            {
                IntPtr dc = WinAPI.GetWindowDC(窗口句柄);
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle();
                WinAPI.GetWindowRect(窗口句柄, ref rect);
                // 矩形初始坐标调整为 0.0，避免重复清除（x = 0.0, y = 0.0）
                WinAPI.OffsetRect(ref rect, -rect.Left, -rect.Top);
                WinAPI.PatBlt(dc, rect.Left, rect.Top, rect.Right - rect.Left, 3, DSTINVERT); //上
                WinAPI.PatBlt(dc, rect.Left, rect.Bottom - 3, 3, -(rect.Bottom - rect.Top - 6), DSTINVERT); //左
                WinAPI.PatBlt(dc, rect.Right - 3, rect.Top + 3, 3, rect.Bottom - rect.Top - 6, DSTINVERT); //右
                WinAPI.PatBlt(dc, rect.Right, rect.Bottom - 3, -(rect.Right - rect.Left), 3, DSTINVERT); //下
            }
        }

        // 处理消息
        public string 处理消息(int 消息值)
        {
            // 鼠标移动(16)消息里只在移动中判断句柄不然获取不到
            if (消息值 != 16 && this.发现句柄)
            {
                Point point = new Point();
                WinAPI.GetCursorPos(ref point);
                IntPtr p = WinAPI.WindowFromPoint(point);

                this.坐标句柄 = p.ToString();
                this.发现句柄 = false;
            }
            return this.坐标句柄;
        }

        // 静态方法:获取目标文本
        public static string 计划内容(string Pstr)
        {
            // "0" and an empty string both mean no window, and give an empty result.
            if (Pstr == "0" || string.IsNullOrEmpty(Pstr))
            {
                return string.Empty;
            }

            string text = "";
            IntPtr hwnd = WinAPI.ConvertIntPtr(Pstr);

            if (hwnd != IntPtr.Zero)
            {
                text = WinAPI.GetText(hwnd);
                // Controls with no window text fall back to reading the page of an embedded HTML
                // document.
                if (text == "")
                {
                    text = 网页内容(hwnd);
                }
            }
            return text;
        }

        // 静态方法:获取网页文本
        private static string 网页内容(IntPtr hwnd)
        {
            #region 网页文本获取
            mshtml.IHTMLDocument2 htmlDoc = null;
            // 注册窗口消息
            object obj = new object();
            Guid g = Guid.Empty;
            int nMsg = WinAPI.RegisterWindowMessage("WM_Html_GETOBJECT");
            int lParam = 0;
            int lRes = WinAPI.SendMessage(hwnd, nMsg, 0, ref lParam);
            WinAPI.ObjectFromLresult(lRes, ref g, 0, ref obj);
            htmlDoc = (mshtml.IHTMLDocument2)obj;

            string text = "";
            if (htmlDoc != null)
            {
                text = htmlDoc.body.innerHTML;
                // Angle brackets become spaces, so the markup stays but tags no longer join onto
                // the text beside them.
                text = text.Replace("<", " ").Replace(">", " ");
            }
            return text;
            #endregion
        }
    }
    #endregion
}
