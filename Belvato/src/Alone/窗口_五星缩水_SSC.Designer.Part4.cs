/*
 * Sets the size, position, font and click handlers of the form's filter controls, nests them in
 * their panels, and then resumes layout on every container.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Belvato.Alone
{
    public partial class 窗口_五星缩水_SSC : Form
    {
        #region 窗口设置
        private void InitializeComponentPart4()
        {
            按钮_复式万位_形态选中.Name = "按钮_复式万位_形态选中";
            按钮_复式万位_形态选中.Size = new System.Drawing.Size(50, 28);
            按钮_复式万位_形态选中.TabIndex = 101;
            按钮_复式万位_形态选中.Text = "形态";
            按钮_复式万位_形态选中.UseVisualStyleBackColor = false;
            按钮_复式万位_形态选中.Click += new System.EventHandler(this.按钮_复式万位_形态选中_Click);

            按钮_复式千位_形态选中.BackColor = System.Drawing.Color.Transparent;
            按钮_复式千位_形态选中.ForeColor = System.Drawing.Color.Black;
            按钮_复式千位_形态选中.Location = new System.Drawing.Point(346, 48);
            按钮_复式千位_形态选中.Name = "按钮_复式千位_形态选中";
            按钮_复式千位_形态选中.Size = new System.Drawing.Size(50, 28);
            按钮_复式千位_形态选中.TabIndex = 100;
            按钮_复式千位_形态选中.Text = "形态";
            按钮_复式千位_形态选中.UseVisualStyleBackColor = false;
            按钮_复式千位_形态选中.Click += new System.EventHandler(this.按钮_复式千位_形态选中_Click);

            按钮_复式个位_形态选中.BackColor = System.Drawing.Color.Transparent;
            按钮_复式个位_形态选中.ForeColor = System.Drawing.Color.Black;
            按钮_复式个位_形态选中.Location = new System.Drawing.Point(346, 132);
            按钮_复式个位_形态选中.Name = "按钮_复式个位_形态选中";
            按钮_复式个位_形态选中.Size = new System.Drawing.Size(50, 28);
            按钮_复式个位_形态选中.TabIndex = 99;
            按钮_复式个位_形态选中.Text = "形态";
            按钮_复式个位_形态选中.UseVisualStyleBackColor = false;
            按钮_复式个位_形态选中.Click += new System.EventHandler(this.按钮_复式个位_形态选中_Click);

            按钮_复式十位_形态选中.BackColor = System.Drawing.Color.Transparent;
            按钮_复式十位_形态选中.ForeColor = System.Drawing.Color.Black;
            按钮_复式十位_形态选中.Location = new System.Drawing.Point(346, 104);
            按钮_复式十位_形态选中.Name = "按钮_复式十位_形态选中";
            按钮_复式十位_形态选中.Size = new System.Drawing.Size(50, 28);
            按钮_复式十位_形态选中.TabIndex = 98;
            按钮_复式十位_形态选中.Text = "形态";
            按钮_复式十位_形态选中.UseVisualStyleBackColor = false;
            按钮_复式十位_形态选中.Click += new System.EventHandler(this.按钮_复式十位_形态选中_Click);

            按钮_复式百位_形态选中.BackColor = System.Drawing.Color.Transparent;
            按钮_复式百位_形态选中.ForeColor = System.Drawing.Color.Black;
            按钮_复式百位_形态选中.Location = new System.Drawing.Point(346, 76);
            按钮_复式百位_形态选中.Name = "按钮_复式百位_形态选中";
            按钮_复式百位_形态选中.Size = new System.Drawing.Size(50, 28);
            按钮_复式百位_形态选中.TabIndex = 97;
            按钮_复式百位_形态选中.Text = "形态";
            按钮_复式百位_形态选中.UseVisualStyleBackColor = false;
            按钮_复式百位_形态选中.Click += new System.EventHandler(this.按钮_复式百位_形态选中_Click);

            组件_复式万位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_复式万位_全选清空.Location = new System.Drawing.Point(398, 20);
            组件_复式万位_全选清空.Margin = new System.Windows.Forms.Padding(4);
            组件_复式万位_全选清空.Name = "组件_复式万位_全选清空";
            组件_复式万位_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_复式万位_全选清空.TabIndex = 90;
            // 
            // 组件_复式万位
            // 
            组件_复式万位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_复式万位.Location = new System.Drawing.Point(48, 20);
            组件_复式万位.Margin = new System.Windows.Forms.Padding(4);
            组件_复式万位.Name = "组件_复式万位";
            组件_复式万位.Size = new System.Drawing.Size(260, 28);
            组件_复式万位.TabIndex = 89;
            // 
            // 标签_复式_万位
            // 
            标签_复式_万位.AutoSize = true;
            标签_复式_万位.Location = new System.Drawing.Point(12, 26);
            标签_复式_万位.Name = "标签_复式_万位";
            标签_复式_万位.Size = new System.Drawing.Size(32, 17);
            标签_复式_万位.TabIndex = 88;
            标签_复式_万位.Text = "万位";
            // 
            // 组件_复式千位_全选清空
            // 
            组件_复式千位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_复式千位_全选清空.Location = new System.Drawing.Point(398, 48);
            组件_复式千位_全选清空.Margin = new System.Windows.Forms.Padding(4);
            组件_复式千位_全选清空.Name = "组件_复式千位_全选清空";
            组件_复式千位_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_复式千位_全选清空.TabIndex = 87;
            // 
            // 组件_复式千位
            // 
            组件_复式千位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_复式千位.Location = new System.Drawing.Point(48, 48);
            组件_复式千位.Margin = new System.Windows.Forms.Padding(4);
            组件_复式千位.Name = "组件_复式千位";
            组件_复式千位.Size = new System.Drawing.Size(260, 28);
            组件_复式千位.TabIndex = 86;
            // 
            // 标签_复式千位
            // 
            标签_复式千位.AutoSize = true;
            标签_复式千位.Location = new System.Drawing.Point(12, 54);
            标签_复式千位.Name = "标签_复式千位";
            标签_复式千位.Size = new System.Drawing.Size(32, 17);
            标签_复式千位.TabIndex = 85;
            标签_复式千位.Text = "千位";
            // 
            // 组件_复式个位_全选清空
            // 
            组件_复式个位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_复式个位_全选清空.Location = new System.Drawing.Point(398, 132);
            组件_复式个位_全选清空.Margin = new System.Windows.Forms.Padding(4);
            组件_复式个位_全选清空.Name = "组件_复式个位_全选清空";
            组件_复式个位_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_复式个位_全选清空.TabIndex = 84;
            // 
            // 组件_复式十位_全选清空
            // 
            组件_复式十位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_复式十位_全选清空.Location = new System.Drawing.Point(398, 104);
            组件_复式十位_全选清空.Margin = new System.Windows.Forms.Padding(4);
            组件_复式十位_全选清空.Name = "组件_复式十位_全选清空";
            组件_复式十位_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_复式十位_全选清空.TabIndex = 83;
            // 
            // 组件_复式百位_全选清空
            // 
            组件_复式百位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_复式百位_全选清空.Location = new System.Drawing.Point(398, 76);
            组件_复式百位_全选清空.Margin = new System.Windows.Forms.Padding(4);
            组件_复式百位_全选清空.Name = "组件_复式百位_全选清空";
            组件_复式百位_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_复式百位_全选清空.TabIndex = 82;
            // 
            // 组件_复式个位
            // 
            组件_复式个位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_复式个位.Location = new System.Drawing.Point(48, 132);
            组件_复式个位.Margin = new System.Windows.Forms.Padding(4);
            组件_复式个位.Name = "组件_复式个位";
            组件_复式个位.Size = new System.Drawing.Size(260, 28);
            组件_复式个位.TabIndex = 81;
            // 
            // 组件_复式十位
            // 
            组件_复式十位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_复式十位.Location = new System.Drawing.Point(48, 104);
            组件_复式十位.Margin = new System.Windows.Forms.Padding(4);
            组件_复式十位.Name = "组件_复式十位";
            组件_复式十位.Size = new System.Drawing.Size(260, 28);
            组件_复式十位.TabIndex = 80;
            // 
            // 组件_复式百位
            // 
            组件_复式百位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_复式百位.Location = new System.Drawing.Point(48, 76);
            组件_复式百位.Margin = new System.Windows.Forms.Padding(4);
            组件_复式百位.Name = "组件_复式百位";
            组件_复式百位.Size = new System.Drawing.Size(260, 28);
            组件_复式百位.TabIndex = 79;
            // 
            // 标签_复式_百位
            // 
            标签_复式_百位.AutoSize = true;
            标签_复式_百位.Location = new System.Drawing.Point(12, 82);
            标签_复式_百位.Name = "标签_复式_百位";
            标签_复式_百位.Size = new System.Drawing.Size(32, 17);
            标签_复式_百位.TabIndex = 54;
            标签_复式_百位.Text = "百位";
            // 
            // 标签_复式_个位
            // 
            标签_复式_个位.AutoSize = true;
            标签_复式_个位.Location = new System.Drawing.Point(12, 138);
            标签_复式_个位.Name = "标签_复式_个位";
            标签_复式_个位.Size = new System.Drawing.Size(32, 17);
            标签_复式_个位.TabIndex = 41;
            标签_复式_个位.Text = "个位";
            // 
            // 标签_复式_十位
            // 
            标签_复式_十位.AutoSize = true;
            标签_复式_十位.Location = new System.Drawing.Point(12, 110);
            标签_复式_十位.Name = "标签_复式_十位";
            标签_复式_十位.Size = new System.Drawing.Size(32, 17);
            标签_复式_十位.TabIndex = 40;
            标签_复式_十位.Text = "十位";
            // 
            // 按钮_胆码行一_出现零次
            // 
            按钮_胆码行一_出现零次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行一_出现零次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行一_出现零次.Location = new System.Drawing.Point(346, 44);
            按钮_胆码行一_出现零次.Name = "按钮_胆码行一_出现零次";
            按钮_胆码行一_出现零次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行一_出现零次.TabIndex = 10;
            按钮_胆码行一_出现零次.Text = "0";
            按钮_胆码行一_出现零次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行一_出现一次
            // 
            按钮_胆码行一_出现一次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行一_出现一次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行一_出现一次.Location = new System.Drawing.Point(372, 44);
            按钮_胆码行一_出现一次.Name = "按钮_胆码行一_出现一次";
            按钮_胆码行一_出现一次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行一_出现一次.TabIndex = 11;
            按钮_胆码行一_出现一次.Text = "1";
            按钮_胆码行一_出现一次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行一_出现二次
            // 
            按钮_胆码行一_出现二次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行一_出现二次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行一_出现二次.Location = new System.Drawing.Point(398, 44);
            按钮_胆码行一_出现二次.Name = "按钮_胆码行一_出现二次";
            按钮_胆码行一_出现二次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行一_出现二次.TabIndex = 12;
            按钮_胆码行一_出现二次.Text = "2";
            按钮_胆码行一_出现二次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行二_出现零次
            // 
            按钮_胆码行二_出现零次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行二_出现零次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行二_出现零次.Location = new System.Drawing.Point(346, 72);
            按钮_胆码行二_出现零次.Name = "按钮_胆码行二_出现零次";
            按钮_胆码行二_出现零次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行二_出现零次.TabIndex = 24;
            按钮_胆码行二_出现零次.Text = "0";
            按钮_胆码行二_出现零次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行二_出现一次
            // 
            按钮_胆码行二_出现一次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行二_出现一次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行二_出现一次.Location = new System.Drawing.Point(372, 72);
            按钮_胆码行二_出现一次.Name = "按钮_胆码行二_出现一次";
            按钮_胆码行二_出现一次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行二_出现一次.TabIndex = 25;
            按钮_胆码行二_出现一次.Text = "1";
            按钮_胆码行二_出现一次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行二_出现二次
            // 
            按钮_胆码行二_出现二次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行二_出现二次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行二_出现二次.Location = new System.Drawing.Point(398, 72);
            按钮_胆码行二_出现二次.Name = "按钮_胆码行二_出现二次";
            按钮_胆码行二_出现二次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行二_出现二次.TabIndex = 26;
            按钮_胆码行二_出现二次.Text = "2";
            按钮_胆码行二_出现二次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行三_出现零次
            // 
            按钮_胆码行三_出现零次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行三_出现零次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行三_出现零次.Location = new System.Drawing.Point(346, 100);
            按钮_胆码行三_出现零次.Name = "按钮_胆码行三_出现零次";
            按钮_胆码行三_出现零次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行三_出现零次.TabIndex = 38;
            按钮_胆码行三_出现零次.Text = "0";
            按钮_胆码行三_出现零次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行三_出现一次
            // 
            按钮_胆码行三_出现一次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行三_出现一次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行三_出现一次.Location = new System.Drawing.Point(372, 100);
            按钮_胆码行三_出现一次.Name = "按钮_胆码行三_出现一次";
            按钮_胆码行三_出现一次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行三_出现一次.TabIndex = 39;
            按钮_胆码行三_出现一次.Text = "1";
            按钮_胆码行三_出现一次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行三_出现二次
            // 
            按钮_胆码行三_出现二次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行三_出现二次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行三_出现二次.Location = new System.Drawing.Point(398, 100);
            按钮_胆码行三_出现二次.Name = "按钮_胆码行三_出现二次";
            按钮_胆码行三_出现二次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行三_出现二次.TabIndex = 40;
            按钮_胆码行三_出现二次.Text = "2";
            按钮_胆码行三_出现二次.UseVisualStyleBackColor = false;
            // 
            // 选择框_胆码_胆码计重
            // 
            选择框_胆码_胆码计重.AutoSize = true;
            选择框_胆码_胆码计重.Location = new System.Drawing.Point(155, 21);
            选择框_胆码_胆码计重.Name = "选择框_胆码_胆码计重";
            选择框_胆码_胆码计重.Size = new System.Drawing.Size(75, 21);
            选择框_胆码_胆码计重.TabIndex = 42;
            选择框_胆码_胆码计重.Text = "胆码计重";
            选择框_胆码_胆码计重.UseVisualStyleBackColor = true;
            // 
            // 按钮_胆码行四_出现零次
            // 
            按钮_胆码行四_出现零次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行四_出现零次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行四_出现零次.Location = new System.Drawing.Point(346, 128);
            按钮_胆码行四_出现零次.Name = "按钮_胆码行四_出现零次";
            按钮_胆码行四_出现零次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行四_出现零次.TabIndex = 56;
            按钮_胆码行四_出现零次.Text = "0";
            按钮_胆码行四_出现零次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行四_出现一次
            // 
            按钮_胆码行四_出现一次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行四_出现一次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行四_出现一次.Location = new System.Drawing.Point(372, 128);
            按钮_胆码行四_出现一次.Name = "按钮_胆码行四_出现一次";
            按钮_胆码行四_出现一次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行四_出现一次.TabIndex = 57;
            按钮_胆码行四_出现一次.Text = "1";
            按钮_胆码行四_出现一次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行四_出现二次
            // 
            按钮_胆码行四_出现二次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行四_出现二次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行四_出现二次.Location = new System.Drawing.Point(398, 128);
            按钮_胆码行四_出现二次.Name = "按钮_胆码行四_出现二次";
            按钮_胆码行四_出现二次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行四_出现二次.TabIndex = 58;
            按钮_胆码行四_出现二次.Text = "2";
            按钮_胆码行四_出现二次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行一_出现三次
            // 
            按钮_胆码行一_出现三次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行一_出现三次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行一_出现三次.Location = new System.Drawing.Point(424, 44);
            按钮_胆码行一_出现三次.Name = "按钮_胆码行一_出现三次";
            按钮_胆码行一_出现三次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行一_出现三次.TabIndex = 61;
            按钮_胆码行一_出现三次.Text = "3";
            按钮_胆码行一_出现三次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行二_出现三次
            // 
            按钮_胆码行二_出现三次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行二_出现三次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行二_出现三次.Location = new System.Drawing.Point(424, 72);
            按钮_胆码行二_出现三次.Name = "按钮_胆码行二_出现三次";
            按钮_胆码行二_出现三次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行二_出现三次.TabIndex = 62;
            按钮_胆码行二_出现三次.Text = "3";
            按钮_胆码行二_出现三次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行三_出现三次
            // 
            按钮_胆码行三_出现三次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行三_出现三次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行三_出现三次.Location = new System.Drawing.Point(424, 100);
            按钮_胆码行三_出现三次.Name = "按钮_胆码行三_出现三次";
            按钮_胆码行三_出现三次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行三_出现三次.TabIndex = 63;
            按钮_胆码行三_出现三次.Text = "3";
            按钮_胆码行三_出现三次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行四_出现三次
            // 
            按钮_胆码行四_出现三次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行四_出现三次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行四_出现三次.Location = new System.Drawing.Point(424, 128);
            按钮_胆码行四_出现三次.Name = "按钮_胆码行四_出现三次";
            按钮_胆码行四_出现三次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行四_出现三次.TabIndex = 64;
            按钮_胆码行四_出现三次.Text = "3";
            按钮_胆码行四_出现三次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行一_出现四次
            // 
            按钮_胆码行一_出现四次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行一_出现四次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行一_出现四次.Location = new System.Drawing.Point(450, 44);
            按钮_胆码行一_出现四次.Name = "按钮_胆码行一_出现四次";
            按钮_胆码行一_出现四次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行一_出现四次.TabIndex = 85;
            按钮_胆码行一_出现四次.Text = "4";
            按钮_胆码行一_出现四次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行二_出现四次
            // 
            按钮_胆码行二_出现四次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行二_出现四次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行二_出现四次.Location = new System.Drawing.Point(450, 72);
            按钮_胆码行二_出现四次.Name = "按钮_胆码行二_出现四次";
            按钮_胆码行二_出现四次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行二_出现四次.TabIndex = 86;
            按钮_胆码行二_出现四次.Text = "4";
            按钮_胆码行二_出现四次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行三_出现四次
            // 
            按钮_胆码行三_出现四次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行三_出现四次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行三_出现四次.Location = new System.Drawing.Point(450, 100);
            按钮_胆码行三_出现四次.Name = "按钮_胆码行三_出现四次";
            按钮_胆码行三_出现四次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行三_出现四次.TabIndex = 87;
            按钮_胆码行三_出现四次.Text = "4";
            按钮_胆码行三_出现四次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行四_出现四次
            // 
            按钮_胆码行四_出现四次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行四_出现四次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行四_出现四次.Location = new System.Drawing.Point(450, 128);
            按钮_胆码行四_出现四次.Name = "按钮_胆码行四_出现四次";
            按钮_胆码行四_出现四次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行四_出现四次.TabIndex = 88;
            按钮_胆码行四_出现四次.Text = "4";
            按钮_胆码行四_出现四次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行一_出现五次
            // 
            按钮_胆码行一_出现五次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行一_出现五次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行一_出现五次.Location = new System.Drawing.Point(476, 44);
            按钮_胆码行一_出现五次.Name = "按钮_胆码行一_出现五次";
            按钮_胆码行一_出现五次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行一_出现五次.TabIndex = 89;
            按钮_胆码行一_出现五次.Text = "5";
            按钮_胆码行一_出现五次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行二_出现五次
            // 
            按钮_胆码行二_出现五次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行二_出现五次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行二_出现五次.Location = new System.Drawing.Point(476, 72);
            按钮_胆码行二_出现五次.Name = "按钮_胆码行二_出现五次";
            按钮_胆码行二_出现五次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行二_出现五次.TabIndex = 90;
            按钮_胆码行二_出现五次.Text = "5";
            按钮_胆码行二_出现五次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行三_出现五次
            // 
            按钮_胆码行三_出现五次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行三_出现五次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行三_出现五次.Location = new System.Drawing.Point(476, 100);
            按钮_胆码行三_出现五次.Name = "按钮_胆码行三_出现五次";
            按钮_胆码行三_出现五次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行三_出现五次.TabIndex = 91;
            按钮_胆码行三_出现五次.Text = "5";
            按钮_胆码行三_出现五次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行四_出现五次
            // 
            按钮_胆码行四_出现五次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行四_出现五次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行四_出现五次.Location = new System.Drawing.Point(476, 128);
            按钮_胆码行四_出现五次.Name = "按钮_胆码行四_出现五次";
            按钮_胆码行四_出现五次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行四_出现五次.TabIndex = 92;
            按钮_胆码行四_出现五次.Text = "5";
            按钮_胆码行四_出现五次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行五_出现零次
            // 
            按钮_胆码行五_出现零次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行五_出现零次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行五_出现零次.Location = new System.Drawing.Point(346, 156);
            按钮_胆码行五_出现零次.Name = "按钮_胆码行五_出现零次";
            按钮_胆码行五_出现零次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行五_出现零次.TabIndex = 93;
            按钮_胆码行五_出现零次.Text = "0";
            按钮_胆码行五_出现零次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行五_出现一次
            // 
            按钮_胆码行五_出现一次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行五_出现一次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行五_出现一次.Location = new System.Drawing.Point(372, 156);
            按钮_胆码行五_出现一次.Name = "按钮_胆码行五_出现一次";
            按钮_胆码行五_出现一次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行五_出现一次.TabIndex = 94;
            按钮_胆码行五_出现一次.Text = "1";
            按钮_胆码行五_出现一次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行五_出现二次
            // 
            按钮_胆码行五_出现二次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行五_出现二次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行五_出现二次.Location = new System.Drawing.Point(398, 156);
            按钮_胆码行五_出现二次.Name = "按钮_胆码行五_出现二次";
            按钮_胆码行五_出现二次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行五_出现二次.TabIndex = 95;
            按钮_胆码行五_出现二次.Text = "2";
            按钮_胆码行五_出现二次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行五_出现三次
            // 
            按钮_胆码行五_出现三次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行五_出现三次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行五_出现三次.Location = new System.Drawing.Point(424, 156);
            按钮_胆码行五_出现三次.Name = "按钮_胆码行五_出现三次";
            按钮_胆码行五_出现三次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行五_出现三次.TabIndex = 96;
            按钮_胆码行五_出现三次.Text = "3";
            按钮_胆码行五_出现三次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行五_出现四次
            // 
            按钮_胆码行五_出现四次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行五_出现四次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行五_出现四次.Location = new System.Drawing.Point(450, 156);
            按钮_胆码行五_出现四次.Name = "按钮_胆码行五_出现四次";
            按钮_胆码行五_出现四次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行五_出现四次.TabIndex = 99;
            按钮_胆码行五_出现四次.Text = "4";
            按钮_胆码行五_出现四次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行五_出现五次
            // 
            按钮_胆码行五_出现五次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行五_出现五次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行五_出现五次.Location = new System.Drawing.Point(476, 156);
            按钮_胆码行五_出现五次.Name = "按钮_胆码行五_出现五次";
            按钮_胆码行五_出现五次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行五_出现五次.TabIndex = 100;
            按钮_胆码行五_出现五次.Text = "5";
            按钮_胆码行五_出现五次.UseVisualStyleBackColor = false;
            // 
            // 分组框_胆码组
            // 
            分组框_胆码组.Controls.Add(按钮_胆码行四_形态选中);
            分组框_胆码组.Controls.Add(按钮_胆码行三_形态选中);
            分组框_胆码组.Controls.Add(按钮_胆码行二_形态选中);
            分组框_胆码组.Controls.Add(按钮_胆码行一_形态选中);
            分组框_胆码组.Controls.Add(组件_容错_胆码);
            分组框_胆码组.Controls.Add(按钮_胆码行六_出现五次);
            分组框_胆码组.Controls.Add(按钮_胆码行六_出现四次);
            分组框_胆码组.Controls.Add(组件_胆码行六_全选清空);
            分组框_胆码组.Controls.Add(组件_胆码行六);
            分组框_胆码组.Controls.Add(按钮_胆码行六_出现三次);
            分组框_胆码组.Controls.Add(按钮_胆码行六_出现二次);
            分组框_胆码组.Controls.Add(按钮_胆码行六_出现一次);
            分组框_胆码组.Controls.Add(按钮_胆码行六_出现零次);
            分组框_胆码组.Controls.Add(按钮_胆码行五_出现五次);
            分组框_胆码组.Controls.Add(按钮_胆码行五_出现四次);
            分组框_胆码组.Controls.Add(组件_胆码行五_全选清空);
            分组框_胆码组.Controls.Add(组件_胆码行五);
            分组框_胆码组.Controls.Add(按钮_胆码行五_出现三次);
            分组框_胆码组.Controls.Add(按钮_胆码行五_出现二次);
            分组框_胆码组.Controls.Add(按钮_胆码行五_出现一次);
            分组框_胆码组.Controls.Add(按钮_胆码行五_出现零次);
            分组框_胆码组.Controls.Add(按钮_胆码行四_出现五次);
            分组框_胆码组.Controls.Add(按钮_胆码行三_出现五次);
            分组框_胆码组.Controls.Add(按钮_胆码行二_出现五次);
            分组框_胆码组.Controls.Add(按钮_胆码行一_出现五次);
            分组框_胆码组.Controls.Add(按钮_胆码行四_出现四次);
            分组框_胆码组.Controls.Add(按钮_胆码行三_出现四次);
            分组框_胆码组.Controls.Add(按钮_胆码行二_出现四次);
            分组框_胆码组.Controls.Add(按钮_胆码行一_出现四次);
            分组框_胆码组.Controls.Add(组件_胆码行四_全选清空);
            分组框_胆码组.Controls.Add(组件_胆码行三_全选清空);
            分组框_胆码组.Controls.Add(组件_胆码行二_全选清空);
            分组框_胆码组.Controls.Add(组件_胆码行一_全选清空);
            分组框_胆码组.Controls.Add(组件_胆码行四);
            分组框_胆码组.Controls.Add(组件_胆码行三);
            分组框_胆码组.Controls.Add(组件_胆码行二);
            分组框_胆码组.Controls.Add(组件_胆码行一);
            分组框_胆码组.Controls.Add(按钮_胆码行四_出现三次);
            分组框_胆码组.Controls.Add(按钮_胆码行三_出现三次);
            分组框_胆码组.Controls.Add(按钮_胆码行二_出现三次);
            分组框_胆码组.Controls.Add(按钮_胆码行一_出现三次);
            分组框_胆码组.Controls.Add(按钮_胆码行四_出现二次);
            分组框_胆码组.Controls.Add(按钮_胆码行四_出现一次);
            分组框_胆码组.Controls.Add(按钮_胆码行四_出现零次);
            分组框_胆码组.Controls.Add(选择框_胆码_胆码计重);
            分组框_胆码组.Controls.Add(按钮_胆码行三_出现二次);
            分组框_胆码组.Controls.Add(按钮_胆码行三_出现一次);
            分组框_胆码组.Controls.Add(按钮_胆码行三_出现零次);
            分组框_胆码组.Controls.Add(按钮_胆码行二_出现二次);
            分组框_胆码组.Controls.Add(按钮_胆码行二_出现一次);
            分组框_胆码组.Controls.Add(按钮_胆码行二_出现零次);
            分组框_胆码组.Controls.Add(按钮_胆码行一_出现二次);
            分组框_胆码组.Controls.Add(按钮_胆码行一_出现一次);
            分组框_胆码组.Controls.Add(按钮_胆码行一_出现零次);
            分组框_胆码组.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            分组框_胆码组.Location = new System.Drawing.Point(5, 8);
            分组框_胆码组.Name = "分组框_胆码组";
            分组框_胆码组.Size = new System.Drawing.Size(508, 220);
            分组框_胆码组.TabIndex = 78;
            分组框_胆码组.TabStop = false;
            分组框_胆码组.Text = "【胆码组】";
            // 
            // 按钮_胆码行四_形态选中
            // 
            按钮_胆码行四_形态选中.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行四_形态选中.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行四_形态选中.Location = new System.Drawing.Point(452, 13);
            按钮_胆码行四_形态选中.Name = "按钮_胆码行四_形态选中";
            按钮_胆码行四_形态选中.Size = new System.Drawing.Size(50, 28);
            按钮_胆码行四_形态选中.TabIndex = 113;
            按钮_胆码行四_形态选中.Text = "形态4";
            按钮_胆码行四_形态选中.UseVisualStyleBackColor = false;
            按钮_胆码行四_形态选中.Click += new System.EventHandler(this.按钮_胆码行四_形态选中_Click);
            // 
            // 按钮_胆码行三_形态选中
            // 
            按钮_胆码行三_形态选中.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行三_形态选中.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行三_形态选中.Location = new System.Drawing.Point(402, 13);
            按钮_胆码行三_形态选中.Name = "按钮_胆码行三_形态选中";
            按钮_胆码行三_形态选中.Size = new System.Drawing.Size(50, 28);
            按钮_胆码行三_形态选中.TabIndex = 112;
            按钮_胆码行三_形态选中.Text = "形态3";
            按钮_胆码行三_形态选中.UseVisualStyleBackColor = false;
            按钮_胆码行三_形态选中.Click += new System.EventHandler(this.按钮_胆码行三_形态选中_Click);
            // 
            // 按钮_胆码行二_形态选中
            // 
            按钮_胆码行二_形态选中.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行二_形态选中.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行二_形态选中.Location = new System.Drawing.Point(352, 13);
            按钮_胆码行二_形态选中.Name = "按钮_胆码行二_形态选中";
            按钮_胆码行二_形态选中.Size = new System.Drawing.Size(50, 28);
            按钮_胆码行二_形态选中.TabIndex = 111;
            按钮_胆码行二_形态选中.Text = "形态2";
            按钮_胆码行二_形态选中.UseVisualStyleBackColor = false;
            按钮_胆码行二_形态选中.Click += new System.EventHandler(this.按钮_胆码行二_形态选中_Click);
            // 
            // 按钮_胆码行一_形态选中
            // 
            按钮_胆码行一_形态选中.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行一_形态选中.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行一_形态选中.Location = new System.Drawing.Point(302, 13);
            按钮_胆码行一_形态选中.Name = "按钮_胆码行一_形态选中";
            按钮_胆码行一_形态选中.Size = new System.Drawing.Size(50, 28);
            按钮_胆码行一_形态选中.TabIndex = 110;
            按钮_胆码行一_形态选中.Text = "形态1";
            按钮_胆码行一_形态选中.UseVisualStyleBackColor = false;
            按钮_胆码行一_形态选中.Click += new System.EventHandler(this.按钮_胆码行一_形态选中_Click);
            // 
            // 组件_容错_胆码
            // 
            组件_容错_胆码.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_容错_胆码.Location = new System.Drawing.Point(15, 18);
            组件_容错_胆码.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            组件_容错_胆码.Name = "组件_容错_胆码";
            组件_容错_胆码.Size = new System.Drawing.Size(128, 26);
            组件_容错_胆码.TabIndex = 109;
            组件_容错_胆码.容错范围 = 6;
            // 
            // 按钮_胆码行六_出现五次
            // 
            按钮_胆码行六_出现五次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行六_出现五次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行六_出现五次.Location = new System.Drawing.Point(476, 184);
            按钮_胆码行六_出现五次.Name = "按钮_胆码行六_出现五次";
            按钮_胆码行六_出现五次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行六_出现五次.TabIndex = 108;
            按钮_胆码行六_出现五次.Text = "5";
            按钮_胆码行六_出现五次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行六_出现四次
            // 
            按钮_胆码行六_出现四次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行六_出现四次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行六_出现四次.Location = new System.Drawing.Point(450, 184);
            按钮_胆码行六_出现四次.Name = "按钮_胆码行六_出现四次";
            按钮_胆码行六_出现四次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行六_出现四次.TabIndex = 107;
            按钮_胆码行六_出现四次.Text = "4";
            按钮_胆码行六_出现四次.UseVisualStyleBackColor = false;
            // 
            // 组件_胆码行六_全选清空
            // 
            组件_胆码行六_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行六_全选清空.Location = new System.Drawing.Point(271, 184);
            组件_胆码行六_全选清空.Margin = new System.Windows.Forms.Padding(4);
            组件_胆码行六_全选清空.Name = "组件_胆码行六_全选清空";
            组件_胆码行六_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_胆码行六_全选清空.TabIndex = 106;
            // 
            // 组件_胆码行六
            // 
            组件_胆码行六.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行六.Location = new System.Drawing.Point(6, 184);
            组件_胆码行六.Margin = new System.Windows.Forms.Padding(4);
            组件_胆码行六.Name = "组件_胆码行六";
            组件_胆码行六.Size = new System.Drawing.Size(260, 28);
            组件_胆码行六.TabIndex = 105;
            // 
            // 按钮_胆码行六_出现三次
            // 
            按钮_胆码行六_出现三次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行六_出现三次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行六_出现三次.Location = new System.Drawing.Point(424, 184);
            按钮_胆码行六_出现三次.Name = "按钮_胆码行六_出现三次";
            按钮_胆码行六_出现三次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行六_出现三次.TabIndex = 104;
            按钮_胆码行六_出现三次.Text = "3";
            按钮_胆码行六_出现三次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行六_出现二次
            // 
            按钮_胆码行六_出现二次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行六_出现二次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行六_出现二次.Location = new System.Drawing.Point(398, 184);
            按钮_胆码行六_出现二次.Name = "按钮_胆码行六_出现二次";
            按钮_胆码行六_出现二次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行六_出现二次.TabIndex = 103;
            按钮_胆码行六_出现二次.Text = "2";
            按钮_胆码行六_出现二次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行六_出现一次
            // 
            按钮_胆码行六_出现一次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行六_出现一次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行六_出现一次.Location = new System.Drawing.Point(372, 184);
            按钮_胆码行六_出现一次.Name = "按钮_胆码行六_出现一次";
            按钮_胆码行六_出现一次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行六_出现一次.TabIndex = 102;
            按钮_胆码行六_出现一次.Text = "1";
            按钮_胆码行六_出现一次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行六_出现零次
            // 
            按钮_胆码行六_出现零次.BackColor = System.Drawing.Color.Transparent;
            按钮_胆码行六_出现零次.ForeColor = System.Drawing.Color.Black;
            按钮_胆码行六_出现零次.Location = new System.Drawing.Point(346, 184);
            按钮_胆码行六_出现零次.Name = "按钮_胆码行六_出现零次";
            按钮_胆码行六_出现零次.Size = new System.Drawing.Size(26, 28);
            按钮_胆码行六_出现零次.TabIndex = 101;
            按钮_胆码行六_出现零次.Text = "0";
            按钮_胆码行六_出现零次.UseVisualStyleBackColor = false;
            // 
            // 组件_胆码行五_全选清空
            // 
            组件_胆码行五_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行五_全选清空.Location = new System.Drawing.Point(271, 156);
            组件_胆码行五_全选清空.Margin = new System.Windows.Forms.Padding(4);
            组件_胆码行五_全选清空.Name = "组件_胆码行五_全选清空";
            组件_胆码行五_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_胆码行五_全选清空.TabIndex = 98;
            // 
            // 组件_胆码行五
            // 
            组件_胆码行五.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行五.Location = new System.Drawing.Point(6, 156);
            组件_胆码行五.Margin = new System.Windows.Forms.Padding(4);
            组件_胆码行五.Name = "组件_胆码行五";
            组件_胆码行五.Size = new System.Drawing.Size(260, 28);
            组件_胆码行五.TabIndex = 97;
            // 
            // 组件_胆码行四_全选清空
            // 
            组件_胆码行四_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行四_全选清空.Location = new System.Drawing.Point(271, 128);
            组件_胆码行四_全选清空.Margin = new System.Windows.Forms.Padding(4);
            组件_胆码行四_全选清空.Name = "组件_胆码行四_全选清空";
            组件_胆码行四_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_胆码行四_全选清空.TabIndex = 81;
            // 
            // 组件_胆码行三_全选清空
            // 
            组件_胆码行三_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行三_全选清空.Location = new System.Drawing.Point(271, 100);
            组件_胆码行三_全选清空.Margin = new System.Windows.Forms.Padding(4);
            组件_胆码行三_全选清空.Name = "组件_胆码行三_全选清空";
            组件_胆码行三_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_胆码行三_全选清空.TabIndex = 80;
            // 
            // 组件_胆码行二_全选清空
            // 
            组件_胆码行二_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行二_全选清空.Location = new System.Drawing.Point(271, 72);
            组件_胆码行二_全选清空.Margin = new System.Windows.Forms.Padding(4);
            组件_胆码行二_全选清空.Name = "组件_胆码行二_全选清空";
            组件_胆码行二_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_胆码行二_全选清空.TabIndex = 79;
            // 
            // 组件_胆码行一_全选清空
            // 
            组件_胆码行一_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行一_全选清空.Location = new System.Drawing.Point(271, 44);
            组件_胆码行一_全选清空.Margin = new System.Windows.Forms.Padding(4);
            组件_胆码行一_全选清空.Name = "组件_胆码行一_全选清空";
            组件_胆码行一_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_胆码行一_全选清空.TabIndex = 78;
            // 
            // 组件_胆码行四
            // 
            组件_胆码行四.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行四.Location = new System.Drawing.Point(6, 128);
            组件_胆码行四.Margin = new System.Windows.Forms.Padding(4);
            组件_胆码行四.Name = "组件_胆码行四";
            组件_胆码行四.Size = new System.Drawing.Size(260, 28);
            组件_胆码行四.TabIndex = 73;
            // 
            // 组件_胆码行三
            // 
            组件_胆码行三.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行三.Location = new System.Drawing.Point(6, 100);
            组件_胆码行三.Margin = new System.Windows.Forms.Padding(4);
            组件_胆码行三.Name = "组件_胆码行三";
            组件_胆码行三.Size = new System.Drawing.Size(260, 28);
            组件_胆码行三.TabIndex = 72;
            // 
            // 组件_胆码行二
            // 
            组件_胆码行二.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行二.Location = new System.Drawing.Point(6, 72);
            组件_胆码行二.Margin = new System.Windows.Forms.Padding(4);
            组件_胆码行二.Name = "组件_胆码行二";
            组件_胆码行二.Size = new System.Drawing.Size(260, 28);
            组件_胆码行二.TabIndex = 71;
            // 
            // 组件_胆码行一
            // 
            组件_胆码行一.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_胆码行一.Location = new System.Drawing.Point(6, 44);
            组件_胆码行一.Margin = new System.Windows.Forms.Padding(4);
            组件_胆码行一.Name = "组件_胆码行一";
            组件_胆码行一.Size = new System.Drawing.Size(260, 28);
            组件_胆码行一.TabIndex = 70;
            // 
            // 分组框_杀跨度
            // 
            分组框_杀跨度.Controls.Add(组件_跨度);
            分组框_杀跨度.Controls.Add(标签_跨度_提示);
            分组框_杀跨度.Controls.Add(组件_跨度_全选清空);
            分组框_杀跨度.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            分组框_杀跨度.Location = new System.Drawing.Point(519, 185);
            分组框_杀跨度.Name = "分组框_杀跨度";
            分组框_杀跨度.Size = new System.Drawing.Size(435, 55);
            分组框_杀跨度.TabIndex = 98;
            分组框_杀跨度.TabStop = false;
            分组框_杀跨度.Text = "【杀跨度】";
            // 
            // 组件_跨度
            // 
            组件_跨度.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_跨度.Location = new System.Drawing.Point(50, 20);
            组件_跨度.Margin = new System.Windows.Forms.Padding(4);
            组件_跨度.Name = "组件_跨度";
            组件_跨度.Size = new System.Drawing.Size(260, 28);
            组件_跨度.TabIndex = 79;
            // 
            // 标签_跨度_提示
            // 
            标签_跨度_提示.AutoSize = true;
            标签_跨度_提示.Location = new System.Drawing.Point(6, 26);
            标签_跨度_提示.Name = "标签_跨度_提示";
            标签_跨度_提示.Size = new System.Drawing.Size(44, 17);
            标签_跨度_提示.TabIndex = 42;
            标签_跨度_提示.Text = "杀跨度";
            // 
            // 组件_跨度_全选清空
            // 
            组件_跨度_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_跨度_全选清空.Location = new System.Drawing.Point(334, 20);
            组件_跨度_全选清空.Margin = new System.Windows.Forms.Padding(4);
            组件_跨度_全选清空.Name = "组件_跨度_全选清空";
            组件_跨度_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_跨度_全选清空.TabIndex = 84;
            // 
            // 分组框_大小号
            // 
            分组框_大小号.Controls.Add(组件_最大号);
            分组框_大小号.Controls.Add(标签_最小号);
            分组框_大小号.Controls.Add(组件_最大号_全选清空);
            分组框_大小号.Controls.Add(组件_最小号);
            分组框_大小号.Controls.Add(组件_最小号_全选清空);
            分组框_大小号.Controls.Add(标签_最大号);
            分组框_大小号.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            分组框_大小号.Location = new System.Drawing.Point(519, 246);
            分组框_大小号.Name = "分组框_大小号";
            分组框_大小号.Size = new System.Drawing.Size(435, 81);
            分组框_大小号.TabIndex = 99;
            分组框_大小号.TabStop = false;
            分组框_大小号.Text = "【大小号】";
            // 
            // 组件_最大号
            // 
            组件_最大号.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_最大号.Location = new System.Drawing.Point(50, 20);
            组件_最大号.Margin = new System.Windows.Forms.Padding(4);
            组件_最大号.Name = "组件_最大号";
            组件_最大号.Size = new System.Drawing.Size(260, 28);
            组件_最大号.TabIndex = 92;
            // 
            // 标签_最小号
            // 
            标签_最小号.AutoSize = true;
            标签_最小号.Location = new System.Drawing.Point(6, 54);
            标签_最小号.Name = "标签_最小号";
            标签_最小号.Size = new System.Drawing.Size(44, 17);
            标签_最小号.TabIndex = 88;
            标签_最小号.Text = "最小号";
            // 
            // 组件_最大号_全选清空
            // 
            组件_最大号_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_最大号_全选清空.Location = new System.Drawing.Point(334, 20);
            组件_最大号_全选清空.Margin = new System.Windows.Forms.Padding(4);
            组件_最大号_全选清空.Name = "组件_最大号_全选清空";
            组件_最大号_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_最大号_全选清空.TabIndex = 93;
            // 
            // 组件_最小号
            // 
            组件_最小号.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_最小号.Location = new System.Drawing.Point(50, 48);
            组件_最小号.Margin = new System.Windows.Forms.Padding(4);
            组件_最小号.Name = "组件_最小号";
            组件_最小号.Size = new System.Drawing.Size(260, 28);
            组件_最小号.TabIndex = 89;
            // 
            // 组件_最小号_全选清空
            // 
            组件_最小号_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            组件_最小号_全选清空.Location = new System.Drawing.Point(334, 48);
            组件_最小号_全选清空.Margin = new System.Windows.Forms.Padding(4);
            组件_最小号_全选清空.Name = "组件_最小号_全选清空";
            组件_最小号_全选清空.Size = new System.Drawing.Size(69, 28);
            组件_最小号_全选清空.TabIndex = 90;
            // 
            // 标签_最大号
            // 
            标签_最大号.AutoSize = true;
            标签_最大号.Location = new System.Drawing.Point(6, 26);
            标签_最大号.Name = "标签_最大号";
            标签_最大号.Size = new System.Drawing.Size(44, 17);
            标签_最大号.TabIndex = 91;
            标签_最大号.Text = "最大号";
            // 
            // 编辑框_缩水结果
            // 
            编辑框_缩水结果.AllowDrop = true;
            编辑框_缩水结果.BackColor = System.Drawing.Color.White;
            编辑框_缩水结果.Dock = System.Windows.Forms.DockStyle.Fill;
            编辑框_缩水结果.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            编辑框_缩水结果.Location = new System.Drawing.Point(0, 5);
            编辑框_缩水结果.Name = "编辑框_缩水结果";
            编辑框_缩水结果.ReadOnly = true;
            编辑框_缩水结果.Size = new System.Drawing.Size(1143, 115);
            编辑框_缩水结果.TabIndex = 100;
            编辑框_缩水结果.Text = "";
            // 
            // 组件_缩水结果
            // 
            this.组件_缩水结果.Dock = System.Windows.Forms.DockStyle.Fill;
            this.组件_缩水结果.Location = new System.Drawing.Point(0, 0);
            this.组件_缩水结果.Margin = new System.Windows.Forms.Padding(4);
            this.组件_缩水结果.Name = "组件_缩水结果";
            this.组件_缩水结果.Size = new System.Drawing.Size(184, 88);
            this.组件_缩水结果.TabIndex = 176;
            // 
            // 组件_缩水控制
            // 
            this.组件_缩水控制.Dock = System.Windows.Forms.DockStyle.Fill;
            this.组件_缩水控制.Location = new System.Drawing.Point(0, 0);
            this.组件_缩水控制.Margin = new System.Windows.Forms.Padding(4);
            this.组件_缩水控制.Name = "组件_缩水控制";
            this.组件_缩水控制.Size = new System.Drawing.Size(184, 494);
            this.组件_缩水控制.TabIndex = 1;
            this.组件_缩水控制.垃圾号码 = "";
            this.组件_缩水控制.大底号码 = "";
            this.组件_缩水控制.缓存标记 = "MD5Flag";
            // 
            // 面板_上边
            // 
            面板_上边.Controls.Add(面板_右边);
            面板_上边.Controls.Add(面板_左边);
            面板_上边.Dock = System.Windows.Forms.DockStyle.Top;
            面板_上边.Location = new System.Drawing.Point(0, 0);
            面板_上边.Name = "面板_上边";
            面板_上边.Size = new System.Drawing.Size(1143, 617);
            面板_上边.TabIndex = 177;
            // 
            // 面板_右边
            // 
            面板_右边.Controls.Add(面板_控制);
            面板_右边.Controls.Add(面板_间隔_上);
            面板_右边.Controls.Add(面板_间隔_中);
            面板_右边.Controls.Add(面板_显隐);
            面板_右边.Dock = System.Windows.Forms.DockStyle.Fill;
            面板_右边.Location = new System.Drawing.Point(959, 0);
            面板_右边.Name = "面板_右边";
            面板_右边.Size = new System.Drawing.Size(184, 617);
            面板_右边.TabIndex = 89;
            // 
            // 面板_控制
            // 
            面板_控制.Controls.Add(this.组件_缩水控制);
            面板_控制.Dock = System.Windows.Forms.DockStyle.Fill;
            面板_控制.Location = new System.Drawing.Point(0, 15);
            面板_控制.Name = "面板_控制";
            面板_控制.Size = new System.Drawing.Size(184, 494);
            面板_控制.TabIndex = 93;
            // 
            // 面板_间隔_上
            // 
            面板_间隔_上.Dock = System.Windows.Forms.DockStyle.Top;
            面板_间隔_上.Location = new System.Drawing.Point(0, 0);
            面板_间隔_上.Name = "面板_间隔_上";
            面板_间隔_上.Size = new System.Drawing.Size(184, 15);
            面板_间隔_上.TabIndex = 92;
            // 
            // 面板_间隔_中
            // 
            面板_间隔_中.Dock = System.Windows.Forms.DockStyle.Bottom;
            面板_间隔_中.Location = new System.Drawing.Point(0, 509);
            面板_间隔_中.Name = "面板_间隔_中";
            面板_间隔_中.Size = new System.Drawing.Size(184, 20);
            面板_间隔_中.TabIndex = 91;
            // 
            // 面板_显隐
            // 
            面板_显隐.Controls.Add(this.组件_缩水结果);
            面板_显隐.Dock = System.Windows.Forms.DockStyle.Bottom;
            面板_显隐.Location = new System.Drawing.Point(0, 529);
            面板_显隐.Name = "面板_显隐";
            面板_显隐.Size = new System.Drawing.Size(184, 88);
            面板_显隐.TabIndex = 90;
            // 
            // 面板_左边
            // 
            面板_左边.Controls.Add(选择夹_杀号);
            面板_左边.Controls.Add(分组框_大小号);
            面板_左边.Controls.Add(分组框_杀跨度);
            面板_左边.Controls.Add(分组框_杀和值);
            面板_左边.Controls.Add(分组框_杀复式);
            面板_左边.Controls.Add(分组框_杀定位);
            面板_左边.Controls.Add(分组框_胆码组);
            面板_左边.Dock = System.Windows.Forms.DockStyle.Left;
            面板_左边.Location = new System.Drawing.Point(0, 0);
            面板_左边.Name = "面板_左边";
            面板_左边.Size = new System.Drawing.Size(959, 617);
            面板_左边.TabIndex = 89;
            // 
            // 面板_下边
            // 
            面板_下边.Controls.Add(编辑框_缩水结果);
            面板_下边.Controls.Add(面板_结果_间隔_上);
            面板_下边.Controls.Add(面板_结果_间隔_下);
            面板_下边.Dock = System.Windows.Forms.DockStyle.Fill;
            面板_下边.Location = new System.Drawing.Point(0, 617);
            面板_下边.Name = "面板_下边";
            面板_下边.Size = new System.Drawing.Size(1143, 125);
            面板_下边.TabIndex = 178;
            // 
            // 面板_结果_间隔_上
            // 
            面板_结果_间隔_上.Dock = System.Windows.Forms.DockStyle.Top;
            面板_结果_间隔_上.Location = new System.Drawing.Point(0, 0);
            面板_结果_间隔_上.Name = "面板_结果_间隔_上";
            面板_结果_间隔_上.Size = new System.Drawing.Size(1143, 5);
            面板_结果_间隔_上.TabIndex = 93;
            // 
            // 面板_结果_间隔_下
            // 
            面板_结果_间隔_下.Dock = System.Windows.Forms.DockStyle.Bottom;
            面板_结果_间隔_下.Location = new System.Drawing.Point(0, 120);
            面板_结果_间隔_下.Name = "面板_结果_间隔_下";
            面板_结果_间隔_下.Size = new System.Drawing.Size(1143, 5);
            面板_结果_间隔_下.TabIndex = 90;
            // 
            // 窗口
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1143, 742);
            this.Controls.Add(面板_下边);
            this.Controls.Add(面板_上边);
            this.Name = "窗口_五星缩水_SSC";
            this.Text = "SSC 五星缩水";
            this.Shown += new System.EventHandler(this.窗口_五星缩水_Shown);
            分组框_杀和值.ResumeLayout(false);
            分组框_杀和值.PerformLayout();
            选择夹_杀号.ResumeLayout(false);
            子夹_杀特殊.ResumeLayout(false);
            子夹_杀特殊.PerformLayout();
            子夹_杀大小.ResumeLayout(false);
            子夹_杀奇偶.ResumeLayout(false);
            子夹_杀质合.ResumeLayout(false);
            子夹_零一二.ResumeLayout(false);
            子夹_零一二.PerformLayout();
            分组框_杀定位.ResumeLayout(false);
            分组框_杀定位.PerformLayout();
            分组框_杀复式.ResumeLayout(false);
            分组框_杀复式.PerformLayout();
            分组框_胆码组.ResumeLayout(false);
            分组框_胆码组.PerformLayout();
            分组框_杀跨度.ResumeLayout(false);
            分组框_杀跨度.PerformLayout();
            分组框_大小号.ResumeLayout(false);
            分组框_大小号.PerformLayout();
            面板_上边.ResumeLayout(false);
            面板_右边.ResumeLayout(false);
            面板_控制.ResumeLayout(false);
            面板_显隐.ResumeLayout(false);
            面板_左边.ResumeLayout(false);
            面板_下边.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
