using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Belvato.Core;

namespace Belvato.Alone
{
    public partial class 窗口_五星缩水_PK10 : Form
    {
        /// <summary>
        /// Registers every filter button with 按钮换色 so that a click toggles its colour. The banker
        /// count buttons, the largest/smallest number buttons and the "keep N" buttons take 保留颜色,
        /// the rest the default colour, as in 窗口_五星缩水_11X5.
        /// </summary>
        private void 按钮_鼠标左键_点击换色()
        {
            foreach (Button 按钮 in new Button[] {
                按钮_胆码行一_出现零次, 按钮_胆码行一_出现一次, 按钮_胆码行一_出现二次, 按钮_胆码行一_出现三次, 按钮_胆码行一_出现四次, 按钮_胆码行一_出现五次,
                按钮_胆码行二_出现零次, 按钮_胆码行二_出现一次, 按钮_胆码行二_出现二次, 按钮_胆码行二_出现三次, 按钮_胆码行二_出现四次, 按钮_胆码行二_出现五次,
                按钮_胆码行三_出现零次, 按钮_胆码行三_出现一次, 按钮_胆码行三_出现二次, 按钮_胆码行三_出现三次, 按钮_胆码行三_出现四次, 按钮_胆码行三_出现五次,
                按钮_胆码行四_出现零次, 按钮_胆码行四_出现一次, 按钮_胆码行四_出现二次, 按钮_胆码行四_出现三次, 按钮_胆码行四_出现四次, 按钮_胆码行四_出现五次,
                按钮_胆码行五_出现零次, 按钮_胆码行五_出现一次, 按钮_胆码行五_出现二次, 按钮_胆码行五_出现三次, 按钮_胆码行五_出现四次, 按钮_胆码行五_出现五次,
                按钮_胆码行六_出现零次, 按钮_胆码行六_出现一次, 按钮_胆码行六_出现二次, 按钮_胆码行六_出现三次, 按钮_胆码行六_出现四次, 按钮_胆码行六_出现五次 })
            {
                按钮换色.注册按钮(按钮, 按钮换色.保留颜色);
            }

            foreach (List<Button> 按钮组 in new List<Button>[] {
                大小号按钮_最大号_按钮数组(), 大小号按钮_最小号_按钮数组(),
                保留大号按钮_按钮数组(), 保留奇号按钮_按钮数组(), 保留质号按钮_按钮数组() })
            {
                按钮组.ForEach(按钮 => 按钮换色.注册按钮(按钮, 按钮换色.保留颜色));
            }

            foreach (List<Button> 按钮组 in new List<Button>[] {
                和值按钮_按钮数组(), 跨度按钮_按钮数组(), 排除按钮_按钮数组(),
                大小按钮_按钮数组(), 奇偶按钮_按钮数组(), 质合按钮_按钮数组(), 零一二路_按钮数组() })
            {
                按钮组.ForEach(按钮 => 按钮换色.注册按钮(按钮));
            }

            // Each call attaches a fresh set of Click handlers, so this runs once per form.
            按钮_零一二_路数按钮_被点击();
        }

