using Belvato.Core;
using Belvato.Core.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belvato.Alone
{
    [ToolboxItem(false)]
    public partial class 组件_浮动导航 : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public 组件_浮动导航()
        {
            this.InitializeComponent();
        }

        public void 清空控件()
        {
            this.面板_浮动面板.Controls.Clear();
        }

        public Control.ControlCollection 全部控件
        {
            get
            {
                return this.面板_浮动面板.Controls;
            }
        }

        public void 添加控件(Control 控件)
        {
            this.面板_浮动面板.Controls.Add(控件);
        }

        public void 删除控件(Control 控件)
        {
            this.面板_浮动面板.Controls.Remove(控件);
        }

        public void 删除控件(Func<object, bool> 条件)
        {
            foreach (Control 控件 in this.面板_浮动面板.Controls)
            {
                if (条件(控件.Tag))
                {
                    this.面板_浮动面板.Controls.Remove(控件);
                    break;
                }
            }
        }

        public void 编辑控件(Func<object, bool> 条件, string 标题, object 标记)
        {
            foreach (Control 控件 in this.面板_浮动面板.Controls)
            {
                if (条件(控件.Tag))
                {
                    控件.Text = 标题;
                    控件.Tag = 标记;
                    break;
                }
            }
        }

        public static Button 生成标签(string 标题名称, Action 点击事件 = null, float 字体大小 = 9)
        {
            return 组件_浮动导航.生成标签(标题名称, new Action<Button>(按钮 => 
            {
                点击事件?.Invoke(); 
            }), 字体大小);
        }
        public static Button 生成标签(string 标题名称, Action<Button> 点击事件 = null, float 字体大小 = 9)
        {
            Button 按钮 = new Button()
            {
                Text = 标题名称,
                Size = new Size(150, 54),
                ForeColor = Color.White,
                BackColor = Color.Green,
                Cursor = Cursors.Hand,
                FlatStyle = FlatStyle.Flat,
                Font = 常量.雅黑生成(false, 字体大小)
            };
            按钮.Click += (s,e) => 点击事件?.Invoke(按钮);
            按钮.MouseHover += (s,e) => 按钮.BackColor = Color.FromArgb(255, 128, 0);
            按钮.MouseLeave += (s,e) => 
            { 
                if (按钮.Enabled) {
                    按钮.BackColor = Color.Green;
                }
            };
            return 按钮;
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
            this.面板_浮动面板 = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // 面板_浮动面板
            // 
            this.面板_浮动面板.AutoScroll = true;
            this.面板_浮动面板.Dock = System.Windows.Forms.DockStyle.Fill;
            this.面板_浮动面板.Location = new System.Drawing.Point(0, 0);
            this.面板_浮动面板.Name = "面板_浮动面板";
            this.面板_浮动面板.Size = new System.Drawing.Size(200, 60);
            this.面板_浮动面板.TabIndex = 0;
            // 
            // _Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.面板_浮动面板);
            this.Name = "组件_浮动导航";
            this.Size = new System.Drawing.Size(200, 60);
            this.ResumeLayout(false);
        }
        #endregion

        private FlowLayoutPanel 面板_浮动面板;
    }
}
