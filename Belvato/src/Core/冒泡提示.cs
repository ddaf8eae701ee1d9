using System.Drawing;
using System.Windows.Forms;

namespace Belvato.Core
{
    /// <summary>
    /// Wraps one ToolTip; its title is shared by every control bound to it.
    /// </summary>
    public class 冒泡提示
    {
        #region 初始化

        /// <summary>
        /// 指定标题
        /// </summary>
        public string 标题
        {
            get { return ToolTip.ToolTipTitle; }
            set { ToolTip.ToolTipTitle = value; }
        }

        /// <summary>
        /// 提示窗管理
        /// </summary>
        private ToolTip ToolTip { get; }

        public 冒泡提示()
        {
            // The colours take effect only if the ToolTip is owner-drawn.
            ToolTip = new ToolTip
            {
                BackColor = Color.White,
                ForeColor = Color.FromArgb(64, 64, 64)
			};
        }

        /// <param name="绑定控件">组件</param>
        /// <param name="提示文本">要提示的信息</param>
        public 冒泡提示(Control 绑定控件, string 提示文本) : this()
        {
            ToolTip.SetToolTip(绑定控件, 提示文本);
        }

        /// <param name="绑定控件">组件</param>
        /// <param name="提示文本">要提示的信息</param>
        /// <param name="提示标题">标题</param>
        public 冒泡提示(Control 绑定控件, string 提示文本, string 提示标题) : this(绑定控件, 提示文本)
        {
            // Set after the text is bound; the title applies to all bound controls, not just this
            // one.
            this.标题 = 提示标题;
        }

        #endregion 初始化

        /// <summary>
        /// 显示新的提示
        /// </summary>
        /// <param name="绑定控件">组件</param>
        /// <param name="提示文本">要提示的信息</param>
        public void 提示(Control 绑定控件, string 提示文本)
        {
            ToolTip.SetToolTip(绑定控件, 提示文本);
        }

        /// <summary>
        /// 显示新的提示
        /// </summary>
        /// <param name="绑定控件">组件</param>
        /// <param name="提示文本">要提示的信息</param>
        /// <param name="提示标题">标题</param>
        public void 提示(Control 绑定控件, string 提示文本, string 提示标题)
        {
            ToolTip.SetToolTip(绑定控件, 提示文本);
            // Changes the shared title for every control this instance serves.
            this.标题 = 提示标题;
        }
    }
}
