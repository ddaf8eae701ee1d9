using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Belvato.Core;

namespace Belvato.Alone
{
    public partial class 窗口_五星缩水_11X5 : Form
    {
        /// <summary>
        /// Registers every filter button with 按钮换色 so that clicks toggle its colour. The banker
        /// rows, the largest and smallest number buttons and the three "keep N" count groups are
        /// registered with 保留颜色. The sum, span, run, big/small, odd/even, prime/composite and
        /// remainder buttons use the default colour. 胆码_全或清按钮_被点击 also paints with 保留颜色, so the
        /// banker buttons must stay in that group.
        /// </summary>
        void 按钮_鼠标左键_点击换色()
        {
            // 胆码换色
            按钮换色.注册按钮(按钮_胆码行一_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行一_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行一_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行一_出现三次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行一_出现四次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行一_出现五次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行二_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行二_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行二_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行二_出现三次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行二_出现四次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行二_出现五次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行三_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行三_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行三_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行三_出现三次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行三_出现四次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行三_出现五次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行四_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行四_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行四_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行四_出现三次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行四_出现四次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行四_出现五次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行五_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行五_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行五_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行五_出现三次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行五_出现四次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行五_出现五次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行六_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行六_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行六_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行六_出现三次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行六_出现四次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行六_出现五次, 按钮换色.保留颜色);

            // 按注选和值换色
            List<Button> 新按钮 = 和值按钮_按钮数组();
            for (int 索引 = 0; 索引 < 新按钮.Count; 索引++)
            {
                按钮换色.注册按钮(新按钮[索引]);
            }

            // 按注选跨度换色
            新按钮 = 跨度按钮_按钮数组();
            for (int 索引 = 0; 索引 < 新按钮.Count; 索引++)
            {
                按钮换色.注册按钮(新按钮[索引]);
            }

            // 按注选大小号换色
            // 保留大号，按号码数量个数统计
            新按钮 = 大小号按钮_最大号_按钮数组();
            for (int 索引 = 0; 索引 < 新按钮.Count; 索引++)
            {
                按钮换色.注册按钮(新按钮[索引], 按钮换色.保留颜色);
            }

            新按钮 = 大小号按钮_最小号_按钮数组();
            for (int 索引 = 0; 索引 < 新按钮.Count; 索引++)
            {
                按钮换色.注册按钮(新按钮[索引], 按钮换色.保留颜色);
            }

            // 按注选连号，按连号
            新按钮 = 排除按钮_按钮数组();
            for (int 索引 = 0; 索引 < 新按钮.Count; 索引++)
            {
                按钮换色.注册按钮(新按钮[索引]);
            }

            // 按注选大小，按大小
            新按钮 = 大小按钮_按钮数组();
            for (int 索引 = 0; 索引 < 新按钮.Count; 索引++)
            {
                按钮换色.注册按钮(新按钮[索引]);
            }

            // 保留大号，按大号数量统计
            新按钮 = 保留大号按钮_按钮数组();
            for (int 索引 = 0; 索引 < 新按钮.Count; 索引++)
            {
                按钮换色.注册按钮(新按钮[索引], 按钮换色.保留颜色);
            }

            // 按注选奇偶，按奇偶
            新按钮 = 奇偶按钮_按钮数组();
            for (int 索引 = 0; 索引 < 新按钮.Count; 索引++)
            {
                按钮换色.注册按钮(新按钮[索引]);
            }

            // 保留奇号
            新按钮 = 保留奇号按钮_按钮数组();
            for (int 索引 = 0; 索引 < 新按钮.Count; 索引++)
            {
                按钮换色.注册按钮(新按钮[索引], 按钮换色.保留颜色);
            }

            // 按注选质合，按质合
            新按钮 = 质合按钮_按钮数组();
            for (int 索引 = 0; 索引 < 新按钮.Count; 索引++)
            {
                按钮换色.注册按钮(新按钮[索引]);
            }


            // 保留质数个数
            新按钮 = 保留质号按钮_按钮数组();
            for (int 索引 = 0; 索引 < 新按钮.Count; 索引++)
            {
                按钮换色.注册按钮(新按钮[索引], 按钮换色.保留颜色);
            }

            // 零一二路换色
            新按钮 = 零一二路_按钮数组();
            for (int 索引 = 0; 索引 < 新按钮.Count; 索引++)
            {
                按钮换色.注册按钮(新按钮[索引]);
            }

            // Each call attaches a fresh set of Click handlers, so this should run once per form.
            // Calling it again would stack duplicate handlers on the same buttons.
            按钮_零一二_路数按钮_被点击();
        }

