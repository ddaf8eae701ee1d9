/*
 * Three Windows Forms controls each build a fixed row of numbered buttons and pass them, left to
 * right, to the shared base class through 按钮绑定. Two rows show 01 to 10 or 01 to 11 on 30-pixel
 * steps. The third shows 0 to 9 on 26-pixel steps and adds methods that hand a 号码判断 test to the
 * base class's 选中.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Belvato.Core
{
	public class 组件_十一数字_从一开始 : 组件_连续位置_共用父类
	{
		#region 设计器代码
		
		private IContainer components = null;
		private Button 按钮_十;
		private Button 按钮_九;
		private Button 按钮_八;
		private Button 按钮_七;
		private Button 按钮_六;
		private Button 按钮_五;
		private Button 按钮_四;
		private Button 按钮_三;
		private Button 按钮_二;
		private Button 按钮_一;
		private Button 按钮_十一;
		
		#region 构造
		public 组件_十一数字_从一开始()
		{
			// 该调用是设计器所必需的。
			InitializeComponent();
			
			// The list runs from the leftmost button to the rightmost. It must come after
			// InitializeComponent, which creates the buttons, or every entry would be null.
			按钮绑定(new List<Button>{按钮_一,按钮_二,按钮_三,按钮_四,按钮_五,按钮_六,按钮_七,按钮_八,按钮_九,按钮_十,按钮_十一});
		}
		#endregion
		
		#region 释构
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in this class and stays null, so only the base Dispose
			// does work here.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		
		#region 窗体设计器生成的代码
		/// <summary>
		/// 该方法不能修改它的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.按钮_十 = new System.Windows.Forms.Button();
            this.按钮_九 = new System.Windows.Forms.Button();
            this.按钮_八 = new System.Windows.Forms.Button();
            this.按钮_七 = new System.Windows.Forms.Button();
            this.按钮_六 = new System.Windows.Forms.Button();
            this.按钮_五 = new System.Windows.Forms.Button();
            this.按钮_四 = new System.Windows.Forms.Button();
            this.按钮_三 = new System.Windows.Forms.Button();
            this.按钮_二 = new System.Windows.Forms.Button();
            this.按钮_一 = new System.Windows.Forms.Button();
            this.按钮_十一 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // 按钮_十
            // 
            this.按钮_十.BackColor = System.Drawing.Color.Transparent;
            this.按钮_十.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_十.ForeColor = System.Drawing.Color.Black;
            this.按钮_十.Location = new System.Drawing.Point(270, 0);
            this.按钮_十.Name = "按钮_十";
            this.按钮_十.Size = new System.Drawing.Size(30, 28);
            this.按钮_十.TabIndex = 71;
            this.按钮_十.Text = "10";
            this.按钮_十.UseVisualStyleBackColor = false;
            // 
            // 按钮_九
            // 
            this.按钮_九.BackColor = System.Drawing.Color.Transparent;
            this.按钮_九.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_九.ForeColor = System.Drawing.Color.Black;
            this.按钮_九.Location = new System.Drawing.Point(240, 0);
            this.按钮_九.Name = "按钮_九";
            this.按钮_九.Size = new System.Drawing.Size(30, 28);
            this.按钮_九.TabIndex = 70;
            this.按钮_九.Text = "09";
            this.按钮_九.UseVisualStyleBackColor = false;
            // 
            // 按钮_八
            // 
            this.按钮_八.BackColor = System.Drawing.Color.Transparent;
            this.按钮_八.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_八.ForeColor = System.Drawing.Color.Black;
            this.按钮_八.Location = new System.Drawing.Point(210, 0);
            this.按钮_八.Name = "按钮_八";
            this.按钮_八.Size = new System.Drawing.Size(30, 28);
            this.按钮_八.TabIndex = 69;
            this.按钮_八.Text = "08";
            this.按钮_八.UseVisualStyleBackColor = false;
            // 
            // 按钮_七
            // 
            this.按钮_七.BackColor = System.Drawing.Color.Transparent;
            this.按钮_七.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_七.ForeColor = System.Drawing.Color.Black;
            this.按钮_七.Location = new System.Drawing.Point(180, 0);
            this.按钮_七.Name = "按钮_七";
            this.按钮_七.Size = new System.Drawing.Size(30, 28);
            this.按钮_七.TabIndex = 68;
            this.按钮_七.Text = "07";
            this.按钮_七.UseVisualStyleBackColor = false;
            // 
            // 按钮_六
            // 
            this.按钮_六.BackColor = System.Drawing.Color.Transparent;
            this.按钮_六.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_六.ForeColor = System.Drawing.Color.Black;
            this.按钮_六.Location = new System.Drawing.Point(150, 0);
            this.按钮_六.Name = "按钮_六";
            this.按钮_六.Size = new System.Drawing.Size(30, 28);
            this.按钮_六.TabIndex = 67;
            this.按钮_六.Text = "06";
            this.按钮_六.UseVisualStyleBackColor = false;
            // 
            // 按钮_五
            // 
            this.按钮_五.BackColor = System.Drawing.Color.Transparent;
            this.按钮_五.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_五.ForeColor = System.Drawing.Color.Black;
            this.按钮_五.Location = new System.Drawing.Point(120, 0);
            this.按钮_五.Name = "按钮_五";
            this.按钮_五.Size = new System.Drawing.Size(30, 28);
            this.按钮_五.TabIndex = 66;
            this.按钮_五.Text = "05";
            this.按钮_五.UseVisualStyleBackColor = false;
            // 
            // 按钮_四
            // 
            this.按钮_四.BackColor = System.Drawing.Color.Transparent;
            this.按钮_四.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_四.ForeColor = System.Drawing.Color.Black;
            this.按钮_四.Location = new System.Drawing.Point(90, 0);
            this.按钮_四.Name = "按钮_四";
            this.按钮_四.Size = new System.Drawing.Size(30, 28);
            this.按钮_四.TabIndex = 65;
            this.按钮_四.Text = "04";
            this.按钮_四.UseVisualStyleBackColor = false;
            // 
            // 按钮_三
            // 
            this.按钮_三.BackColor = System.Drawing.Color.Transparent;
            this.按钮_三.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_三.ForeColor = System.Drawing.Color.Black;
            this.按钮_三.Location = new System.Drawing.Point(60, 0);
            this.按钮_三.Name = "按钮_三";
            this.按钮_三.Size = new System.Drawing.Size(30, 28);
            this.按钮_三.TabIndex = 64;
            this.按钮_三.Text = "03";
            this.按钮_三.UseVisualStyleBackColor = false;
            // 
            // 按钮_二
            // 
            this.按钮_二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_二.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_二.ForeColor = System.Drawing.Color.Black;
            this.按钮_二.Location = new System.Drawing.Point(30, 0);
            this.按钮_二.Name = "按钮_二";
            this.按钮_二.Size = new System.Drawing.Size(30, 28);
            this.按钮_二.TabIndex = 63;
            this.按钮_二.Text = "02";
            this.按钮_二.UseVisualStyleBackColor = false;
            // 
            // 按钮_一
            // 
            this.按钮_一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_一.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_一.ForeColor = System.Drawing.Color.Black;
            this.按钮_一.Location = new System.Drawing.Point(0, 0);
            this.按钮_一.Name = "按钮_一";
            this.按钮_一.Size = new System.Drawing.Size(30, 28);
            this.按钮_一.TabIndex = 62;
            this.按钮_一.Text = "01";
            this.按钮_一.UseVisualStyleBackColor = false;
            // 
            // 按钮_十一
            // 
            this.按钮_十一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_十一.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_十一.ForeColor = System.Drawing.Color.Black;
            this.按钮_十一.Location = new System.Drawing.Point(300, 0);
            this.按钮_十一.Name = "按钮_十一";
            this.按钮_十一.Size = new System.Drawing.Size(30, 28);
            this.按钮_十一.TabIndex = 72;
            this.按钮_十一.Text = "11";
            this.按钮_十一.UseVisualStyleBackColor = false;
            // 
            // 组件_十一数字_从一开始
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.按钮_十一);
            this.Controls.Add(this.按钮_十);
            this.Controls.Add(this.按钮_九);
            this.Controls.Add(this.按钮_八);
            this.Controls.Add(this.按钮_七);
            this.Controls.Add(this.按钮_六);
            this.Controls.Add(this.按钮_五);
            this.Controls.Add(this.按钮_四);
            this.Controls.Add(this.按钮_三);
            this.Controls.Add(this.按钮_二);
            this.Controls.Add(this.按钮_一);
            this.Name = "组件_十一数字_从一开始";
            this.Size = new System.Drawing.Size(330, 28);
            this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
	
	public class 组件_十个数字_从一开始 : 组件_连续位置_共用父类
	{
		#region 设计器代码
		
		private IContainer components = null;
		private Button 按钮_十;
		private Button 按钮_九;
		private Button 按钮_八;
		private Button 按钮_七;
		private Button 按钮_六;
		private Button 按钮_五;
		private Button 按钮_四;
		private Button 按钮_三;
		private Button 按钮_二;
		private Button 按钮_一;
		
		#region 构造
		public 组件_十个数字_从一开始()
		{
			// 该调用是设计器所必需的。
			InitializeComponent();
			
			// There are ten entries, 按钮_一 through 按钮_十, matching a width of 300 pixels made of ten
			// 30-pixel buttons.
			按钮绑定(new List<Button>{按钮_一,按钮_二,按钮_三,按钮_四,按钮_五,按钮_六,按钮_七,按钮_八,按钮_九,按钮_十});
		}
		#endregion
		
		#region 释构
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		
		#region 窗体设计器生成的代码
		/// <summary>
		/// 该方法不能修改它的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.按钮_十 = new System.Windows.Forms.Button();
            this.按钮_九 = new System.Windows.Forms.Button();
            this.按钮_八 = new System.Windows.Forms.Button();
            this.按钮_七 = new System.Windows.Forms.Button();
            this.按钮_六 = new System.Windows.Forms.Button();
            this.按钮_五 = new System.Windows.Forms.Button();
            this.按钮_四 = new System.Windows.Forms.Button();
            this.按钮_三 = new System.Windows.Forms.Button();
            this.按钮_二 = new System.Windows.Forms.Button();
            this.按钮_一 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // 按钮_十
            // 
            this.按钮_十.BackColor = System.Drawing.Color.Transparent;
            this.按钮_十.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_十.ForeColor = System.Drawing.Color.Black;
            this.按钮_十.Location = new System.Drawing.Point(270, 0);
            this.按钮_十.Name = "按钮_十";
            this.按钮_十.Size = new System.Drawing.Size(30, 28);
            this.按钮_十.TabIndex = 71;
            this.按钮_十.Text = "10";
            this.按钮_十.UseVisualStyleBackColor = false;
            // 
            // 按钮_九
            // 
            this.按钮_九.BackColor = System.Drawing.Color.Transparent;
            this.按钮_九.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_九.ForeColor = System.Drawing.Color.Black;
            this.按钮_九.Location = new System.Drawing.Point(240, 0);
            this.按钮_九.Name = "按钮_九";
            this.按钮_九.Size = new System.Drawing.Size(30, 28);
            this.按钮_九.TabIndex = 70;
            this.按钮_九.Text = "09";
            this.按钮_九.UseVisualStyleBackColor = false;
            // 
            // 按钮_八
            // 
            this.按钮_八.BackColor = System.Drawing.Color.Transparent;
            this.按钮_八.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_八.ForeColor = System.Drawing.Color.Black;
            this.按钮_八.Location = new System.Drawing.Point(210, 0);
            this.按钮_八.Name = "按钮_八";
            this.按钮_八.Size = new System.Drawing.Size(30, 28);
            this.按钮_八.TabIndex = 69;
            this.按钮_八.Text = "08";
            this.按钮_八.UseVisualStyleBackColor = false;
            // 
            // 按钮_七
            // 
            this.按钮_七.BackColor = System.Drawing.Color.Transparent;
            this.按钮_七.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_七.ForeColor = System.Drawing.Color.Black;
            this.按钮_七.Location = new System.Drawing.Point(180, 0);
            this.按钮_七.Name = "按钮_七";
            this.按钮_七.Size = new System.Drawing.Size(30, 28);
            this.按钮_七.TabIndex = 68;
            this.按钮_七.Text = "07";
            this.按钮_七.UseVisualStyleBackColor = false;
            // 
            // 按钮_六
            // 
            this.按钮_六.BackColor = System.Drawing.Color.Transparent;
            this.按钮_六.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_六.ForeColor = System.Drawing.Color.Black;
            this.按钮_六.Location = new System.Drawing.Point(150, 0);
            this.按钮_六.Name = "按钮_六";
            this.按钮_六.Size = new System.Drawing.Size(30, 28);
            this.按钮_六.TabIndex = 67;
            this.按钮_六.Text = "06";
            this.按钮_六.UseVisualStyleBackColor = false;
            // 
            // 按钮_五
            // 
            this.按钮_五.BackColor = System.Drawing.Color.Transparent;
            this.按钮_五.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_五.ForeColor = System.Drawing.Color.Black;
            this.按钮_五.Location = new System.Drawing.Point(120, 0);
            this.按钮_五.Name = "按钮_五";
            this.按钮_五.Size = new System.Drawing.Size(30, 28);
            this.按钮_五.TabIndex = 66;
            this.按钮_五.Text = "05";
            this.按钮_五.UseVisualStyleBackColor = false;
            // 
            // 按钮_四
            // 
            this.按钮_四.BackColor = System.Drawing.Color.Transparent;
            this.按钮_四.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_四.ForeColor = System.Drawing.Color.Black;
            this.按钮_四.Location = new System.Drawing.Point(90, 0);
            this.按钮_四.Name = "按钮_四";
            this.按钮_四.Size = new System.Drawing.Size(30, 28);
            this.按钮_四.TabIndex = 65;
            this.按钮_四.Text = "04";
            this.按钮_四.UseVisualStyleBackColor = false;
            // 
            // 按钮_三
            // 
            this.按钮_三.BackColor = System.Drawing.Color.Transparent;
            this.按钮_三.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_三.ForeColor = System.Drawing.Color.Black;
            this.按钮_三.Location = new System.Drawing.Point(60, 0);
            this.按钮_三.Name = "按钮_三";
            this.按钮_三.Size = new System.Drawing.Size(30, 28);
            this.按钮_三.TabIndex = 64;
            this.按钮_三.Text = "03";
            this.按钮_三.UseVisualStyleBackColor = false;
            // 
            // 按钮_二
            // 
            this.按钮_二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_二.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_二.ForeColor = System.Drawing.Color.Black;
            this.按钮_二.Location = new System.Drawing.Point(30, 0);
            this.按钮_二.Name = "按钮_二";
            this.按钮_二.Size = new System.Drawing.Size(30, 28);
            this.按钮_二.TabIndex = 63;
            this.按钮_二.Text = "02";
            this.按钮_二.UseVisualStyleBackColor = false;
            // 
            // 按钮_一
            // 
            this.按钮_一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_一.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_一.ForeColor = System.Drawing.Color.Black;
            this.按钮_一.Location = new System.Drawing.Point(0, 0);
            this.按钮_一.Name = "按钮_一";
            this.按钮_一.Size = new System.Drawing.Size(30, 28);
            this.按钮_一.TabIndex = 62;
            this.按钮_一.Text = "01";
            this.按钮_一.UseVisualStyleBackColor = false;
            // 
            // 组件_十个数字_从一开始
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.按钮_十);
            this.Controls.Add(this.按钮_九);
            this.Controls.Add(this.按钮_八);
            this.Controls.Add(this.按钮_七);
            this.Controls.Add(this.按钮_六);
            this.Controls.Add(this.按钮_五);
            this.Controls.Add(this.按钮_四);
            this.Controls.Add(this.按钮_三);
            this.Controls.Add(this.按钮_二);
            this.Controls.Add(this.按钮_一);
            this.Name = "组件_十个数字_从一开始";
            this.Size = new System.Drawing.Size(300, 28);
            this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
	
	public class 组件_十个数字_从零开始 : 组件_连续位置_共用父类
	{
		#region 设计器代码
		
		private IContainer components = null;
		private Button 按钮_九;
		private Button 按钮_八;
		private Button 按钮_七;
		private Button 按钮_六;
		private Button 按钮_五;
		private Button 按钮_四;
		private Button 按钮_三;
		private Button 按钮_二;
		private Button 按钮_一;
		private Button 按钮_零;
		
		#region 构造
		public 组件_十个数字_从零开始()
		{
			// 该调用是设计器所必需的。
			InitializeComponent();
			
			// 按钮_零 comes first because it sits at x = 0; the row is 10 × 26 = 260 pixels wide.
			按钮绑定(new List<Button>{按钮_零,按钮_一,按钮_二,按钮_三,按钮_四,按钮_五,按钮_六,按钮_七,按钮_八,按钮_九});
		}
		#endregion
		
		#region 释构
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		
		#region 窗体设计器生成的代码
		/// <summary>
		/// 该方法不能修改它的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.按钮_九 = new System.Windows.Forms.Button();
            this.按钮_八 = new System.Windows.Forms.Button();
            this.按钮_七 = new System.Windows.Forms.Button();
            this.按钮_六 = new System.Windows.Forms.Button();
            this.按钮_五 = new System.Windows.Forms.Button();
            this.按钮_四 = new System.Windows.Forms.Button();
            this.按钮_三 = new System.Windows.Forms.Button();
            this.按钮_二 = new System.Windows.Forms.Button();
            this.按钮_一 = new System.Windows.Forms.Button();
            this.按钮_零 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // 按钮_九
            // 
            this.按钮_九.BackColor = System.Drawing.Color.Transparent;
            this.按钮_九.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_九.ForeColor = System.Drawing.Color.Black;
            this.按钮_九.Location = new System.Drawing.Point(234, 0);
            this.按钮_九.Name = "按钮_九";
            this.按钮_九.Size = new System.Drawing.Size(26, 28);
            this.按钮_九.TabIndex = 71;
            this.按钮_九.Text = "9";
            this.按钮_九.UseVisualStyleBackColor = false;
            // 
            // 按钮_八
            // 
            this.按钮_八.BackColor = System.Drawing.Color.Transparent;
            this.按钮_八.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_八.ForeColor = System.Drawing.Color.Black;
            this.按钮_八.Location = new System.Drawing.Point(208, 0);
            this.按钮_八.Name = "按钮_八";
            this.按钮_八.Size = new System.Drawing.Size(26, 28);
            this.按钮_八.TabIndex = 70;
            this.按钮_八.Text = "8";
            this.按钮_八.UseVisualStyleBackColor = false;
            // 
            // 按钮_七
            // 
            this.按钮_七.BackColor = System.Drawing.Color.Transparent;
            this.按钮_七.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_七.ForeColor = System.Drawing.Color.Black;
            this.按钮_七.Location = new System.Drawing.Point(182, 0);
            this.按钮_七.Name = "按钮_七";
            this.按钮_七.Size = new System.Drawing.Size(26, 28);
            this.按钮_七.TabIndex = 69;
            this.按钮_七.Text = "7";
            this.按钮_七.UseVisualStyleBackColor = false;
            // 
            // 按钮_六
            // 
            this.按钮_六.BackColor = System.Drawing.Color.Transparent;
            this.按钮_六.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_六.ForeColor = System.Drawing.Color.Black;
            this.按钮_六.Location = new System.Drawing.Point(156, 0);
            this.按钮_六.Name = "按钮_六";
            this.按钮_六.Size = new System.Drawing.Size(26, 28);
            this.按钮_六.TabIndex = 68;
            this.按钮_六.Text = "6";
            this.按钮_六.UseVisualStyleBackColor = false;
            // 
            // 按钮_五
            // 
            this.按钮_五.BackColor = System.Drawing.Color.Transparent;
            this.按钮_五.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_五.ForeColor = System.Drawing.Color.Black;
            this.按钮_五.Location = new System.Drawing.Point(130, 0);
            this.按钮_五.Name = "按钮_五";
            this.按钮_五.Size = new System.Drawing.Size(26, 28);
            this.按钮_五.TabIndex = 67;
            this.按钮_五.Text = "5";
            this.按钮_五.UseVisualStyleBackColor = false;
            // 
            // 按钮_四
            // 
            this.按钮_四.BackColor = System.Drawing.Color.Transparent;
            this.按钮_四.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_四.ForeColor = System.Drawing.Color.Black;
            this.按钮_四.Location = new System.Drawing.Point(104, 0);
            this.按钮_四.Name = "按钮_四";
            this.按钮_四.Size = new System.Drawing.Size(26, 28);
            this.按钮_四.TabIndex = 66;
            this.按钮_四.Text = "4";
            this.按钮_四.UseVisualStyleBackColor = false;
            // 
            // 按钮_三
            // 
            this.按钮_三.BackColor = System.Drawing.Color.Transparent;
            this.按钮_三.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_三.ForeColor = System.Drawing.Color.Black;
            this.按钮_三.Location = new System.Drawing.Point(78, 0);
            this.按钮_三.Name = "按钮_三";
            this.按钮_三.Size = new System.Drawing.Size(26, 28);
            this.按钮_三.TabIndex = 65;
            this.按钮_三.Text = "3";
            this.按钮_三.UseVisualStyleBackColor = false;
            // 
            // 按钮_二
            // 
            this.按钮_二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_二.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_二.ForeColor = System.Drawing.Color.Black;
            this.按钮_二.Location = new System.Drawing.Point(52, 0);
            this.按钮_二.Name = "按钮_二";
            this.按钮_二.Size = new System.Drawing.Size(26, 28);
            this.按钮_二.TabIndex = 64;
            this.按钮_二.Text = "2";
            this.按钮_二.UseVisualStyleBackColor = false;
            // 
            // 按钮_一
            // 
            this.按钮_一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_一.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_一.ForeColor = System.Drawing.Color.Black;
            this.按钮_一.Location = new System.Drawing.Point(26, 0);
            this.按钮_一.Name = "按钮_一";
            this.按钮_一.Size = new System.Drawing.Size(26, 28);
            this.按钮_一.TabIndex = 63;
            this.按钮_一.Text = "1";
            this.按钮_一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零
            // 
            this.按钮_零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零.Location = new System.Drawing.Point(0, 0);
            this.按钮_零.Name = "按钮_零";
            this.按钮_零.Size = new System.Drawing.Size(26, 28);
            this.按钮_零.TabIndex = 62;
            this.按钮_零.Text = "0";
            this.按钮_零.UseVisualStyleBackColor = false;
            // 
            // 组件_十个数字_从零开始
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.按钮_九);
            this.Controls.Add(this.按钮_八);
            this.Controls.Add(this.按钮_七);
            this.Controls.Add(this.按钮_六);
            this.Controls.Add(this.按钮_五);
            this.Controls.Add(this.按钮_四);
            this.Controls.Add(this.按钮_三);
            this.Controls.Add(this.按钮_二);
            this.Controls.Add(this.按钮_一);
            this.Controls.Add(this.按钮_零);
            this.Name = "组件_十个数字_从零开始";
            this.Size = new System.Drawing.Size(260, 28);
            this.ResumeLayout(false);

		}
		#endregion

		#endregion
		#region 选中二级
		
		/// <summary>
		/// Each method below wraps one 号码判断 test in a lambda that takes a digit string and returns
		/// that test's result, then passes the lambda to 选中.
		/// </summary>
		public void 选中大号(){
			选中((string 数字)=>{
			     	return 号码判断.大号(数字);
			     });
		}
		public void 选中小号(){
			选中((string 数字)=>{
			     	return 号码判断.小号(数字);
			     });
		}
		public void 选中奇号(){
			选中((string 数字)=>{
			     	return 号码判断.奇号(数字);
			     });
		}
		public void 选中偶号(){
			选中((string 数字)=>{
			     	return 号码判断.偶号(数字);
			     });
		}
		public void 选中质号(){
			选中((string 数字)=>{
			     	return 号码判断.质号(数字);
			     });
		}
		public void 选中合号(){
			选中((string 数字)=>{
			     	return 号码判断.合号(数字);
			     });
		}

		#endregion

	}
}
