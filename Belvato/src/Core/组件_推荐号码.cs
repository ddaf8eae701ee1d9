/*
 * Shows recommended numbers in the read-only text box, a count in 标签_号码注数_内容 and an optional hint,
 * and copies the text box contents to the clipboard. The 推荐号码 overloads and 号码注数 return this so
 * that calls can be chained. Only the list overload, the two-argument overload, 号码注数 and 清空推荐
 * change the count label.
 */
using Belvato.Alone;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Belvato.Core
{
    public partial class 组件_推荐号码 : UserControl
    {
        //--------------------------------------------------------------

        public 组件_推荐号码()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The count shown is the list's Count, so three entries give "3 注"; the text comes from
        /// 转为文本 called with a single space.
        /// </summary>
        public 组件_推荐号码 推荐号码(List<string> 号码集合)
        {
            //                          推荐号码
            编辑框_推荐号码.Text = 号码集合.转为文本(" ");
            //                          推荐注数
            标签_号码注数_内容.Text = string.Format("{0} 注", 号码集合.Count);

            return this;
        }
        /// <summary>
        /// Leaves 标签_号码注数_内容 unchanged, so a count from an earlier call can remain beside new text.
        /// </summary>
        public 组件_推荐号码 推荐号码(string 号码文本)
        {
            编辑框_推荐号码.Text = 号码文本;

            return this;
        }
        public 组件_推荐号码 推荐号码(string 号码文本, int 号码注数)
        {
            编辑框_推荐号码.Text = 号码文本;
            标签_号码注数_内容.Text = string.Format("{0} 注", 号码注数);

            return this;
        }

        public 组件_推荐号码 号码注数(int 号码注数)
        {
            标签_号码注数_内容.Text = string.Format("{0} 注", 号码注数);

            return this;
        }

        /// <summary>
        /// 清空推荐的号码
        /// </summary>
        public void 清空推荐()
        {
            编辑框_推荐号码.Text = string.Empty;
            // Restores the designer's placeholder text.
            标签_号码注数_内容.Text = "------ 注";
        }

        /// <summary>
        /// 复制推荐的号码
        /// </summary>
        public void 复制号码()
        {
            try
            {
                // Trim makes whitespace-only text take the Clear branch.
                string 号码文本 = 编辑框_推荐号码.Text.Trim();

                if (号码文本 == string.Empty)
                {
                    System.Windows.Forms.Clipboard.Clear(); //清空剪切板
                }
                else
                {
                    System.Windows.Forms.Clipboard.SetText(号码文本); //将文本写入剪切板
                }
            }
            catch (Exception ex)
            {
                // Clipboard failures are reported in a message box with the full exception text
                // and are not rethrown.
                MessageBox.Show(ex.ToString(), "复制失败");
            }
        }

        private void 按钮_复制号码_Click(object sender, EventArgs e)
        {
            复制号码();
        }

        //--------------------------------------------------------------

        public string 提示信息
        {
            set
            {
                // An empty string hides the label and leaves its old Text in place.
                if (value == string.Empty)
                {
                    标签_提示信息.Visible = false;
                }
                else
                {
                    标签_提示信息.Visible = true;
                    标签_提示信息.Text = value;
                }
            }
        }
    }
}
