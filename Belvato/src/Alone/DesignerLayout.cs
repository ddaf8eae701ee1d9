using System.Drawing;
using System.Windows.Forms;

namespace Belvato.Alone
{
    /// <summary>
    /// Setters shared by the designer parts of 窗口_四星缩水_SSC, 窗口_四星缩水_11X5 and
    /// 窗口_五星缩水_PK10. Each sets the properties the forms designer writes for one kind of control.
    /// </summary>
    internal static class 设计布局
    {
        internal static Font 雅黑()
        {
            // Charset 134 is the GDI GB2312 set, which the Chinese captions need.
            return new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
        }

        /// <summary>
        /// A flat-coloured 28-px-high button. BackColor holds the selection state (按钮换色), so the
        /// theme must not paint it.
        /// </summary>
        internal static void 设置按钮(Button 按钮, string 名称, string 文本, int x, int y, int 宽, int 序号, Font 字体 = null)
        {
            按钮.BackColor = Color.Transparent;
            if (字体 != null)
            {
                按钮.Font = 字体;
            }
            按钮.ForeColor = Color.Black;
            按钮.Location = new Point(x, y);
            按钮.Name = 名称;
            按钮.Size = new Size(宽, 28);
            按钮.TabIndex = 序号;
            按钮.Text = 文本;
            按钮.UseVisualStyleBackColor = false;
        }

        /// <summary>
        /// A number strip, a 全/清 pair or a tolerance box, in 宋体 9pt.
        /// </summary>
        internal static void 设置组件(Control 组件, string 名称, int x, int y, int 宽, int 高, int 序号)
        {
            组件.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            组件.Location = new Point(x, y);
            组件.Name = 名称;
            组件.Size = new Size(宽, 高);
            组件.TabIndex = 序号;
        }

        internal static void 设置标签(Label 标签, string 名称, string 文本, int x, int y, int 宽, int 序号)
        {
            标签.AutoSize = true;
            标签.Location = new Point(x, y);
            标签.Name = 名称;
            标签.Size = new Size(宽, 17);
            标签.TabIndex = 序号;
            标签.Text = 文本;
        }
    }
}
