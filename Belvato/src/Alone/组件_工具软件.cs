using Belvato.Common;
using Belvato.Core.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belvato.Alone
{
    [ToolboxItem(false)]
    public partial class 组件_工具软件 : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public 组件_工具软件()
        {
            this.InitializeComponent();
            this.生成到面板();
        }

        private void 生成到面板()
        {
            void 生成窗口按钮(string 标题名称,Type 窗口类型)
            {
                var 按钮 = 组件_浮动导航.生成标签(标题名称, () => 
                { 
                    var 窗口 = Activator.CreateInstance(窗口类型) as Form;
                    窗口.Icon = 界面.主窗图标;
                    窗口.StartPosition = FormStartPosition.CenterScreen;
                    窗口.Show();
                }, 12f);
                this.面板_导航_骑士.添加控件(按钮);
            }

            // 生成骑士软件各类面板
            if (Program.SSType == 彩种父类.时时彩) {
                生成窗口按钮("SSC 二星缩水", typeof(窗口_二星缩水_SSC));
                生成窗口按钮("SSC 三星缩水", typeof(窗口_三星缩水_SSC));
                生成窗口按钮("SSC 四星缩水", typeof(窗口_四星缩水_SSC));
                生成窗口按钮("SSC 五星缩水", typeof(窗口_五星缩水_SSC));
            }
            if (Program.SSType == 彩种父类.PK10)
            {
                生成窗口按钮("PK10 二星缩水", typeof(窗口_二星缩水_PK10));
                生成窗口按钮("PK10 三星缩水", typeof(窗口_三星缩水_PK10));
                生成窗口按钮("PK10 四星缩水", typeof(窗口_四星缩水_PK10));
                生成窗口按钮("PK10 五星缩水", typeof(窗口_五星缩水_PK10));
            }
            if (Program.SSType == 彩种父类.十一选五)
            {
                生成窗口按钮("11X5 二星缩水", typeof(窗口_二星缩水_11X5));
                生成窗口按钮("11X5 三星缩水", typeof(窗口_三星缩水_11X5));
                生成窗口按钮("11X5 四星缩水", typeof(窗口_四星缩水_11X5));
                生成窗口按钮("11X5 五星缩水", typeof(窗口_五星缩水_11X5));
            }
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
            this.面板_选择 = new System.Windows.Forms.Panel();
            this.面板_导航_其他 = new Belvato.Alone.组件_浮动导航();
            this.面板_导航_网址 = new Belvato.Alone.组件_浮动导航();
            this.面板_导航_常用 = new Belvato.Alone.组件_浮动导航();
            this.面板_导航_骑士 = new Belvato.Alone.组件_浮动导航();
            this.面板_选择.SuspendLayout();
            this.SuspendLayout();
            // 
            // 面板_选择
            // 
            this.面板_选择.Controls.Add(this.面板_导航_其他);
            this.面板_选择.Controls.Add(this.面板_导航_网址);
            this.面板_选择.Controls.Add(this.面板_导航_常用);
            this.面板_选择.Controls.Add(this.面板_导航_骑士);
            this.面板_选择.Dock = System.Windows.Forms.DockStyle.Fill;
            this.面板_选择.Location = new System.Drawing.Point(0, 0);
            this.面板_选择.Name = "面板_选择";
            this.面板_选择.Size = new System.Drawing.Size(575, 301);
            this.面板_选择.TabIndex = 2;
            // 
            // 面板_导航_其他
            // 
            this.面板_导航_其他.AutoScroll = true;
            this.面板_导航_其他.Dock = System.Windows.Forms.DockStyle.Top;
            this.面板_导航_其他.Location = new System.Drawing.Point(0, 180);
            this.面板_导航_其他.Name = "面板_导航_其他";
            this.面板_导航_其他.Size = new System.Drawing.Size(575, 60);
            this.面板_导航_其他.TabIndex = 7;
            // 
            // 面板_导航_网址
            // 
            this.面板_导航_网址.AutoScroll = true;
            this.面板_导航_网址.Dock = System.Windows.Forms.DockStyle.Top;
            this.面板_导航_网址.Location = new System.Drawing.Point(0, 120);
            this.面板_导航_网址.Name = "面板_导航_网址";
            this.面板_导航_网址.Size = new System.Drawing.Size(575, 60);
            this.面板_导航_网址.TabIndex = 6;
            // 
            // 面板_导航_常用
            // 
            this.面板_导航_常用.AutoScroll = true;
            this.面板_导航_常用.Dock = System.Windows.Forms.DockStyle.Top;
            this.面板_导航_常用.Location = new System.Drawing.Point(0, 60);
            this.面板_导航_常用.Name = "面板_导航_常用";
            this.面板_导航_常用.Size = new System.Drawing.Size(575, 60);
            this.面板_导航_常用.TabIndex = 5;
            // 
            // 面板_导航_骑士
            // 
            this.面板_导航_骑士.AutoScroll = true;
            this.面板_导航_骑士.Dock = System.Windows.Forms.DockStyle.Top;
            this.面板_导航_骑士.Location = new System.Drawing.Point(0, 0);
            this.面板_导航_骑士.Name = "面板_导航_骑士";
            this.面板_导航_骑士.Size = new System.Drawing.Size(575, 60);
            this.面板_导航_骑士.TabIndex = 4;
            // 
            // _Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.面板_选择);
            this.Name = "组件_工具软件";
            this.Size = new System.Drawing.Size(575, 301);
            this.面板_选择.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel 面板_选择;
        private 组件_浮动导航 面板_导航_骑士;
        private 组件_浮动导航 面板_导航_其他;
        private 组件_浮动导航 面板_导航_网址;
        private 组件_浮动导航 面板_导航_常用;
    }
}
