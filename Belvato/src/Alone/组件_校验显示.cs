using Belvato.Core;
using Belvato.Core.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belvato.Alone
{
    [ToolboxItem(false)]
    public partial class 组件_校验显示 : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public 组件_校验显示()
        {
            this.InitializeComponent();
        }

        public string 注数标题
        {
            set
            {
                this.标签_注数_标题.Text = value;
            }
        }

        public void 更新号码(int 注数, string 号码)
        {
            this.编辑框_号码.Text = 号码;
            this.标签_注数_内容.Text = 注数 + " 注";
            this.标签_校验_内容.Text = CryptoExtensions.MD5(号码).Substring(0, 16);
        }

        private void 按钮_复制内容_Click(object sender, EventArgs e)
        {
            程序.复制文本(this.编辑框_号码.Text, true);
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
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.按钮_复制内容 = new System.Windows.Forms.Button();
            this.标签_注数_内容 = new System.Windows.Forms.Label();
            this.标签_校验_内容 = new System.Windows.Forms.Label();
            this.标签_校验_标题 = new System.Windows.Forms.Label();
            this.标签_注数_标题 = new System.Windows.Forms.Label();
            this.编辑框_号码 = new Belvato.Core.RichTextBoxEX();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.按钮_复制内容);
            this.panel1.Controls.Add(this.标签_注数_内容);
            this.panel1.Controls.Add(this.标签_校验_内容);
            this.panel1.Controls.Add(this.标签_校验_标题);
            this.panel1.Controls.Add(this.标签_注数_标题);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(427, 40);
            this.panel1.TabIndex = 12;
            // 
            // 按钮_复制内容
            // 
            this.按钮_复制内容.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_复制内容.Location = new System.Drawing.Point(334, 3);
            this.按钮_复制内容.Name = "按钮_复制内容";
            this.按钮_复制内容.Size = new System.Drawing.Size(74, 30);
            this.按钮_复制内容.TabIndex = 37;
            this.按钮_复制内容.TabStop = false;
            this.按钮_复制内容.Text = "复制号码";
            this.按钮_复制内容.UseVisualStyleBackColor = true;
            this.按钮_复制内容.Click += new System.EventHandler(this.按钮_复制内容_Click);
            // 
            // 标签_注数_内容
            // 
            this.标签_注数_内容.AutoSize = true;
            this.标签_注数_内容.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_注数_内容.ForeColor = System.Drawing.Color.Red;
            this.标签_注数_内容.Location = new System.Drawing.Point(72, 11);
            this.标签_注数_内容.Name = "标签_注数_内容";
            this.标签_注数_内容.Size = new System.Drawing.Size(66, 17);
            this.标签_注数_内容.TabIndex = 36;
            this.标签_注数_内容.Text = "100000 注";
            // 
            // 标签_校验_内容
            // 
            this.标签_校验_内容.AutoSize = true;
            this.标签_校验_内容.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_校验_内容.ForeColor = System.Drawing.Color.Blue;
            this.标签_校验_内容.Location = new System.Drawing.Point(194, 11);
            this.标签_校验_内容.Name = "标签_校验_内容";
            this.标签_校验_内容.Size = new System.Drawing.Size(134, 17);
            this.标签_校验_内容.TabIndex = 35;
            this.标签_校验_内容.Text = "ABCDEFGHIJKLMNOP";
            // 
            // 标签_校验_标题
            // 
            this.标签_校验_标题.AutoSize = true;
            this.标签_校验_标题.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_校验_标题.ForeColor = System.Drawing.Color.Black;
            this.标签_校验_标题.Location = new System.Drawing.Point(144, 11);
            this.标签_校验_标题.Name = "标签_校验_标题";
            this.标签_校验_标题.Size = new System.Drawing.Size(44, 17);
            this.标签_校验_标题.TabIndex = 34;
            this.标签_校验_标题.Text = "校验：";
            // 
            // 标签_注数_标题
            // 
            this.标签_注数_标题.AutoSize = true;
            this.标签_注数_标题.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_注数_标题.ForeColor = System.Drawing.Color.Black;
            this.标签_注数_标题.Location = new System.Drawing.Point(3, 11);
            this.标签_注数_标题.Name = "标签_注数_标题";
            this.标签_注数_标题.Size = new System.Drawing.Size(63, 17);
            this.标签_注数_标题.TabIndex = 33;
            this.标签_注数_标题.Text = "第 1 组 ：";
            // 
            // 编辑框_号码
            // 
            this.编辑框_号码.AllowDrop = true;
            this.编辑框_号码.BackColor = System.Drawing.Color.White;
            this.编辑框_号码.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.编辑框_号码.Dock = System.Windows.Forms.DockStyle.Fill;
            this.编辑框_号码.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.编辑框_号码.Location = new System.Drawing.Point(0, 40);
            this.编辑框_号码.Name = "编辑框_号码";
            this.编辑框_号码.ReadOnly = true;
            this.编辑框_号码.Size = new System.Drawing.Size(427, 360);
            this.编辑框_号码.TabIndex = 13;
            this.编辑框_号码.Text = "";
            // 
            // _Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.编辑框_号码);
            this.Controls.Add(this.panel1);
            this.Name = "组件_校验显示";
            this.Size = new System.Drawing.Size(427, 400);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel panel1;
        private Button 按钮_复制内容;
        private Label 标签_注数_内容;
        private Label 标签_校验_内容;
        private Label 标签_校验_标题;
        private Label 标签_注数_标题;
        private Core.RichTextBoxEX 编辑框_号码;
    }
}
