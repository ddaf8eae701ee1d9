/*
 * A fixed-size WinForms control shows one group's title above a preview button and a copy button.
 * Each click only raises the matching parameterless event, so the host supplies the behaviour. The
 * host also sets the title text and its colour through the public methods.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
namespace Belvato.Alone
{
    /// <summary>
    /// 视图类 - 由设计器维护。
    /// 开发人员不得向此文件添加任何代码或者操作视图类中的控件以及属性。
    /// 任何由开发人员编写的代码及配置将会在下次视图类发生变动时丢失。
    /// 一切在Initialize方法之后的代码均属于附加部分，为开发人员编写或由编辑器生成。
    /// 如果需要为控件注册事件、设置属性、添加控件请编辑附加部分代码 - 该类将不会被重新生成。
    /// </summary>
    [ToolboxItem(false)]
    public class 组件_预览复制 : UserControl
    {
        private IContainer components;
        private Panel 面板_分组;
        private Button 按钮_复制号码;
        private Button 按钮_预览号码;
        private Label 标签_分隔符;
        private Label 标签_标题;

        public event Action 预览号码;
        public event Action 复制号码;

        /// <summary>
        /// <para>实例化对象。</para>
        /// </summary>
        public 组件_预览复制()
        {
            InitializeComponent();
        }
        private void 按钮_预览号码_Click(object sender, EventArgs e) => 预览号码();
        private void 按钮_复制号码_Click(object sender, EventArgs e) => 复制号码();
        public void 标题文本(int 组数, int 注数) {
            标签_标题.Text = $"第 {组数} 组：{注数} 注";
            // Both buttons are enabled only for a positive count; for example, group 2 with 0
            // entries shows 第 2 组：0 注 and disables both.
            按钮_预览号码.Enabled = 按钮_复制号码.Enabled = 注数 > 0;
        }
        /// <summary>
        /// Unlike the count overload, this leaves whether the buttons are enabled unchanged.
        /// </summary>
        public void 标题文本(string 标题) =>  标签_标题.Text = 标题;
        public void 背景颜色(Color 颜色) => 标签_标题.BackColor = 颜色;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            面板_分组 = new Panel();
            按钮_复制号码 = new Button();
            按钮_预览号码 = new Button();
            标签_分隔符 = new Label();
            标签_标题 = new Label();
            面板_分组.SuspendLayout();
            SuspendLayout();

            面板_分组.BorderStyle = BorderStyle.FixedSingle;
            面板_分组.Controls.Add(按钮_复制号码);
            面板_分组.Controls.Add(按钮_预览号码);
            面板_分组.Controls.Add(标签_分隔符);
            面板_分组.Controls.Add(标签_标题);
            面板_分组.Dock = DockStyle.Left;
            面板_分组.Location = new Point(0, 0);
            面板_分组.Name = "面板_分组";
            面板_分组.Size = new Size(183, 60);
            面板_分组.TabIndex = 1;

            按钮_复制号码.BackColor = Color.FromArgb(153, 180, 209);
            按钮_复制号码.Cursor = Cursors.Hand;
            按钮_复制号码.FlatStyle = FlatStyle.Flat;
            按钮_复制号码.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            按钮_复制号码.ForeColor = Color.White;
            按钮_复制号码.Location = new Point(93, 26);
            按钮_复制号码.Name = "按钮_复制号码";
            按钮_复制号码.Size = new Size(80, 30);
            按钮_复制号码.TabIndex = 3;
            按钮_复制号码.Text = "复制号码";
            按钮_复制号码.UseVisualStyleBackColor = false;
            按钮_复制号码.Click += 按钮_复制号码_Click;

            按钮_预览号码.BackColor = Color.FromArgb(153, 180, 209);
            按钮_预览号码.Cursor = Cursors.Hand;
            按钮_预览号码.FlatStyle = FlatStyle.Flat;
            按钮_预览号码.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            按钮_预览号码.ForeColor = Color.White;
            按钮_预览号码.Location = new Point(7, 26);
            按钮_预览号码.Name = "按钮_预览号码";
            按钮_预览号码.Size = new Size(80, 30);
            按钮_预览号码.TabIndex = 2;
            按钮_预览号码.Text = "预览号码";
            按钮_预览号码.UseVisualStyleBackColor = false;
            按钮_预览号码.Click += 按钮_预览号码_Click;

            标签_分隔符.BackColor = Color.Silver;
            标签_分隔符.Dock = DockStyle.Top;
            标签_分隔符.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            标签_分隔符.Location = new Point(0, 23);
            标签_分隔符.Name = "标签_分隔符";
            标签_分隔符.Size = new Size(181, 1);
            标签_分隔符.TabIndex = 1;
            标签_分隔符.Text = "label2";
            标签_分隔符.TextAlign = ContentAlignment.MiddleCenter;

            标签_标题.Dock = DockStyle.Top;
            标签_标题.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            标签_标题.Location = new Point(0, 0);
            标签_标题.Name = "标签_标题";
            标签_标题.Size = new Size(181, 23);
            标签_标题.TabIndex = 0;
            标签_标题.Text = "第 1 组  ： 100000 注";
            标签_标题.TextAlign = ContentAlignment.MiddleCenter;

            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(面板_分组);
            Name = "组件_预览复制";
            Size = new Size(183, 60);
            面板_分组.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
