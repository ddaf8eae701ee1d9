/*
 * Collects the conditions selected on this form, hands them one group after another to the 缩水操作
 * object, then shows and returns the text it outputs. The main handler first reads the base and
 * junk number text through 界面.同步更新 and passes it to 缩水操作.初始化值 before any condition. It then passes
 * the 胆码 rows, the five positions, and the shared sum, tail, span, range, size, parity, prime,
 * 0-1-2 route and run conditions. It ends with 容错处理 and 输出号码. Selection state is read only through
 * 按钮换色.选中状态, and the clearing handlers reset it with 按钮换色.取消选中.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Belvato.Core;
using Belvato.Core.Base;

namespace Belvato.Alone
{
    public partial class 窗口_五星缩水_PK10 : Form
    {
        /// <summary>
        /// Runs one full pass and returns the output of 缩水操作. In the visible order, 初始化值 is called
        /// before any condition, and 容错处理 and 输出号码 come only after all of them. The result goes to
        /// the result component through 异步更新, so the return does not wait for that write.
        /// </summary>
        private string 按钮_缩水_被点击()
        {
            // Both locals must be initialized before the lambda captures them, because C# requires
            // definite assignment; they carry the values read inside 同步更新 back out.
            string 大底号码 = string.Empty;
            string 垃圾号码 = string.Empty;

            // Clears the result box and reads the two text values in one synchronous block; the
            // captured strings are used only after it returns.
            界面.同步更新(() =>
            {
                this.编辑框_缩水结果.Text = string.Empty;

                大底号码 = this.组件_缩水控制.大底号码;
                垃圾号码 = this.组件_缩水控制.垃圾号码;
            });

            缩水操作.初始化值(
                this.组件_缩水控制.缓存标记,
                大底号码,
                垃圾号码);

            // 胆码

            string 临时号码 = string.Empty;
            string 临时次数 = string.Empty;
            // Capacity 6 matches the six 胆码 rows. A row adds to both lists or to neither, so index
            // i in each list belongs to the same row.
            List<string> 缩水的必须号码列表 = new List<string>(6);
            List<string> 缩水的出现次数列表 = new List<string>(6);

            临时号码 = this.组件_胆码行一.组合号码;
            if (临时号码 != string.Empty)
            {
                缩水的必须号码列表.Add(临时号码);

                临时次数 = string.Empty;
                // Each checked count button appends its digit in ascending order, for example 出现一次
                // and 出现三次 checked give "13".
                if (按钮换色.选中状态(this.按钮_胆码行一_出现零次))
                {
                    临时次数 += "0";
                }
                if (按钮换色.选中状态(this.按钮_胆码行一_出现一次))
                {
                    临时次数 += "1";
                }
                if (按钮换色.选中状态(this.按钮_胆码行一_出现二次))
                {
                    临时次数 += "2";
                }
                if (按钮换色.选中状态(this.按钮_胆码行一_出现三次))
                {
                    临时次数 += "3";
                }
                if (按钮换色.选中状态(this.按钮_胆码行一_出现四次))
                {
                    临时次数 += "4";
                }
                if (按钮换色.选中状态(this.按钮_胆码行一_出现五次))
                {
                    临时次数 += "5";
                }

                // With no count button checked the row defaults to "12345", which leaves out 0.
                if (临时次数 == string.Empty)
                {
                    临时次数 = "12345";
                }

                缩水的出现次数列表.Add(临时次数);
            }

            临时次数 = string.Empty;
            // Rows two to six repeat row one's pattern with their own number component and count
            // buttons; a row whose 组合号码 is empty is skipped entirely.
            临时号码 = this.组件_胆码行二.组合号码;
            if (临时号码 != string.Empty)
            {
                缩水的必须号码列表.Add(临时号码);

                临时次数 = string.Empty;
                if (按钮换色.选中状态(this.按钮_胆码行二_出现零次))
                {
                    临时次数 += "0";
                }
                if (按钮换色.选中状态(this.按钮_胆码行二_出现一次))
                {
                    临时次数 += "1";
                }
                if (按钮换色.选中状态(this.按钮_胆码行二_出现二次))
                {
                    临时次数 += "2";
                }
                if (按钮换色.选中状态(this.按钮_胆码行二_出现三次))
                {
                    临时次数 += "3";
                }
                if (按钮换色.选中状态(this.按钮_胆码行二_出现四次))
                {
                    临时次数 += "4";
                }
                if (按钮换色.选中状态(this.按钮_胆码行二_出现五次))
                {
                    临时次数 += "5";
                }

                if (临时次数 == string.Empty)
                {
                    临时次数 = "12345";
                }

                缩水的出现次数列表.Add(临时次数);
            }

            临时号码 = this.组件_胆码行三.组合号码;
            if (临时号码 != string.Empty)
            {
                缩水的必须号码列表.Add(临时号码);

                临时次数 = string.Empty;
                if (按钮换色.选中状态(this.按钮_胆码行三_出现零次))
                {
                    临时次数 += "0";
                }
                if (按钮换色.选中状态(this.按钮_胆码行三_出现一次))
                {
                    临时次数 += "1";
                }
                if (按钮换色.选中状态(this.按钮_胆码行三_出现二次))
                {
                    临时次数 += "2";
                }
                if (按钮换色.选中状态(this.按钮_胆码行三_出现三次))
                {
                    临时次数 += "3";
                }
                if (按钮换色.选中状态(this.按钮_胆码行三_出现四次))
                {
                    临时次数 += "4";
                }
                if (按钮换色.选中状态(this.按钮_胆码行三_出现五次))
                {
                    临时次数 += "5";
                }

                if (临时次数 == string.Empty)
                {
                    临时次数 = "12345";
                }

                缩水的出现次数列表.Add(临时次数);
            }

            临时号码 = this.组件_胆码行四.组合号码;
            if (临时号码 != string.Empty)
            {
                缩水的必须号码列表.Add(临时号码);

                临时次数 = string.Empty;
                if (按钮换色.选中状态(this.按钮_胆码行四_出现零次))
                {
                    临时次数 += "0";
                }
                if (按钮换色.选中状态(this.按钮_胆码行四_出现一次))
                {
                    临时次数 += "1";
                }
                if (按钮换色.选中状态(this.按钮_胆码行四_出现二次))
                {
                    临时次数 += "2";
                }
                if (按钮换色.选中状态(this.按钮_胆码行四_出现三次))
                {
                    临时次数 += "3";
                }
                if (按钮换色.选中状态(this.按钮_胆码行四_出现四次))
                {
                    临时次数 += "4";
                }
                if (按钮换色.选中状态(this.按钮_胆码行四_出现五次))
                {
                    临时次数 += "5";
                }

                if (临时次数 == string.Empty)
                {
                    临时次数 = "12345";
                }

                缩水的出现次数列表.Add(临时次数);
            }

            临时号码 = this.组件_胆码行五.组合号码;
            if (临时号码 != string.Empty)
            {
                缩水的必须号码列表.Add(临时号码);

                临时次数 = string.Empty;
                if (按钮换色.选中状态(this.按钮_胆码行五_出现零次))
                {
                    临时次数 += "0";
                }
                if (按钮换色.选中状态(this.按钮_胆码行五_出现一次))
                {
                    临时次数 += "1";
                }
                if (按钮换色.选中状态(this.按钮_胆码行五_出现二次))
                {
                    临时次数 += "2";
                }
                if (按钮换色.选中状态(this.按钮_胆码行五_出现三次))
                {
                    临时次数 += "3";
                }
                if (按钮换色.选中状态(this.按钮_胆码行五_出现四次))
                {
                    临时次数 += "4";
                }
                if (按钮换色.选中状态(this.按钮_胆码行五_出现五次))
                {
                    临时次数 += "5";
                }

                if (临时次数 == string.Empty)
                {
                    临时次数 = "12345";
                }

                缩水的出现次数列表.Add(临时次数);
            }

            临时号码 = this.组件_胆码行六.组合号码;
            if (临时号码 != string.Empty)
            {
                缩水的必须号码列表.Add(临时号码);

                临时次数 = string.Empty;
                if (按钮换色.选中状态(this.按钮_胆码行六_出现零次))
                {
                    临时次数 += "0";
                }
                if (按钮换色.选中状态(this.按钮_胆码行六_出现一次))
                {
                    临时次数 += "1";
                }
                if (按钮换色.选中状态(this.按钮_胆码行六_出现二次))
                {
                    临时次数 += "2";
                }
                if (按钮换色.选中状态(this.按钮_胆码行六_出现三次))
                {
                    临时次数 += "3";
                }
                if (按钮换色.选中状态(this.按钮_胆码行六_出现四次))
                {
                    临时次数 += "4";
                }
                if (按钮换色.选中状态(this.按钮_胆码行六_出现五次))
                {
                    临时次数 += "5";
                }

                if (临时次数 == string.Empty)
                {
                    临时次数 = "12345";
                }

                缩水的出现次数列表.Add(临时次数);
            }

            // Because empty rows are skipped, the lists hold 0 to 6 entries. The tolerance range
            // for this call comes from the 胆码 tolerance component, not from the overall one.
            this.缩水操作.留胆码(
                缩水的必须号码列表,
                缩水的出现次数列表,
                this.组件_容错_胆码.最少容错,
                this.组件_容错_胆码.最多容错);

            // The five position selections are passed in rank order, first to fifth, so the array
            // index stands for the rank; a position with nothing selected is still passed as its
            // empty string.
            this.缩水操作.杀定位(new string[] {
                this.组件_定位_第一名.组合号码,
                this.组件_定位_第二名.组合号码,
                this.组件_定位_第三名.组合号码,
                this.组件_定位_第四名.组合号码,
                this.组件_定位_第五名.组合号码,
                },
                this.组件_容错_定位.最少容错,
                this.组件_容错_定位.最多容错);

            #region 公共杀号

            List<Button> 和值按钮列表 = this.和值按钮_按钮数组();
            List<int> 杀掉的和值列表 = new List<int>(和值按钮列表.Count);
            for (int i = 0; i < 和值按钮列表.Count; i++)
            {
                if (按钮换色.选中状态(和值按钮列表[i]))
                {
                    // The sum value is parsed from the button caption, so every sum button's Text
                    // must be an integer, or int.Parse throws FormatException.
                    杀掉的和值列表.Add(int.Parse(和值按钮列表[i].Text));
                }
            }
            this.缩水操作.杀和值(杀掉的和值列表);

            this.缩水操作.杀和尾(this.组件_和尾.组合号码);

            List<Button> 跨度按钮列表 = this.跨度按钮_按钮数组();
            List<int> 杀掉的跨度列表 = new List<int>(跨度按钮列表.Count);
            for (int i = 0; i < 跨度按钮列表.Count; i++)
            {
                if (按钮换色.选中状态(跨度按钮列表[i]))
                {
                    // Same caption parsing as the sum buttons; an empty selection passes an empty
                    // list.
                    杀掉的跨度列表.Add(int.Parse(跨度按钮列表[i].Text));
                }
            }
            this.缩水操作.杀跨度(杀掉的跨度列表);

            string 最大号码 = string.Empty;
            string 最小号码 = string.Empty;
            List<Button> 按钮列表 = this.大小号按钮_最大号_按钮数组();
            for (int i = 0; i < 按钮列表.Count; i++)
            {
                if (按钮换色.选中状态(按钮列表[i]))
                {
                    // Captions of checked buttons are concatenated in button order with no
                    // separator, for example captions 7 and 9 checked give "79".
                    最大号码 += 按钮列表[i].Text;
                }
            }

            按钮列表 = this.大小号按钮_最小号_按钮数组();
            for (int i = 0; i < 按钮列表.Count; i++)
            {
                if (按钮换色.选中状态(按钮列表[i]))
                {
                    最小号码 += 按钮列表[i].Text;
                }
            }

            // The minimum string is passed first even though it is collected second.
            this.缩水操作.留范围(最小号码, 最大号码);

            string 保留个数 = string.Empty;
            按钮列表 = this.大小按钮_按钮数组();
            List<string> 杀掉的大小数组 = new List<string>(按钮列表.Count);
            for (int i = 0; i < 按钮列表.Count; i++)
            {
                if (按钮换色.选中状态(按钮列表[i]))
                {
                    // For the size group the checked captions themselves are collected as separate
                    // list entries.
                    杀掉的大小数组.Add(按钮列表[i].Text);
                }
            }

            按钮列表 = this.保留大号按钮_按钮数组();
            for (int i = 0; i < 按钮列表.Count; i++)
            {
                if (按钮换色.选中状态(按钮列表[i]))
                {
                    // In the 保留 groups the button's index i is appended, not its caption, so
                    // button order defines the meaning; checking the first and third buttons gives
                    // "02".
                    保留个数 += i.ToString();
                }
            }
            // With nothing checked all six indices, "012345", are passed.
            if (保留个数 == string.Empty)
            {
                保留个数 = "012345";
            }
            this.缩水操作.杀大小(杀掉的大小数组, 保留个数);

            保留个数 = string.Empty;
            // Parity and then prime repeat the size pattern: checked captions form the list, 保留
            // indices form the string, and an empty string falls back to "012345". 保留个数 is reset
            // before each group so indices do not carry over.
            按钮列表 = this.奇偶按钮_按钮数组();
            List<string> 杀掉的奇偶列表 = new List<string>(按钮列表.Count);
            for (int i = 0; i < 按钮列表.Count; i++)
            {
                if (按钮换色.选中状态(按钮列表[i]))
                {
                    杀掉的奇偶列表.Add(按钮列表[i].Text);
                }
            }

            按钮列表 = this.保留奇号按钮_按钮数组();
            for (int i = 0; i < 按钮列表.Count; i++)
            {
                if (按钮换色.选中状态(按钮列表[i]))
                {
                    保留个数 += i.ToString();
                }
            }
            if (保留个数 == string.Empty)
            {
                保留个数 = "012345";
            }
            this.缩水操作.杀奇偶(杀掉的奇偶列表, 保留个数);

            保留个数 = string.Empty;
            按钮列表 = this.质合按钮_按钮数组();
            List<string> 杀掉的质合列表 = new List<string>(按钮列表.Count);
            for (int i = 0; i < 按钮列表.Count; i++)
            {
                if (按钮换色.选中状态(按钮列表[i]))
                {
                    杀掉的质合列表.Add(按钮列表[i].Text);
                }
            }

            按钮列表 = this.保留质号按钮_按钮数组();
            for (int i = 0; i < 按钮列表.Count; i++)
            {
                if (按钮换色.选中状态(按钮列表[i]))
                {
                    保留个数 += i.ToString();
                }
            }
            if (保留个数 == string.Empty)
            {
                保留个数 = "012345";
            }
            this.缩水操作.杀质合(杀掉的质合列表, 保留个数);

            // The text is split by 空格分割, and duplicate entries are removed with Distinct before
            // passing on, so repeating an entry has no effect; first-occurrence order is kept.
            List<string> 零一二路 = new List<string>(this.编辑框_零一二.Text.空格分割());
            缩水操作.零一二路(零一二路.Distinct().ToList());

            // Each checked run button adds one call, and unchecked ones add nothing; the five
            // checks are independent.
            if (按钮换色.选中状态(this.按钮_排除_不连))
            {
                this.缩水操作.杀不连();
            }

            if (按钮换色.选中状态(this.按钮_排除_二连))
            {
                this.缩水操作.杀二连();
            }

            if (按钮换色.选中状态(this.按钮_排除_三连))
            {
                this.缩水操作.杀三连();
            }

            if (按钮换色.选中状态(this.按钮_排除_四连))
            {
                this.缩水操作.杀四连();
            }

            if (按钮换色.选中状态(this.按钮_排除_五连))
            {
                this.缩水操作.杀五连();
            }

            #endregion

            // 容错处理 receives the overall tolerance range from the control, and its return value is
            // handed straight to 注数.
            this.组件_缩水控制.注数(
                缩水操作.容错处理(
                    this.组件_缩水控制.最少容错,
                    this.组件_缩水控制.最多容错));

            // The output is stored in a local so the asynchronous write and the return value use
            // the same string.
            string 缩水结果 = this.缩水操作.输出号码();
            界面.异步更新(() => 组件_缩水结果.自动写出(缩水结果));
            return 缩水结果;
        }

        /// <summary>
        /// Resets the form's condition selections. Groups with a 全选清空 component are cleared through
        /// it. Button groups are wrapped in a new 按钮换色 and passed to 取消选中. The 0-1-2 text box is
        /// emptied directly. The base and junk text in 组件_缩水控制 is not touched here.
        /// </summary>
        private void 按钮_清空条件_被点击()
        {
            this.组件_胆码行一_全选清空.清空();
            this.组件_胆码行二_全选清空.清空();
            this.组件_胆码行三_全选清空.清空();
            this.组件_胆码行四_全选清空.清空();
            this.组件_胆码行五_全选清空.清空();
            this.组件_胆码行六_全选清空.清空();

            this.组件_定位_第一名_全选清空.清空();
            this.组件_定位_第二名_全选清空.清空();
            this.组件_定位_第三名_全选清空.清空();
            this.组件_定位_第四名_全选清空.清空();
            this.组件_定位_第五名_全选清空.清空();

            this.组件_和尾_全选清空.清空();

            this.组件_跨度_全选清空.清空();

            this.组件_最大号_全选清空.清空();
            this.组件_最小号_全选清空.清空();

            new 按钮换色(和值按钮_按钮数组()).取消选中();
            new 按钮换色(排除按钮_按钮数组()).取消选中();

            new 按钮换色(大小按钮_按钮数组()).取消选中();
            new 按钮换色(保留大号按钮_按钮数组()).取消选中();

            new 按钮换色(奇偶按钮_按钮数组()).取消选中();
            new 按钮换色(保留奇号按钮_按钮数组()).取消选中();

            new 按钮换色(质合按钮_按钮数组()).取消选中();
            new 按钮换色(保留质号按钮_按钮数组()).取消选中();

            new 按钮换色(零一二路_按钮数组()).取消选中();
            this.编辑框_零一二.Text = string.Empty;
        }

        private void 按钮_清空_杀特殊_Click(object sender, EventArgs e)
        {
            // Capacity 5 matches the five run buttons added below; only these are unchecked, and
            // all other conditions keep their state.
            按钮换色 排除按钮组 = new 按钮换色(5);
            排除按钮组.添加按钮(this.按钮_排除_不连);
            排除按钮组.添加按钮(this.按钮_排除_二连);
            排除按钮组.添加按钮(this.按钮_排除_三连);
            排除按钮组.添加按钮(this.按钮_排除_四连);
            排除按钮组.添加按钮(this.按钮_排除_五连);
            排除按钮组.取消选中();
        }

        /// <summary>
        /// Unchecks only the three 保留 count groups. The size, parity and prime buttons keep their
        /// state, and with nothing checked here the main handler falls back to "012345" for each.
        /// </summary>
        private void 按钮_清空_杀形态_Click(object sender, EventArgs e)
        {
            new 按钮换色(保留大号按钮_按钮数组()).取消选中();
            new 按钮换色(保留奇号按钮_按钮数组()).取消选中();
            new 按钮换色(保留质号按钮_按钮数组()).取消选中();
        }

        /// <summary>
        /// Disposes the components container only when called with disposing true and the container
        /// exists, then lets the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
