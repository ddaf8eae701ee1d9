/*
 * A composite input control where the user pastes, copies or clears number entries in a multiline
 * rich text box, while a label beside it shows how many entries the text holds. Each text change
 * recounts through 格式号码.号码注数 with the pattern stored by 匹配, which stays null until 匹配 is called.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Belvato.Core;
using Belvato.Core.Base;

namespace Belvato.Alone
{
    [ToolboxItem(false)]
    public class 组件_输入单式 : UserControl
    {
        string 号码正则;

        System.ComponentModel.IContainer components;
        RichTextBoxEX 编辑框_单式;
        Button 按钮_粘贴;
        Button 按钮_清空;
        Button 按钮_复制;
        Label 标签_号码注数;

        public 组件_输入单式()
        {
            InitializeComponent();
            编辑框.双击清空(编辑框_单式);
        }

        void 按钮_粘贴_Click(object sender, EventArgs e)
        {
            按钮_粘贴.Enabled = false;
            编辑框_单式.Text = 程序.粘贴文本;
            按钮_粘贴.Enabled = true;
        }

        void 按钮_复制_Click(object sender, EventArgs e)
        {
            按钮_复制.Enabled = false;
            程序.复制文本(编辑框_单式.Text, true);
            按钮_复制.Enabled = true;
        }

        void 按钮_清空_Click(object sender, EventArgs e)
        {
            清空();
        }

        /// <summary>
        /// Clearing the text fires TextChanged, which sets the label back to 等待输入.
        /// </summary>
        public void 清空()
        {
            编辑框_单式.Text = string.Empty;
        }

        public string 内容()
        {
            return 编辑框_单式.Text;
        }

        /// <summary>
        /// Differences are taken before the box is resized, so they measure the change from its
        /// current size; the label shifts right by the full width change and down by half the
        /// height change. Example: 高宽(104, 807) from the designer size 707x84 gives +100 and +20,
        /// moving the label from (788,33) to (888,43) and the control from 900x85 to 1000x105.
        /// </summary>
        public void 高宽(int 高度 = 84, int 宽度 = 707)
        {
            int 相差高度 = 高度 - 编辑框_单式.Size.Height;
            int 相差宽度 = 宽度 - 编辑框_单式.Size.Width;

            编辑框_单式.Size = new Size(宽度, 高度);
            标签_号码注数.Location = new Point(标签_号码注数.Location.X + 相差宽度, 标签_号码注数.Location.Y + 相差高度 / 2);

            Size = new Size(Size.Width + 相差宽度, Size.Height + 相差高度);
        }

        public void 匹配(string 号码正则 = @"\d{2,5}")
        {
            this.号码正则 = 号码正则;
        }
        void 编辑框_单式_TextChanged(object sender, EventArgs e)
        {
            // Empty text shows the waiting prompt instead of a count.
            if (编辑框_单式.Text == string.Empty)
            {
                标签_号码注数.Text = "等待输入";
                return;
            }
            标签_号码注数.Text = string.Format("{0} 注", 格式号码.号码注数(编辑框_单式.Text, 号码正则));
        }

         #region 自动生成代码
        /// <summary> 清理所有正在使用的资源。 </summary>
        /// <param name="disposing"> 如果应释放托管资源，为 true；否则为 false。 </param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.编辑框_单式 = new Core.RichTextBoxEX();
            this.按钮_粘贴 = new System.Windows.Forms.Button();
            this.按钮_清空 = new System.Windows.Forms.Button();
            this.按钮_复制 = new System.Windows.Forms.Button();
            this.标签_号码注数 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // 编辑框_单式
            // 
            this.编辑框_单式.Location = new System.Drawing.Point(80, 0);
            this.编辑框_单式.Multiline = true;
            this.编辑框_单式.Name = "编辑框_单式";
            this.编辑框_单式.Size = new System.Drawing.Size(707, 84);
            this.编辑框_单式.TabIndex = 62;
            this.编辑框_单式.TextChanged += new System.EventHandler(this.编辑框_单式_TextChanged);
            // 
            // 按钮_粘贴
            // 
            this.按钮_粘贴.ForeColor = System.Drawing.Color.Black;
            this.按钮_粘贴.Location = new System.Drawing.Point(0, 0);
            this.按钮_粘贴.Name = "按钮_粘贴";
            this.按钮_粘贴.Size = new System.Drawing.Size(72, 28);
            this.按钮_粘贴.TabIndex = 59;
            this.按钮_粘贴.Text = "粘贴";
            this.按钮_粘贴.UseVisualStyleBackColor = true;
            this.按钮_粘贴.Click += new System.EventHandler(this.按钮_粘贴_Click);
            // 
            // 按钮_清空
            // 
            this.按钮_清空.ForeColor = System.Drawing.Color.Black;
            this.按钮_清空.Location = new System.Drawing.Point(0, 56);
            this.按钮_清空.Name = "按钮_清空";
            this.按钮_清空.Size = new System.Drawing.Size(72, 28);
            this.按钮_清空.TabIndex = 61;
            this.按钮_清空.Text = "清空";
            this.按钮_清空.UseVisualStyleBackColor = true;
            this.按钮_清空.Click += new System.EventHandler(this.按钮_清空_Click);
            // 
            // 按钮_复制
            // 
            this.按钮_复制.ForeColor = System.Drawing.Color.Black;
            this.按钮_复制.Location = new System.Drawing.Point(0, 28);
            this.按钮_复制.Name = "按钮_复制";
            this.按钮_复制.Size = new System.Drawing.Size(72, 28);
            this.按钮_复制.TabIndex = 60;
            this.按钮_复制.Text = "复制";
            this.按钮_复制.UseVisualStyleBackColor = true;
            this.按钮_复制.Click += new System.EventHandler(this.按钮_复制_Click);
            // 
            // 标签_号码注数
            // 
            this.标签_号码注数.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_号码注数.ForeColor = System.Drawing.Color.Gray;
            this.标签_号码注数.Location = new System.Drawing.Point(788, 33);
            this.标签_号码注数.Name = "标签_号码注数";
            this.标签_号码注数.Size = new System.Drawing.Size(112, 19);
            this.标签_号码注数.TabIndex = 63;
            this.标签_号码注数.Text = "等待输入";
            this.标签_号码注数.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // 组件_输入单式
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.Controls.Add(this.标签_号码注数);
            this.Controls.Add(this.编辑框_单式);
            this.Controls.Add(this.按钮_粘贴);
            this.Controls.Add(this.按钮_清空);
            this.Controls.Add(this.按钮_复制);
            this.Name = "组件_输入单式";
            this.Size = new System.Drawing.Size(900, 85);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
