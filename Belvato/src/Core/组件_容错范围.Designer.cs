namespace Belvato.Core
{
    partial class 组件_容错范围
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.面板_容错 = new System.Windows.Forms.Panel();
            this.组合框_最少容错 = new System.Windows.Forms.ComboBox();
            this.标签_容错 = new System.Windows.Forms.Label();
            this.组合框_最多容错 = new System.Windows.Forms.ComboBox();
            this.标签_至 = new System.Windows.Forms.Label();
            this.面板_容错.SuspendLayout();
            this.SuspendLayout();
            // 
            // 面板_容错
            // 
            this.面板_容错.Controls.Add(this.组合框_最少容错);
            this.面板_容错.Controls.Add(this.标签_容错);
            this.面板_容错.Controls.Add(this.组合框_最多容错);
            this.面板_容错.Controls.Add(this.标签_至);
            this.面板_容错.Location = new System.Drawing.Point(0, 0);
            this.面板_容错.Name = "面板_容错";
            this.面板_容错.Size = new System.Drawing.Size(128, 26);
            this.面板_容错.TabIndex = 85;
            // 
            // 组合框_最少容错
            // 
            this.组合框_最少容错.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.组合框_最少容错.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.组合框_最少容错.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组合框_最少容错.ForeColor = System.Drawing.Color.Blue;
            this.组合框_最少容错.FormattingEnabled = true;
            this.组合框_最少容错.Location = new System.Drawing.Point(34, 0);
            this.组合框_最少容错.Name = "组合框_最少容错";
            this.组合框_最少容错.Size = new System.Drawing.Size(35, 25);
            this.组合框_最少容错.TabIndex = 72;
            // 
            // 标签_容错
            // 
            this.标签_容错.AutoSize = true;
            this.标签_容错.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_容错.Location = new System.Drawing.Point(1, 5);
            this.标签_容错.Name = "标签_容错";
            this.标签_容错.Size = new System.Drawing.Size(32, 17);
            this.标签_容错.TabIndex = 71;
            this.标签_容错.Text = "容错";
            this.标签_容错.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // 组合框_最多容错
            // 
            this.组合框_最多容错.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.组合框_最多容错.DropDownWidth = 35;
            this.组合框_最多容错.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.组合框_最多容错.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组合框_最多容错.ForeColor = System.Drawing.Color.Blue;
            this.组合框_最多容错.FormattingEnabled = true;
            this.组合框_最多容错.Location = new System.Drawing.Point(93, 0);
            this.组合框_最多容错.Name = "组合框_最多容错";
            this.组合框_最多容错.Size = new System.Drawing.Size(34, 25);
            this.组合框_最多容错.TabIndex = 73;
            // 
            // 标签_至
            // 
            this.标签_至.AutoSize = true;
            this.标签_至.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_至.Location = new System.Drawing.Point(72, 4);
            this.标签_至.Name = "标签_至";
            this.标签_至.Size = new System.Drawing.Size(20, 17);
            this.标签_至.TabIndex = 74;
            this.标签_至.Text = "至";
            // 
            // 组件_容错范围
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.面板_容错);
            this.Name = "组件_容错范围";
            this.Size = new System.Drawing.Size(128, 26);
            this.面板_容错.ResumeLayout(false);
            this.面板_容错.PerformLayout();
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.Panel 面板_容错;
        private System.Windows.Forms.ComboBox 组合框_最少容错;
        private System.Windows.Forms.Label 标签_容错;
        private System.Windows.Forms.ComboBox 组合框_最多容错;
        private System.Windows.Forms.Label 标签_至;
    }
}
