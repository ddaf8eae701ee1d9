using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

using Belvato.Core;

namespace Belvato.Alone
{
    [ToolboxItem(false)]
    public partial class 组件_初始化值 : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public 组件_初始化值()
        {
            this.InitializeComponent();
        }

        public async Task 初始化值() => await Task.Run(new Action(号码资源.初始化值));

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
            this.标签_状态信息_标题 = new System.Windows.Forms.Label();
            this.标签_状态信息_内容 = new System.Windows.Forms.Label();
            this.标签_总的进度_内容 = new System.Windows.Forms.Label();
            this.标签_总的进度_标题 = new System.Windows.Forms.Label();
            this.标签_当前进度_内容 = new System.Windows.Forms.Label();
            this.标签_当前进度_标题 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // 标签_状态信息_标题
            // 
            this.标签_状态信息_标题.AutoSize = true;
            this.标签_状态信息_标题.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_状态信息_标题.ForeColor = System.Drawing.Color.Black;
            this.标签_状态信息_标题.Location = new System.Drawing.Point(254, 11);
            this.标签_状态信息_标题.Name = "标签_状态信息_标题";
            this.标签_状态信息_标题.Size = new System.Drawing.Size(68, 17);
            this.标签_状态信息_标题.TabIndex = 1;
            this.标签_状态信息_标题.Text = "状态信息：";
            // 
            // 标签_状态信息_内容
            // 
            this.标签_状态信息_内容.AutoSize = true;
            this.标签_状态信息_内容.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_状态信息_内容.ForeColor = System.Drawing.Color.Green;
            this.标签_状态信息_内容.Location = new System.Drawing.Point(328, 11);
            this.标签_状态信息_内容.Name = "标签_状态信息_内容";
            this.标签_状态信息_内容.Size = new System.Drawing.Size(116, 17);
            this.标签_状态信息_内容.TabIndex = 2;
            this.标签_状态信息_内容.Text = "正在初始化数据中....";
            // 
            // 标签_总的进度_内容
            // 
            this.标签_总的进度_内容.AutoSize = true;
            this.标签_总的进度_内容.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_总的进度_内容.ForeColor = System.Drawing.Color.Blue;
            this.标签_总的进度_内容.Location = new System.Drawing.Point(77, 11);
            this.标签_总的进度_内容.Name = "标签_总的进度_内容";
            this.标签_总的进度_内容.Size = new System.Drawing.Size(27, 17);
            this.标签_总的进度_内容.TabIndex = 4;
            this.标签_总的进度_内容.Text = "1/1";
            // 
            // 标签_总的进度_标题
            // 
            this.标签_总的进度_标题.AutoSize = true;
            this.标签_总的进度_标题.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_总的进度_标题.ForeColor = System.Drawing.Color.Black;
            this.标签_总的进度_标题.Location = new System.Drawing.Point(3, 11);
            this.标签_总的进度_标题.Name = "标签_总的进度_标题";
            this.标签_总的进度_标题.Size = new System.Drawing.Size(68, 17);
            this.标签_总的进度_标题.TabIndex = 3;
            this.标签_总的进度_标题.Text = "总的进度：";
            // 
            // 标签_当前进度_内容
            // 
            this.标签_当前进度_内容.AutoSize = true;
            this.标签_当前进度_内容.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_当前进度_内容.ForeColor = System.Drawing.Color.Blue;
            this.标签_当前进度_内容.Location = new System.Drawing.Point(198, 11);
            this.标签_当前进度_内容.Name = "标签_当前进度_内容";
            this.标签_当前进度_内容.Size = new System.Drawing.Size(50, 17);
            this.标签_当前进度_内容.TabIndex = 6;
            this.标签_当前进度_内容.Text = "99.99%";
            // 
            // 标签_当前进度_标题
            // 
            this.标签_当前进度_标题.AutoSize = true;
            this.标签_当前进度_标题.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_当前进度_标题.ForeColor = System.Drawing.Color.Black;
            this.标签_当前进度_标题.Location = new System.Drawing.Point(124, 11);
            this.标签_当前进度_标题.Name = "标签_当前进度_标题";
            this.标签_当前进度_标题.Size = new System.Drawing.Size(68, 17);
            this.标签_当前进度_标题.TabIndex = 5;
            this.标签_当前进度_标题.Text = "当前进度：";
            // 
            // _Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.标签_当前进度_内容);
            this.Controls.Add(this.标签_当前进度_标题);
            this.Controls.Add(this.标签_总的进度_内容);
            this.Controls.Add(this.标签_总的进度_标题);
            this.Controls.Add(this.标签_状态信息_内容);
            this.Controls.Add(this.标签_状态信息_标题);
            this.Name = "组件_初始化值";
            this.Size = new System.Drawing.Size(646, 40);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label 标签_状态信息_标题;
        private System.Windows.Forms.Label 标签_状态信息_内容;
        private System.Windows.Forms.Label 标签_总的进度_内容;
        private System.Windows.Forms.Label 标签_总的进度_标题;
        private System.Windows.Forms.Label 标签_当前进度_内容;
        private System.Windows.Forms.Label 标签_当前进度_标题;
    }
}
