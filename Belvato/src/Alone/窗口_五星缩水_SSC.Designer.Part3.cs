/*
 * Positions, sizes, captions and click handlers for grids of five-character toggle buttons and
 * per-digit rows inside their containers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belvato.Alone
{
    public partial class 窗口_五星缩水_SSC : Form
    {
        /// <summary>
        /// Every control field used here must already be constructed before this runs.
        /// </summary>
        private void InitializeComponentPart3()
        {
            //
            // 按钮_奇偶_奇奇偶偶偶
            // 
            this.按钮_奇偶_奇奇偶偶偶.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_奇奇偶偶偶.TabIndex = 169;
            this.按钮_奇偶_奇奇偶偶偶.Text = "奇奇偶偶偶";
            this.按钮_奇偶_奇奇偶偶偶.UseVisualStyleBackColor = false;
            //
            // 按钮_奇偶_奇奇奇奇偶
            // 
            this.按钮_奇偶_奇奇奇奇偶.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇奇奇奇偶.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇奇奇奇偶.Location = new System.Drawing.Point(5, 33);
            this.按钮_奇偶_奇奇奇奇偶.Name = "按钮_奇偶_奇奇奇奇偶";
            this.按钮_奇偶_奇奇奇奇偶.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_奇奇奇奇偶.TabIndex = 159;
            this.按钮_奇偶_奇奇奇奇偶.Text = "奇奇奇奇偶";
            this.按钮_奇偶_奇奇奇奇偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇奇奇偶奇
            // 
            this.按钮_奇偶_奇奇奇偶奇.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇奇奇偶奇.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇奇奇偶奇.Location = new System.Drawing.Point(5, 61);
            this.按钮_奇偶_奇奇奇偶奇.Name = "按钮_奇偶_奇奇奇偶奇";
            this.按钮_奇偶_奇奇奇偶奇.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_奇奇奇偶奇.TabIndex = 160;
            this.按钮_奇偶_奇奇奇偶奇.Text = "奇奇奇偶奇";
            this.按钮_奇偶_奇奇奇偶奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇偶奇偶偶
            // 
            this.按钮_奇偶_奇偶奇偶偶.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇偶奇偶偶.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇偶奇偶偶.Location = new System.Drawing.Point(163, 117);
            this.按钮_奇偶_奇偶奇偶偶.Name = "按钮_奇偶_奇偶奇偶偶";
            this.按钮_奇偶_奇偶奇偶偶.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_奇偶奇偶偶.TabIndex = 165;
            this.按钮_奇偶_奇偶奇偶偶.Text = "奇偶奇偶偶";
            this.按钮_奇偶_奇偶奇偶偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇偶奇偶奇
            // 
            this.按钮_奇偶_奇偶奇偶奇.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇偶奇偶奇.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇偶奇偶奇.Location = new System.Drawing.Point(163, 145);
            this.按钮_奇偶_奇偶奇偶奇.Name = "按钮_奇偶_奇偶奇偶奇";
            this.按钮_奇偶_奇偶奇偶奇.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_奇偶奇偶奇.TabIndex = 164;
            this.按钮_奇偶_奇偶奇偶奇.Text = "奇偶奇偶奇";
            this.按钮_奇偶_奇偶奇偶奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇偶奇奇偶
            // 
            this.按钮_奇偶_奇偶奇奇偶.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇偶奇奇偶.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇偶奇奇偶.Location = new System.Drawing.Point(163, 173);
            this.按钮_奇偶_奇偶奇奇偶.Name = "按钮_奇偶_奇偶奇奇偶";
            this.按钮_奇偶_奇偶奇奇偶.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_奇偶奇奇偶.TabIndex = 163;
            this.按钮_奇偶_奇偶奇奇偶.Text = "奇偶奇奇偶";
            this.按钮_奇偶_奇偶奇奇偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇偶奇奇奇
            // 
            this.按钮_奇偶_奇偶奇奇奇.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇偶奇奇奇.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇偶奇奇奇.Location = new System.Drawing.Point(163, 201);
            this.按钮_奇偶_奇偶奇奇奇.Name = "按钮_奇偶_奇偶奇奇奇";
            this.按钮_奇偶_奇偶奇奇奇.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_奇偶奇奇奇.TabIndex = 162;
            this.按钮_奇偶_奇偶奇奇奇.Text = "奇偶奇奇奇";
            this.按钮_奇偶_奇偶奇奇奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇奇偶偶奇
            // 
            this.按钮_奇偶_奇奇偶偶奇.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇奇偶偶奇.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇奇偶偶奇.Location = new System.Drawing.Point(5, 173);
            this.按钮_奇偶_奇奇偶偶奇.Name = "按钮_奇偶_奇奇偶偶奇";
            this.按钮_奇偶_奇奇偶偶奇.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_奇奇偶偶奇.TabIndex = 168;
            this.按钮_奇偶_奇奇偶偶奇.Text = "奇奇偶偶奇";
            this.按钮_奇偶_奇奇偶偶奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇奇奇偶偶
            // 
            this.按钮_奇偶_奇奇奇偶偶.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇奇奇偶偶.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇奇奇偶偶.Location = new System.Drawing.Point(5, 89);
            this.按钮_奇偶_奇奇奇偶偶.Name = "按钮_奇偶_奇奇奇偶偶";
            this.按钮_奇偶_奇奇奇偶偶.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_奇奇奇偶偶.TabIndex = 161;
            this.按钮_奇偶_奇奇奇偶偶.Text = "奇奇奇偶偶";
            this.按钮_奇偶_奇奇奇偶偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇奇偶奇偶
            // 
            this.按钮_奇偶_奇奇偶奇偶.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇奇偶奇偶.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇奇偶奇偶.Location = new System.Drawing.Point(5, 145);
            this.按钮_奇偶_奇奇偶奇偶.Name = "按钮_奇偶_奇奇偶奇偶";
            this.按钮_奇偶_奇奇偶奇偶.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_奇奇偶奇偶.TabIndex = 167;
            this.按钮_奇偶_奇奇偶奇偶.Text = "奇奇偶奇偶";
            this.按钮_奇偶_奇奇偶奇偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇奇偶奇奇
            // 
            this.按钮_奇偶_奇奇偶奇奇.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇奇偶奇奇.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇奇偶奇奇.Location = new System.Drawing.Point(5, 117);
            this.按钮_奇偶_奇奇偶奇奇.Name = "按钮_奇偶_奇奇偶奇奇";
            this.按钮_奇偶_奇奇偶奇奇.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_奇奇偶奇奇.TabIndex = 166;
            this.按钮_奇偶_奇奇偶奇奇.Text = "奇奇偶奇奇";
            this.按钮_奇偶_奇奇偶奇奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶偶奇偶偶
            // 
            this.按钮_奇偶_偶偶奇偶偶.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_偶偶奇偶偶.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_偶偶奇偶偶.Location = new System.Drawing.Point(84, 117);
            this.按钮_奇偶_偶偶奇偶偶.Name = "按钮_奇偶_偶偶奇偶偶";
            this.按钮_奇偶_偶偶奇偶偶.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_偶偶奇偶偶.TabIndex = 182;
            this.按钮_奇偶_偶偶奇偶偶.Text = "偶偶奇偶偶";
            this.按钮_奇偶_偶偶奇偶偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶偶奇偶奇
            // 
            this.按钮_奇偶_偶偶奇偶奇.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_偶偶奇偶奇.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_偶偶奇偶奇.Location = new System.Drawing.Point(84, 145);
            this.按钮_奇偶_偶偶奇偶奇.Name = "按钮_奇偶_偶偶奇偶奇";
            this.按钮_奇偶_偶偶奇偶奇.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_偶偶奇偶奇.TabIndex = 181;
            this.按钮_奇偶_偶偶奇偶奇.Text = "偶偶奇偶奇";
            this.按钮_奇偶_偶偶奇偶奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶偶奇奇偶
            // 
            this.按钮_奇偶_偶偶奇奇偶.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_偶偶奇奇偶.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_偶偶奇奇偶.Location = new System.Drawing.Point(84, 173);
            this.按钮_奇偶_偶偶奇奇偶.Name = "按钮_奇偶_偶偶奇奇偶";
            this.按钮_奇偶_偶偶奇奇偶.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_偶偶奇奇偶.TabIndex = 180;
            this.按钮_奇偶_偶偶奇奇偶.Text = "偶偶奇奇偶";
            this.按钮_奇偶_偶偶奇奇偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶偶奇奇奇
            // 
            this.按钮_奇偶_偶偶奇奇奇.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_偶偶奇奇奇.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_偶偶奇奇奇.Location = new System.Drawing.Point(84, 201);
            this.按钮_奇偶_偶偶奇奇奇.Name = "按钮_奇偶_偶偶奇奇奇";
            this.按钮_奇偶_偶偶奇奇奇.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_偶偶奇奇奇.TabIndex = 179;
            this.按钮_奇偶_偶偶奇奇奇.Text = "偶偶奇奇奇";
            this.按钮_奇偶_偶偶奇奇奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇偶偶奇奇
            // 
            this.按钮_奇偶_奇偶偶奇奇.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇偶偶奇奇.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇偶偶奇奇.Location = new System.Drawing.Point(163, 89);
            this.按钮_奇偶_奇偶偶奇奇.Name = "按钮_奇偶_奇偶偶奇奇";
            this.按钮_奇偶_奇偶偶奇奇.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_奇偶偶奇奇.TabIndex = 170;
            this.按钮_奇偶_奇偶偶奇奇.Text = "奇偶偶奇奇";
            this.按钮_奇偶_奇偶偶奇奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇偶偶偶偶
            // 
            this.按钮_奇偶_奇偶偶偶偶.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇偶偶偶偶.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇偶偶偶偶.Location = new System.Drawing.Point(163, 5);
            this.按钮_奇偶_奇偶偶偶偶.Name = "按钮_奇偶_奇偶偶偶偶";
            this.按钮_奇偶_奇偶偶偶偶.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_奇偶偶偶偶.TabIndex = 173;
            this.按钮_奇偶_奇偶偶偶偶.Text = "奇偶偶偶偶";
            this.按钮_奇偶_奇偶偶偶偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇偶偶奇偶
            // 
            this.按钮_奇偶_奇偶偶奇偶.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇偶偶奇偶.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇偶偶奇偶.Location = new System.Drawing.Point(163, 61);
            this.按钮_奇偶_奇偶偶奇偶.Name = "按钮_奇偶_奇偶偶奇偶";
            this.按钮_奇偶_奇偶偶奇偶.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_奇偶偶奇偶.TabIndex = 171;
            this.按钮_奇偶_奇偶偶奇偶.Text = "奇偶偶奇偶";
            this.按钮_奇偶_奇偶偶奇偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇偶偶偶奇
            // 
            this.按钮_奇偶_奇偶偶偶奇.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇偶偶偶奇.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇偶偶偶奇.Location = new System.Drawing.Point(163, 33);
            this.按钮_奇偶_奇偶偶偶奇.Name = "按钮_奇偶_奇偶偶偶奇";
            this.按钮_奇偶_奇偶偶偶奇.Size = new System.Drawing.Size(76, 28);
            this.按钮_奇偶_奇偶偶偶奇.TabIndex = 172;
            this.按钮_奇偶_奇偶偶偶奇.Text = "奇偶偶偶奇";
            this.按钮_奇偶_奇偶偶偶奇.UseVisualStyleBackColor = false;
            //
            // 子夹_杀质合
            //
            this.子夹_杀质合.Controls.Add(this.组件_质合_全选清空);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_合合合合合);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_合合合合质);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_合合合质合);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_合合合质质);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_合质合合合);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_质质合合合);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_质质质质质);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_合质合合质);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_合质质质质);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_合质合质合);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_合质质质合);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_合质合质质);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_合质质合质);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_合质质合合);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_质质合合质);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_质合合合质);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_质合质质合);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_质质质质合);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_质合质质质);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_质质合质合);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_质合质合质);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_质质质合质);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_质质合质质);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_质质质合合);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_合合质合合);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_质合质合合);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_合合质合质);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_合合质质合);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_质合合质质);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_合合质质质);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_质合合合合);
            this.子夹_杀质合.Controls.Add(this.按钮_质合_质合合质合);
            this.子夹_杀质合.Location = new System.Drawing.Point(4, 26);
            this.子夹_杀质合.Name = "子夹_杀质合";
            this.子夹_杀质合.Size = new System.Drawing.Size(427, 251);
            this.子夹_杀质合.TabIndex = 3;
            this.子夹_杀质合.Text = "【杀质合】";
            //
            // 组件_质合_全选清空
            //
            this.组件_质合_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_质合_全选清空.Location = new System.Drawing.Point(330, 5);
            this.组件_质合_全选清空.Margin = new System.Windows.Forms.Padding(4);
            this.组件_质合_全选清空.Name = "组件_质合_全选清空";
            this.组件_质合_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_质合_全选清空.TabIndex = 176;
            //
            // 按钮_质合_合合合合合
            //
            this.按钮_质合_合合合合合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合合合合合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合合合合合.Location = new System.Drawing.Point(84, 5);
            this.按钮_质合_合合合合合.Name = "按钮_质合_合合合合合";
            this.按钮_质合_合合合合合.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_合合合合合.TabIndex = 175;
            this.按钮_质合_合合合合合.Text = "合合合合合";
            this.按钮_质合_合合合合合.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_合合合合质
            //
            this.按钮_质合_合合合合质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合合合合质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合合合合质.Location = new System.Drawing.Point(84, 33);
            this.按钮_质合_合合合合质.Name = "按钮_质合_合合合合质";
            this.按钮_质合_合合合合质.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_合合合合质.TabIndex = 174;
            this.按钮_质合_合合合合质.Text = "合合合合质";
            this.按钮_质合_合合合合质.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_合合合质合
            //
            this.按钮_质合_合合合质合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合合合质合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合合合质合.Location = new System.Drawing.Point(84, 61);
            this.按钮_质合_合合合质合.Name = "按钮_质合_合合合质合";
            this.按钮_质合_合合合质合.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_合合合质合.TabIndex = 173;
            this.按钮_质合_合合合质合.Text = "合合合质合";
            this.按钮_质合_合合合质合.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_合合合质质
            //
            this.按钮_质合_合合合质质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合合合质质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合合合质质.Location = new System.Drawing.Point(84, 89);
            this.按钮_质合_合合合质质.Name = "按钮_质合_合合合质质";
            this.按钮_质合_合合合质质.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_合合合质质.TabIndex = 172;
            this.按钮_质合_合合合质质.Text = "合合合质质";
            this.按钮_质合_合合合质质.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_合质合合合
            //
            this.按钮_质合_合质合合合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合质合合合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合质合合合.Location = new System.Drawing.Point(242, 201);
            this.按钮_质合_合质合合合.Name = "按钮_质合_合质合合合";
            this.按钮_质合_合质合合合.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_合质合合合.TabIndex = 171;
            this.按钮_质合_合质合合合.Text = "合质合合合";
            this.按钮_质合_合质合合合.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_质质合合合
            //
            this.按钮_质合_质质合合合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质质合合合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质质合合合.Location = new System.Drawing.Point(5, 201);
            this.按钮_质合_质质合合合.Name = "按钮_质合_质质合合合";
            this.按钮_质合_质质合合合.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_质质合合合.TabIndex = 154;
            this.按钮_质合_质质合合合.Text = "质质合合合";
            this.按钮_质合_质质合合合.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_质质质质质
            //
            this.按钮_质合_质质质质质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质质质质质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质质质质质.Location = new System.Drawing.Point(5, 5);
            this.按钮_质合_质质质质质.Name = "按钮_质合_质质质质质";
            this.按钮_质合_质质质质质.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_质质质质质.TabIndex = 143;
            this.按钮_质合_质质质质质.Text = "质质质质质";
            this.按钮_质合_质质质质质.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_合质合合质
            //
            this.按钮_质合_合质合合质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合质合合质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合质合合质.Location = new System.Drawing.Point(242, 173);
            this.按钮_质合_合质合合质.Name = "按钮_质合_合质合合质";
            this.按钮_质合_合质合合质.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_合质合合质.TabIndex = 170;
            this.按钮_质合_合质合合质.Text = "合质合合质";
            this.按钮_质合_合质合合质.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_合质质质质
            //
            this.按钮_质合_合质质质质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合质质质质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合质质质质.Location = new System.Drawing.Point(242, 5);
            this.按钮_质合_合质质质质.Name = "按钮_质合_合质质质质";
            this.按钮_质合_合质质质质.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_合质质质质.TabIndex = 160;
            this.按钮_质合_合质质质质.Text = "合质质质质";
            this.按钮_质合_合质质质质.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_合质合质合
            //
            this.按钮_质合_合质合质合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合质合质合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合质合质合.Location = new System.Drawing.Point(242, 145);
            this.按钮_质合_合质合质合.Name = "按钮_质合_合质合质合";
            this.按钮_质合_合质合质合.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_合质合质合.TabIndex = 169;
            this.按钮_质合_合质合质合.Text = "合质合质合";
            this.按钮_质合_合质合质合.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_合质质质合
            //
            this.按钮_质合_合质质质合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合质质质合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合质质质合.Location = new System.Drawing.Point(242, 33);
            this.按钮_质合_合质质质合.Name = "按钮_质合_合质质质合";
            this.按钮_质合_合质质质合.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_合质质质合.TabIndex = 161;
            this.按钮_质合_合质质质合.Text = "合质质质合";
            this.按钮_质合_合质质质合.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_合质合质质
            //
            this.按钮_质合_合质合质质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合质合质质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合质合质质.Location = new System.Drawing.Point(242, 117);
            this.按钮_质合_合质合质质.Name = "按钮_质合_合质合质质";
            this.按钮_质合_合质合质质.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_合质合质质.TabIndex = 168;
            this.按钮_质合_合质合质质.Text = "合质合质质";
            this.按钮_质合_合质合质质.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_合质质合质
            //
            this.按钮_质合_合质质合质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合质质合质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合质质合质.Location = new System.Drawing.Point(242, 61);
            this.按钮_质合_合质质合质.Name = "按钮_质合_合质质合质";
            this.按钮_质合_合质质合质.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_合质质合质.TabIndex = 162;
            this.按钮_质合_合质质合质.Text = "合质质合质";
            this.按钮_质合_合质质合质.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_合质质合合
            //
            this.按钮_质合_合质质合合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合质质合合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合质质合合.Location = new System.Drawing.Point(242, 89);
            this.按钮_质合_合质质合合.Name = "按钮_质合_合质质合合";
            this.按钮_质合_合质质合合.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_合质质合合.TabIndex = 163;
            this.按钮_质合_合质质合合.Text = "合质质合合";
            this.按钮_质合_合质质合合.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_质质合合质
            //
            this.按钮_质合_质质合合质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质质合合质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质质合合质.Location = new System.Drawing.Point(5, 173);
            this.按钮_质合_质质合合质.Name = "按钮_质合_质质合合质";
            this.按钮_质合_质质合合质.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_质质合合质.TabIndex = 153;
            this.按钮_质合_质质合合质.Text = "质质合合质";
            this.按钮_质合_质质合合质.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_质合合合质
            //
            this.按钮_质合_质合合合质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质合合合质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质合合合质.Location = new System.Drawing.Point(163, 33);
            this.按钮_质合_质合合合质.Name = "按钮_质合_质合合合质";
            this.按钮_质合_质合合合质.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_质合合合质.TabIndex = 157;
            this.按钮_质合_质合合合质.Text = "质合合合质";
            this.按钮_质合_质合合合质.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_质合质质合
            //
            this.按钮_质合_质合质质合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质合质质合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质合质质合.Location = new System.Drawing.Point(163, 173);
            this.按钮_质合_质合质质合.Name = "按钮_质合_质合质质合";
            this.按钮_质合_质合质质合.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_质合质质合.TabIndex = 148;
            this.按钮_质合_质合质质合.Text = "质合质质合";
            this.按钮_质合_质合质质合.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_质质质质合
            //
            this.按钮_质合_质质质质合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质质质质合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质质质质合.Location = new System.Drawing.Point(5, 33);
            this.按钮_质合_质质质质合.Name = "按钮_质合_质质质质合";
            this.按钮_质合_质质质质合.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_质质质质合.TabIndex = 144;
            this.按钮_质合_质质质质合.Text = "质质质质合";
            this.按钮_质合_质质质质合.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_质合质质质
            //
            this.按钮_质合_质合质质质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质合质质质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质合质质质.Location = new System.Drawing.Point(163, 201);
            this.按钮_质合_质合质质质.Name = "按钮_质合_质合质质质";
            this.按钮_质合_质合质质质.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_质合质质质.TabIndex = 147;
            this.按钮_质合_质合质质质.Text = "质合质质质";
            this.按钮_质合_质合质质质.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_质质合质合
            //
            this.按钮_质合_质质合质合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质质合质合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质质合质合.Location = new System.Drawing.Point(5, 145);
            this.按钮_质合_质质合质合.Name = "按钮_质合_质质合质合";
            this.按钮_质合_质质合质合.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_质质合质合.TabIndex = 152;
            this.按钮_质合_质质合质合.Text = "质质合质合";
            this.按钮_质合_质质合质合.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_质合质合质
            //
            this.按钮_质合_质合质合质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质合质合质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质合质合质.Location = new System.Drawing.Point(163, 145);
            this.按钮_质合_质合质合质.Name = "按钮_质合_质合质合质";
            this.按钮_质合_质合质合质.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_质合质合质.TabIndex = 149;
            this.按钮_质合_质合质合质.Text = "质合质合质";
            this.按钮_质合_质合质合质.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_质质质合质
            //
            this.按钮_质合_质质质合质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质质质合质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质质质合质.Location = new System.Drawing.Point(5, 61);
            this.按钮_质合_质质质合质.Name = "按钮_质合_质质质合质";
            this.按钮_质合_质质质合质.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_质质质合质.TabIndex = 145;
            this.按钮_质合_质质质合质.Text = "质质质合质";
            this.按钮_质合_质质质合质.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_质质合质质
            //
            this.按钮_质合_质质合质质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质质合质质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质质合质质.Location = new System.Drawing.Point(5, 117);
            this.按钮_质合_质质合质质.Name = "按钮_质合_质质合质质";
            this.按钮_质合_质质合质质.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_质质合质质.TabIndex = 151;
            this.按钮_质合_质质合质质.Text = "质质合质质";
            this.按钮_质合_质质合质质.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_质质质合合
            //
            this.按钮_质合_质质质合合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质质质合合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质质质合合.Location = new System.Drawing.Point(5, 89);
            this.按钮_质合_质质质合合.Name = "按钮_质合_质质质合合";
            this.按钮_质合_质质质合合.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_质质质合合.TabIndex = 146;
            this.按钮_质合_质质质合合.Text = "质质质合合";
            this.按钮_质合_质质质合合.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_合合质合合
            //
            this.按钮_质合_合合质合合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合合质合合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合合质合合.Location = new System.Drawing.Point(84, 117);
            this.按钮_质合_合合质合合.Name = "按钮_质合_合合质合合";
            this.按钮_质合_合合质合合.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_合合质合合.TabIndex = 167;
            this.按钮_质合_合合质合合.Text = "合合质合合";
            this.按钮_质合_合合质合合.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_质合质合合
            //
            this.按钮_质合_质合质合合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质合质合合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质合质合合.Location = new System.Drawing.Point(163, 117);
            this.按钮_质合_质合质合合.Name = "按钮_质合_质合质合合";
            this.按钮_质合_质合质合合.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_质合质合合.TabIndex = 150;
            this.按钮_质合_质合质合合.Text = "质合质合合";
            this.按钮_质合_质合质合合.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_合合质合质
            //
            this.按钮_质合_合合质合质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合合质合质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合合质合质.Location = new System.Drawing.Point(84, 145);
            this.按钮_质合_合合质合质.Name = "按钮_质合_合合质合质";
            this.按钮_质合_合合质合质.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_合合质合质.TabIndex = 166;
            this.按钮_质合_合合质合质.Text = "合合质合质";
            this.按钮_质合_合合质合质.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_合合质质合
            //
            this.按钮_质合_合合质质合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合合质质合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合合质质合.Location = new System.Drawing.Point(84, 173);
            this.按钮_质合_合合质质合.Name = "按钮_质合_合合质质合";
            this.按钮_质合_合合质质合.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_合合质质合.TabIndex = 165;
            this.按钮_质合_合合质质合.Text = "合合质质合";
            this.按钮_质合_合合质质合.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_质合合质质
            //
            this.按钮_质合_质合合质质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质合合质质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质合合质质.Location = new System.Drawing.Point(163, 89);
            this.按钮_质合_质合合质质.Name = "按钮_质合_质合合质质";
            this.按钮_质合_质合合质质.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_质合合质质.TabIndex = 155;
            this.按钮_质合_质合合质质.Text = "质合合质质";
            this.按钮_质合_质合合质质.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_合合质质质
            //
            this.按钮_质合_合合质质质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合合质质质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合合质质质.Location = new System.Drawing.Point(84, 201);
            this.按钮_质合_合合质质质.Name = "按钮_质合_合合质质质";
            this.按钮_质合_合合质质质.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_合合质质质.TabIndex = 164;
            this.按钮_质合_合合质质质.Text = "合合质质质";
            this.按钮_质合_合合质质质.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_质合合合合
            //
            this.按钮_质合_质合合合合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质合合合合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质合合合合.Location = new System.Drawing.Point(163, 5);
            this.按钮_质合_质合合合合.Name = "按钮_质合_质合合合合";
            this.按钮_质合_质合合合合.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_质合合合合.TabIndex = 158;
            this.按钮_质合_质合合合合.Text = "质合合合合";
            this.按钮_质合_质合合合合.UseVisualStyleBackColor = false;
            //
            // 按钮_质合_质合合质合
            //
            this.按钮_质合_质合合质合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质合合质合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质合合质合.Location = new System.Drawing.Point(163, 61);
            this.按钮_质合_质合合质合.Name = "按钮_质合_质合合质合";
            this.按钮_质合_质合合质合.Size = new System.Drawing.Size(76, 28);
            this.按钮_质合_质合合质合.TabIndex = 156;
            this.按钮_质合_质合合质合.Text = "质合合质合";
            this.按钮_质合_质合合质合.UseVisualStyleBackColor = false;
            //
            // 子夹_零一二
            //
            this.子夹_零一二.Controls.Add(this.按钮_零一二_清空);
            this.子夹_零一二.Controls.Add(this.标签_零一二_提示);
            this.子夹_零一二.Controls.Add(this.编辑框_零一二);
            this.子夹_零一二.Controls.Add(this.按钮_零一二_添加);
            this.子夹_零一二.Controls.Add(this.按钮_零一二_个位_二);
            this.子夹_零一二.Controls.Add(this.按钮_零一二_个位_一);
            this.子夹_零一二.Controls.Add(this.按钮_零一二_个位_零);
            this.子夹_零一二.Controls.Add(this.标签_零一二_个位);
            this.子夹_零一二.Controls.Add(this.按钮_零一二_十位_二);
            this.子夹_零一二.Controls.Add(this.按钮_零一二_十位_一);
            this.子夹_零一二.Controls.Add(this.按钮_零一二_十位_零);
            this.子夹_零一二.Controls.Add(this.标签_零一二_十位);
            this.子夹_零一二.Controls.Add(this.按钮_零一二_百位_二);
            this.子夹_零一二.Controls.Add(this.按钮_零一二_百位_一);
            this.子夹_零一二.Controls.Add(this.按钮_零一二_百位_零);
            this.子夹_零一二.Controls.Add(this.标签_零一二_百位);
            this.子夹_零一二.Controls.Add(this.按钮_零一二_千位_二);
            this.子夹_零一二.Controls.Add(this.按钮_零一二_千位_一);
            this.子夹_零一二.Controls.Add(this.按钮_零一二_千位_零);
            this.子夹_零一二.Controls.Add(this.标签_零一二_千位);
            this.子夹_零一二.Controls.Add(this.按钮_零一二_万位_二);
            this.子夹_零一二.Controls.Add(this.按钮_零一二_万位_一);
            this.子夹_零一二.Controls.Add(this.按钮_零一二_万位_零);
            this.子夹_零一二.Controls.Add(this.标签_零一二_万位);
            this.子夹_零一二.Location = new System.Drawing.Point(4, 26);
            this.子夹_零一二.Name = "子夹_零一二";
            this.子夹_零一二.Size = new System.Drawing.Size(427, 251);
            this.子夹_零一二.TabIndex = 1;
            this.子夹_零一二.Text = "【012路】";
            //
            // 按钮_零一二_清空
            //
            this.按钮_零一二_清空.Location = new System.Drawing.Point(92, 62);
            this.按钮_零一二_清空.Name = "按钮_零一二_清空";
            this.按钮_零一二_清空.Size = new System.Drawing.Size(69, 28);
            this.按钮_零一二_清空.TabIndex = 121;
            this.按钮_零一二_清空.Text = "清空";
            this.按钮_零一二_清空.UseVisualStyleBackColor = true;
            this.按钮_零一二_清空.Click += new System.EventHandler(this.按钮_零一二_清空_Click);
            //
            // 标签_零一二_提示
            //
            this.标签_零一二_提示.AutoSize = true;
            this.标签_零一二_提示.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.标签_零一二_提示.Location = new System.Drawing.Point(174, 68);
            this.标签_零一二_提示.Name = "标签_零一二_提示";
            this.标签_零一二_提示.Size = new System.Drawing.Size(239, 17);
            this.标签_零一二_提示.TabIndex = 120;
            this.标签_零一二_提示.Text = "万/千/百/十/个 各选择一路,组成一组后添加";
            //
            // 编辑框_零一二
            //
            this.编辑框_零一二.AllowDrop = true;
            this.编辑框_零一二.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.编辑框_零一二.Location = new System.Drawing.Point(8, 96);
            this.编辑框_零一二.Name = "编辑框_零一二";
            this.编辑框_零一二.Size = new System.Drawing.Size(411, 151);
            this.编辑框_零一二.TabIndex = 119;
            this.编辑框_零一二.Text = "";
            //
            // 按钮_零一二_添加
            //
            this.按钮_零一二_添加.Location = new System.Drawing.Point(8, 62);
            this.按钮_零一二_添加.Name = "按钮_零一二_添加";
            this.按钮_零一二_添加.Size = new System.Drawing.Size(69, 28);
            this.按钮_零一二_添加.TabIndex = 118;
            this.按钮_零一二_添加.Text = "添加";
            this.按钮_零一二_添加.UseVisualStyleBackColor = true;
            this.按钮_零一二_添加.Click += new System.EventHandler(this.按钮_零一二_添加_Click);
            //
            // 按钮_零一二_个位_二
            //
            this.按钮_零一二_个位_二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_个位_二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_个位_二.Location = new System.Drawing.Point(393, 28);
            this.按钮_零一二_个位_二.Name = "按钮_零一二_个位_二";
            this.按钮_零一二_个位_二.Size = new System.Drawing.Size(26, 28);
            this.按钮_零一二_个位_二.TabIndex = 111;
            this.按钮_零一二_个位_二.Text = "2";
            this.按钮_零一二_个位_二.UseVisualStyleBackColor = false;
            //
            // 按钮_零一二_个位_一
            //
            this.按钮_零一二_个位_一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_个位_一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_个位_一.Location = new System.Drawing.Point(367, 28);
            this.按钮_零一二_个位_一.Name = "按钮_零一二_个位_一";
            this.按钮_零一二_个位_一.Size = new System.Drawing.Size(26, 28);
            this.按钮_零一二_个位_一.TabIndex = 110;
            this.按钮_零一二_个位_一.Text = "1";
            this.按钮_零一二_个位_一.UseVisualStyleBackColor = false;
            //
            // 按钮_零一二_个位_零
            //
            this.按钮_零一二_个位_零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_个位_零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_个位_零.Location = new System.Drawing.Point(341, 28);
            this.按钮_零一二_个位_零.Name = "按钮_零一二_个位_零";
            this.按钮_零一二_个位_零.Size = new System.Drawing.Size(26, 28);
            this.按钮_零一二_个位_零.TabIndex = 109;
            this.按钮_零一二_个位_零.Text = "0";
            this.按钮_零一二_个位_零.UseVisualStyleBackColor = false;
            //
            // 标签_零一二_个位
            //
            this.标签_零一二_个位.AutoSize = true;
            this.标签_零一二_个位.Location = new System.Drawing.Point(365, 8);
            this.标签_零一二_个位.Name = "标签_零一二_个位";
            this.标签_零一二_个位.Size = new System.Drawing.Size(32, 17);
            this.标签_零一二_个位.TabIndex = 108;
            this.标签_零一二_个位.Text = "个位";
            //
            // 按钮_零一二_十位_二
            //
            this.按钮_零一二_十位_二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_十位_二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_十位_二.Location = new System.Drawing.Point(309, 28);
            this.按钮_零一二_十位_二.Name = "按钮_零一二_十位_二";
            this.按钮_零一二_十位_二.Size = new System.Drawing.Size(26, 28);
            this.按钮_零一二_十位_二.TabIndex = 107;
            this.按钮_零一二_十位_二.Text = "2";
            this.按钮_零一二_十位_二.UseVisualStyleBackColor = false;
            //
            // 按钮_零一二_十位_一
            //
            this.按钮_零一二_十位_一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_十位_一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_十位_一.Location = new System.Drawing.Point(283, 28);
            this.按钮_零一二_十位_一.Name = "按钮_零一二_十位_一";
            this.按钮_零一二_十位_一.Size = new System.Drawing.Size(26, 28);
            this.按钮_零一二_十位_一.TabIndex = 106;
            this.按钮_零一二_十位_一.Text = "1";
            this.按钮_零一二_十位_一.UseVisualStyleBackColor = false;
            //
            // 按钮_零一二_十位_零
            //
            this.按钮_零一二_十位_零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_十位_零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_十位_零.Location = new System.Drawing.Point(257, 28);
            this.按钮_零一二_十位_零.Name = "按钮_零一二_十位_零";
            this.按钮_零一二_十位_零.Size = new System.Drawing.Size(26, 28);
            this.按钮_零一二_十位_零.TabIndex = 105;
            this.按钮_零一二_十位_零.Text = "0";
            this.按钮_零一二_十位_零.UseVisualStyleBackColor = false;
            //
            // 标签_零一二_十位
            //
            this.标签_零一二_十位.AutoSize = true;
            this.标签_零一二_十位.Location = new System.Drawing.Point(281, 8);
            this.标签_零一二_十位.Name = "标签_零一二_十位";
            this.标签_零一二_十位.Size = new System.Drawing.Size(32, 17);
            this.标签_零一二_十位.TabIndex = 104;
            this.标签_零一二_十位.Text = "十位";
            //
            // 按钮_零一二_百位_二
            //
            this.按钮_零一二_百位_二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_百位_二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_百位_二.Location = new System.Drawing.Point(225, 28);
            this.按钮_零一二_百位_二.Name = "按钮_零一二_百位_二";
            this.按钮_零一二_百位_二.Size = new System.Drawing.Size(26, 28);
            this.按钮_零一二_百位_二.TabIndex = 103;
            this.按钮_零一二_百位_二.Text = "2";
            this.按钮_零一二_百位_二.UseVisualStyleBackColor = false;
            //
            // 按钮_零一二_百位_一
            //
            this.按钮_零一二_百位_一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_百位_一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_百位_一.Location = new System.Drawing.Point(199, 28);
            this.按钮_零一二_百位_一.Name = "按钮_零一二_百位_一";
            this.按钮_零一二_百位_一.Size = new System.Drawing.Size(26, 28);
            this.按钮_零一二_百位_一.TabIndex = 102;
            this.按钮_零一二_百位_一.Text = "1";
            this.按钮_零一二_百位_一.UseVisualStyleBackColor = false;
            //
            // 按钮_零一二_百位_零
            //
            this.按钮_零一二_百位_零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_百位_零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_百位_零.Location = new System.Drawing.Point(173, 28);
            this.按钮_零一二_百位_零.Name = "按钮_零一二_百位_零";
            this.按钮_零一二_百位_零.Size = new System.Drawing.Size(26, 28);
            this.按钮_零一二_百位_零.TabIndex = 101;
            this.按钮_零一二_百位_零.Text = "0";
            this.按钮_零一二_百位_零.UseVisualStyleBackColor = false;
            //
            // 标签_零一二_百位
            //
            this.标签_零一二_百位.AutoSize = true;
            this.标签_零一二_百位.Location = new System.Drawing.Point(197, 8);
            this.标签_零一二_百位.Name = "标签_零一二_百位";
            this.标签_零一二_百位.Size = new System.Drawing.Size(32, 17);
            this.标签_零一二_百位.TabIndex = 100;
            this.标签_零一二_百位.Text = "百位";
            //
            // 按钮_零一二_千位_二
            //
            this.按钮_零一二_千位_二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_千位_二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_千位_二.Location = new System.Drawing.Point(141, 28);
            this.按钮_零一二_千位_二.Name = "按钮_零一二_千位_二";
            this.按钮_零一二_千位_二.Size = new System.Drawing.Size(26, 28);
            this.按钮_零一二_千位_二.TabIndex = 99;
            this.按钮_零一二_千位_二.Text = "2";
            this.按钮_零一二_千位_二.UseVisualStyleBackColor = false;
            //
            // 按钮_零一二_千位_一
            //
            this.按钮_零一二_千位_一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_千位_一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_千位_一.Location = new System.Drawing.Point(115, 28);
            this.按钮_零一二_千位_一.Name = "按钮_零一二_千位_一";
            this.按钮_零一二_千位_一.Size = new System.Drawing.Size(26, 28);
            this.按钮_零一二_千位_一.TabIndex = 98;
            this.按钮_零一二_千位_一.Text = "1";
            this.按钮_零一二_千位_一.UseVisualStyleBackColor = false;
            //
            // 按钮_零一二_千位_零
            //
            this.按钮_零一二_千位_零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_千位_零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_千位_零.Location = new System.Drawing.Point(89, 28);
            this.按钮_零一二_千位_零.Name = "按钮_零一二_千位_零";
            this.按钮_零一二_千位_零.Size = new System.Drawing.Size(26, 28);
            this.按钮_零一二_千位_零.TabIndex = 97;
            this.按钮_零一二_千位_零.Text = "0";
            this.按钮_零一二_千位_零.UseVisualStyleBackColor = false;
            //
            // 标签_零一二_千位
            //
            this.标签_零一二_千位.AutoSize = true;
            this.标签_零一二_千位.Location = new System.Drawing.Point(113, 8);
            this.标签_零一二_千位.Name = "标签_零一二_千位";
            this.标签_零一二_千位.Size = new System.Drawing.Size(32, 17);
            this.标签_零一二_千位.TabIndex = 96;
            this.标签_零一二_千位.Text = "千位";
            //
            // 按钮_零一二_万位_二
            //
            this.按钮_零一二_万位_二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_万位_二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_万位_二.Location = new System.Drawing.Point(57, 28);
            this.按钮_零一二_万位_二.Name = "按钮_零一二_万位_二";
            this.按钮_零一二_万位_二.Size = new System.Drawing.Size(26, 28);
            this.按钮_零一二_万位_二.TabIndex = 95;
            this.按钮_零一二_万位_二.Text = "2";
            this.按钮_零一二_万位_二.UseVisualStyleBackColor = false;
            //
            // 按钮_零一二_万位_一
            //
            this.按钮_零一二_万位_一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_万位_一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_万位_一.Location = new System.Drawing.Point(31, 28);
            this.按钮_零一二_万位_一.Name = "按钮_零一二_万位_一";
            this.按钮_零一二_万位_一.Size = new System.Drawing.Size(26, 28);
            this.按钮_零一二_万位_一.TabIndex = 94;
            this.按钮_零一二_万位_一.Text = "1";
            this.按钮_零一二_万位_一.UseVisualStyleBackColor = false;
            //
            // 按钮_零一二_万位_零
            //
            this.按钮_零一二_万位_零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_万位_零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_万位_零.Location = new System.Drawing.Point(5, 28);
            this.按钮_零一二_万位_零.Name = "按钮_零一二_万位_零";
            this.按钮_零一二_万位_零.Size = new System.Drawing.Size(26, 28);
            this.按钮_零一二_万位_零.TabIndex = 93;
            this.按钮_零一二_万位_零.Text = "0";
            this.按钮_零一二_万位_零.UseVisualStyleBackColor = false;
            //
            // 标签_零一二_万位
            //
            this.标签_零一二_万位.AutoSize = true;
            this.标签_零一二_万位.Location = new System.Drawing.Point(29, 8);
            this.标签_零一二_万位.Name = "标签_零一二_万位";
            this.标签_零一二_万位.Size = new System.Drawing.Size(32, 17);
            this.标签_零一二_万位.TabIndex = 92;
            this.标签_零一二_万位.Text = "万位";
            //
            // 分组框_杀定位
            //
            this.分组框_杀定位.Controls.Add(this.按钮_定位万位_形态选中);
            this.分组框_杀定位.Controls.Add(this.按钮_定位千位_形态选中);
            this.分组框_杀定位.Controls.Add(this.按钮_定位个位_形态选中);
            this.分组框_杀定位.Controls.Add(this.按钮_定位十位_形态选中);
            this.分组框_杀定位.Controls.Add(this.按钮_定位百位_形态选中);
            this.分组框_杀定位.Controls.Add(this.组件_容错_定位);
            this.分组框_杀定位.Controls.Add(this.组件_定位万位_全选清空);
            this.分组框_杀定位.Controls.Add(this.组件_定位万位);
            this.分组框_杀定位.Controls.Add(this.标签_定位_万位);
            this.分组框_杀定位.Controls.Add(this.组件_定位千位_全选清空);
            this.分组框_杀定位.Controls.Add(this.组件_定位千位);
            this.分组框_杀定位.Controls.Add(this.标签_定位_千位);
            this.分组框_杀定位.Controls.Add(this.组件_定位个位_全选清空);
            this.分组框_杀定位.Controls.Add(this.组件_定位十位_全选清空);
            this.分组框_杀定位.Controls.Add(this.组件_定位百位_全选清空);
            this.分组框_杀定位.Controls.Add(this.组件_定位个位);
            this.分组框_杀定位.Controls.Add(this.组件_定位十位);
            this.分组框_杀定位.Controls.Add(this.组件_定位百位);
            this.分组框_杀定位.Controls.Add(this.标签_定位_百位);
            this.分组框_杀定位.Controls.Add(this.标签_定位_个位);
            this.分组框_杀定位.Controls.Add(this.标签_定位_十位);
            this.分组框_杀定位.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_杀定位.Location = new System.Drawing.Point(5, 234);
            this.分组框_杀定位.Name = "分组框_杀定位";
            this.分组框_杀定位.Size = new System.Drawing.Size(507, 194);
            this.分组框_杀定位.TabIndex = 81;
            this.分组框_杀定位.TabStop = false;
            this.分组框_杀定位.Text = "【杀定位】";
            //
            // 按钮_定位万位_形态选中
            //
            this.按钮_定位万位_形态选中.BackColor = System.Drawing.Color.Transparent;
            this.按钮_定位万位_形态选中.ForeColor = System.Drawing.Color.Black;
            this.按钮_定位万位_形态选中.Location = new System.Drawing.Point(346, 44);
            this.按钮_定位万位_形态选中.Name = "按钮_定位万位_形态选中";
            this.按钮_定位万位_形态选中.Size = new System.Drawing.Size(50, 28);
            this.按钮_定位万位_形态选中.TabIndex = 96;
            this.按钮_定位万位_形态选中.Text = "形态";
            this.按钮_定位万位_形态选中.UseVisualStyleBackColor = false;
            this.按钮_定位万位_形态选中.Click += new System.EventHandler(this.按钮_定位万位_形态选中_Click);
            //
            // 按钮_定位千位_形态选中
            //
            this.按钮_定位千位_形态选中.BackColor = System.Drawing.Color.Transparent;
            this.按钮_定位千位_形态选中.ForeColor = System.Drawing.Color.Black;
            this.按钮_定位千位_形态选中.Location = new System.Drawing.Point(346, 72);
            this.按钮_定位千位_形态选中.Name = "按钮_定位千位_形态选中";
            this.按钮_定位千位_形态选中.Size = new System.Drawing.Size(50, 28);
            this.按钮_定位千位_形态选中.TabIndex = 95;
            this.按钮_定位千位_形态选中.Text = "形态";
            this.按钮_定位千位_形态选中.UseVisualStyleBackColor = false;
            this.按钮_定位千位_形态选中.Click += new System.EventHandler(this.按钮_定位千位_形态选中_Click);
            //
            // 按钮_定位个位_形态选中
            //
            this.按钮_定位个位_形态选中.BackColor = System.Drawing.Color.Transparent;
            this.按钮_定位个位_形态选中.ForeColor = System.Drawing.Color.Black;
            this.按钮_定位个位_形态选中.Location = new System.Drawing.Point(346, 156);
            this.按钮_定位个位_形态选中.Name = "按钮_定位个位_形态选中";
            this.按钮_定位个位_形态选中.Size = new System.Drawing.Size(50, 28);
            this.按钮_定位个位_形态选中.TabIndex = 94;
            this.按钮_定位个位_形态选中.Text = "形态";
            this.按钮_定位个位_形态选中.UseVisualStyleBackColor = false;
            this.按钮_定位个位_形态选中.Click += new System.EventHandler(this.按钮_定位个位_形态选中_Click);
            //
            // 按钮_定位十位_形态选中
            //
            this.按钮_定位十位_形态选中.BackColor = System.Drawing.Color.Transparent;
            this.按钮_定位十位_形态选中.ForeColor = System.Drawing.Color.Black;
            this.按钮_定位十位_形态选中.Location = new System.Drawing.Point(346, 128);
            this.按钮_定位十位_形态选中.Name = "按钮_定位十位_形态选中";
            this.按钮_定位十位_形态选中.Size = new System.Drawing.Size(50, 28);
            this.按钮_定位十位_形态选中.TabIndex = 93;
            this.按钮_定位十位_形态选中.Text = "形态";
            this.按钮_定位十位_形态选中.UseVisualStyleBackColor = false;
            this.按钮_定位十位_形态选中.Click += new System.EventHandler(this.按钮_定位十位_形态选中_Click);
            //
            // 按钮_定位百位_形态选中
            //
            this.按钮_定位百位_形态选中.BackColor = System.Drawing.Color.Transparent;
            this.按钮_定位百位_形态选中.ForeColor = System.Drawing.Color.Black;
            this.按钮_定位百位_形态选中.Location = new System.Drawing.Point(346, 100);
            this.按钮_定位百位_形态选中.Name = "按钮_定位百位_形态选中";
            this.按钮_定位百位_形态选中.Size = new System.Drawing.Size(50, 28);
            this.按钮_定位百位_形态选中.TabIndex = 92;
            this.按钮_定位百位_形态选中.Text = "形态";
            this.按钮_定位百位_形态选中.UseVisualStyleBackColor = false;
            this.按钮_定位百位_形态选中.Click += new System.EventHandler(this.按钮_定位百位_形态选中_Click);
            //
            // 组件_容错_定位
            //
            this.组件_容错_定位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_容错_定位.Location = new System.Drawing.Point(15, 18);
            this.组件_容错_定位.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.组件_容错_定位.Name = "组件_容错_定位";
            this.组件_容错_定位.Size = new System.Drawing.Size(128, 26);
            this.组件_容错_定位.TabIndex = 90;
            this.组件_容错_定位.容错范围 = 5;
            //
            // 组件_定位万位_全选清空
            //
            this.组件_定位万位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位万位_全选清空.Location = new System.Drawing.Point(398, 44);
            this.组件_定位万位_全选清空.Margin = new System.Windows.Forms.Padding(4);
            this.组件_定位万位_全选清空.Name = "组件_定位万位_全选清空";
            this.组件_定位万位_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_定位万位_全选清空.TabIndex = 89;
            //
            // 组件_定位万位
            //
            this.组件_定位万位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位万位.Location = new System.Drawing.Point(48, 44);
            this.组件_定位万位.Margin = new System.Windows.Forms.Padding(4);
            this.组件_定位万位.Name = "组件_定位万位";
            this.组件_定位万位.Size = new System.Drawing.Size(260, 28);
            this.组件_定位万位.TabIndex = 88;
            //
            // 标签_定位_万位
            //
            this.标签_定位_万位.AutoSize = true;
            this.标签_定位_万位.Location = new System.Drawing.Point(12, 52);
            this.标签_定位_万位.Name = "标签_定位_万位";
            this.标签_定位_万位.Size = new System.Drawing.Size(32, 17);
            this.标签_定位_万位.TabIndex = 87;
            this.标签_定位_万位.Text = "万位";
            //
            // 组件_定位千位_全选清空
            //
            this.组件_定位千位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位千位_全选清空.Location = new System.Drawing.Point(398, 72);
            this.组件_定位千位_全选清空.Margin = new System.Windows.Forms.Padding(4);
            this.组件_定位千位_全选清空.Name = "组件_定位千位_全选清空";
            this.组件_定位千位_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_定位千位_全选清空.TabIndex = 86;
            //
            // 组件_定位千位
            //
            this.组件_定位千位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位千位.Location = new System.Drawing.Point(48, 72);
            this.组件_定位千位.Margin = new System.Windows.Forms.Padding(4);
            this.组件_定位千位.Name = "组件_定位千位";
            this.组件_定位千位.Size = new System.Drawing.Size(260, 28);
            this.组件_定位千位.TabIndex = 85;
            //
            // 标签_定位_千位
            //
            this.标签_定位_千位.AutoSize = true;
            this.标签_定位_千位.Location = new System.Drawing.Point(11, 80);
            this.标签_定位_千位.Name = "标签_定位_千位";
            this.标签_定位_千位.Size = new System.Drawing.Size(32, 17);
            this.标签_定位_千位.TabIndex = 84;
            this.标签_定位_千位.Text = "千位";
            //
            // 组件_定位个位_全选清空
            //
            this.组件_定位个位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位个位_全选清空.Location = new System.Drawing.Point(398, 156);
            this.组件_定位个位_全选清空.Margin = new System.Windows.Forms.Padding(4);
            this.组件_定位个位_全选清空.Name = "组件_定位个位_全选清空";
            this.组件_定位个位_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_定位个位_全选清空.TabIndex = 81;
            //
            // 组件_定位十位_全选清空
            //
            this.组件_定位十位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位十位_全选清空.Location = new System.Drawing.Point(398, 128);
            this.组件_定位十位_全选清空.Margin = new System.Windows.Forms.Padding(4);
            this.组件_定位十位_全选清空.Name = "组件_定位十位_全选清空";
            this.组件_定位十位_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_定位十位_全选清空.TabIndex = 80;
            //
            // 组件_定位百位_全选清空
            //
            this.组件_定位百位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位百位_全选清空.Location = new System.Drawing.Point(398, 100);
            this.组件_定位百位_全选清空.Margin = new System.Windows.Forms.Padding(4);
            this.组件_定位百位_全选清空.Name = "组件_定位百位_全选清空";
            this.组件_定位百位_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_定位百位_全选清空.TabIndex = 79;
            //
            // 组件_定位个位
            //
            this.组件_定位个位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位个位.Location = new System.Drawing.Point(48, 156);
            this.组件_定位个位.Margin = new System.Windows.Forms.Padding(4);
            this.组件_定位个位.Name = "组件_定位个位";
            this.组件_定位个位.Size = new System.Drawing.Size(260, 28);
            this.组件_定位个位.TabIndex = 78;
            //
            // 组件_定位十位
            //
            this.组件_定位十位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位十位.Location = new System.Drawing.Point(48, 128);
            this.组件_定位十位.Margin = new System.Windows.Forms.Padding(4);
            this.组件_定位十位.Name = "组件_定位十位";
            this.组件_定位十位.Size = new System.Drawing.Size(260, 28);
            this.组件_定位十位.TabIndex = 77;
            //
            // 组件_定位百位
            //
            this.组件_定位百位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位百位.Location = new System.Drawing.Point(48, 100);
            this.组件_定位百位.Margin = new System.Windows.Forms.Padding(4);
            this.组件_定位百位.Name = "组件_定位百位";
            this.组件_定位百位.Size = new System.Drawing.Size(260, 28);
            this.组件_定位百位.TabIndex = 76;
            //
            // 标签_定位_百位
            //
            this.标签_定位_百位.AutoSize = true;
            this.标签_定位_百位.Location = new System.Drawing.Point(11, 108);
            this.标签_定位_百位.Name = "标签_定位_百位";
            this.标签_定位_百位.Size = new System.Drawing.Size(32, 17);
            this.标签_定位_百位.TabIndex = 54;
            this.标签_定位_百位.Text = "百位";
            //
            // 标签_定位_个位
            //
            this.标签_定位_个位.AutoSize = true;
            this.标签_定位_个位.Location = new System.Drawing.Point(11, 164);
            this.标签_定位_个位.Name = "标签_定位_个位";
            this.标签_定位_个位.Size = new System.Drawing.Size(32, 17);
            this.标签_定位_个位.TabIndex = 41;
            this.标签_定位_个位.Text = "个位";
            //
            // 标签_定位_十位
            //
            this.标签_定位_十位.AutoSize = true;
            this.标签_定位_十位.Location = new System.Drawing.Point(11, 136);
            this.标签_定位_十位.Name = "标签_定位_十位";
            this.标签_定位_十位.Size = new System.Drawing.Size(32, 17);
            this.标签_定位_十位.TabIndex = 40;
            this.标签_定位_十位.Text = "十位";
            //
            // 分组框_杀复式
            //
            this.分组框_杀复式.Controls.Add(this.按钮_复式万位_形态选中);
            this.分组框_杀复式.Controls.Add(this.按钮_复式千位_形态选中);
            this.分组框_杀复式.Controls.Add(this.按钮_复式个位_形态选中);
            this.分组框_杀复式.Controls.Add(this.按钮_复式十位_形态选中);
            this.分组框_杀复式.Controls.Add(this.按钮_复式百位_形态选中);
            this.分组框_杀复式.Controls.Add(this.组件_复式万位_全选清空);
            this.分组框_杀复式.Controls.Add(this.组件_复式万位);
            this.分组框_杀复式.Controls.Add(this.标签_复式_万位);
            this.分组框_杀复式.Controls.Add(this.组件_复式千位_全选清空);
            this.分组框_杀复式.Controls.Add(this.组件_复式千位);
            this.分组框_杀复式.Controls.Add(this.标签_复式千位);
            this.分组框_杀复式.Controls.Add(this.组件_复式个位_全选清空);
            this.分组框_杀复式.Controls.Add(this.组件_复式十位_全选清空);
            this.分组框_杀复式.Controls.Add(this.组件_复式百位_全选清空);
            this.分组框_杀复式.Controls.Add(this.组件_复式个位);
            this.分组框_杀复式.Controls.Add(this.组件_复式十位);
            this.分组框_杀复式.Controls.Add(this.组件_复式百位);
            this.分组框_杀复式.Controls.Add(this.标签_复式_百位);
            this.分组框_杀复式.Controls.Add(this.标签_复式_个位);
            this.分组框_杀复式.Controls.Add(this.标签_复式_十位);
            this.分组框_杀复式.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_杀复式.Location = new System.Drawing.Point(5, 441);
            this.分组框_杀复式.Name = "分组框_杀复式";
            this.分组框_杀复式.Size = new System.Drawing.Size(508, 173);
            this.分组框_杀复式.TabIndex = 80;
            this.分组框_杀复式.TabStop = false;
            this.分组框_杀复式.Text = "【杀复式】";
            //
            // 按钮_复式万位_形态选中
            //
            this.按钮_复式万位_形态选中.BackColor = System.Drawing.Color.Transparent;
            this.按钮_复式万位_形态选中.ForeColor = System.Drawing.Color.Black;
            this.按钮_复式万位_形态选中.Location = new System.Drawing.Point(346, 20);
        }
    }
}
