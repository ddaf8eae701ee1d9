namespace Belvato.Alone
{
    partial class 窗口_四星缩水_SSC
    {
        private void 按钮_复式十位_形态选中_Click(object sender, System.EventArgs e) {
            十位数字_形态选中(按钮_复式十位_形态选中, 组件_复式十位);
        }
        private void 按钮_复式个位_形态选中_Click(object sender, System.EventArgs e) {
            十位数字_形态选中(按钮_复式个位_形态选中, 组件_复式个位);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
