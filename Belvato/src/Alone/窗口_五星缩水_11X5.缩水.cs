/*
 * Reads every filter condition set on the form, passes each one in turn to 缩水操作, then has it apply
 * the overall tolerance and produce the remaining numbers. The big-base and junk numbers are read
 * inside a synchronous UI update, and 初始化值 is called with them before any filter call. Each later
 * call adds one filter, built from selected buttons, combination components or the 零一二 text box.
 * The result is written to the output component through an asynchronous UI update and is also
 * returned. The other handlers clear selections: one clears every condition, and two clear only a
 * subset.
 */
using Belvato.Core;
using Belvato.Core.Base;
using Belvato.Short;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Belvato.Alone
{
    public partial class 窗口_五星缩水_11X5 : Form
    {
        /// <summary>
        /// Runs one full filtering pass from the current form state and returns the output text
        /// from 缩水操作.输出号码. Filter calls go in a fixed order: 胆码, positions, sums, sum tails, spans,
        /// ranges and size, odd/even, prime/composite, 零一二, consecutive runs, and finally the
        /// overall tolerance.
        /// </summary>
        private string 按钮_缩水_被点击()
        {
            // Declared outside the lambda so the values assigned inside the UI update can still be
            // used after it returns.
            string 大底号码 = string.Empty;
            string 垃圾号码 = string.Empty;

            // These values are needed by 初始化值 on the next statement, so they are read through the
            // synchronous update rather than the asynchronous one used at the end.
            Core.Base.界面.同步更新(() =>
            {
                编辑框_缩水结果.Text = string.Empty;

                大底号码 = this.组件_缩水控制.大底号码;
                垃圾号码 = this.组件_缩水控制.垃圾号码;
            });

            缩水操作.初始化值(this.组件_缩水控制.缓存标记, 大底号码, 垃圾号码);

            string 行号码 = string.Empty;
            string 行定义 = string.Empty;
            // The two lists are parallel: index n holds one non-empty row's numbers and that row's
            // allowed-occurrence definition. The capacity of 6 matches the six rows.
            List<string> 胆码号码组s = new List<string>(6);
            List<string> 胆码定义s = new List<string>(6);

            #region 胆码获取

            行号码 = 组件_胆码行一.组合号码;
            // A row with no numbers is skipped completely, so neither list gets an entry and the
            // indices stay aligned.
            if (行号码 != string.Empty)
            {
                胆码号码组s.Add(行号码);

                行定义 = string.Empty;
                // The definition is built from the selected occurrence buttons as ascending digits
                // 0 to 5. For example, selecting 出现一次 and 出现三次 gives "13".
                if (按钮换色.选中状态(按钮_胆码行一_出现零次)) { 行定义 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现一次)) { 行定义 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现二次)) { 行定义 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现三次)) { 行定义 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现四次)) { 行定义 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现五次)) { 行定义 += "5"; }

                // If no occurrence button is selected, the default is "12345": counts 1 to 5 are
                // allowed, but 0 is not.
                if (行定义 == string.Empty) { 行定义 = "12345"; }
                胆码定义s.Add(行定义);
            }

            行定义 = string.Empty;
            行号码 = 组件_胆码行二.组合号码;
            if (行号码 != string.Empty)
            {
                胆码号码组s.Add(行号码);

                行定义 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行二_出现零次)) { 行定义 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现一次)) { 行定义 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现二次)) { 行定义 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现三次)) { 行定义 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现四次)) { 行定义 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现五次)) { 行定义 += "5"; }
                if (行定义 == string.Empty) { 行定义 = "12345"; }
                胆码定义s.Add(行定义);
            }

            行号码 = 组件_胆码行三.组合号码;
            if (行号码 != string.Empty)
            {
                胆码号码组s.Add(行号码);

                行定义 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行三_出现零次)) { 行定义 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现一次)) { 行定义 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现二次)) { 行定义 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现三次)) { 行定义 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现四次)) { 行定义 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现五次)) { 行定义 += "5"; }
                if (行定义 == string.Empty) { 行定义 = "12345"; }
                胆码定义s.Add(行定义);
            }

            行号码 = 组件_胆码行四.组合号码;
            if (行号码 != string.Empty)
            {
                胆码号码组s.Add(行号码);

                行定义 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行四_出现零次)) { 行定义 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现一次)) { 行定义 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现二次)) { 行定义 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现三次)) { 行定义 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现四次)) { 行定义 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现五次)) { 行定义 += "5"; }
                if (行定义 == string.Empty) { 行定义 = "12345"; }
                胆码定义s.Add(行定义);
            }

            行号码 = 组件_胆码行五.组合号码;
            if (行号码 != string.Empty)
            {
                胆码号码组s.Add(行号码);

                行定义 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行五_出现零次)) { 行定义 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行五_出现一次)) { 行定义 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行五_出现二次)) { 行定义 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行五_出现三次)) { 行定义 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行五_出现四次)) { 行定义 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行五_出现五次)) { 行定义 += "5"; }
                if (行定义 == string.Empty) { 行定义 = "12345"; }
                胆码定义s.Add(行定义);
            }

            行号码 = 组件_胆码行六.组合号码;
            if (行号码 != string.Empty)
            {
                胆码号码组s.Add(行号码);

                行定义 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行六_出现零次)) { 行定义 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行六_出现一次)) { 行定义 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行六_出现二次)) { 行定义 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行六_出现三次)) { 行定义 += "3"; }
                if (按钮换色.选中状态(按钮_胆码行六_出现四次)) { 行定义 += "4"; }
                if (按钮换色.选中状态(按钮_胆码行六_出现五次)) { 行定义 += "5"; }
                if (行定义 == string.Empty) { 行定义 = "12345"; }
                胆码定义s.Add(行定义);
            }

            // The 胆码 filter takes both parallel lists together with its own minimum and maximum
            // tolerance.
            缩水操作.留胆码(胆码号码组s, 胆码定义s, this.组件_容错_胆码.最少容错, this.组件_容错_胆码.最多容错);


            #endregion

            #region 定位获取

            // Unlike the 胆码 rows, empty positions stay in the array, so index 0 to 4 always refers
            // to the first to fifth position.
            string[] 定位号码组 = new string[5] { 组件_定位_第一位.组合号码, 组件_定位_第二位.组合号码,
                                                   组件_定位_第三位.组合号码, 组件_定位_第四位.组合号码, 组件_定位_第五位.组合号码, };

            缩水操作.杀定位(定位号码组, this.组件_容错_定位.最少容错, this.组件_容错_定位.最多容错);

            #endregion

            #region 杀和值
            List<Button> 按钮组 = 和值按钮_按钮数组();

            List<int> 和值s = new List<int>(按钮组.Count);
            for (int i = 0; i < 按钮组.Count; i++)
            {
                if (按钮换色.选中状态(按钮组[i]))
                {
                    // Sum values come from the button captions, so each caption must be integer
                    // text, or int.Parse throws a FormatException.
                    和值s.Add(int.Parse(按钮组[i].Text));
                }
            }
            缩水操作.杀和值(和值s);
            #endregion

            #region 杀和尾
            // The sum-tail component's combined number string is passed through as-is, with no
            // parsing.
            缩水操作.杀和尾(组件_和尾.组合号码);

            #endregion

            #region 杀跨度
            按钮组 = 跨度按钮_按钮数组();

            List<int> 跨度s = new List<int>(按钮组.Count);
            for (int i = 0; i < 按钮组.Count; i++)
            {
                if (按钮换色.选中状态(按钮组[i]))
                {
                    跨度s.Add(int.Parse(按钮组[i].Text));
                }
            }
            缩水操作.杀跨度(跨度s);
            #endregion

            #region 大中小
            // Both strings are built by joining the captions of the selected buttons in button
            // order. No selection leaves them empty.
            string 最大号码组 = string.Empty;
            string 最小号码组 = string.Empty;

            按钮组 = 大小号按钮_最大号_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                if (按钮换色.选中状态(按钮组[i]))
                {
                    最大号码组 += 按钮组[i].Text; ;
                }
            }

            按钮组 = 大小号按钮_最小号_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                if (按钮换色.选中状态(按钮组[i]))
                {
                    最小号码组 += 按钮组[i].Text;
                }
            }
            // The minimum string is passed first and the maximum string second.
            缩水操作.留范围(最小号码组, 最大号码组);

            string 定义 = string.Empty;
            按钮组 = 大小按钮_按钮数组();
            List<string> 大小 = new List<string>(按钮组.Count);
            for (int i = 0; i < 按钮组.Count; i++)
            {
                if (按钮换色.选中状态(按钮组[i]))
                {
                    大小.Add(按钮组[i].Text);
                }
            }

            按钮组 = 保留大号按钮_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                if (按钮换色.选中状态(按钮组[i]))
                {
                    // The keep-definition records the button index, not its caption. For example,
                    // selecting the first and third buttons gives "02".
                    定义 += i.ToString();
                }
            }
            // With no selection the default is "012345", which covers all six indices.
            if (定义 == string.Empty) { 定义 = "012345"; }
            // The third argument is the checked state of the 小号_1_6 radio button.
            缩水操作.杀大小(大小, 定义, this.单选框_小号_1_6.Checked);
            #endregion

            #region 奇偶
            // 定义 still holds the size definition here, so it must be reset before odd/even builds
            // its own.
            定义 = string.Empty;
            按钮组 = 奇偶按钮_按钮数组();
            List<string> 奇偶 = new List<string>(按钮组.Count);
            for (int i = 0; i < 按钮组.Count; i++)
            {
                if (按钮换色.选中状态(按钮组[i]))
                {
                    奇偶.Add(按钮组[i].Text);
                }
            }

            按钮组 = 保留奇号按钮_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                if (按钮换色.选中状态(按钮组[i]))
                {
                    定义 += i.ToString();
                }
            }
            if (定义 == string.Empty) { 定义 = "012345"; }
            缩水操作.杀奇偶(奇偶, 定义);
            #endregion

            #region 质合
            定义 = string.Empty;
            按钮组 = 质合按钮_按钮数组();
            List<string> 质合 = new List<string>(按钮组.Count);
            for (int i = 0; i < 按钮组.Count; i++)
            {
                if (按钮换色.选中状态(按钮组[i]))
                {
                    质合.Add(按钮组[i].Text);
                }
            }

            按钮组 = 保留质号按钮_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                if (按钮换色.选中状态(按钮组[i]))
                {
                    定义 += i.ToString();
                }
            }
            if (定义 == string.Empty) { 定义 = "012345"; }
            缩水操作.杀质合(质合, 定义);
            #endregion

            #region 零一二点
            // The text box contents are split on spaces. Distinct then drops repeated entries and
            // keeps the first occurrence of each.
            List<string> 号码组 = new List<string>(编辑框_零一二.Text.空格分割());
            List<string> 零一二 = 号码组.Distinct().ToList();
            缩水操作.零一二路(零一二);
            #endregion

            #region 杀空二三四五连

            // Each selected exclusion button adds its own filter, and unselected buttons add
            // nothing. These are the same five buttons that 按钮_清空_杀特殊_Click clears.
            if (按钮换色.选中状态(按钮_排除_不连)) { 缩水操作.杀不连(); }
            if (按钮换色.选中状态(按钮_排除_二连)) { 缩水操作.杀二连(); }
            if (按钮换色.选中状态(按钮_排除_三连)) { 缩水操作.杀三连(); }
            if (按钮换色.选中状态(按钮_排除_四连)) { 缩水操作.杀四连(); }
            if (按钮换色.选中状态(按钮_排除_五连)) { 缩水操作.杀五连(); }

            #endregion

            // The overall tolerance is applied only after every filter above has been added. Its
            // return value is handed to the control component's 注数.
            this.组件_缩水控制.注数(缩水操作.容错处理(this.组件_缩水控制.最少容错, this.组件_缩水控制.最多容错));

            // The output is stored once, so the asynchronous write and the return value use the
            // same text.
            string 缩水结果 = 缩水操作.输出号码();

            界面.异步更新(() =>
            {
                this.组件_缩水结果.自动写出(缩水结果);
            });

            return 缩水结果;
        }

        /// <summary>
        /// Resets every condition: the 胆码 rows, the five positions, sum tail, span, max and min
        /// numbers, the colored button groups and the 零一二 text box. The 零一二路 buttons are cleared
        /// here, although the filtering pass reads only the text box for that condition.
        /// </summary>
        private void 按钮_清空条件_被点击()
        {
            this.组件_胆码行一_全选清空.清空();
            this.组件_胆码行二_全选清空.清空();
            this.组件_胆码行三_全选清空.清空();
            this.组件_胆码行四_全选清空.清空();
            this.组件_胆码行五_全选清空.清空();
            this.组件_胆码行六_全选清空.清空();

            this.组件_定位_第一位_全选清空.清空();
            this.组件_定位_第二位_全选清空.清空();
            this.组件_定位_第三位_全选清空.清空();
            this.组件_定位_第四位_全选清空.清空();
            this.组件_定位_第五位_全选清空.清空();

            this.组件_和尾_全选清空.清空();

            this.组件_跨度_全选清空.清空();

            this.组件_最大号_全选清空.清空();
            this.组件_最小号_全选清空.清空();

            // 各颜色按钮取消
            new 按钮换色(和值按钮_按钮数组()).取消选中();
            new 按钮换色(排除按钮_按钮数组()).取消选中();
            new 按钮换色(大小按钮_按钮数组()).取消选中();
            new 按钮换色(保留大号按钮_按钮数组()).取消选中();
            new 按钮换色(奇偶按钮_按钮数组()).取消选中();
            new 按钮换色(保留奇号按钮_按钮数组()).取消选中();
            new 按钮换色(质合按钮_按钮数组()).取消选中();
            new 按钮换色(保留质号按钮_按钮数组()).取消选中();
            new 按钮换色(零一二路_按钮数组()).取消选中();

            编辑框_零一二.Text = string.Empty;

        } // 按钮_清空条件_被点击

        private void 按钮_清空_杀特殊_Click(object sender, EventArgs e)
        {
            // Wraps the five exclusion buttons, with capacity 5, so that only those buttons are
            // deselected.
            按钮换色 按钮换色_清空_杀特殊 = new 按钮换色(5);
            按钮换色_清空_杀特殊.添加按钮(按钮_排除_不连);
            按钮换色_清空_杀特殊.添加按钮(按钮_排除_二连);
            按钮换色_清空_杀特殊.添加按钮(按钮_排除_三连);
            按钮换色_清空_杀特殊.添加按钮(按钮_排除_四连);
            按钮换色_清空_杀特殊.添加按钮(按钮_排除_五连);
            按钮换色_清空_杀特殊.取消选中();

        }

        private void 按钮_清空_杀形态_Click(object sender, EventArgs e)
        {
            // Only the keep-index buttons are cleared; the 大小, 奇偶 and 质合 selections stay. On the
            // next pass each keep-definition falls back to "012345".
            new 按钮换色(保留大号按钮_按钮数组()).取消选中();
            new 按钮换色(保留奇号按钮_按钮数组()).取消选中();
            new 按钮换色(保留质号按钮_按钮数组()).取消选中();

        }

        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no components, hence the check before
            // disposing.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
