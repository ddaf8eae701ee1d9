/*
 * Builds a startup window whose single tab holds a tools panel with an initialisation panel
 * stacked over it. On first display the initialisation panel runs its async setup, then hides to
 * reveal the tools.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Belvato.Alone.Properties;
using Belvato.Core.Base;

namespace Belvato.Alone
{
    /// <summary>
    /// 视图类 - 由设计器维护。
    /// 开发人员不得向此文件添加任何代码或者操作视图类中的控件以及属性。
    /// 任何由开发人员编写的代码及配置将会在下次视图类发生变动时丢失。
    /// 一切在Initialize方法之后的代码均属于附加部分，为开发人员编写或由编辑器生成。
    /// 如果需要为控件注册事件、设置属性、添加控件请编辑附加部分代码 - 该类将不会被重新生成。
    /// </summary>
    public class 窗口_启动页 : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel 面板_底部;
        private Panel 面板_主页;
        private Panel 面板_左侧;
        private TabControl 选择夹_主夹;
        private TabPage 子夹_工具软件;
        private 组件_工具软件 组件_工具软件;
        private 组件_初始化值 组件_初始化值;
        private Panel 面板_占位_左边;
        private Panel 面板_占位_顶边;

        public 窗口_启动页()
        {
            InitializeComponent();
            Icon = Resources.Icon;
            // Runs after InitializeComponent so the child controls already exist when the form is
            // passed in.
            界面.同步环境(this);
        }
        /// <summary>
        /// Shown fires only on the first display, so initialisation starts once and only after the
        /// window is visible.
        /// </summary>
        private async void 窗口_启动页_Shown(object sender, EventArgs e)
        {
            // The panel is hidden only after 初始化值 completes; if it throws, the next line is
            // skipped and the panel stays visible.
            await 组件_初始化值.初始化值();
            组件_初始化值.Visible = false;
        }
        private void 打开骑士()
        {
            // Assigns true to Visible first, then copies that same value into ShowInTaskbar.
            ShowInTaskbar = Visible = true;
            Activate();
        }
        private bool 直接退出 { get; set; }
        private void 窗口_启动页_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
        private void 窗口_启动页_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
        private bool 加载成功 { get; set; }

        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the container, and the base call still runs on every
            // path.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking runs from the last-added control. The 7-pixel top spacer goes first, then the
        /// 9-pixel left spacer, leaving 651 by 96 for both Fill panels, which matches the sizes set
        /// below.
        /// </summary>
        private void InitializeComponent()
        {
            面板_底部 = new Panel();
            选择夹_主夹 = new TabControl();
            子夹_工具软件 = new TabPage();
            组件_工具软件 = new 组件_工具软件();
            面板_占位_左边 = new Panel();
            面板_占位_顶边 = new Panel();
            组件_初始化值 = new 组件_初始化值();
            面板_主页 = new Panel();
            面板_左侧 = new Panel();
            面板_底部.SuspendLayout();
            选择夹_主夹.SuspendLayout();
            子夹_工具软件.SuspendLayout();
            面板_主页.SuspendLayout();
            面板_左侧.SuspendLayout();
            SuspendLayout();

            面板_底部.Controls.Add(选择夹_主夹);
            面板_底部.Dock = DockStyle.Fill;
            面板_底部.Location = new Point(0, 0);
            面板_底部.Name = "面板_底部";
            面板_底部.Size = new Size(668, 141);
            面板_底部.TabIndex = 6;

            选择夹_主夹.Controls.Add(子夹_工具软件);
            选择夹_主夹.Dock = DockStyle.Fill;
            选择夹_主夹.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            选择夹_主夹.ItemSize = new Size(60, 30);
            选择夹_主夹.Location = new Point(0, 0);
            选择夹_主夹.Name = "选择夹_主夹";
            选择夹_主夹.SelectedIndex = 0;
            选择夹_主夹.Size = new Size(668, 141);
            选择夹_主夹.TabIndex = 0;

            // The init strip covers the tool buttons until the number tables are built.
            子夹_工具软件.Controls.Add(组件_初始化值);
            子夹_工具软件.Controls.Add(组件_工具软件);
            子夹_工具软件.Controls.Add(面板_占位_左边);
            子夹_工具软件.Controls.Add(面板_占位_顶边);
            子夹_工具软件.Location = new Point(4, 34);
            子夹_工具软件.Name = "子夹_工具软件";
            子夹_工具软件.Size = new Size(660, 103);
            子夹_工具软件.TabIndex = 8;
            子夹_工具软件.Text = "工具软件";
            子夹_工具软件.UseVisualStyleBackColor = true;

            组件_工具软件.Dock = DockStyle.Fill;
            组件_工具软件.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            组件_工具软件.Location = new Point(9, 7);
            组件_工具软件.Name = "组件_工具软件";
            组件_工具软件.Size = new Size(651, 96);
            组件_工具软件.TabIndex = 0;

            面板_占位_左边.Dock = DockStyle.Left;
            面板_占位_左边.Location = new Point(0, 7);
            面板_占位_左边.Name = "面板_占位_左边";
            面板_占位_左边.Size = new Size(9, 96);
            面板_占位_左边.TabIndex = 2;

            面板_占位_顶边.Dock = DockStyle.Top;
            面板_占位_顶边.Location = new Point(0, 0);
            面板_占位_顶边.Name = "面板_占位_顶边";
            面板_占位_顶边.Size = new Size(660, 7);
            面板_占位_顶边.TabIndex = 1;

            组件_初始化值.BorderStyle = BorderStyle.FixedSingle;
            组件_初始化值.Dock = DockStyle.Fill;
            组件_初始化值.Location = new Point(0, 0);
            组件_初始化值.Name = "组件_初始化值";
            组件_初始化值.Size = new Size(646, 40);
            组件_初始化值.TabIndex = 0;

            面板_主页.Controls.Add(面板_左侧);
            面板_主页.Dock = DockStyle.Fill;
            面板_主页.Location = new Point(0, 0);
            面板_主页.Name = "面板_主页";
            面板_主页.Size = new Size(668, 141);
            面板_主页.TabIndex = 7;

            面板_左侧.Controls.Add(面板_底部);
            面板_左侧.Dock = DockStyle.Fill;
            面板_左侧.Location = new Point(0, 0);
            面板_左侧.Name = "面板_左侧";
            面板_左侧.Size = new Size(668, 141);
            面板_左侧.TabIndex = 2;

            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(668, 141);
            Controls.Add(面板_主页);
            MaximizeBox = false;
            MinimumSize = new Size(684, 180);
            Name = "窗口_启动页";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FAFAFA全能缩水工具";
            FormClosing += 窗口_启动页_FormClosing;
            FormClosed += 窗口_启动页_FormClosed;
            Shown += 窗口_启动页_Shown;
            面板_底部.ResumeLayout(false);
            选择夹_主夹.ResumeLayout(false);
            子夹_工具软件.ResumeLayout(false);
            面板_主页.ResumeLayout(false);
            面板_左侧.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