        /// <summary>
        /// Selects or clears the count buttons one to five of a banker row ("一" to "六"); the zero
        /// button is cleared either way.
        /// </summary>
        private void 胆码_全或清按钮_被点击(string 所在行数, bool 全部选中)
        {
            Button[][] 各行 = {
                new[] { 按钮_胆码行一_出现零次, 按钮_胆码行一_出现一次, 按钮_胆码行一_出现二次, 按钮_胆码行一_出现三次, 按钮_胆码行一_出现四次, 按钮_胆码行一_出现五次 },
                new[] { 按钮_胆码行二_出现零次, 按钮_胆码行二_出现一次, 按钮_胆码行二_出现二次, 按钮_胆码行二_出现三次, 按钮_胆码行二_出现四次, 按钮_胆码行二_出现五次 },
                new[] { 按钮_胆码行三_出现零次, 按钮_胆码行三_出现一次, 按钮_胆码行三_出现二次, 按钮_胆码行三_出现三次, 按钮_胆码行三_出现四次, 按钮_胆码行三_出现五次 },
                new[] { 按钮_胆码行四_出现零次, 按钮_胆码行四_出现一次, 按钮_胆码行四_出现二次, 按钮_胆码行四_出现三次, 按钮_胆码行四_出现四次, 按钮_胆码行四_出现五次 },
                new[] { 按钮_胆码行五_出现零次, 按钮_胆码行五_出现一次, 按钮_胆码行五_出现二次, 按钮_胆码行五_出现三次, 按钮_胆码行五_出现四次, 按钮_胆码行五_出现五次 },
                new[] { 按钮_胆码行六_出现零次, 按钮_胆码行六_出现一次, 按钮_胆码行六_出现二次, 按钮_胆码行六_出现三次, 按钮_胆码行六_出现四次, 按钮_胆码行六_出现五次 },
            };
            // As in the sibling windows, any other row text falls through to the last row.
            int 行 = Array.IndexOf(new[] { "一", "二", "三", "四", "五" }, 所在行数);
            Button[] 按钮行 = 各行[行 >= 0 ? 行 : 5];

            new 按钮换色(按钮行[0]).取消选中();
            按钮换色 操作 = new 按钮换色(new List<Button>(按钮行).GetRange(1, 5)).置背景色(按钮换色.保留颜色);
            if (全部选中)
            {
                操作.设置选中();
            }
            else
            {
                操作.取消选中();
            }
        }

        // Five distinct numbers from 1 to 10 sum to 1+2+3+4+5 = 15 up to 6+7+8+9+10 = 40.
        private List<Button> 和值按钮_按钮数组()
        {
            return new List<Button>(26)
            {
                按钮_和值_十五, 按钮_和值_十六, 按钮_和值_十七, 按钮_和值_十八, 按钮_和值_十九,
                按钮_和值_二十, 按钮_和值_二十一, 按钮_和值_二十二, 按钮_和值_二十三, 按钮_和值_二十四,
                按钮_和值_二十五, 按钮_和值_二十六, 按钮_和值_二十七, 按钮_和值_二十八, 按钮_和值_二十九,
                按钮_和值_三十, 按钮_和值_三十一, 按钮_和值_三十二, 按钮_和值_三十三, 按钮_和值_三十四,
                按钮_和值_三十五, 按钮_和值_三十六, 按钮_和值_三十七, 按钮_和值_三十八, 按钮_和值_三十九,
                按钮_和值_四十,
            };
        }

        // The span of five distinct numbers from 1 to 10 is 4 to 9.
        private List<Button> 跨度按钮_按钮数组()
        {
            return new List<Button>(6) { 按钮_跨度_四, 按钮_跨度_五, 按钮_跨度_六, 按钮_跨度_七, 按钮_跨度_八, 按钮_跨度_九 };
        }

        // The largest of five is 5 to 10, the smallest 1 to 6.
        private List<Button> 大小号按钮_最大号_按钮数组()
        {
            return new List<Button>(6) { 按钮_最大号_五, 按钮_最大号_六, 按钮_最大号_七, 按钮_最大号_八, 按钮_最大号_九, 按钮_最大号_十 };
        }

        private List<Button> 大小号按钮_最小号_按钮数组()
        {
            return new List<Button>(6) { 按钮_最小号_一, 按钮_最小号_二, 按钮_最小号_三, 按钮_最小号_四, 按钮_最小号_五, 按钮_最小号_六 };
        }

        private List<Button> 排除按钮_按钮数组()
        {
            return new List<Button>(5) { 按钮_排除_不连, 按钮_排除_二连, 按钮_排除_三连, 按钮_排除_四连, 按钮_排除_五连 };
        }

