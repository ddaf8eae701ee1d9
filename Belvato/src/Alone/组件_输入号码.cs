/*
 * Combines a left column (type title, count, paste button, last-edit time) with a rich text box
 * for entering numbers. Any change to the text, whether typed, pasted or set through 输入号码, runs
 * 编辑框_号码_TextChanged. That handler recounts the entries with 格式号码.号码注数 using 号码正则 and updates the
 * two status labels. 号码正则 stays null until 初始化 is called, so call it before any text arrives. 初始化,
 * 宽高 and 顶边 return this and can be chained.
 */
using Belvato.Core;
using Belvato.Core.Base;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Belvato.Alone
{
    /// <summary> 左侧标题、编辑框、右侧统计的组合菜单 </summary>
    [ToolboxItem(false)]
    public class 组件_输入号码 : UserControl
    {
        private IContainer components;
        private string 号码正则;
        private Label 标签_号码类型;
        private Label 标签_号码注数;
        private Button 按钮_粘贴;
        private Panel 面板_左侧;
        private RichTextBoxEX 编辑框_号码;
        private Label 标签_修改时间;
        private Panel 面板_修改时间;
        private Panel 面板_注数粘贴;
        private Panel 面板_号码粘贴;
        private Panel 面板_号码注数;
        private Panel 面板_号码类型;
        private Label 分隔条_右边;
        private Label 分隔条_左边;
        public 组件_输入号码() { InitializeComponent(); 编辑框.双击清空(编辑框_号码); }

        /// <summary> 初始化组件。可以在构造后设置组合的左侧标题和后台号码类型 </summary>
        /// <param name="号码类型">标题 & 后台使用的类型</param>
        /// <param name="号码正则">号码的验证正则</param>
        public 组件_输入号码 初始化(string 号码类型, string 号码正则)
        {
            标签_号码类型.Text = 号码类型;
            this.号码正则 = 号码正则;
            return this;
        }

        /// <summary> 号码类型 </summary>
        public string 号码类型 { get => 标签_号码类型.Text; set => 标签_号码类型.Text = value; }
        /// <summary> 输入框的文本 </summary>
        public string 输入号码 { get => 编辑框_号码.Text.Trim(); set => 编辑框_号码.Text = value; }
        /// <summary> 设置组合的整体宽度和高度，初始化后调用 </summary>
        public 组件_输入号码 宽高(int 宽度, int 高度) { this.Width = 宽度; this.Height = 高度; return this; }
        /// <summary> 设置组合的整体距离，初始化后调用 </summary>
        public 组件_输入号码 顶边(int 距离) { this.Top = 距离; return this; }

        /// <summary> 清空输入框 </summary>
        public void 清空号码()
        {
            // Assigning Text raises TextChanged, which also resets the time label to the hint.
            编辑框_号码.Text = string.Empty;
            标签_号码注数.Text = "0 注";
        }

        private void 按钮_粘贴_Click(object sender, EventArgs e)
        {
            按钮_粘贴.Enabled = false;
            // Assigning Text raises TextChanged, so the count and time are refreshed before the
            // button is enabled again.
            编辑框_号码.Text = 程序.粘贴文本;
            按钮_粘贴.Enabled = true;
        }

        private void 编辑框_号码_TextChanged(object sender, EventArgs e)
        {
            var 清空号码 = "0 注";
            var 鼠标提醒 = "鼠标双击清空已输入内容";

            // Whitespace-only input is cleared and treated the same as empty input.
            if (编辑框_号码.Text.Trim() == string.Empty)
            {
                编辑框_号码.Text = string.Empty;
                标签_号码注数.Text = 清空号码;
                标签_修改时间.Text = 鼠标提醒;
            }
            else
            {
                标签_号码注数.Text = 格式号码.号码注数(编辑框_号码.Text, 号码正则) + " 注";
                标签_修改时间.Text = "最后修改时间 " + DateTime.Now.ToString("HH:mm:ss");
            }
            // Colors are chosen by comparing against the placeholder strings. A count of 0 on
            // non-empty text also yields "0 注", so that count shows black, while any other count
            // shows red.
            标签_号码注数.ForeColor = (标签_号码注数.Text == 清空号码) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
            标签_修改时间.ForeColor = (标签_修改时间.Text == 鼠标提醒) ? System.Drawing.Color.Gray : System.Drawing.Color.Green;
        }

        #region 窗体自动生成
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.标签_号码类型 = new System.Windows.Forms.Label();
            this.标签_号码注数 = new System.Windows.Forms.Label();
            this.按钮_粘贴 = new System.Windows.Forms.Button();
            this.面板_左侧 = new System.Windows.Forms.Panel();
            this.面板_修改时间 = new System.Windows.Forms.Panel();
            this.标签_修改时间 = new System.Windows.Forms.Label();
            this.面板_注数粘贴 = new System.Windows.Forms.Panel();
            this.面板_号码粘贴 = new System.Windows.Forms.Panel();
            this.面板_号码注数 = new System.Windows.Forms.Panel();
            this.分隔条_左边 = new System.Windows.Forms.Label();
            this.分隔条_右边 = new System.Windows.Forms.Label();
            this.面板_号码类型 = new System.Windows.Forms.Panel();
            this.编辑框_号码 = new Belvato.Core.RichTextBoxEX();
            this.面板_左侧.SuspendLayout();
            this.面板_修改时间.SuspendLayout();
            this.面板_注数粘贴.SuspendLayout();
            this.面板_号码粘贴.SuspendLayout();
            this.面板_号码注数.SuspendLayout();
            this.面板_号码类型.SuspendLayout();
            this.SuspendLayout();
            // 
            // 标签_号码类型
            // 
            this.标签_号码类型.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.标签_号码类型.Dock = System.Windows.Forms.DockStyle.Fill;
            this.标签_号码类型.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_号码类型.ForeColor = System.Drawing.SystemColors.ControlText;
            this.标签_号码类型.Location = new System.Drawing.Point(0, 0);
            this.标签_号码类型.Name = "标签_号码类型";
            this.标签_号码类型.Size = new System.Drawing.Size(150, 28);
            this.标签_号码类型.TabIndex = 44;
            this.标签_号码类型.Text = "号码类型";
            this.标签_号码类型.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // 标签_号码注数
            // 
            this.标签_号码注数.Dock = System.Windows.Forms.DockStyle.Fill;
            this.标签_号码注数.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_号码注数.ForeColor = System.Drawing.Color.Black;
            this.标签_号码注数.Location = new System.Drawing.Point(0, 0);
            this.标签_号码注数.Name = "标签_号码注数";
            this.标签_号码注数.Size = new System.Drawing.Size(90, 28);
            this.标签_号码注数.TabIndex = 45;
            this.标签_号码注数.Text = "0 注";
            this.标签_号码注数.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // 按钮_粘贴
            // 
            this.按钮_粘贴.Dock = System.Windows.Forms.DockStyle.Fill;
            this.按钮_粘贴.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_粘贴.Location = new System.Drawing.Point(0, 0);
            this.按钮_粘贴.Name = "按钮_粘贴";
            this.按钮_粘贴.Size = new System.Drawing.Size(60, 28);
            this.按钮_粘贴.TabIndex = 46;
            this.按钮_粘贴.Text = "粘贴";
            this.按钮_粘贴.UseVisualStyleBackColor = true;
            this.按钮_粘贴.Click += new System.EventHandler(this.按钮_粘贴_Click);
            // 
            // 面板_左侧
            // 
            this.面板_左侧.Controls.Add(this.面板_修改时间);
            this.面板_左侧.Controls.Add(this.面板_注数粘贴);
            this.面板_左侧.Controls.Add(this.面板_号码类型);
            this.面板_左侧.Dock = System.Windows.Forms.DockStyle.Left;
            this.面板_左侧.Location = new System.Drawing.Point(0, 0);
            this.面板_左侧.Name = "面板_左侧";
            this.面板_左侧.Size = new System.Drawing.Size(150, 84);
            this.面板_左侧.TabIndex = 47;
            // 
            // 面板_修改时间
            // 
            this.面板_修改时间.Controls.Add(this.标签_修改时间);
            this.面板_修改时间.Dock = System.Windows.Forms.DockStyle.Top;
            this.面板_修改时间.Location = new System.Drawing.Point(0, 56);
            this.面板_修改时间.Name = "面板_修改时间";
            this.面板_修改时间.Size = new System.Drawing.Size(150, 28);
            this.面板_修改时间.TabIndex = 50;
            // 
            // 标签_修改时间
            // 
            this.标签_修改时间.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.标签_修改时间.Dock = System.Windows.Forms.DockStyle.Fill;
            this.标签_修改时间.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_修改时间.ForeColor = System.Drawing.Color.Gray;
            this.标签_修改时间.Location = new System.Drawing.Point(0, 0);
            this.标签_修改时间.Name = "标签_修改时间";
            this.标签_修改时间.Size = new System.Drawing.Size(150, 28);
            this.标签_修改时间.TabIndex = 47;
            this.标签_修改时间.Text = "鼠标双击清空已输入内容";
            this.标签_修改时间.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // 面板_注数粘贴
            // 
            this.面板_注数粘贴.Controls.Add(this.面板_号码粘贴);
            this.面板_注数粘贴.Controls.Add(this.面板_号码注数);
            this.面板_注数粘贴.Dock = System.Windows.Forms.DockStyle.Top;
            this.面板_注数粘贴.Location = new System.Drawing.Point(0, 28);
            this.面板_注数粘贴.Name = "面板_注数粘贴";
            this.面板_注数粘贴.Size = new System.Drawing.Size(150, 28);
            this.面板_注数粘贴.TabIndex = 49;
            // 
            // 面板_号码粘贴
            // 
            this.面板_号码粘贴.Controls.Add(this.按钮_粘贴);
            this.面板_号码粘贴.Dock = System.Windows.Forms.DockStyle.Left;
            this.面板_号码粘贴.Location = new System.Drawing.Point(90, 0);
            this.面板_号码粘贴.Name = "面板_号码粘贴";
            this.面板_号码粘贴.Size = new System.Drawing.Size(60, 28);
            this.面板_号码粘贴.TabIndex = 52;
            // 
            // 面板_号码注数
            // 
            this.面板_号码注数.Controls.Add(this.分隔条_左边);
            this.面板_号码注数.Controls.Add(this.分隔条_右边);
            this.面板_号码注数.Controls.Add(this.标签_号码注数);
            this.面板_号码注数.Dock = System.Windows.Forms.DockStyle.Left;
            this.面板_号码注数.Location = new System.Drawing.Point(0, 0);
            this.面板_号码注数.Name = "面板_号码注数";
            this.面板_号码注数.Size = new System.Drawing.Size(90, 28);
            this.面板_号码注数.TabIndex = 51;
            // 
            // 分隔条_左边
            // 
            this.分隔条_左边.BackColor = System.Drawing.Color.Gray;
            this.分隔条_左边.Dock = System.Windows.Forms.DockStyle.Left;
            this.分隔条_左边.Location = new System.Drawing.Point(0, 0);
            this.分隔条_左边.Name = "分隔条_左边";
            this.分隔条_左边.Size = new System.Drawing.Size(1, 28);
            this.分隔条_左边.TabIndex = 47;
            // 
            // 分隔条_右边
            // 
            this.分隔条_右边.BackColor = System.Drawing.Color.Gray;
            this.分隔条_右边.Dock = System.Windows.Forms.DockStyle.Right;
            this.分隔条_右边.Location = new System.Drawing.Point(89, 0);
            this.分隔条_右边.Name = "分隔条_右边";
            this.分隔条_右边.Size = new System.Drawing.Size(1, 28);
            this.分隔条_右边.TabIndex = 46;
            // 
            // 面板_号码类型
            // 
            this.面板_号码类型.Controls.Add(this.标签_号码类型);
            this.面板_号码类型.Dock = System.Windows.Forms.DockStyle.Top;
            this.面板_号码类型.Location = new System.Drawing.Point(0, 0);
            this.面板_号码类型.Name = "面板_号码类型";
            this.面板_号码类型.Size = new System.Drawing.Size(150, 28);
            this.面板_号码类型.TabIndex = 48;
            // 
            // 编辑框_号码
            // 
            this.编辑框_号码.AllowDrop = true;
            this.编辑框_号码.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.编辑框_号码.Dock = System.Windows.Forms.DockStyle.Fill;
            this.编辑框_号码.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.编辑框_号码.Location = new System.Drawing.Point(150, 0);
            this.编辑框_号码.Name = "编辑框_号码";
            this.编辑框_号码.Size = new System.Drawing.Size(233, 84);
            this.编辑框_号码.TabIndex = 48;
            this.编辑框_号码.Text = "";
            this.编辑框_号码.TextChanged += new System.EventHandler(this.编辑框_号码_TextChanged);
            // 
            // 组件_输入号码
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.编辑框_号码);
            this.Controls.Add(this.面板_左侧);
            this.Name = "组件_输入号码";
            this.Size = new System.Drawing.Size(383, 84);
            this.面板_左侧.ResumeLayout(false);
            this.面板_修改时间.ResumeLayout(false);
            this.面板_注数粘贴.ResumeLayout(false);
            this.面板_号码粘贴.ResumeLayout(false);
            this.面板_号码注数.ResumeLayout(false);
            this.面板_号码类型.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
