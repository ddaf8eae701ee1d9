/*
 * Lets a form hand over its window, result text box and lower panel, then shows or hides that
 * panel while resizing the window, writes the box text to a timestamped file beside the
 * executable, and locates the last file written. 加载配置 must run before any button or 自动写出, because
 * every handler dereferences the fields it sets. The shown/hidden state lives in the toggle
 * button's text, and 结果文件 carries the last written path from writing to locating.
 */
using Belvato.Core.Base;
using Belvato.Core;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Belvato.Alone
{
    /// <summary> 控制缩水结果显示，提供写出、定位功能 </summary>
    [ToolboxItem(false)]
    public class 组件_缩水结果 : UserControl
    {
        private IContainer components;
        /// <summary>
        /// Used as the prefix of each written file name.
        /// </summary>
        private string 类型;
        private bool 隐藏号码;
        private Form 缩水窗口;
        private string 结果文件 = string.Empty;
        private TextBoxBase 缩水结果;
        private Panel 下边面板;
        private Button 按钮_定位结果;
        private CheckBox 选择框_自动写出;
        private CheckBox 选择框_自动打开;
        private Button 按钮_写出结果;
        private Button 按钮_缩水结果;
        public 组件_缩水结果() { InitializeComponent(); }

        /// <summary> 传参 </summary>
        public void 加载配置(string 类型, Form 缩水窗口, TextBoxBase 缩水结果, Panel 上边面板, Panel 下边面板)
        {
            this.类型 = 类型;
            this.缩水窗口 = 缩水窗口;
            this.缩水结果 = 缩水结果;
            this.下边面板 = 下边面板;
            // The window may not shrink below the top panel plus frame room; a 500×300 top panel
            // gives a 516×340 minimum.
            缩水窗口.MinimumSize = new System.Drawing.Size(上边面板.Width + 16, 上边面板.Height + 40);
            // Calling this again after the results were hidden toggles them back through the click
            // handler.
            if(隐藏号码) 按钮_缩水结果_Click(null, null);
            // Both boxes are forced on at every load, overriding the user's earlier choice.
            选择框_自动写出.Checked = true;
            选择框_自动打开.Checked = true;
        }

        /// <summary> 缩水完成后直接写出到文件 </summary>
        /// <param name="结果">缩水的结果</param>
        public void 自动写出(string 结果)
        {
            // When unchecked, the text is not set either; use 接收结果 for that.
            if (选择框_自动写出.Checked == false) return;
            缩水结果.Text = 结果;
            // Writing goes through the button handler, so the auto-open box still decides whether
            // the file is opened.
            按钮_写出结果_Click(null, null);
        }

        /// <summary> 设置缩水结果内容 </summary>
        public void 接收结果(string 结果)
        {
            缩水结果.Text = 结果;
        }

        private void 按钮_缩水结果_Click(object sender, EventArgs e)
        {
            // For example, with a minimum height of 340, hiding shrinks the window to 340 unless
            // it is maximized, and showing grows it to at least 465.
            var 加高高度 = 缩水窗口.MinimumSize.Height;
            var 加高到定位 = 加高高度 + 125;

            // The button text holds the shown/hidden state, so it must match these literals
            // exactly.
            if (按钮_缩水结果.Text == "隐藏缩水结果")
            {
                按钮_缩水结果.Text = "显示缩水结果";
                下边面板.Visible = false;
                if (缩水窗口.WindowState != FormWindowState.Maximized) 
                    缩水窗口.Height = 加高高度;
            }
            else
            {
                按钮_缩水结果.Text = "隐藏缩水结果";
                下边面板.Visible = true;
                if (缩水窗口.Height < 加高到定位) 
                    缩水窗口.Height = 加高到定位;
            }

            // This reads the text box's own visibility, which in WinForms is also false when any
            // parent is hidden.
            隐藏号码 = !缩水结果.Visible;
        }
        private void 按钮_写出结果_Click(object sender, EventArgs e)
        {
            // The name has no year and is precise to the second, so two writes in the same second
            // replace one file. 结果文件 always points at the latest write.
            结果文件 = System.IO.Path.Combine(Application.StartupPath, string.Format("{0}缩水_{1:MM_dd_HH.mm.ss}.txt", 类型, DateTime.Now));
            // IO errors from WriteAllText propagate to the caller.
            System.IO.File.WriteAllText(结果文件, 缩水结果.Text);
            if (选择框_自动打开.Checked == false) return;
            文件.打开(结果文件);
        }

        private void 按钮_定位结果_Click(object sender, EventArgs e)
        {
            // Nothing happens before the first write or after the file has been removed.
            if (System.IO.File.Exists(结果文件) == false) return;
            // Only a path that passed the existence check above reaches 路径.定位.
            路径.定位(结果文件);
        }
        private void 选择框_自动写出_CheckedChanged(object sender, EventArgs e)
        {

        }
        private void 选择框_自动打开_CheckedChanged(object sender, EventArgs e)
        {

        }

        #region 窗体自动生成
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// The toggle button starts as 隐藏缩水结果, so the panel is treated as shown and the first click
        /// hides it; both check boxes start unchecked until 加载配置 sets them.
        /// </summary>
        private void InitializeComponent()
        {
            this.按钮_定位结果 = new System.Windows.Forms.Button();
            this.选择框_自动写出 = new System.Windows.Forms.CheckBox();
            this.选择框_自动打开 = new System.Windows.Forms.CheckBox();
            this.按钮_写出结果 = new System.Windows.Forms.Button();
            this.按钮_缩水结果 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // 按钮_定位结果
            // 
            this.按钮_定位结果.BackColor = System.Drawing.Color.Transparent;
            this.按钮_定位结果.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_定位结果.ForeColor = System.Drawing.Color.Black;
            this.按钮_定位结果.Location = new System.Drawing.Point(90, 34);
            this.按钮_定位结果.Name = "按钮_定位结果";
            this.按钮_定位结果.Size = new System.Drawing.Size(90, 28);
            this.按钮_定位结果.TabIndex = 180;
            this.按钮_定位结果.Text = "定位到文件";
            this.按钮_定位结果.UseVisualStyleBackColor = false;
            this.按钮_定位结果.Click += new System.EventHandler(this.按钮_定位结果_Click);
            // 
            // 选择框_自动写出
            // 
            this.选择框_自动写出.AutoSize = true;
            this.选择框_自动写出.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.选择框_自动写出.Location = new System.Drawing.Point(15, 68);
            this.选择框_自动写出.Name = "选择框_自动写出";
            this.选择框_自动写出.Size = new System.Drawing.Size(75, 21);
            this.选择框_自动写出.TabIndex = 179;
            this.选择框_自动写出.Text = "自动写出";
            this.选择框_自动写出.UseVisualStyleBackColor = true;
            this.选择框_自动写出.CheckedChanged += new System.EventHandler(this.选择框_自动写出_CheckedChanged);
            // 
            // 选择框_自动打开
            // 
            this.选择框_自动打开.AutoSize = true;
            this.选择框_自动打开.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.选择框_自动打开.Location = new System.Drawing.Point(96, 68);
            this.选择框_自动打开.Name = "选择框_自动打开";
            this.选择框_自动打开.Size = new System.Drawing.Size(75, 21);
            this.选择框_自动打开.TabIndex = 178;
            this.选择框_自动打开.Text = "自动打开";
            this.选择框_自动打开.UseVisualStyleBackColor = true;
            this.选择框_自动打开.CheckedChanged += new System.EventHandler(this.选择框_自动打开_CheckedChanged);
            // 
            // 按钮_写出结果
            // 
            this.按钮_写出结果.BackColor = System.Drawing.Color.Transparent;
            this.按钮_写出结果.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_写出结果.ForeColor = System.Drawing.Color.Black;
            this.按钮_写出结果.Location = new System.Drawing.Point(0, 34);
            this.按钮_写出结果.Name = "按钮_写出结果";
            this.按钮_写出结果.Size = new System.Drawing.Size(90, 28);
            this.按钮_写出结果.TabIndex = 177;
            this.按钮_写出结果.Text = "写出到文件";
            this.按钮_写出结果.UseVisualStyleBackColor = false;
            this.按钮_写出结果.Click += new System.EventHandler(this.按钮_写出结果_Click);
            // 
            // 按钮_缩水结果
            // 
            this.按钮_缩水结果.BackColor = System.Drawing.Color.Transparent;
            this.按钮_缩水结果.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_缩水结果.ForeColor = System.Drawing.Color.Black;
            this.按钮_缩水结果.Location = new System.Drawing.Point(0, 0);
            this.按钮_缩水结果.Name = "按钮_缩水结果";
            this.按钮_缩水结果.Size = new System.Drawing.Size(180, 28);
            this.按钮_缩水结果.TabIndex = 176;
            this.按钮_缩水结果.Text = "隐藏缩水结果";
            this.按钮_缩水结果.UseVisualStyleBackColor = false;
            this.按钮_缩水结果.Click += new System.EventHandler(this.按钮_缩水结果_Click);
            // 
            // 组件_缩水结果
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.按钮_定位结果);
            this.Controls.Add(this.选择框_自动写出);
            this.Controls.Add(this.选择框_自动打开);
            this.Controls.Add(this.按钮_写出结果);
            this.Controls.Add(this.按钮_缩水结果);
            this.Name = "组件_缩水结果";
            this.Size = new System.Drawing.Size(180, 90);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