        private List<Button> 大小按钮_按钮数组()
        {
            return new List<Button>(32)
            {
                按钮_大小_大大大大大, 按钮_大小_大大大大小, 按钮_大小_大大大小大, 按钮_大小_大大大小小,
                按钮_大小_大大小大大, 按钮_大小_大大小大小, 按钮_大小_大大小小大, 按钮_大小_大大小小小,
                按钮_大小_大小小小小, 按钮_大小_大小小小大, 按钮_大小_大小小大小, 按钮_大小_大小小大大,
                按钮_大小_大小大小小, 按钮_大小_大小大小大, 按钮_大小_大小大大小, 按钮_大小_大小大大大,
                按钮_大小_小大大大大, 按钮_大小_小大大大小, 按钮_大小_小大大小大, 按钮_大小_小大大小小,
                按钮_大小_小大小大大, 按钮_大小_小大小大小, 按钮_大小_小大小小大, 按钮_大小_小大小小小,
                按钮_大小_小小小小小, 按钮_大小_小小小小大, 按钮_大小_小小小大小, 按钮_大小_小小小大大,
                按钮_大小_小小大小小, 按钮_大小_小小大小大, 按钮_大小_小小大大小, 按钮_大小_小小大大大,
            };
        }

        // The button's index is the kept count (零个 to 五个), so the order must stay.
        private List<Button> 保留大号按钮_按钮数组()
        {
            return new List<Button>(6) { 按钮_大小_保留零个, 按钮_大小_保留一个, 按钮_大小_保留二个, 按钮_大小_保留三个, 按钮_大小_保留四个, 按钮_大小_保留五个 };
        }

        private List<Button> 奇偶按钮_按钮数组()
        {
            return new List<Button>(32)
            {
                按钮_奇偶_奇奇奇奇奇, 按钮_奇偶_奇奇奇奇偶, 按钮_奇偶_奇奇奇偶奇, 按钮_奇偶_奇奇奇偶偶,
                按钮_奇偶_奇奇偶奇奇, 按钮_奇偶_奇奇偶奇偶, 按钮_奇偶_奇奇偶偶奇, 按钮_奇偶_奇奇偶偶偶,
                按钮_奇偶_奇偶偶偶偶, 按钮_奇偶_奇偶偶偶奇, 按钮_奇偶_奇偶偶奇偶, 按钮_奇偶_奇偶偶奇奇,
                按钮_奇偶_奇偶奇偶偶, 按钮_奇偶_奇偶奇偶奇, 按钮_奇偶_奇偶奇奇偶, 按钮_奇偶_奇偶奇奇奇,
                按钮_奇偶_偶奇奇奇奇, 按钮_奇偶_偶奇奇奇偶, 按钮_奇偶_偶奇奇偶奇, 按钮_奇偶_偶奇奇偶偶,
                按钮_奇偶_偶奇偶奇奇, 按钮_奇偶_偶奇偶奇偶, 按钮_奇偶_偶奇偶偶奇, 按钮_奇偶_偶奇偶偶偶,
                按钮_奇偶_偶偶偶偶偶, 按钮_奇偶_偶偶偶偶奇, 按钮_奇偶_偶偶偶奇偶, 按钮_奇偶_偶偶偶奇奇,
                按钮_奇偶_偶偶奇偶偶, 按钮_奇偶_偶偶奇偶奇, 按钮_奇偶_偶偶奇奇偶, 按钮_奇偶_偶偶奇奇奇,
            };
        }

        private List<Button> 保留奇号按钮_按钮数组()
        {
            return new List<Button>(6) { 按钮_奇偶_保留零个, 按钮_奇偶_保留一个, 按钮_奇偶_保留二个, 按钮_奇偶_保留三个, 按钮_奇偶_保留四个, 按钮_奇偶_保留五个 };
        }

