/*
 * Shows a row of clickable titles in a top strip, each bound to a content control, and moves an
 * orange bar under whichever title is selected. 绑定面板 must run first: it creates the titles,
 * selects the first pair and hides the rest. Until then 选中标签 and 选中控件 are null, so 标签标题, 普通面板 and
 * 浮动面板 fail. Clicking a title swaps colors and visibility between the old and new pair, moves the
 * bar, then raises 切换完成. The bound controls only get Dock and Visible set here; this code never
 * adds them to a parent.
 */
using Belvato.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belvato.Alone
{
    /// <summary> 标签按钮 </summary>
    [ToolboxItem(false)]
    public class 组件_标签导航 : UserControl
    {
        private IContainer components;
        private Panel 面板_标题;
        private Label 标签_滑动条;
        private Label 标签_分隔线_选择;
        public int 开始位置 { get; set; } = 40;
        public int 标题间隔 { get; set; } = 40;
        public 组件_标签导航() { InitializeComponent(); }

        public int 滑动条宽 { get => 标签_滑动条.Width; set => 标签_滑动条.Width = value; }
        public string 标签标题 { get => 选中标签.Text; }
        /// <summary>
        /// The cast throws InvalidCastException if the selected control is not a Panel; the same
        /// holds for 组件_浮动导航 below.
        /// </summary>
        public Panel 普通面板 { get => (Panel)选中控件; }
        public 组件_浮动导航 浮动面板 { get => (组件_浮动导航)选中控件; }
        private Label 选中标签 { get; set; }
        private Control 选中控件 { get; set; }

        public void 绑定面板(KeyValuePair<string, Control> 标签组件, params KeyValuePair<string, Control>[] 更多组件)
        {
            var 第一组件 = 标签组件.Value;
            第一组件.Dock = DockStyle.Fill;
            var 标签 = 生成标签(标签组件.Key, 第一组件, 开始位置, Color.Black);
            置滑动条(标签);
            选中标签 = 标签;
            选中控件 = 第一组件;

            if (更多组件.Length == 0) return;
            foreach (var 当前组件 in 更多组件)
            {
                当前组件.Value.Dock = DockStyle.Fill;
                当前组件.Value.Visible = false;
                // Each title starts after the previous one plus 标题间隔. For example, with a start of
                // 40 and a first title 60 wide, the second starts at 40+60+40=140.
                标签 = 生成标签(当前组件.Key, 当前组件.Value, 标签.Location.X + 标签.Width + 标题间隔, Color.Gray);
            }
        }

        private Label 生成标签(string 标题文本, Control 绑定面板, int 横向坐标, Color 标题颜色)
        {
            var 标签 = new Label {
                Text = 标题文本,
                Location = new Point(横向坐标, 4),
                AutoSize = true,
                Cursor = Cursors.Hand,
                Font = 常量.雅黑生成(true, 15),
                ForeColor = 标题颜色,
            };
            面板_标题.Controls.Add(标签);
            // 切换完成 fires on every click, including a click on the already selected title, where
            // 置滑动条 returns early.
            标签.Click += (s, e) => { 置滑动条(标签, 绑定面板); 切换完成?.Invoke(); };
            // The selected title keeps black. Other titles turn orange on hover and go back to
            // gray on leave.
            标签.MouseHover += (s, e) => { if (标签 != 选中标签) 标签.ForeColor = Color.FromArgb(255, 128, 0); };
            标签.MouseLeave += (s, e) => { if (标签 != 选中标签) 标签.ForeColor = Color.Gray; };
            return 标签;
        }

        public event Action 切换完成;

        private void 置滑动条(Label 标签)
        {
            // Centres the bar under the title. A title at 40 with width 60 and a bar 80 wide gives
            // 40+30-40=30.
            var 横坐标 = 标签.Location.X + (标签.Width / 2) - (标签_滑动条.Width / 2);
            标签_滑动条.Location = new Point(横坐标, 标签_滑动条.Location.Y);
        }

        private void 置滑动条(Label 标签, Control 面板)
        {
            if (标签 == 选中标签) return;
            // The old pair is dimmed and hidden before the new pair is shown. The selection fields
            // are updated last, so the early-return check still sees the old selection.
            选中标签.ForeColor = Color.Gray;
            选中控件.Visible = false;
            标签.ForeColor = Color.Black;
            面板.Visible = true;
            置滑动条(标签);
            选中标签 = 标签;
            选中控件 = 面板;
        }

        #region 窗体自动生成
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.面板_标题 = new System.Windows.Forms.Panel();
            this.标签_滑动条 = new System.Windows.Forms.Label();
            this.标签_分隔线_选择 = new System.Windows.Forms.Label();
            this.面板_标题.SuspendLayout();
            this.SuspendLayout();
            // 
            // 面板_标题
            // 
            this.面板_标题.Controls.Add(this.标签_滑动条);
            this.面板_标题.Controls.Add(this.标签_分隔线_选择);
            this.面板_标题.Dock = System.Windows.Forms.DockStyle.Top;
            this.面板_标题.ForeColor = System.Drawing.Color.Gray;
            this.面板_标题.Location = new System.Drawing.Point(0, 0);
            this.面板_标题.Name = "面板_标题";
            this.面板_标题.Size = new System.Drawing.Size(140, 36);
            this.面板_标题.TabIndex = 4;
            // 
            // 标签_滑动条
            // 
            this.标签_滑动条.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.标签_滑动条.Location = new System.Drawing.Point(26, 33);
            this.标签_滑动条.Name = "标签_滑动条";
            this.标签_滑动条.Size = new System.Drawing.Size(80, 3);
            this.标签_滑动条.TabIndex = 4;
            // 
            // 标签_分隔线_选择
            // 
            this.标签_分隔线_选择.BackColor = System.Drawing.Color.Silver;
            this.标签_分隔线_选择.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.标签_分隔线_选择.Location = new System.Drawing.Point(0, 35);
            this.标签_分隔线_选择.Name = "标签_分隔线_选择";
            this.标签_分隔线_选择.Size = new System.Drawing.Size(140, 1);
            this.标签_分隔线_选择.TabIndex = 3;
            // 
            // 组件_标签导航
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.面板_标题);
            this.Name = "组件_标签导航";
            this.Size = new System.Drawing.Size(140, 36);
            this.面板_标题.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