        // 胆码 全选或清空
        void 胆码_全或清按钮_被点击(string 所在行数, bool 全部选中)
        {
            // Collects the row's count buttons for one to five so they are selected or cleared
            // together.
            按钮换色 需要改变颜色的按钮什么的 = new 按钮换色(5).置背景色(按钮换色.保留颜色);
            // Any row text other than 一 to 五, including null or an empty string, falls through to
            // row six.
            if (所在行数 == "一")
            {
                // The zero-count button is deselected both when the row is filled and when it is
                // cleared. After this call zero is never left selected with the other counts.
                new 按钮换色(按钮_胆码行一_出现零次).取消选中();
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行一_出现一次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行一_出现二次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行一_出现三次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行一_出现四次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行一_出现五次);
            }
            else if (所在行数 == "二")
            {
                new 按钮换色(按钮_胆码行二_出现零次).取消选中();
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行二_出现一次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行二_出现二次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行二_出现三次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行二_出现四次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行二_出现五次);
            }
            else if (所在行数 == "三")
            {
                new 按钮换色(按钮_胆码行三_出现零次).取消选中();
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行三_出现一次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行三_出现二次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行三_出现三次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行三_出现四次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行三_出现五次);
            }
            else if (所在行数 == "四")
            {
                new 按钮换色(按钮_胆码行四_出现零次).取消选中();
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行四_出现一次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行四_出现二次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行四_出现三次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行四_出现四次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行四_出现五次);
            }
            else if (所在行数 == "五")
            {
                new 按钮换色(按钮_胆码行五_出现零次).取消选中();
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行五_出现一次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行五_出现二次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行五_出现三次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行五_出现四次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行五_出现五次);
            }
            else
            {
                new 按钮换色(按钮_胆码行六_出现零次).取消选中();
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行六_出现一次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行六_出现二次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行六_出现三次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行六_出现四次);
                需要改变颜色的按钮什么的.添加按钮(按钮_胆码行六_出现五次);
            }

            // Filling selects all five counts from one to five. Clearing deselects them.
            if (全部选中)
            {
                需要改变颜色的按钮什么的.设置选中();
                // This return stops the deselect below from undoing the selection.
                return;
            }
            需要改变颜色的按钮什么的.取消选中();
        }

        // 按注选 和值
        List<Button> 和值按钮_按钮数组()
        {
            // Covers 15 to 45 in steps of one, 31 buttons in all. The smallest five distinct
            // numbers from 1 to 11 sum to 1+2+3+4+5 = 15 and the largest to 7+8+9+10+11 = 45.
            List<Button> 按钮 = new List<Button>(31)
            {
                按钮_和值_十五,
                按钮_和值_十六,
                按钮_和值_十七,
                按钮_和值_十八,
                按钮_和值_十九,
                按钮_和值_二十,
                按钮_和值_二十一,
                按钮_和值_二十二,
                按钮_和值_二十三,
                按钮_和值_二十四,
                按钮_和值_二十五,
                按钮_和值_二十六,
                按钮_和值_二十七,
                按钮_和值_二十八,
                按钮_和值_二十九,
                按钮_和值_三十,
                按钮_和值_三十一,
                按钮_和值_三十二,
                按钮_和值_三十三,
                按钮_和值_三十四,
                按钮_和值_三十五,
                按钮_和值_三十六,
                按钮_和值_三十七,
                按钮_和值_三十八,
                按钮_和值_三十九,
                按钮_和值_四十,
                按钮_和值_四十一,
                按钮_和值_四十二,
                按钮_和值_四十三,
                按钮_和值_四十四,
                按钮_和值_四十五,
            };
            return 按钮;
        }

        // 按注选 跨度
        List<Button> 跨度按钮_按钮数组()
        {
            // Span is largest minus smallest. It is at least 4 (1 to 5 gives 5−1 = 4) and at most
            // 10 (1 and 11), which gives seven buttons.
            List<Button> 按钮 = new List<Button>(7)
            {
                按钮_跨度_四,
                按钮_跨度_五,
                按钮_跨度_六,
                按钮_跨度_七,
                按钮_跨度_八,
                按钮_跨度_九,
                按钮_跨度_十,
            };
            return 按钮;
        }
        // 按注选 大小号
        // 保留大号，按号码数量个数统计
        List<Button> 大小号按钮_最大号_按钮数组()
        {
            // With five distinct numbers the largest is at least 5 (pick 1,2,3,4,5) and at most
            // 11, which gives seven buttons.
            List<Button> 按钮 = new List<Button>(7)
            {
                按钮_最大号_五,
                按钮_最大号_六,
                按钮_最大号_七,
                按钮_最大号_八,
                按钮_最大号_九,
                按钮_最大号_十,
                按钮_最大号_十一,
            };
            return 按钮;
        }

        List<Button> 大小号按钮_最小号_按钮数组()
        {
            // The smallest is at most 7, because 7,8,9,10,11 is the highest possible pick. That
            // gives seven buttons, from 1 to 7.
            List<Button> 按钮 = new List<Button>(7)
            {
                按钮_最小号_一,
                按钮_最小号_二,
                按钮_最小号_三,
                按钮_最小号_四,
                按钮_最小号_五,
                按钮_最小号_六,
                按钮_最小号_七,
            };
            return 按钮;
        }

        // 按注选 排除连号（按连号）
        List<Button> 排除按钮_按钮数组()
        {
            // There is one button per run length, from no run up to all five numbers consecutive.
            List<Button> 按钮 = new List<Button>(5)
            {
                按钮_排除_不连,
                按钮_排除_二连,
                按钮_排除_三连,
                按钮_排除_四连,
                按钮_排除_五连,
            };
            return 按钮;
        }
        // 按注选 大小（按大小）
        List<Button> 大小按钮_按钮数组()
        {
            // There is one button per big/small sequence across the five positions, 2^5 = 32 in
            // all.
            List<Button> 按钮 = new List<Button>(32)
            {
                按钮_大小_大大大大大,
                按钮_大小_大大大大小,
                按钮_大小_大大大小大,
                按钮_大小_大大大小小,
                按钮_大小_大大小大大,
                按钮_大小_大大小大小,
                按钮_大小_大大小小大,
                按钮_大小_大大小小小,
                按钮_大小_大小小小小,
                按钮_大小_大小小小大,
                按钮_大小_大小小大小,
                按钮_大小_大小小大大,
                按钮_大小_大小大小小,
                按钮_大小_大小大小大,
                按钮_大小_大小大大小,
                按钮_大小_大小大大大,
                按钮_大小_小大大大大,
                按钮_大小_小大大大小,
                按钮_大小_小大大小大,
                按钮_大小_小大大小小,
                按钮_大小_小大小大大,
                按钮_大小_小大小大小,
                按钮_大小_小大小小大,
                按钮_大小_小大小小小,
                按钮_大小_小小小小小,
                按钮_大小_小小小小大,
                按钮_大小_小小小大小,
                按钮_大小_小小小大大,
                按钮_大小_小小大小小,
                按钮_大小_小小大小大,
                按钮_大小_小小大大小,
                按钮_大小_小小大大大,
            };
            return 按钮;
        }

        // 保留大号
        List<Button> 保留大号按钮_按钮数组()
        {
            // There is one button per count from zero to five, six buttons in all.
            List<Button> 按钮 = new List<Button>(4)
            {
                按钮_大小_保留零个,
                按钮_大小_保留一个,
                按钮_大小_保留二个,
                按钮_大小_保留三个,
                按钮_大小_保留四个,
                按钮_大小_保留五个,
            };
            return 按钮;
        }

        // 按注选 奇偶（按奇偶）
        List<Button> 奇偶按钮_按钮数组()
        {
            // There is one button per odd/even sequence across the five positions, 2^5 = 32 in
            // all.
            List<Button> 按钮 = new List<Button>(32)
            {
                按钮_奇偶_奇奇奇奇奇,
                按钮_奇偶_奇奇奇奇偶,
                按钮_奇偶_奇奇奇偶奇,
                按钮_奇偶_奇奇奇偶偶,
                按钮_奇偶_奇奇偶奇奇,
                按钮_奇偶_奇奇偶奇偶,
                按钮_奇偶_奇奇偶偶奇,
                按钮_奇偶_奇奇偶偶偶,
                按钮_奇偶_奇偶偶偶偶,
                按钮_奇偶_奇偶偶偶奇,
                按钮_奇偶_奇偶偶奇偶,
                按钮_奇偶_奇偶偶奇奇,
                按钮_奇偶_奇偶奇偶偶,
                按钮_奇偶_奇偶奇偶奇,
                按钮_奇偶_奇偶奇奇偶,
                按钮_奇偶_奇偶奇奇奇,
                按钮_奇偶_偶奇奇奇奇,
                按钮_奇偶_偶奇奇奇偶,
                按钮_奇偶_偶奇奇偶奇,
                按钮_奇偶_偶奇奇偶偶,
                按钮_奇偶_偶奇偶奇奇,
                按钮_奇偶_偶奇偶奇偶,
                按钮_奇偶_偶奇偶偶奇,
                按钮_奇偶_偶奇偶偶偶,
                按钮_奇偶_偶偶偶偶偶,
                按钮_奇偶_偶偶偶偶奇,
                按钮_奇偶_偶偶偶奇偶,
                按钮_奇偶_偶偶偶奇奇,
                按钮_奇偶_偶偶奇偶偶,
                按钮_奇偶_偶偶奇偶奇,
                按钮_奇偶_偶偶奇奇偶,
                按钮_奇偶_偶偶奇奇奇,
            };
            return 按钮;
        }

        // 保留奇号
        List<Button> 保留奇号按钮_按钮数组()
        {
            List<Button> 按钮 = new List<Button>(4)
            {
                按钮_奇偶_保留零个,
                按钮_奇偶_保留一个,
                按钮_奇偶_保留二个,
                按钮_奇偶_保留三个,
                按钮_奇偶_保留四个,
                按钮_奇偶_保留五个,
            };
            return 按钮;
        }

        // 按注选 质合（按质合）
        List<Button> 质合按钮_按钮数组()
        {
            // There is one button per prime/composite sequence across the five positions, 2^5 = 32
            // in all.
            List<Button> 按钮 = new List<Button>(32)
            {
                按钮_质合_质质质质质,
                按钮_质合_质质质质合,
                按钮_质合_质质质合质,
                按钮_质合_质质质合合,
                按钮_质合_质质合质质,
                按钮_质合_质质合质合,
                按钮_质合_质质合合质,
                按钮_质合_质质合合合,
                按钮_质合_质合合合合,
                按钮_质合_质合合合质,
                按钮_质合_质合合质合,
                按钮_质合_质合合质质,
                按钮_质合_质合质合合,
                按钮_质合_质合质合质,
                按钮_质合_质合质质合,
                按钮_质合_质合质质质,
                按钮_质合_合质质质质,
                按钮_质合_合质质质合,
                按钮_质合_合质质合质,
                按钮_质合_合质质合合,
                按钮_质合_合质合质质,
                按钮_质合_合质合质合,
                按钮_质合_合质合合质,
                按钮_质合_合质合合合,
                按钮_质合_合合合合合,
                按钮_质合_合合合合质,
                按钮_质合_合合合质合,
                按钮_质合_合合合质质,
                按钮_质合_合合质合合,
                按钮_质合_合合质合质,
                按钮_质合_合合质质合,
                按钮_质合_合合质质质,
            };
            return 按钮;
        }

        // 保留质数
        List<Button> 保留质号按钮_按钮数组()
        {
            List<Button> 按钮 = new List<Button>(4)
            {
                按钮_质合_保留零个,
                按钮_质合_保留一个,
                按钮_质合_保留二个,
                按钮_质合_保留三个,
                按钮_质合_保留四个,
                按钮_质合_保留五个,
            };
            return 按钮;
        }

        // 零一二路
        List<Button> 零一二路_按钮数组()
        {
            // Five positions times remainders 0, 1 and 2 gives 15 buttons. They are ordered by
            // position, then remainder, the same order 按钮_零一二_添加_Click reads them in.
            List<Button> 按钮 = new List<Button>(15)
            {
                按钮_零一二_万位_零,
                按钮_零一二_万位_一,
                按钮_零一二_万位_二,
                按钮_零一二_千位_零,
                按钮_零一二_千位_一,
                按钮_零一二_千位_二,
                按钮_零一二_百位_零,
                按钮_零一二_百位_一,
                按钮_零一二_百位_二,
                按钮_零一二_十位_零,
                按钮_零一二_十位_一,
                按钮_零一二_十位_二,
                按钮_零一二_个位_零,
                按钮_零一二_个位_一,
                按钮_零一二_个位_二,
            };
            return 按钮;
        }
        void 按钮_零一二_路数按钮_被点击()
        {
            // Clicking one remainder in a position clears the other two in that same position.
            // These handlers therefore leave each position holding at most one remainder.
            按钮_零一二_万位_零.Click += (object o, EventArgs e) => { new 按钮换色(new List<Button>() { 按钮_零一二_万位_一, 按钮_零一二_万位_二 }).取消选中(); };
            按钮_零一二_万位_一.Click += (object o, EventArgs e) => { new 按钮换色(new List<Button>() { 按钮_零一二_万位_零, 按钮_零一二_万位_二 }).取消选中(); };
            按钮_零一二_万位_二.Click += (object o, EventArgs e) => { new 按钮换色(new List<Button>() { 按钮_零一二_万位_零, 按钮_零一二_万位_一 }).取消选中(); };

            按钮_零一二_千位_零.Click += (object o, EventArgs e) => { new 按钮换色(new List<Button>() { 按钮_零一二_千位_一, 按钮_零一二_千位_二 }).取消选中(); };
            按钮_零一二_千位_一.Click += (object o, EventArgs e) => { new 按钮换色(new List<Button>() { 按钮_零一二_千位_零, 按钮_零一二_千位_二 }).取消选中(); };
            按钮_零一二_千位_二.Click += (object o, EventArgs e) => { new 按钮换色(new List<Button>() { 按钮_零一二_千位_零, 按钮_零一二_千位_一 }).取消选中(); };

            按钮_零一二_百位_零.Click += (object o, EventArgs e) => { new 按钮换色(new List<Button>() { 按钮_零一二_百位_一, 按钮_零一二_百位_二 }).取消选中(); };
            按钮_零一二_百位_一.Click += (object o, EventArgs e) => { new 按钮换色(new List<Button>() { 按钮_零一二_百位_零, 按钮_零一二_百位_二 }).取消选中(); };
            按钮_零一二_百位_二.Click += (object o, EventArgs e) => { new 按钮换色(new List<Button>() { 按钮_零一二_百位_零, 按钮_零一二_百位_一 }).取消选中(); };

            按钮_零一二_十位_零.Click += (object o, EventArgs e) => { new 按钮换色(new List<Button>() { 按钮_零一二_十位_一, 按钮_零一二_十位_二 }).取消选中(); };
            按钮_零一二_十位_一.Click += (object o, EventArgs e) => { new 按钮换色(new List<Button>() { 按钮_零一二_十位_零, 按钮_零一二_十位_二 }).取消选中(); };
            按钮_零一二_十位_二.Click += (object o, EventArgs e) => { new 按钮换色(new List<Button>() { 按钮_零一二_十位_零, 按钮_零一二_十位_一 }).取消选中(); };

            按钮_零一二_个位_零.Click += (object o, EventArgs e) => { new 按钮换色(new List<Button>() { 按钮_零一二_个位_一, 按钮_零一二_个位_二 }).取消选中(); };
            按钮_零一二_个位_一.Click += (object o, EventArgs e) => { new 按钮换色(new List<Button>() { 按钮_零一二_个位_零, 按钮_零一二_个位_二 }).取消选中(); };
            按钮_零一二_个位_二.Click += (object o, EventArgs e) => { new 按钮换色(new List<Button>() { 按钮_零一二_个位_零, 按钮_零一二_个位_一 }).取消选中(); };
        }
        private void 按钮_零一二_添加_Click(object sender, EventArgs e)
        {
            string 号码 = string.Empty;
            // Digits are appended in position order 万, 千, 百, 十, 个, and each selected button adds
            // one character.
            号码 += 按钮换色.选中状态(按钮_零一二_万位_零) ? "0" : "";
            号码 += 按钮换色.选中状态(按钮_零一二_万位_一) ? "1" : "";
            号码 += 按钮换色.选中状态(按钮_零一二_万位_二) ? "2" : "";

            号码 += 按钮换色.选中状态(按钮_零一二_千位_零) ? "0" : "";
            号码 += 按钮换色.选中状态(按钮_零一二_千位_一) ? "1" : "";
            号码 += 按钮换色.选中状态(按钮_零一二_千位_二) ? "2" : "";

            号码 += 按钮换色.选中状态(按钮_零一二_百位_零) ? "0" : "";
            号码 += 按钮换色.选中状态(按钮_零一二_百位_一) ? "1" : "";
            号码 += 按钮换色.选中状态(按钮_零一二_百位_二) ? "2" : "";

            号码 += 按钮换色.选中状态(按钮_零一二_十位_零) ? "0" : "";
            号码 += 按钮换色.选中状态(按钮_零一二_十位_一) ? "1" : "";
            号码 += 按钮换色.选中状态(按钮_零一二_十位_二) ? "2" : "";

            号码 += 按钮换色.选中状态(按钮_零一二_个位_零) ? "0" : "";
            号码 += 按钮换色.选中状态(按钮_零一二_个位_一) ? "1" : "";
            号码 += 按钮换色.选中状态(按钮_零一二_个位_二) ? "2" : "";
            // 不是 5 位的时候就充错了
            if (号码.Length == 5)
            {
                // Only a full five-digit pattern is appended, followed by a space as a separator.
                // For example, 万0, 千1, 百2, 十0 and 个1 give "01201 ". If any position is left empty
                // the text is shorter than five and the click adds nothing and shows no message.
                编辑框_零一二.AppendText(号码 + " ");
            }
        }
        private void 按钮_零一二_清空_Click(object sender, EventArgs e)
        {
            // This clears all 15 remainder buttons. Patterns already appended to 编辑框_零一二 stay as
            // they are.
            new 按钮换色(零一二路_按钮数组()).取消选中();
        }
    }
}