        private List<Button> 质合按钮_按钮数组()
        {
            return new List<Button>(32)
            {
                按钮_质合_质质质质质, 按钮_质合_质质质质合, 按钮_质合_质质质合质, 按钮_质合_质质质合合,
                按钮_质合_质质合质质, 按钮_质合_质质合质合, 按钮_质合_质质合合质, 按钮_质合_质质合合合,
                按钮_质合_质合合合合, 按钮_质合_质合合合质, 按钮_质合_质合合质合, 按钮_质合_质合合质质,
                按钮_质合_质合质合合, 按钮_质合_质合质合质, 按钮_质合_质合质质合, 按钮_质合_质合质质质,
                按钮_质合_合质质质质, 按钮_质合_合质质质合, 按钮_质合_合质质合质, 按钮_质合_合质质合合,
                按钮_质合_合质合质质, 按钮_质合_合质合质合, 按钮_质合_合质合合质, 按钮_质合_合质合合合,
                按钮_质合_合合合合合, 按钮_质合_合合合合质, 按钮_质合_合合合质合, 按钮_质合_合合合质质,
                按钮_质合_合合质合合, 按钮_质合_合合质合质, 按钮_质合_合合质质合, 按钮_质合_合合质质质,
            };
        }

        private List<Button> 保留质号按钮_按钮数组()
        {
            return new List<Button>(6) { 按钮_质合_保留零个, 按钮_质合_保留一个, 按钮_质合_保留二个, 按钮_质合_保留三个, 按钮_质合_保留四个, 按钮_质合_保留五个 };
        }

        // Five places times remainders 0, 1 and 2, ordered by place then remainder, as
        // 按钮_零一二_添加_Click reads them.
        private List<Button> 零一二路_按钮数组()
        {
            return new List<Button>(15)
            {
                按钮_零一二_万位_零, 按钮_零一二_万位_一, 按钮_零一二_万位_二,
                按钮_零一二_千位_零, 按钮_零一二_千位_一, 按钮_零一二_千位_二,
                按钮_零一二_百位_零, 按钮_零一二_百位_一, 按钮_零一二_百位_二,
                按钮_零一二_十位_零, 按钮_零一二_十位_一, 按钮_零一二_十位_二,
                按钮_零一二_个位_零, 按钮_零一二_个位_一, 按钮_零一二_个位_二,
            };
        }

        /// <summary>
        /// Clicking one remainder of a place clears the other two of that place, so each place holds
        /// at most one remainder.
        /// </summary>
        private void 按钮_零一二_路数按钮_被点击()
        {
            List<Button> 按钮组 = 零一二路_按钮数组();
            for (int 位 = 0; 位 < 按钮组.Count; 位 += 3)
            {
                List<Button> 同位 = 按钮组.GetRange(位, 3);
                foreach (Button 按钮 in 同位)
                {
                    按钮.Click += (object o, EventArgs e) => new 按钮换色(同位.FindAll(其他 => 其他 != 按钮)).取消选中();
                }
            }
        }

        /// <summary>
        /// Appends the selected 5-place remainder pattern (万 to 个, e.g. "01201 ") to 编辑框_零一二.
        /// A place left empty gives a shorter text and nothing is added.
        /// </summary>
        private void 按钮_零一二_添加_Click(object sender, EventArgs e)
        {
            string 号码 = string.Empty;
            List<Button> 按钮组 = 零一二路_按钮数组();
            for (int i = 0; i < 按钮组.Count; i++)
            {
                号码 += 按钮换色.选中状态(按钮组[i]) ? (i % 3).ToString() : "";
            }
            if (号码.Length == 5)
            {
                编辑框_零一二.AppendText(号码 + " ");
            }
        }

        // Clears the 15 remainder buttons; patterns already in 编辑框_零一二 stay.
        private void 按钮_零一二_清空_Click(object sender, EventArgs e)
        {
            new 按钮换色(零一二路_按钮数组()).取消选中();
        }
    }
}
