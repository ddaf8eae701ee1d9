using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Belvato.Core;

namespace Belvato.Alone
{
    [ToolboxItem(false)]
    public partial class 组件_显隐左侧 : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public 组件_显隐左侧()
        {
            this.InitializeComponent();
        }

        [Description("绑定的显隐左侧面板")]
        public Panel 左侧面板 { get; set; }

        private bool 显示左栏 = true;
        private void 标签_收缩_Click(object sender, EventArgs e)
        {
            if (this.显示左栏)
            {
                this.显示左栏 = false;
                this.左侧面板.Visible = false;
                this.标签_收缩.Image = Properties.Resources.绿箭右向;
            }
            else
            {
                this.显示左栏 = true;
                this.左侧面板.Visible = true;
                this.标签_收缩.Image = Properties.Resources.绿箭左向;
            }
        }

        private void 标签_收缩_MouseHover(object sender, EventArgs e)
        {
            this.标签_收缩.BackColor = Color.FromArgb(64, 64, 64);
        }

        private void 标签_收缩_MouseLeave(object sender, EventArgs e)
        {
            this.标签_收缩.BackColor = Color.Gray;
        }

        private void 面板_收缩_SizeChanged(object sender, EventArgs e)
        {
            this.标签_收缩.Location = new Point(0, this.面板_收缩.Height / 2 - this.标签_收缩.Height / 2);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.面板_收缩 = new System.Windows.Forms.Panel();
            this.标签_收缩 = new System.Windows.Forms.Label();
            this.面板_收缩.SuspendLayout();
            this.SuspendLayout();
            // 
            // 面板_收缩
            // 
            this.面板_收缩.BackColor = System.Drawing.SystemColors.Control;
            this.面板_收缩.Controls.Add(this.标签_收缩);
            this.面板_收缩.Dock = System.Windows.Forms.DockStyle.Fill;
            this.面板_收缩.Location = new System.Drawing.Point(0, 0);
            this.面板_收缩.Name = "面板_收缩";
            this.面板_收缩.Size = new System.Drawing.Size(9, 523);
            this.面板_收缩.TabIndex = 15;
            this.面板_收缩.SizeChanged += new System.EventHandler(this.面板_收缩_SizeChanged);
            // 
            // 标签_收缩
            // 
            this.标签_收缩.BackColor = System.Drawing.Color.Gray;
            this.标签_收缩.Cursor = System.Windows.Forms.Cursors.Hand;
            this.标签_收缩.Image = global::Belvato.Alone.Properties.Resources.绿箭左向;
            this.标签_收缩.Location = new System.Drawing.Point(0, 240);
            this.标签_收缩.Name = "标签_收缩";
            this.标签_收缩.Size = new System.Drawing.Size(9, 40);
            this.标签_收缩.TabIndex = 1;
            this.标签_收缩.Click += new System.EventHandler(this.标签_收缩_Click);
            this.标签_收缩.MouseLeave += new System.EventHandler(this.标签_收缩_MouseLeave);
            this.标签_收缩.MouseHover += new System.EventHandler(this.标签_收缩_MouseHover);
            // 
            // _Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.面板_收缩);
            this.Name = "组件_显隐左侧";
            this.Size = new System.Drawing.Size(9, 523);
            this.面板_收缩.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        private Panel 面板_收缩;
        private System.Windows.Forms.Label 标签_收缩;
    }
}
