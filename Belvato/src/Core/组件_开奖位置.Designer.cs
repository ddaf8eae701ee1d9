namespace Belvato.Core
{
    partial class 组件_开奖位置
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
            this.组合框_开奖位置 = new System.Windows.Forms.ComboBox();
            this.标签_开奖位置 = new System.Windows.Forms.Label();
            this.选择框_开奖位置_万位 = new System.Windows.Forms.CheckBox();
            this.选择框_开奖位置_个位 = new System.Windows.Forms.CheckBox();
            this.选择框_开奖位置_千位 = new System.Windows.Forms.CheckBox();
            this.选择框_开奖位置_十位 = new System.Windows.Forms.CheckBox();
            this.选择框_开奖位置_百位 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // 组合框_开奖位置
            // 
            this.组合框_开奖位置.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.组合框_开奖位置.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组合框_开奖位置.FormattingEnabled = true;
            this.组合框_开奖位置.Items.AddRange(new object[] {
            "二星 - 前二",
            "二星 - 后二",
            "三星 - 前三",
            "三星 - 中三",
            "三星 - 后三",
            "四星 - 前四",
            "四星 - 后四",
            "五星 - 全选",
            "其他 - 位置"});
            this.组合框_开奖位置.Location = new System.Drawing.Point(276, 6);
            this.组合框_开奖位置.Name = "组合框_开奖位置";
            this.组合框_开奖位置.Size = new System.Drawing.Size(86, 25);
            this.组合框_开奖位置.TabIndex = 53;
            // 
            // 标签_开奖位置
            // 
            this.标签_开奖位置.AutoSize = true;
            this.标签_开奖位置.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_开奖位置.ForeColor = System.Drawing.Color.Black;
            this.标签_开奖位置.Location = new System.Drawing.Point(6, 11);
            this.标签_开奖位置.Name = "标签_开奖位置";
            this.标签_开奖位置.Size = new System.Drawing.Size(68, 17);
            this.标签_开奖位置.TabIndex = 52;
            this.标签_开奖位置.Text = "开奖位置：";
            // 
            // 选择框_开奖位置_万位
            // 
            this.选择框_开奖位置_万位.AutoSize = true;
            this.选择框_开奖位置_万位.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.选择框_开奖位置_万位.Location = new System.Drawing.Point(76, 10);
            this.选择框_开奖位置_万位.Name = "选择框_开奖位置_万位";
            this.选择框_开奖位置_万位.Size = new System.Drawing.Size(39, 21);
            this.选择框_开奖位置_万位.TabIndex = 47;
            this.选择框_开奖位置_万位.Text = "万";
            this.选择框_开奖位置_万位.UseVisualStyleBackColor = true;
            // 
            // 选择框_开奖位置_个位
            // 
            this.选择框_开奖位置_个位.AutoSize = true;
            this.选择框_开奖位置_个位.Checked = true;
            this.选择框_开奖位置_个位.CheckState = System.Windows.Forms.CheckState.Checked;
            this.选择框_开奖位置_个位.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.选择框_开奖位置_个位.Location = new System.Drawing.Point(236, 10);
            this.选择框_开奖位置_个位.Name = "选择框_开奖位置_个位";
            this.选择框_开奖位置_个位.Size = new System.Drawing.Size(39, 21);
            this.选择框_开奖位置_个位.TabIndex = 51;
            this.选择框_开奖位置_个位.Text = "个";
            this.选择框_开奖位置_个位.UseVisualStyleBackColor = true;
            // 
            // 选择框_开奖位置_千位
            // 
            this.选择框_开奖位置_千位.AutoSize = true;
            this.选择框_开奖位置_千位.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.选择框_开奖位置_千位.Location = new System.Drawing.Point(116, 10);
            this.选择框_开奖位置_千位.Name = "选择框_开奖位置_千位";
            this.选择框_开奖位置_千位.Size = new System.Drawing.Size(39, 21);
            this.选择框_开奖位置_千位.TabIndex = 48;
            this.选择框_开奖位置_千位.Text = "千";
            this.选择框_开奖位置_千位.UseVisualStyleBackColor = true;
            // 
            // 选择框_开奖位置_十位
            // 
            this.选择框_开奖位置_十位.AutoSize = true;
            this.选择框_开奖位置_十位.Checked = true;
            this.选择框_开奖位置_十位.CheckState = System.Windows.Forms.CheckState.Checked;
            this.选择框_开奖位置_十位.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.选择框_开奖位置_十位.Location = new System.Drawing.Point(196, 10);
            this.选择框_开奖位置_十位.Name = "选择框_开奖位置_十位";
            this.选择框_开奖位置_十位.Size = new System.Drawing.Size(39, 21);
            this.选择框_开奖位置_十位.TabIndex = 50;
            this.选择框_开奖位置_十位.Text = "十";
            this.选择框_开奖位置_十位.UseVisualStyleBackColor = true;
            // 
            // 选择框_开奖位置_百位
            // 
            this.选择框_开奖位置_百位.AutoSize = true;
            this.选择框_开奖位置_百位.Checked = true;
            this.选择框_开奖位置_百位.CheckState = System.Windows.Forms.CheckState.Checked;
            this.选择框_开奖位置_百位.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.选择框_开奖位置_百位.Location = new System.Drawing.Point(156, 10);
            this.选择框_开奖位置_百位.Name = "选择框_开奖位置_百位";
            this.选择框_开奖位置_百位.Size = new System.Drawing.Size(39, 21);
            this.选择框_开奖位置_百位.TabIndex = 49;
            this.选择框_开奖位置_百位.Text = "百";
            this.选择框_开奖位置_百位.UseVisualStyleBackColor = true;
            // 
            // 组件_开奖位置
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.组合框_开奖位置);
            this.Controls.Add(this.标签_开奖位置);
            this.Controls.Add(this.选择框_开奖位置_万位);
            this.Controls.Add(this.选择框_开奖位置_个位);
            this.Controls.Add(this.选择框_开奖位置_千位);
            this.Controls.Add(this.选择框_开奖位置_十位);
            this.Controls.Add(this.选择框_开奖位置_百位);
            this.Name = "组件_开奖位置";
            this.Size = new System.Drawing.Size(366, 38);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox 组合框_开奖位置;
        private System.Windows.Forms.Label 标签_开奖位置;
        private System.Windows.Forms.CheckBox 选择框_开奖位置_万位;
        private System.Windows.Forms.CheckBox 选择框_开奖位置_个位;
        private System.Windows.Forms.CheckBox 选择框_开奖位置_千位;
        private System.Windows.Forms.CheckBox 选择框_开奖位置_十位;
        private System.Windows.Forms.CheckBox 选择框_开奖位置_百位;
    }
}
