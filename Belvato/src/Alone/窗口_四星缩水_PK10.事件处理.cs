/*
 * Wires the filter window's buttons to 按钮换色 and handles its actions. It registers every selectable
 * button, then reads back which buttons are selected and turns them into arguments for the shared
 * 缩水操作 object. 按钮_缩水_被点击 calls 缩水操作.初始化值 before any filter, applies the filters in a fixed
 * sequence, then takes the count and output. The private list builders return a fresh list in a
 * fixed order each call, and several steps depend on that order because a button's index becomes
 * the value passed on. The clear handlers deselect groups through short-lived 按钮换色 instances.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Belvato.Core;
using Belvato.Core.Base;

namespace Belvato.Alone
{
    /// 按钮换色

    public partial class 窗口_四星缩水_PK10 : Form
    {
        /// <summary>
        /// Registers each selectable button with 按钮换色. The 胆码 count buttons, the 最大号 and 最小号
        /// buttons and the three 保留 count groups are given 按钮换色.保留颜色, while the other groups use
        /// the one-argument overload.
        /// </summary>
        private void 按钮_鼠标左键_点击换色()
        {
            #region 行选控制按钮

            按钮换色.注册按钮(按钮_胆码行一_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行一_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行一_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行一_出现三次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行一_出现四次, 按钮换色.保留颜色);

            按钮换色.注册按钮(按钮_胆码行二_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行二_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行二_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行二_出现三次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行二_出现四次, 按钮换色.保留颜色);

            按钮换色.注册按钮(按钮_胆码行三_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行三_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行三_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行三_出现三次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行三_出现四次, 按钮换色.保留颜色);

            按钮换色.注册按钮(按钮_胆码行四_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行四_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行四_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行四_出现三次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行四_出现四次, 按钮换色.保留颜色);

            按钮换色.注册按钮(按钮_胆码行五_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行五_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行五_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行五_出现三次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行五_出现四次, 按钮换色.保留颜色);
            #endregion

            #region 数值型按钮

            // The same list builders that 按钮_缩水_被点击 uses to read selections also drive
            // registration here, so a button added to a builder is both registered and read with
            // no other edit.
            List<Button> 按钮组 = 和值按钮_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                按钮换色.注册按钮(按钮组[i]);
            }

            按钮组 = 跨度按钮_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                按钮换色.注册按钮(按钮组[i]);
            }

            按钮组 = 大小号按钮_最大号_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                按钮换色.注册按钮(按钮组[i], 按钮换色.保留颜色);
            }

            按钮组 = 大小号按钮_最小号_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                按钮换色.注册按钮(按钮组[i], 按钮换色.保留颜色);
            }

            按钮组 = 排除按钮_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                按钮换色.注册按钮(按钮组[i]);
            }
            #endregion

            #region 组合型按钮

            按钮组 = 大小按钮_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                按钮换色.注册按钮(按钮组[i]);
            }

            按钮组 = 保留大号按钮_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                按钮换色.注册按钮(按钮组[i], 按钮换色.保留颜色);
            }

            按钮组 = 奇偶按钮_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                按钮换色.注册按钮(按钮组[i]);
            }

            按钮组 = 保留奇号按钮_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                按钮换色.注册按钮(按钮组[i], 按钮换色.保留颜色);
            }

            按钮组 = 质合按钮_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                按钮换色.注册按钮(按钮组[i]);
            }

            按钮组 = 保留质号按钮_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                按钮换色.注册按钮(按钮组[i], 按钮换色.保留颜色);
            }

            按钮组 = 零一二按钮_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                按钮换色.注册按钮(按钮组[i]);
            }
            #endregion
        }

        /// <summary>
        /// 按钮 全或清_被点击
        /// </summary>
        /// <param name="所在行数">一,二,三,四,五</param>
        /// <param name="全部选中">全部选中或全部清空</param>
        private void 胆码_全或清按钮_被点击(string 所在行数, bool 全部选中)
        {
            // Collects the row's 出现一次 to 出现四次 buttons, colored with 保留颜色, so they are selected or
            // cleared together; the row's 出现零次 button is handled separately and is deselected in
            // both cases.
            按钮换色 按钮换色 = new 按钮换色(4).置背景色(按钮换色.保留颜色);
            switch (所在行数)
            {
                case "一":
                    new 按钮换色(按钮_胆码行一_出现零次).取消选中();
                    按钮换色.添加按钮(按钮_胆码行一_出现一次);
                    按钮换色.添加按钮(按钮_胆码行一_出现二次);
                    按钮换色.添加按钮(按钮_胆码行一_出现三次);
                    按钮换色.添加按钮(按钮_胆码行一_出现四次);
                    break;
                case "二":
                    new 按钮换色(按钮_胆码行二_出现零次).取消选中();
                    按钮换色.添加按钮(按钮_胆码行二_出现一次);
                    按钮换色.添加按钮(按钮_胆码行二_出现二次);
                    按钮换色.添加按钮(按钮_胆码行二_出现三次);
                    按钮换色.添加按钮(按钮_胆码行二_出现四次);
                    break;
                case "三":
                    new 按钮换色(按钮_胆码行三_出现零次).取消选中();
                    按钮换色.添加按钮(按钮_胆码行三_出现一次);
                    按钮换色.添加按钮(按钮_胆码行三_出现二次);
                    按钮换色.添加按钮(按钮_胆码行三_出现三次);
                    按钮换色.添加按钮(按钮_胆码行三_出现四次);
                    break;
                case "四":
                    new 按钮换色(按钮_胆码行四_出现零次).取消选中();
                    按钮换色.添加按钮(按钮_胆码行四_出现一次);
                    按钮换色.添加按钮(按钮_胆码行四_出现二次);
                    按钮换色.添加按钮(按钮_胆码行四_出现三次);
                    按钮换色.添加按钮(按钮_胆码行四_出现四次);
                    break;
                case "五":
                // Any value other than 一 to 四, null included, falls through to row five.
                default:
                    new 按钮换色(按钮_胆码行五_出现零次).取消选中();
                    按钮换色.添加按钮(按钮_胆码行五_出现一次);
                    按钮换色.添加按钮(按钮_胆码行五_出现二次);
                    按钮换色.添加按钮(按钮_胆码行五_出现三次);
                    按钮换色.添加按钮(按钮_胆码行五_出现四次);
                    break;
            }
            // Selecting all marks counts one to four, which is the same set as the 1234 default
            // that 按钮_缩水_被点击 uses when no count in a row is selected.
            if (全部选中)
            {
                按钮换色.设置选中();
                return;
            }
            按钮换色.取消选中();

        }

        #region 突出细节,缩减代码量

        /// <summary>
        /// 按钮_缩水_被点击 parses each selected button's Text with int.Parse, so the Text on these
        /// buttons must be a plain integer or the parse throws FormatException.
        /// </summary>
        private List<Button> 和值按钮_按钮数组() =>
            new List<Button>(25)
            {
                按钮_和值_十, 按钮_和值_十一, 按钮_和值_十二, 按钮_和值_十三, 按钮_和值_十四, 
                按钮_和值_十五, 按钮_和值_十六, 按钮_和值_十七, 按钮_和值_十八, 按钮_和值_十九, 
                按钮_和值_二十, 按钮_和值_二十一, 按钮_和值_二十二, 按钮_和值_二十三, 按钮_和值_二十四, 
                按钮_和值_二十五, 按钮_和值_二十六, 按钮_和值_二十七, 按钮_和值_二十八, 按钮_和值_二十九,
                按钮_和值_三十, 按钮_和值_三十一, 按钮_和值_三十二, 按钮_和值_三十三, 按钮_和值_三十四
            };

        /// <summary>
        /// Read the same way as the 和值 buttons: each selected Text is parsed as an integer for
        /// 缩水操作.杀跨度.
        /// </summary>
        private List<Button> 跨度按钮_按钮数组() =>
            new List<Button>(7)
            {
                按钮_跨度_三, 按钮_跨度_四, 按钮_跨度_五, 按钮_跨度_六, 按钮_跨度_七, 按钮_跨度_八, 按钮_跨度_九
            };

        /// <summary>
        /// Selected Texts are joined in list order with no separator into the 大号 string; for
        /// example, selecting the 五 and 七 buttons gives 五's Text followed by 七's.
        /// </summary>
        private List<Button> 大小号按钮_最大号_按钮数组() =>
            new List<Button>(7)
            {
                按钮_最大号_四, 按钮_最大号_五, 按钮_最大号_六, 按钮_最大号_七, 按钮_最大号_八, 按钮_最大号_九, 按钮_最大号_十
            };

        private List<Button> 大小号按钮_最小号_按钮数组() =>
            new List<Button>(7)
            {
                按钮_最小号_一, 按钮_最小号_二, 按钮_最小号_三, 按钮_最小号_四, 按钮_最小号_五, 按钮_最小号_六, 按钮_最小号_七
            };

        private List<Button> 排除按钮_按钮数组() =>
            new List<Button>(4)
            {
                按钮_排除_不连, 按钮_排除_二连, 按钮_排除_三连, 按钮_排除_四连
            };

        /// <summary>
        /// Each selected button's Text is passed to 缩水操作.杀大小 unchanged, so the Text is the pattern
        /// value the filter receives.
        /// </summary>
        private List<Button> 大小按钮_按钮数组() =>
            new List<Button>(16)
            {
                按钮_大小_大大大大, 按钮_大小_大大大小, 按钮_大小_大大小大, 按钮_大小_大大小小,
                按钮_大小_大小大大, 按钮_大小_大小大小, 按钮_大小_大小小大, 按钮_大小_大小小小,
                按钮_大小_小小小小, 按钮_大小_小小小大, 按钮_大小_小小大小, 按钮_大小_小小大大,
                按钮_大小_小大小小, 按钮_大小_小大小大, 按钮_大小_小大大小, 按钮_大小_小大大大
            };

        private List<Button> 奇偶按钮_按钮数组() =>
            new List<Button>(16)
            {
                按钮_奇偶_奇奇奇奇, 按钮_奇偶_奇奇奇偶, 按钮_奇偶_奇奇偶奇, 按钮_奇偶_奇奇偶偶,
                按钮_奇偶_奇偶奇奇, 按钮_奇偶_奇偶奇偶, 按钮_奇偶_奇偶偶奇, 按钮_奇偶_奇偶偶偶,
                按钮_奇偶_偶偶偶偶, 按钮_奇偶_偶偶偶奇, 按钮_奇偶_偶偶奇偶, 按钮_奇偶_偶偶奇奇,
                按钮_奇偶_偶奇偶偶, 按钮_奇偶_偶奇偶奇, 按钮_奇偶_偶奇奇偶, 按钮_奇偶_偶奇奇奇
            };

        private List<Button> 质合按钮_按钮数组() =>
            new List<Button>(16)
            {
                按钮_质合_质质质质, 按钮_质合_质质质合, 按钮_质合_质质合质, 按钮_质合_质质合合,
                按钮_质合_质合质质, 按钮_质合_质合质合, 按钮_质合_质合合质, 按钮_质合_质合合合,
                按钮_质合_合合合合, 按钮_质合_合合合质, 按钮_质合_合合质合, 按钮_质合_合合质质,
                按钮_质合_合质合合, 按钮_质合_合质合质, 按钮_质合_合质质合, 按钮_质合_合质质质
            };

        /// <summary>
        /// A button's position here is the count digit that gets passed on, because 按钮_缩水_被点击
        /// appends the index of each selected button. 保留零个 must therefore stay at index 0 and 保留四个
        /// at index 4.
        /// </summary>
        private List<Button> 保留大号按钮_按钮数组() =>
            new List<Button>(4)
            {
                按钮_大小_保留零个, 按钮_大小_保留一个, 按钮_大小_保留二个, 按钮_大小_保留三个, 按钮_大小_保留四个
            };

        /// <summary>
        /// Follows the same index-as-count rule as 保留大号按钮_按钮数组.
        /// </summary>
        private List<Button> 保留奇号按钮_按钮数组() =>
            new List<Button>(4)
            {
                按钮_奇偶_保留零个, 按钮_奇偶_保留一个, 按钮_奇偶_保留二个, 按钮_奇偶_保留三个, 按钮_奇偶_保留四个
            };

        /// <summary>
        /// Follows the same index-as-count rule as 保留大号按钮_按钮数组.
        /// </summary>
        private List<Button> 保留质号按钮_按钮数组() =>
            new List<Button>(4)
            {
                按钮_质合_保留零个, 按钮_质合_保留一个, 按钮_质合_保留二个, 按钮_质合_保留三个, 按钮_质合_保留四个
            };

        /// <summary>
        /// 81 entries, one for each four-symbol combination of three values (3 × 3 × 3 × 3); the
        /// Texts of the selected buttons are passed as strings to 缩水操作.零一二路.
        /// </summary>
        private List<Button> 零一二按钮_按钮数组() =>
            new List<Button>(81)
            {
                按钮_零一二_零零零零, 按钮_零一二_零零零一, 按钮_零一二_零零零二, 按钮_零一二_零零一零, 按钮_零一二_零零一一,
                按钮_零一二_零零一二, 按钮_零一二_零零二零, 按钮_零一二_零零二一, 按钮_零一二_零零二二, 按钮_零一二_零一零零,
                按钮_零一二_零一零一, 按钮_零一二_零一零二, 按钮_零一二_零一一零, 按钮_零一二_零一一一, 按钮_零一二_零一一二,
                按钮_零一二_零一二零, 按钮_零一二_零一二一, 按钮_零一二_零一二二, 按钮_零一二_零二零零, 按钮_零一二_零二零一,
                按钮_零一二_零二零二, 按钮_零一二_零二一零, 按钮_零一二_零二一一, 按钮_零一二_零二一二, 按钮_零一二_零二二零,
                按钮_零一二_零二二一, 按钮_零一二_零二二二, 按钮_零一二_一零零零, 按钮_零一二_一零零一, 按钮_零一二_一零零二,
                按钮_零一二_一零一零, 按钮_零一二_一零一一, 按钮_零一二_一零一二, 按钮_零一二_一零二零, 按钮_零一二_一零二一,
                按钮_零一二_一零二二, 按钮_零一二_一一零零, 按钮_零一二_一一零一, 按钮_零一二_一一零二, 按钮_零一二_一一一零,
                按钮_零一二_一一一一, 按钮_零一二_一一一二, 按钮_零一二_一一二零, 按钮_零一二_一一二一, 按钮_零一二_一一二二,
                按钮_零一二_一二零零, 按钮_零一二_一二零一, 按钮_零一二_一二零二, 按钮_零一二_一二一零, 按钮_零一二_一二一一,
                按钮_零一二_一二一二, 按钮_零一二_一二二零, 按钮_零一二_一二二一, 按钮_零一二_一二二二, 按钮_零一二_二零零零,
                按钮_零一二_二零零一, 按钮_零一二_二零零二, 按钮_零一二_二零一零, 按钮_零一二_二零一一, 按钮_零一二_二零一二,
                按钮_零一二_二零二零, 按钮_零一二_二零二一, 按钮_零一二_二零二二, 按钮_零一二_二一零零, 按钮_零一二_二一零一,
                按钮_零一二_二一零二, 按钮_零一二_二一一零, 按钮_零一二_二一一一, 按钮_零一二_二一一二, 按钮_零一二_二一二零,
                按钮_零一二_二一二一, 按钮_零一二_二一二二, 按钮_零一二_二二零零, 按钮_零一二_二二零一, 按钮_零一二_二二零二,
                按钮_零一二_二二一零, 按钮_零一二_二二一一, 按钮_零一二_二二一二, 按钮_零一二_二二二零, 按钮_零一二_二二二一,
                按钮_零一二_二二二二
            };
        #endregion

        #region 操作区按钮事件处理

        /// <summary>
        /// Runs the whole filter chain on 缩水操作 and returns the output text, which is also written
        /// to 组件_缩水结果. Each block reads selections from the form and calls one 缩水操作 step, in this
        /// order: initialize, 胆码, 定位, 和值, 和尾, 跨度, 留范围, 杀大小, 杀奇偶, 杀质合, 零一二路, the 排除 steps, then 容错处理
        /// and 输出号码.
        /// </summary>
        private string 按钮_缩水_被点击()
        {
            // These locals are filled inside the 界面.同步更新 callback and used after that call
            // returns, so the callback must have run by then or 初始化值 receives empty strings.
            string 大底号码 = string.Empty;
            string 垃圾号码 = string.Empty;
            // 同步更新界面
            界面.同步更新(() =>
            {
                编辑框_缩水结果.Text = string.Empty;
                大底号码 = 组件_缩水控制.大底号码;
                垃圾号码 = 组件_缩水控制.垃圾号码;
            });
            // 这里自动取缩水参数

            #region 初始化缩水操作

            缩水操作.初始化值(组件_缩水控制.缓存标记, 大底号码, 垃圾号码);


            #endregion

            #region 留胆码

            string 胆码 = string.Empty;
            string 容错 = string.Empty;
            // Parallel lists: entry k of 胆码容错列表 holds the allowed counts for entry k of 胆码列表. A
            // row whose 组合号码 is empty adds to neither list, so a skipped row shifts the later rows
            // down.
            List<string> 胆码列表 = new List<string>(5);
            List<string> 胆码容错列表 = new List<string>(5);
            {
                胆码 = 组件_胆码行一.组合号码;
                if (胆码 != string.Empty)
                {
                    胆码列表.Add(胆码);
                    // 容错 collects the selected counts as digits in ascending order; for example,
                    // selecting 出现一次 and 出现三次 gives 13. With nothing selected it becomes 1234, so
                    // zero is excluded by default.
                    容错 = string.Empty;
                    if (按钮换色.选中状态(按钮_胆码行一_出现零次)) { 容错 += "0"; }
                    if (按钮换色.选中状态(按钮_胆码行一_出现一次)) { 容错 += "1"; }
                    if (按钮换色.选中状态(按钮_胆码行一_出现二次)) { 容错 += "2"; }
                    if (按钮换色.选中状态(按钮_胆码行一_出现三次)) { 容错 += "3"; }
                    if (按钮换色.选中状态(按钮_胆码行一_出现四次)) { 容错 += "4"; }
                    if (容错 == string.Empty) { 容错 = "1234"; }
                    胆码容错列表.Add(容错);
                }
            }

            容错 = string.Empty;
            {
                // Rows two to five repeat row one's steps with their own component and buttons.
                胆码 = 组件_胆码行二.组合号码;
                if (胆码 != string.Empty)
                {
                    胆码列表.Add(胆码);
                    容错 = string.Empty;
                    if (按钮换色.选中状态(按钮_胆码行二_出现零次)) { 容错 += "0"; }
                    if (按钮换色.选中状态(按钮_胆码行二_出现一次)) { 容错 += "1"; }
                    if (按钮换色.选中状态(按钮_胆码行二_出现二次)) { 容错 += "2"; }
                    if (按钮换色.选中状态(按钮_胆码行二_出现三次)) { 容错 += "3"; }
                    if (按钮换色.选中状态(按钮_胆码行二_出现四次)) { 容错 += "4"; }
                    if (容错 == string.Empty) { 容错 = "1234"; }
                    胆码容错列表.Add(容错);
                }
            }

            {
                胆码 = 组件_胆码行三.组合号码;
                if (胆码 != string.Empty)
                {
                    胆码列表.Add(胆码);
                    容错 = string.Empty;
                    if (按钮换色.选中状态(按钮_胆码行三_出现零次)) { 容错 += "0"; }
                    if (按钮换色.选中状态(按钮_胆码行三_出现一次)) { 容错 += "1"; }
                    if (按钮换色.选中状态(按钮_胆码行三_出现二次)) { 容错 += "2"; }
                    if (按钮换色.选中状态(按钮_胆码行三_出现三次)) { 容错 += "3"; }
                    if (按钮换色.选中状态(按钮_胆码行三_出现四次)) { 容错 += "4"; }
                    if (容错 == string.Empty) { 容错 = "1234"; }
                    胆码容错列表.Add(容错);
                }
            }

            {
                胆码 = 组件_胆码行四.组合号码;
                if (胆码 != string.Empty)
                {
                    胆码列表.Add(胆码);
                    容错 = string.Empty;
                    if (按钮换色.选中状态(按钮_胆码行四_出现零次)) { 容错 += "0"; }
                    if (按钮换色.选中状态(按钮_胆码行四_出现一次)) { 容错 += "1"; }
                    if (按钮换色.选中状态(按钮_胆码行四_出现二次)) { 容错 += "2"; }
                    if (按钮换色.选中状态(按钮_胆码行四_出现三次)) { 容错 += "3"; }
                    if (按钮换色.选中状态(按钮_胆码行四_出现四次)) { 容错 += "4"; }
                    if (容错 == string.Empty) { 容错 = "1234"; }
                    胆码容错列表.Add(容错);
                }
            }

            {
                胆码 = 组件_胆码行五.组合号码;
                if (胆码 != string.Empty)
                {
                    胆码列表.Add(胆码);
                    容错 = string.Empty;
                    if (按钮换色.选中状态(按钮_胆码行五_出现零次)) { 容错 += "0"; }
                    if (按钮换色.选中状态(按钮_胆码行五_出现一次)) { 容错 += "1"; }
                    if (按钮换色.选中状态(按钮_胆码行五_出现二次)) { 容错 += "2"; }
                    if (按钮换色.选中状态(按钮_胆码行五_出现三次)) { 容错 += "3"; }
                    if (按钮换色.选中状态(按钮_胆码行五_出现四次)) { 容错 += "4"; }
                    if (容错 == string.Empty) { 容错 = "1234"; }
                    胆码容错列表.Add(容错);
                }
            }
            // The per-row strings are passed together with overall bounds taken from 组件_容错_胆码.
            缩水操作.留胆码(胆码列表, 胆码容错列表, 组件_容错_胆码.最少容错, 组件_容错_胆码.最多容错);
            #endregion

            #region 杀定位

            // Always four entries, one per 定位 component in order from 第一名 to 第四名, even when a
            // component's 组合号码 is empty.
            string[] 定位 = new string[] {
                                            组件_定位_第一名.组合号码,
                                            组件_定位_第二名.组合号码,
                                            组件_定位_第三名.组合号码,
                                            组件_定位_第四名.组合号码,
            };
            缩水操作.杀定位(定位, 组件_容错_定位.最少容错, 组件_容错_定位.最多容错);
            #endregion

            #region 杀和值

            List<Button> 按钮数组 = 和值按钮_按钮数组();
            List<int> 和值数组 = new List<int>(按钮数组.Count);
            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i]))
                {
                    // A non-numeric Text throws FormatException here and stops the run before any
                    // output is written.
                    和值数组.Add(int.Parse(按钮数组[i].Text));
                }
            }
            缩水操作.杀和值(和值数组);
            #endregion

            #region 杀和尾

            缩水操作.杀和尾(组件_和尾.组合号码);
            #endregion

            #region 杀跨度

            按钮数组 = 跨度按钮_按钮数组();
            List<int> 跨度 = new List<int>(按钮数组.Count);
            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i]))
                {
                    跨度.Add(int.Parse(按钮数组[i].Text));
                }
            }
            缩水操作.杀跨度(跨度);
            #endregion

            #region 杀大小号

            // Both strings stay empty when nothing in their group is selected; note that 留范围 takes
            // 小号 first and 大号 second.
            string 大号 = string.Empty;
            string 小号 = string.Empty;
            按钮数组 = 大小号按钮_最大号_按钮数组();
            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i]))
                {
                    大号 += 按钮数组[i].Text;
                }
            }
            按钮数组 = 大小号按钮_最小号_按钮数组();
            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i]))
                {
                    小号 += 按钮数组[i].Text;
                }
            }
            缩水操作.留范围(小号, 大号);
            #endregion

            #region 杀大小

            string 留大号容错 = string.Empty;
            按钮数组 = 大小按钮_按钮数组();
            List<string> 大小数组 = new List<string>(按钮数组.Count);
            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i]))
                {
                    大小数组.Add(按钮数组[i].Text);
                }
            }
            按钮数组 = 保留大号按钮_按钮数组();
            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i]))
                {
                    // The index i becomes the count digit, not the button's Text, which relies on
                    // the list order 保留零个 to 保留四个; selecting 保留一个 and 保留三个 gives 13.
                    留大号容错 += i.ToString();
                }
            }
            // With no count selected, all five counts from 0 to 4 are allowed, unlike the 胆码
            // default of 1234, which leaves out 0.
            if (留大号容错 == string.Empty) { 留大号容错 = "01234"; }
            缩水操作.杀大小(大小数组, 留大号容错);
            #endregion

            #region 杀奇偶

            string 留奇号容错 = string.Empty;
            // Same steps as 杀大小: pattern Texts are passed as strings, the selected indexes become
            // count digits, and the default is 01234.
            按钮数组 = 奇偶按钮_按钮数组();
            List<string> 奇偶数组 = new List<string>(按钮数组.Count);
            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i]))
                {
                    奇偶数组.Add(按钮数组[i].Text);
                }
            }
            按钮数组 = 保留奇号按钮_按钮数组();
            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i]))
                {
                    留奇号容错 += i.ToString();
                }
            }
            if (留奇号容错 == string.Empty) { 留奇号容错 = "01234"; }
            缩水操作.杀奇偶(奇偶数组, 留奇号容错);
            #endregion

            #region 杀质合

            string 留质号容错 = string.Empty;
            // Same steps and 01234 default as 杀大小, applied to the 质合 buttons.
            按钮数组 = 质合按钮_按钮数组();
            List<string> 质合数组 = new List<string>(按钮数组.Count);
            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i]))
                {
                    质合数组.Add(按钮数组[i].Text);
                }
            }
            按钮数组 = 保留质号按钮_按钮数组();
            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i]))
                {
                    留质号容错 += i.ToString();
                }
            }
            if (留质号容错 == string.Empty) { 留质号容错 = "01234"; }
            缩水操作.杀质合(质合数组, 留质号容错);
            #endregion

            #region 杀零一二路

            按钮数组 = 零一二按钮_按钮数组();
            List<string> 零一二路数组 = new List<string>(按钮数组.Count);
            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i]))
                {
                    零一二路数组.Add(按钮数组[i].Text);
                }
            }
            缩水操作.零一二路(零一二路数组);
            #endregion

            #region 杀不连二连三连四连

            // Each selected 排除 button triggers one parameterless 缩水操作 call; unselected buttons are
            // skipped entirely.
            if (按钮换色.选中状态(按钮_排除_不连))
            {
                缩水操作.杀不连();
            }

            if (按钮换色.选中状态(按钮_排除_二连))
            {
                缩水操作.杀二连();
            }

            if (按钮换色.选中状态(按钮_排除_三连))
            {
                缩水操作.杀三连();
            }

            if (按钮换色.选中状态(按钮_排除_四连))
            {
                缩水操作.杀四连();
            }
            #endregion

            #region 输出缩水号码 注数
            // 容错处理 takes its bounds from 组件_缩水控制, and its result goes to 组件_缩水控制.注数; 输出号码 is
            // called only after this tolerance step has run.
            组件_缩水控制.注数(缩水操作.容错处理(组件_缩水控制.最少容错, 组件_缩水控制.最多容错));
            string 缩水结果 = 缩水操作.输出号码();
            // The write to 组件_缩水结果 is queued through 界面.异步更新 and may happen after this method
            // returns; the caller gets the same 缩水结果 string straight away.
            界面.异步更新(() =>
            {
                组件_缩水结果.自动写出(缩水结果);
            });
            return 缩水结果;
            #endregion

        }

        /// <summary>
        /// Resets the 全选清空 components with 清空, then deselects the 和值, 排除, 大小, 奇偶, 质合, 零一二 and three
        /// 保留 button groups directly.
        /// </summary>
        private void 按钮_清空条件_被点击()
        {
            #region 清除全或清按钮

            组件_胆码行一_全选清空.清空();
            组件_胆码行二_全选清空.清空();
            组件_胆码行三_全选清空.清空();
            组件_胆码行四_全选清空.清空();
            组件_胆码行五_全选清空.清空();

            组件_定位_第一名_全选清空.清空();
            组件_定位_第二名_全选清空.清空();
            组件_定位_第三名_全选清空.清空();
            组件_定位_第四名_全选清空.清空();

            组件_和尾_全选清空.清空();
            组件_跨度_全选清空.清空();
            组件_最大号_全选清空.清空();
            组件_最小号_全选清空.清空();

            #endregion

            #region 清除所有通用按钮

            new 按钮换色(和值按钮_按钮数组()).取消选中();

            new 按钮换色(排除按钮_按钮数组()).取消选中();

            new 按钮换色(大小按钮_按钮数组()).取消选中();

            new 按钮换色(保留大号按钮_按钮数组()).取消选中();

            new 按钮换色(奇偶按钮_按钮数组()).取消选中();

            new 按钮换色(保留奇号按钮_按钮数组()).取消选中();

            new 按钮换色(质合按钮_按钮数组()).取消选中();

            new 按钮换色(保留质号按钮_按钮数组()).取消选中();

            new 按钮换色(零一二按钮_按钮数组()).取消选中();
            #endregion
        }
        #endregion

        #region 操作区按钮
        /// <summary>
        /// 按钮 清除 排除什么
        /// </summary>

        private void 按钮_清空_杀特殊_Click(object sender, EventArgs e)
        {
            // Deselects the four 排除 buttons together, so none of 杀不连 to 杀四连 runs on the next
            // filter pass.
            按钮换色 按钮合集 = new 按钮换色(4);
            按钮合集.添加按钮(按钮_排除_不连);
            按钮合集.添加按钮(按钮_排除_二连);
            按钮合集.添加按钮(按钮_排除_三连);
            按钮合集.添加按钮(按钮_排除_四连);
            按钮合集.取消选中();
        }

        /// <summary>
        /// 按钮 清空_杀形态
        /// </summary>

        private void 按钮_清空_杀形态_Click(object sender, EventArgs e)
        {
            // Clears only the three 保留 count groups and leaves the pattern buttons selected; with
            // no count selected, the next filter pass falls back to the 01234 default.
            new 按钮换色(保留大号按钮_按钮数组()).取消选中();

            new 按钮换色(保留奇号按钮_按钮数组()).取消选中();

            new 按钮换色(保留质号按钮_按钮数组()).取消选中();
        }
        #endregion
    }
}
