using Belvato.Alone;

namespace Belvato.Core
{
    partial class 组件_推荐号码
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.面板_提示 = new System.Windows.Forms.Panel();
            this.面板_号码 = new System.Windows.Forms.Panel();
            this.标签_提示信息 = new System.Windows.Forms.Label();
            this.按钮_复制号码 = new System.Windows.Forms.CheckBox();
            this.面板_注数 = new System.Windows.Forms.Panel();
            this.分隔条_注数_左边 = new System.Windows.Forms.Label();
            this.分隔条_注数_右边 = new System.Windows.Forms.Label();
            this.标签_号码注数_内容 = new System.Windows.Forms.Label();
            this.标签_号码注数_提示 = new System.Windows.Forms.Label();
            this.面板_推荐 = new System.Windows.Forms.Panel();
            this.编辑框_推荐号码 = new RichTextBoxEX();
            this.面板_提示.SuspendLayout();
            this.面板_号码.SuspendLayout();
            this.面板_注数.SuspendLayout();
            this.面板_推荐.SuspendLayout();
            this.SuspendLayout();
            // 
            // 面板_提示
            // 
            this.面板_提示.Controls.Add(this.面板_号码);
            this.面板_提示.Controls.Add(this.面板_注数);
            this.面板_提示.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.面板_提示.Location = new System.Drawing.Point(0, 132);
            this.面板_提示.Name = "面板_提示";
            this.面板_提示.Size = new System.Drawing.Size(448, 35);
            this.面板_提示.TabIndex = 48;
            // 
            // 面板_号码
            // 
            this.面板_号码.Controls.Add(this.标签_提示信息);
            this.面板_号码.Controls.Add(this.按钮_复制号码);
            this.面板_号码.Dock = System.Windows.Forms.DockStyle.Fill;
            this.面板_号码.Location = new System.Drawing.Point(201, 0);
            this.面板_号码.Name = "面板_号码";
            this.面板_号码.Size = new System.Drawing.Size(247, 35);
            this.面板_号码.TabIndex = 53;
            // 
            // 标签_提示信息
            // 
            this.标签_提示信息.AutoSize = true;
            this.标签_提示信息.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_提示信息.ForeColor = System.Drawing.Color.Red;
            this.标签_提示信息.Location = new System.Drawing.Point(112, 9);
            this.标签_提示信息.Name = "标签_提示信息";
            this.标签_提示信息.Size = new System.Drawing.Size(56, 17);
            this.标签_提示信息.TabIndex = 326;
            this.标签_提示信息.Text = "提示信息";
            this.标签_提示信息.Visible = false;
            // 
            // 按钮_复制号码
            // 
            this.按钮_复制号码.Appearance = System.Windows.Forms.Appearance.Button;
            this.按钮_复制号码.AutoCheck = false;
            this.按钮_复制号码.Cursor = System.Windows.Forms.Cursors.Hand;
            this.按钮_复制号码.Dock = System.Windows.Forms.DockStyle.Left;
            this.按钮_复制号码.FlatAppearance.BorderSize = 0;
            this.按钮_复制号码.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.按钮_复制号码.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_复制号码.Image = global::Belvato.Alone.Properties.Resources.复制;
            this.按钮_复制号码.Location = new System.Drawing.Point(0, 0);
            this.按钮_复制号码.Name = "按钮_复制号码";
            this.按钮_复制号码.Size = new System.Drawing.Size(106, 35);
            this.按钮_复制号码.TabIndex = 325;
            this.按钮_复制号码.Text = "   复制号码";
            this.按钮_复制号码.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.按钮_复制号码.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.按钮_复制号码.UseVisualStyleBackColor = true;
            this.按钮_复制号码.Click += new System.EventHandler(this.按钮_复制号码_Click);
            // 
            // 面板_注数
            // 
            this.面板_注数.Controls.Add(this.分隔条_注数_左边);
            this.面板_注数.Controls.Add(this.分隔条_注数_右边);
            this.面板_注数.Controls.Add(this.标签_号码注数_内容);
            this.面板_注数.Controls.Add(this.标签_号码注数_提示);
            this.面板_注数.Dock = System.Windows.Forms.DockStyle.Left;
            this.面板_注数.Location = new System.Drawing.Point(0, 0);
            this.面板_注数.Name = "面板_注数";
            this.面板_注数.Size = new System.Drawing.Size(201, 35);
            this.面板_注数.TabIndex = 51;
            // 
            // 分隔条_注数_左边
            // 
            this.分隔条_注数_左边.BackColor = System.Drawing.Color.Gray;
            this.分隔条_注数_左边.Dock = System.Windows.Forms.DockStyle.Left;
            this.分隔条_注数_左边.Location = new System.Drawing.Point(0, 0);
            this.分隔条_注数_左边.Name = "分隔条_注数_左边";
            this.分隔条_注数_左边.Size = new System.Drawing.Size(1, 35);
            this.分隔条_注数_左边.TabIndex = 24;
            // 
            // 分隔条_注数_右边
            // 
            this.分隔条_注数_右边.BackColor = System.Drawing.Color.Gray;
            this.分隔条_注数_右边.Dock = System.Windows.Forms.DockStyle.Right;
            this.分隔条_注数_右边.Location = new System.Drawing.Point(200, 0);
            this.分隔条_注数_右边.Name = "分隔条_注数_右边";
            this.分隔条_注数_右边.Size = new System.Drawing.Size(1, 35);
            this.分隔条_注数_右边.TabIndex = 23;
            // 
            // 标签_号码注数_内容
            // 
            this.标签_号码注数_内容.AutoSize = true;
            this.标签_号码注数_内容.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_号码注数_内容.ForeColor = System.Drawing.Color.Red;
            this.标签_号码注数_内容.Location = new System.Drawing.Point(75, 7);
            this.标签_号码注数_内容.Name = "标签_号码注数_内容";
            this.标签_号码注数_内容.Size = new System.Drawing.Size(73, 21);
            this.标签_号码注数_内容.TabIndex = 5;
            this.标签_号码注数_内容.Text = "------ 注";
            // 
            // 标签_号码注数_提示
            // 
            this.标签_号码注数_提示.AutoSize = true;
            this.标签_号码注数_提示.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_号码注数_提示.Location = new System.Drawing.Point(1, 10);
            this.标签_号码注数_提示.Name = "标签_号码注数_提示";
            this.标签_号码注数_提示.Size = new System.Drawing.Size(68, 17);
            this.标签_号码注数_提示.TabIndex = 4;
            this.标签_号码注数_提示.Text = "号码注数：";
            // 
            // 面板_推荐
            // 
            this.面板_推荐.Controls.Add(this.编辑框_推荐号码);
            this.面板_推荐.Dock = System.Windows.Forms.DockStyle.Fill;
            this.面板_推荐.Location = new System.Drawing.Point(0, 0);
            this.面板_推荐.Name = "面板_推荐";
            this.面板_推荐.Size = new System.Drawing.Size(448, 132);
            this.面板_推荐.TabIndex = 50;
            // 
            // 编辑框_推荐号码
            // 
            this.编辑框_推荐号码.AllowDrop = true;
            this.编辑框_推荐号码.BackColor = System.Drawing.Color.White;
            this.编辑框_推荐号码.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.编辑框_推荐号码.Dock = System.Windows.Forms.DockStyle.Fill;
            this.编辑框_推荐号码.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.编辑框_推荐号码.Location = new System.Drawing.Point(0, 0);
            this.编辑框_推荐号码.Name = "编辑框_推荐号码";
            this.编辑框_推荐号码.ReadOnly = true;
            this.编辑框_推荐号码.Size = new System.Drawing.Size(448, 132);
            this.编辑框_推荐号码.TabIndex = 53;
            this.编辑框_推荐号码.Text = "";
            // 
            // 组件_推荐号码
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.面板_推荐);
            this.Controls.Add(this.面板_提示);
            this.Name = "组件_推荐号码";
            this.Size = new System.Drawing.Size(448, 167);
            this.面板_提示.ResumeLayout(false);
            this.面板_号码.ResumeLayout(false);
            this.面板_号码.PerformLayout();
            this.面板_注数.ResumeLayout(false);
            this.面板_注数.PerformLayout();
            this.面板_推荐.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel 面板_提示;
        private System.Windows.Forms.Panel 面板_号码;
        private System.Windows.Forms.CheckBox 按钮_复制号码;
        private System.Windows.Forms.Panel 面板_注数;
        private System.Windows.Forms.Label 分隔条_注数_右边;
        private System.Windows.Forms.Label 标签_号码注数_内容;
        private System.Windows.Forms.Label 标签_号码注数_提示;
        private System.Windows.Forms.Panel 面板_推荐;
        private RichTextBoxEX 编辑框_推荐号码;
        private System.Windows.Forms.Label 分隔条_注数_左边;
        private System.Windows.Forms.Label 标签_提示信息;
    }
}
