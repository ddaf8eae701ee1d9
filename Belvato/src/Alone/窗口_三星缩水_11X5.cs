using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Belvato.Core;
using Belvato.Core.Base;

using Belvato.Common;
using Belvato.Short;

namespace Belvato.Alone
{
    public class 窗口_三星缩水_11X5 : Form
    {
        private 三星缩水_11X5 缩水操作 { get; set; }

        public 窗口_三星缩水_11X5()
        {
            InitializeComponent();
            组件_缩水结果.加载配置("L11X5_三星", this, 编辑框_缩水结果, 面板_上边, 面板_下边);

            组件_换背景色_绑定事件();
            按钮_全选清空_绑定事件();
            按钮_鼠标左键_点击换色();

            组件_缩水控制.容错(17);
            组件_缩水控制.匹配(号码星级.三星, 彩种父类.十一选五);
            组件_缩水控制.开始缩水事件 += 按钮_缩水_被点击;
            组件_缩水控制.清空条件事件 += 按钮_清空条件_被点击;
            
            组件_缩水控制.缩水结果通知 += 组件_缩水结果.接收结果;
        }

        private void 窗口_三星缩水_11X5_Shown(object sender, EventArgs e)
        {
            组件_缩水控制.禁止缩水 = true;
            任务.开始任务(() =>
            {
                缩水操作 = new 三星缩水_11X5();
                组件_缩水控制.禁止缩水 = false;
            }, false);
        }

        #region 基础方法

        private void 组件_换背景色_绑定事件()
        {
            组件_胆码行一.保留绑定();
            组件_胆码行二.保留绑定();
            组件_胆码行三.保留绑定();
            组件_胆码行四.保留绑定();

            组件_定位_第一位.杀号绑定();
            组件_定位_第二位.杀号绑定();
            组件_定位_第三位.杀号绑定();

            组件_和尾.杀号绑定();
        }

        private void 按钮_全选清空_绑定事件()
        {
            组件_胆码行一_全选清空.全选事件 += () =>
            {
                组件_胆码行一.全选();
                胆码_全或清按钮_被点击("一", true);
            };
            组件_胆码行一_全选清空.清空事件 += () =>
            {
                组件_胆码行一.清空();
                胆码_全或清按钮_被点击("一", false);
            };

            组件_胆码行二_全选清空.全选事件 += () =>
            {
                组件_胆码行二.全选();
                胆码_全或清按钮_被点击("二", true);
            };
            组件_胆码行二_全选清空.清空事件 += () =>
            {
                组件_胆码行二.清空();
                胆码_全或清按钮_被点击("二", false);
            };

            组件_胆码行三_全选清空.全选事件 += () =>
            {
                组件_胆码行三.全选();
                胆码_全或清按钮_被点击("三", true);
            };
            组件_胆码行三_全选清空.清空事件 += () =>
            {
                组件_胆码行三.清空();
                胆码_全或清按钮_被点击("三", false);
            };

            组件_胆码行四_全选清空.全选事件 += () =>
            {
                组件_胆码行四.全选();
                胆码_全或清按钮_被点击("四", true);
            };
            组件_胆码行四_全选清空.清空事件 += () =>
            {
                组件_胆码行四.清空();
                胆码_全或清按钮_被点击("四", false);
            };


            组件_定位_第一位_全选清空.全选事件 += () => { 组件_定位_第一位.全选(); };
            组件_定位_第一位_全选清空.清空事件 += () => { 组件_定位_第一位.清空(); };

            组件_定位_第二位_全选清空.全选事件 += () => { 组件_定位_第二位.全选(); };
            组件_定位_第二位_全选清空.清空事件 += () => { 组件_定位_第二位.清空(); };

            组件_定位_第三位_全选清空.全选事件 += () => { 组件_定位_第三位.全选(); };
            组件_定位_第三位_全选清空.清空事件 += () => { 组件_定位_第三位.清空(); };


            组件_和值_全选清空.全选事件 += () => { new 按钮换色(和值按钮_按钮数组()).设置选中(); };
            组件_和值_全选清空.清空事件 += () => { new 按钮换色(和值按钮_按钮数组()).取消选中(); };

            组件_和尾_全选清空.全选事件 += () => { 组件_和尾.全选(); };
            组件_和尾_全选清空.清空事件 += () => { 组件_和尾.清空(); };

            组件_跨度_全选清空.全选事件 += () => { new 按钮换色(跨度按钮_按钮数组()).设置选中(); };
            组件_跨度_全选清空.清空事件 += () => { new 按钮换色(跨度按钮_按钮数组()).取消选中(); };


            组件_最大号_全选清空.全选事件 += () => { new 按钮换色(大小号按钮_最大号_按钮数组()).置背景色(按钮换色.保留颜色).设置选中(); };
            组件_最大号_全选清空.清空事件 += () => { new 按钮换色(大小号按钮_最大号_按钮数组()).置背景色(按钮换色.保留颜色).取消选中(); };

            组件_最小号_全选清空.全选事件 += () => { new 按钮换色(大小号按钮_最小号_按钮数组()).置背景色(按钮换色.保留颜色).设置选中(); };
            组件_最小号_全选清空.清空事件 += () => { new 按钮换色(大小号按钮_最小号_按钮数组()).置背景色(按钮换色.保留颜色).取消选中(); };




            组件_大小_全选清空.全选事件 += () => { new 按钮换色(大小按钮_按钮数组()).设置选中(); };
            组件_大小_全选清空.清空事件 += () => { new 按钮换色(大小按钮_按钮数组()).取消选中(); };

            组件_奇偶_全选清空.全选事件 += () => { new 按钮换色(奇偶按钮_按钮数组()).设置选中(); };
            组件_奇偶_全选清空.清空事件 += () => { new 按钮换色(奇偶按钮_按钮数组()).取消选中(); };

            组件_质合_全选清空.全选事件 += () => { new 按钮换色(质合按钮_按钮数组()).设置选中(); };
            组件_质合_全选清空.清空事件 += () => { new 按钮换色(质合按钮_按钮数组()).取消选中(); };


            组件_零一二_全选清空.全选事件 += () => { new 按钮换色(零一二按钮_按钮数组()).设置选中(); };
            组件_零一二_全选清空.清空事件 += () => { new 按钮换色(零一二按钮_按钮数组()).取消选中(); };
        }



        private void 按钮_鼠标左键_点击换色()
        {
            按钮换色.注册按钮(按钮_胆码行一_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行一_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行一_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行一_出现三次, 按钮换色.保留颜色);

            按钮换色.注册按钮(按钮_胆码行二_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行二_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行二_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行二_出现三次, 按钮换色.保留颜色);

            按钮换色.注册按钮(按钮_胆码行三_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行三_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行三_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行三_出现三次, 按钮换色.保留颜色);

            按钮换色.注册按钮(按钮_胆码行四_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行四_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行四_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行四_出现三次, 按钮换色.保留颜色);



            List<Button> 按钮数组;

            按钮数组 = 和值按钮_按钮数组();
            for (var i = 0; i < 按钮数组.Count; i++)
            {
                按钮换色.注册按钮(按钮数组[i]);
            }
            
            按钮数组 = 跨度按钮_按钮数组();
            for (var i = 0; i < 按钮数组.Count; i++)
            {
                按钮换色.注册按钮(按钮数组[i]);
            }

            按钮数组 = 大小号按钮_最大号_按钮数组();
            for (var i = 0; i < 按钮数组.Count; i++)
            {
                按钮换色.注册按钮(按钮数组[i], 按钮换色.保留颜色);
            }

            按钮数组 = 大小号按钮_最小号_按钮数组();
            for (var i = 0; i < 按钮数组.Count; i++)
            {
                按钮换色.注册按钮(按钮数组[i], 按钮换色.保留颜色);
            }

            按钮数组 = 排除按钮_按钮数组();
            for (var i = 0; i < 按钮数组.Count; i++)
            {
                按钮换色.注册按钮(按钮数组[i]);
            }

            按钮数组 = 大小按钮_按钮数组();
            for (var i = 0; i < 按钮数组.Count; i++)
            {
                按钮换色.注册按钮(按钮数组[i]);
            }

            按钮数组 = 保留大号按钮_按钮数组();
            for (var i = 0; i < 按钮数组.Count; i++)
            {
                按钮换色.注册按钮(按钮数组[i], 按钮换色.保留颜色);
            }

            按钮数组 = 奇偶按钮_按钮数组();
            for (var i = 0; i < 按钮数组.Count; i++)
            {
                按钮换色.注册按钮(按钮数组[i]);
            }

            按钮数组 = 保留奇号按钮_按钮数组();
            for (var i = 0; i < 按钮数组.Count; i++)
            {
                按钮换色.注册按钮(按钮数组[i], 按钮换色.保留颜色);
            }
            
            按钮数组 = 质合按钮_按钮数组();
            for (var i = 0; i < 按钮数组.Count; i++)
            {
                按钮换色.注册按钮(按钮数组[i]);
            }

            按钮数组 = 保留质号按钮_按钮数组();
            for (var i = 0; i < 按钮数组.Count; i++)
            {
                按钮换色.注册按钮(按钮数组[i], 按钮换色.保留颜色);
            }
            
            按钮数组 = 零一二按钮_按钮数组();
            for (var i = 0; i < 按钮数组.Count; i++)
            {
                按钮换色.注册按钮(按钮数组[i]);
            }
        }

        private void 胆码_全或清按钮_被点击(string 所在行数, bool 全部选中)
        {
            按钮换色 换色 = new 按钮换色(3).置背景色(按钮换色.保留颜色);

            if (所在行数 == "一")
            {
                new 按钮换色(按钮_胆码行一_出现零次).取消选中();

                换色.添加按钮(按钮_胆码行一_出现一次);
                换色.添加按钮(按钮_胆码行一_出现二次);
                换色.添加按钮(按钮_胆码行一_出现三次);
            }
            else if (所在行数 == "二")
            {
                new 按钮换色(按钮_胆码行二_出现零次).取消选中();

                换色.添加按钮(按钮_胆码行二_出现一次);
                换色.添加按钮(按钮_胆码行二_出现二次);
                换色.添加按钮(按钮_胆码行二_出现三次);
            }
            else if (所在行数 == "三")
            {
                new 按钮换色(按钮_胆码行三_出现零次).取消选中();

                换色.添加按钮(按钮_胆码行三_出现一次);
                换色.添加按钮(按钮_胆码行三_出现二次);
                换色.添加按钮(按钮_胆码行三_出现三次);
            }
            else
            {
                new 按钮换色(按钮_胆码行四_出现零次).取消选中();

                换色.添加按钮(按钮_胆码行四_出现一次);
                换色.添加按钮(按钮_胆码行四_出现二次);
                换色.添加按钮(按钮_胆码行四_出现三次);
            }

            if (全部选中) { 换色.设置选中(); }
            else { 换色.取消选中(); }
        }

        private List<Button> 和值按钮_按钮数组()
        {
            return new List<Button>(25)
            {
                按钮_和值_六, 按钮_和值_七, 按钮_和值_八, 按钮_和值_九, 按钮_和值_十, 
                按钮_和值_十一, 按钮_和值_十二, 按钮_和值_十三, 按钮_和值_十四, 按钮_和值_十五,
                按钮_和值_十六, 按钮_和值_十七, 按钮_和值_十八, 按钮_和值_十九, 按钮_和值_二十, 
                按钮_和值_二十一, 按钮_和值_二十二, 按钮_和值_二十三, 按钮_和值_二十四, 按钮_和值_二十五, 
                按钮_和值_二十六, 按钮_和值_二十七, 按钮_和值_二十八,  按钮_和值_二十九, 按钮_和值_三十
            };
        }

        private List<Button> 跨度按钮_按钮数组()
        {
            return new List<Button>(9)
            {
                按钮_跨度_二, 按钮_跨度_三, 按钮_跨度_四, 按钮_跨度_五, 按钮_跨度_六, 
                按钮_跨度_七, 按钮_跨度_八, 按钮_跨度_九, 按钮_跨度_十
            };
        }

        private List<Button> 大小号按钮_最大号_按钮数组()
        {
            return new List<Button>(9)
            {
                按钮_最大号_三, 按钮_最大号_四, 按钮_最大号_五, 按钮_最大号_六, 按钮_最大号_七, 
                按钮_最大号_八, 按钮_最大号_九, 按钮_最大号_十, 按钮_最大号_十一
            };
        }

        private List<Button> 大小号按钮_最小号_按钮数组()
        {
            return new List<Button>(9)
            {
                按钮_最小号_一, 按钮_最小号_二, 按钮_最小号_三, 按钮_最小号_四, 按钮_最小号_五, 
                按钮_最小号_六, 按钮_最小号_七, 按钮_最小号_八, 按钮_最小号_九
            };
        }

        private List<Button> 排除按钮_按钮数组()
        {
            return new List<Button>(7)
            {
                按钮_排除_不连, 按钮_排除_二连, 按钮_排除_上山, 按钮_排除_下山, 按钮_排除_凸型, 按钮_排除_凹型, 按钮_排除_三连
            };
        }

        private List<Button> 大小按钮_按钮数组()
        {
            return new List<Button>(8)
            {
                按钮_大小_大大大, 按钮_大小_大大小, 按钮_大小_大小大, 按钮_大小_大小小, 
                按钮_大小_小小小, 按钮_大小_小小大, 按钮_大小_小大小, 按钮_大小_小大大
            };
        }

        private List<Button> 奇偶按钮_按钮数组()
        {
            return new List<Button>(8)
            {
                按钮_奇偶_奇奇奇, 按钮_奇偶_奇奇偶, 按钮_奇偶_奇偶奇, 按钮_奇偶_奇偶偶, 
                按钮_奇偶_偶偶偶, 按钮_奇偶_偶偶奇, 按钮_奇偶_偶奇偶, 按钮_奇偶_偶奇奇
            };
        }

        private List<Button> 质合按钮_按钮数组()
        {
            return new List<Button>(8)
            {
                按钮_质合_质质质, 按钮_质合_质质合, 按钮_质合_质合质, 按钮_质合_质合合, 
                按钮_质合_合合合, 按钮_质合_合合质, 按钮_质合_合质合, 按钮_质合_合质质
            };
        }

        private List<Button> 保留大号按钮_按钮数组()
        {
            return new List<Button>(4)
            {
                按钮_大小_保留零个, 按钮_大小_保留一个, 按钮_大小_保留二个, 按钮_大小_保留三个
            };
        }

        private List<Button> 保留奇号按钮_按钮数组()
        {
            return new List<Button>(4)
            {
                按钮_奇偶_保留零个, 按钮_奇偶_保留一个, 按钮_奇偶_保留二个, 按钮_奇偶_保留三个
            };
        }

        private List<Button> 保留质号按钮_按钮数组()
        {
            return new List<Button>(4)
            {
                按钮_质合_保留零个, 按钮_质合_保留一个, 按钮_质合_保留二个, 按钮_质合_保留三个
            };
        }

        private List<Button> 零一二按钮_按钮数组()
        {
            return new List<Button>(27)
            {
                按钮_零一二_零零零, 按钮_零一二_零零一, 按钮_零一二_零零二,
                按钮_零一二_零一零, 按钮_零一二_零一一, 按钮_零一二_零一二,
                按钮_零一二_零二零, 按钮_零一二_零二一, 按钮_零一二_零二二,

                按钮_零一二_一零零, 按钮_零一二_一零一, 按钮_零一二_一零二,
                按钮_零一二_一一零, 按钮_零一二_一一一, 按钮_零一二_一一二,
                按钮_零一二_一二零, 按钮_零一二_一二一, 按钮_零一二_一二二,

                按钮_零一二_二零零, 按钮_零一二_二零一, 按钮_零一二_二零二,
                按钮_零一二_二一零, 按钮_零一二_二一一, 按钮_零一二_二一二,
                按钮_零一二_二二零, 按钮_零一二_二二一, 按钮_零一二_二二二
            };
        }
        #endregion

        #region 定义缩水的参数

        private string 按钮_缩水_被点击()
        {
            string 大底号码 = string.Empty;
            string 垃圾号码 = string.Empty;

            Belvato.Core.Base.界面.同步更新(() =>
            {
                编辑框_缩水结果.Text = string.Empty;
                大底号码 = 组件_缩水控制.大底号码;
                垃圾号码 = 组件_缩水控制.垃圾号码;
            });

            缩水操作.初始化值(组件_缩水控制.缓存标记, 大底号码, 垃圾号码);

            string 号码条件;   //临时变量
            string 出现条件;   //临时变量

            List<string> 胆码号码列表 = new List<string>(4);
            List<string> 出现条件列表 = new List<string>(4);

            号码条件 = 组件_胆码行一.组合号码;
            if (号码条件 != string.Empty)
            {
                胆码号码列表.Add(号码条件);

                出现条件 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行一_出现零次)) { 出现条件 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现一次)) { 出现条件 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现二次)) { 出现条件 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行一_出现三次)) { 出现条件 += "3"; }
                if (出现条件 == string.Empty) { 出现条件 = "123"; }

                出现条件列表.Add(出现条件);
            }

            出现条件 = string.Empty;
            号码条件 = 组件_胆码行二.组合号码;
            if (号码条件 != string.Empty)
            {
                胆码号码列表.Add(号码条件);

                出现条件 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行二_出现零次)) { 出现条件 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现一次)) { 出现条件 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现二次)) { 出现条件 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行二_出现三次)) { 出现条件 += "3"; }
                if (出现条件 == string.Empty) { 出现条件 = "123"; }

                出现条件列表.Add(出现条件);
            }

            号码条件 = 组件_胆码行三.组合号码;
            if (号码条件 != string.Empty)
            {
                胆码号码列表.Add(号码条件);

                出现条件 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行三_出现零次)) { 出现条件 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现一次)) { 出现条件 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现二次)) { 出现条件 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行三_出现三次)) { 出现条件 += "3"; }
                if (出现条件 == string.Empty) { 出现条件 = "123"; }

                出现条件列表.Add(出现条件);
            }

            号码条件 = 组件_胆码行四.组合号码;
            if (号码条件 != string.Empty)
            {
                胆码号码列表.Add(号码条件);

                出现条件 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行四_出现零次)) { 出现条件 += "0"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现一次)) { 出现条件 += "1"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现二次)) { 出现条件 += "2"; }
                if (按钮换色.选中状态(按钮_胆码行四_出现三次)) { 出现条件 += "3"; }
                if (出现条件 == string.Empty) { 出现条件 = "123"; }

                出现条件列表.Add(出现条件);
            }

            缩水操作.留胆码(胆码号码列表, 出现条件列表, 组件_容错_胆码.最少容错, 组件_容错_胆码.最多容错);

            缩水操作.杀定位(new string[3]
            {
                组件_定位_第一位.组合号码,
                组件_定位_第二位.组合号码,
                组件_定位_第三位.组合号码
            },
                组件_容错_定位.最少容错,
                组件_容错_定位.最多容错);


            List<Button> 按钮数组;

            按钮数组 = 和值按钮_按钮数组();
            List<int> 和值列表 = new List<int>(按钮数组.Count);

            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i])) { 和值列表.Add(int.Parse(按钮数组[i].Text)); }
            }

            缩水操作.杀和值(和值列表);
            缩水操作.杀和尾(组件_和尾.组合号码);


            按钮数组 = 跨度按钮_按钮数组();
            List<int> 跨度列表 = new List<int>(按钮数组.Count);

            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i])) { 跨度列表.Add(int.Parse(按钮数组[i].Text)); }
            }

            缩水操作.杀跨度(跨度列表);


            string 最大号 = string.Empty;
            string 最小号 = string.Empty;

            按钮数组 = 大小号按钮_最大号_按钮数组();
            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i])) { 最大号 += 按钮数组[i].Text; }
            }

            按钮数组 = 大小号按钮_最小号_按钮数组();
            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i])) { 最小号 += 按钮数组[i].Text; }
            }

            缩水操作.留范围(最小号, 最大号);


            string 保留个数文本 = string.Empty;

            按钮数组 = 大小按钮_按钮数组();
            List<string> 大小列表 = new List<string>(按钮数组.Count);

            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i])) { 大小列表.Add(按钮数组[i].Text); }
            }

            按钮数组 = 保留大号按钮_按钮数组();
            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i])) { 保留个数文本 += i.ToString(); }
            }
            if (保留个数文本 == string.Empty) { 保留个数文本 = "0123"; }
            缩水操作.杀大小(大小列表, 保留个数文本, 单选框_小号_1_6.Checked); 


            保留个数文本 = string.Empty;

            按钮数组 = 奇偶按钮_按钮数组();
            List<string> 奇偶列表 = new List<string>(按钮数组.Count);

            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i])) { 奇偶列表.Add(按钮数组[i].Text); }
            }

            按钮数组 = 保留奇号按钮_按钮数组();
            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i])) { 保留个数文本 += i.ToString(); }
            }
            if (保留个数文本 == string.Empty) { 保留个数文本 = "0123"; }
            缩水操作.杀奇偶(奇偶列表, 保留个数文本); 


            保留个数文本 = string.Empty;

            按钮数组 = 质合按钮_按钮数组();
            List<string> 质合列表 = new List<string>(按钮数组.Count);

            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i])) { 质合列表.Add(按钮数组[i].Text); }
            }

            按钮数组 = 保留质号按钮_按钮数组();
            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i])) { 保留个数文本 += i.ToString(); }
            }
            if (保留个数文本 == string.Empty) { 保留个数文本 = "0123"; }
            缩水操作.杀质合(质合列表, 保留个数文本); 


            按钮数组 = 零一二按钮_按钮数组();
            List<string> 零一二列表 = new List<string>(按钮数组.Count);

            for (int i = 0; i < 按钮数组.Count; i++)
            {
                if (按钮换色.选中状态(按钮数组[i])) { 零一二列表.Add(按钮数组[i].Text); }
            }

            缩水操作.零一二路(零一二列表);


            if (按钮换色.选中状态(按钮_排除_上山)) { 缩水操作.杀上山(); }
            if (按钮换色.选中状态(按钮_排除_下山)) { 缩水操作.杀下山(); }
            if (按钮换色.选中状态(按钮_排除_凸型)) { 缩水操作.杀凸型(); }
            if (按钮换色.选中状态(按钮_排除_凹型)) { 缩水操作.杀凹型(); }
            if (按钮换色.选中状态(按钮_排除_不连)) { 缩水操作.杀不连(); }
            if (按钮换色.选中状态(按钮_排除_二连)) { 缩水操作.杀二连(); }
            if (按钮换色.选中状态(按钮_排除_三连)) { 缩水操作.杀三连(); }


            组件_缩水控制.注数(缩水操作.容错处理(组件_缩水控制.最少容错, 组件_缩水控制.最多容错));
            string 缩水结果 = 缩水操作.输出号码();

            Belvato.Core.Base.界面.异步更新(() =>
            {
                组件_缩水结果.自动写出(缩水结果);
            });

            return 缩水结果;
        }

        private void 按钮_清空条件_被点击()
        {
            组件_胆码行一_全选清空.清空();
            组件_胆码行二_全选清空.清空();
            组件_胆码行三_全选清空.清空();
            组件_胆码行四_全选清空.清空();

            组件_定位_第一位_全选清空.清空();
            组件_定位_第二位_全选清空.清空();
            组件_定位_第三位_全选清空.清空();
            
            组件_跨度_全选清空.清空();

            组件_和尾_全选清空.清空();

            组件_最大号_全选清空.清空();
            组件_最小号_全选清空.清空();

            new 按钮换色(和值按钮_按钮数组()).取消选中();
            new 按钮换色(排除按钮_按钮数组()).取消选中();

            new 按钮换色(大小按钮_按钮数组()).取消选中();
            new 按钮换色(保留大号按钮_按钮数组()).取消选中();

            new 按钮换色(奇偶按钮_按钮数组()).取消选中();
            new 按钮换色(保留奇号按钮_按钮数组()).取消选中();

            new 按钮换色(质合按钮_按钮数组()).取消选中();
            new 按钮换色(保留质号按钮_按钮数组()).取消选中();

            new 按钮换色(零一二按钮_按钮数组()).取消选中();
        }

        #endregion




        private void 按钮_清空_杀特殊_Click(object sender, EventArgs e)
        {
            new 按钮换色(排除按钮_按钮数组()).取消选中();
        }







        #region Dispose 和 已经生成的代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.按钮_零一二_二二二 = new System.Windows.Forms.Button();
            this.按钮_零一二_二二一 = new System.Windows.Forms.Button();
            this.按钮_零一二_二二零 = new System.Windows.Forms.Button();
            this.按钮_零一二_二一二 = new System.Windows.Forms.Button();
            this.按钮_零一二_二一一 = new System.Windows.Forms.Button();
            this.按钮_零一二_二一零 = new System.Windows.Forms.Button();
            this.按钮_零一二_二零二 = new System.Windows.Forms.Button();
            this.按钮_零一二_二零一 = new System.Windows.Forms.Button();
            this.按钮_零一二_二零零 = new System.Windows.Forms.Button();
            this.按钮_零一二_一二二 = new System.Windows.Forms.Button();
            this.按钮_零一二_一二一 = new System.Windows.Forms.Button();
            this.按钮_零一二_一二零 = new System.Windows.Forms.Button();
            this.按钮_零一二_一一二 = new System.Windows.Forms.Button();
            this.按钮_零一二_一一一 = new System.Windows.Forms.Button();
            this.按钮_零一二_一一零 = new System.Windows.Forms.Button();
            this.按钮_零一二_一零二 = new System.Windows.Forms.Button();
            this.按钮_零一二_一零一 = new System.Windows.Forms.Button();
            this.按钮_零一二_一零零 = new System.Windows.Forms.Button();
            this.按钮_零一二_零二二 = new System.Windows.Forms.Button();
            this.按钮_零一二_零二一 = new System.Windows.Forms.Button();
            this.按钮_零一二_零二零 = new System.Windows.Forms.Button();
            this.按钮_零一二_零一二 = new System.Windows.Forms.Button();
            this.按钮_零一二_零一一 = new System.Windows.Forms.Button();
            this.按钮_零一二_零一零 = new System.Windows.Forms.Button();
            this.按钮_零一二_零零二 = new System.Windows.Forms.Button();
            this.按钮_零一二_零零一 = new System.Windows.Forms.Button();
            this.按钮_零一二_零零零 = new System.Windows.Forms.Button();
            this.标签_质合_保留个数 = new System.Windows.Forms.Label();
            this.标签_奇偶_保留个数 = new System.Windows.Forms.Label();
            this.标签_大号_保留个数 = new System.Windows.Forms.Label();
            this.按钮_质合_保留三个 = new System.Windows.Forms.Button();
            this.按钮_质合_保留二个 = new System.Windows.Forms.Button();
            this.按钮_质合_保留一个 = new System.Windows.Forms.Button();
            this.按钮_质合_保留零个 = new System.Windows.Forms.Button();
            this.按钮_奇偶_保留三个 = new System.Windows.Forms.Button();
            this.按钮_奇偶_保留二个 = new System.Windows.Forms.Button();
            this.按钮_奇偶_保留一个 = new System.Windows.Forms.Button();
            this.按钮_奇偶_保留零个 = new System.Windows.Forms.Button();
            this.按钮_大小_保留三个 = new System.Windows.Forms.Button();
            this.按钮_大小_保留二个 = new System.Windows.Forms.Button();
            this.按钮_大小_保留一个 = new System.Windows.Forms.Button();
            this.按钮_大小_保留零个 = new System.Windows.Forms.Button();
            this.按钮_质合_合质质 = new System.Windows.Forms.Button();
            this.按钮_质合_合质合 = new System.Windows.Forms.Button();
            this.按钮_质合_合合质 = new System.Windows.Forms.Button();
            this.按钮_质合_合合合 = new System.Windows.Forms.Button();
            this.按钮_质合_质合合 = new System.Windows.Forms.Button();
            this.按钮_质合_质合质 = new System.Windows.Forms.Button();
            this.按钮_质合_质质合 = new System.Windows.Forms.Button();
            this.按钮_质合_质质质 = new System.Windows.Forms.Button();
            this.按钮_奇偶_偶奇奇 = new System.Windows.Forms.Button();
            this.按钮_奇偶_偶奇偶 = new System.Windows.Forms.Button();
            this.按钮_奇偶_偶偶奇 = new System.Windows.Forms.Button();
            this.按钮_奇偶_偶偶偶 = new System.Windows.Forms.Button();
            this.按钮_奇偶_奇偶偶 = new System.Windows.Forms.Button();
            this.按钮_奇偶_奇偶奇 = new System.Windows.Forms.Button();
            this.按钮_奇偶_奇奇偶 = new System.Windows.Forms.Button();
            this.按钮_奇偶_奇奇奇 = new System.Windows.Forms.Button();
            this.按钮_大小_小大大 = new System.Windows.Forms.Button();
            this.按钮_大小_小大小 = new System.Windows.Forms.Button();
            this.按钮_大小_小小大 = new System.Windows.Forms.Button();
            this.按钮_大小_小小小 = new System.Windows.Forms.Button();
            this.按钮_大小_大小小 = new System.Windows.Forms.Button();
            this.按钮_大小_大小大 = new System.Windows.Forms.Button();
            this.按钮_大小_大大小 = new System.Windows.Forms.Button();
            this.按钮_大小_大大大 = new System.Windows.Forms.Button();
            this.分组框_杀定位 = new System.Windows.Forms.GroupBox();
            this.组件_容错_定位 = new Belvato.Core.组件_容错范围();
            this.组件_定位_第三位 = new Belvato.Core.组件_十一数字_从一开始();
            this.组件_定位_第二位 = new Belvato.Core.组件_十一数字_从一开始();
            this.组件_定位_第一位 = new Belvato.Core.组件_十一数字_从一开始();
            this.组件_定位_第三位_全选清空 = new Belvato.Core.组件_全清左右();
            this.组件_定位_第二位_全选清空 = new Belvato.Core.组件_全清左右();
            this.组件_定位_第一位_全选清空 = new Belvato.Core.组件_全清左右();
            this.标签_定位_第一位 = new System.Windows.Forms.Label();
            this.标签_定位_第三位 = new System.Windows.Forms.Label();
            this.标签_定位_第二位 = new System.Windows.Forms.Label();
            this.标签_跨度_提示 = new System.Windows.Forms.Label();
            this.标签_和尾_提示 = new System.Windows.Forms.Label();
            this.分组框_杀和值 = new System.Windows.Forms.GroupBox();
            this.按钮_和值_三十 = new System.Windows.Forms.Button();
            this.按钮_和值_二十九 = new System.Windows.Forms.Button();
            this.按钮_和值_二十八 = new System.Windows.Forms.Button();
            this.组件_和值_全选清空 = new Belvato.Core.组件_全清左右();
            this.按钮_和值_二十七 = new System.Windows.Forms.Button();
            this.按钮_和值_二十六 = new System.Windows.Forms.Button();
            this.按钮_和值_二十五 = new System.Windows.Forms.Button();
            this.按钮_和值_二十四 = new System.Windows.Forms.Button();
            this.按钮_和值_二十三 = new System.Windows.Forms.Button();
            this.按钮_和值_二十二 = new System.Windows.Forms.Button();
            this.按钮_和值_二十一 = new System.Windows.Forms.Button();
            this.按钮_和值_二十 = new System.Windows.Forms.Button();
            this.按钮_和值_十九 = new System.Windows.Forms.Button();
            this.按钮_和值_十八 = new System.Windows.Forms.Button();
            this.按钮_和值_十七 = new System.Windows.Forms.Button();
            this.按钮_和值_十六 = new System.Windows.Forms.Button();
            this.按钮_和值_十五 = new System.Windows.Forms.Button();
            this.按钮_和值_十四 = new System.Windows.Forms.Button();
            this.按钮_和值_十三 = new System.Windows.Forms.Button();
            this.按钮_和值_十二 = new System.Windows.Forms.Button();
            this.按钮_和值_十一 = new System.Windows.Forms.Button();
            this.按钮_和值_十 = new System.Windows.Forms.Button();
            this.按钮_和值_九 = new System.Windows.Forms.Button();
            this.按钮_和值_八 = new System.Windows.Forms.Button();
            this.按钮_和值_七 = new System.Windows.Forms.Button();
            this.按钮_和值_六 = new System.Windows.Forms.Button();
            this.分组框_胆码组 = new System.Windows.Forms.GroupBox();
            this.组件_容错_胆码 = new Belvato.Core.组件_容错范围();
            this.组件_胆码行四 = new Belvato.Core.组件_十一数字_从一开始();
            this.组件_胆码行三 = new Belvato.Core.组件_十一数字_从一开始();
            this.组件_胆码行二 = new Belvato.Core.组件_十一数字_从一开始();
            this.组件_胆码行一 = new Belvato.Core.组件_十一数字_从一开始();
            this.组件_胆码行四_全选清空 = new Belvato.Core.组件_全清左右();
            this.组件_胆码行三_全选清空 = new Belvato.Core.组件_全清左右();
            this.组件_胆码行二_全选清空 = new Belvato.Core.组件_全清左右();
            this.组件_胆码行一_全选清空 = new Belvato.Core.组件_全清左右();
            this.按钮_胆码行四_出现三次 = new System.Windows.Forms.Button();
            this.按钮_胆码行三_出现三次 = new System.Windows.Forms.Button();
            this.按钮_胆码行二_出现三次 = new System.Windows.Forms.Button();
            this.按钮_胆码行一_出现三次 = new System.Windows.Forms.Button();
            this.按钮_胆码行四_出现二次 = new System.Windows.Forms.Button();
            this.按钮_胆码行四_出现一次 = new System.Windows.Forms.Button();
            this.按钮_胆码行四_出现零次 = new System.Windows.Forms.Button();
            this.按钮_胆码行三_出现二次 = new System.Windows.Forms.Button();
            this.按钮_胆码行三_出现一次 = new System.Windows.Forms.Button();
            this.按钮_胆码行三_出现零次 = new System.Windows.Forms.Button();
            this.按钮_胆码行二_出现二次 = new System.Windows.Forms.Button();
            this.按钮_胆码行二_出现一次 = new System.Windows.Forms.Button();
            this.按钮_胆码行二_出现零次 = new System.Windows.Forms.Button();
            this.按钮_胆码行一_出现二次 = new System.Windows.Forms.Button();
            this.按钮_胆码行一_出现一次 = new System.Windows.Forms.Button();
            this.按钮_胆码行一_出现零次 = new System.Windows.Forms.Button();
            this.按钮_排除_三连 = new System.Windows.Forms.Button();
            this.按钮_排除_凹型 = new System.Windows.Forms.Button();
            this.按钮_排除_凸型 = new System.Windows.Forms.Button();
            this.按钮_排除_下山 = new System.Windows.Forms.Button();
            this.按钮_排除_上山 = new System.Windows.Forms.Button();
            this.按钮_排除_二连 = new System.Windows.Forms.Button();
            this.按钮_排除_不连 = new System.Windows.Forms.Button();
            this.标签_最大号 = new System.Windows.Forms.Label();
            this.标签_最小号 = new System.Windows.Forms.Label();
            this.分组框_杀特殊 = new System.Windows.Forms.GroupBox();
            this.按钮_清空_杀特殊 = new System.Windows.Forms.Button();
            this.分组框_大小号 = new System.Windows.Forms.GroupBox();
            this.按钮_最小号_九 = new System.Windows.Forms.Button();
            this.按钮_最大号_十一 = new System.Windows.Forms.Button();
            this.按钮_最小号_八 = new System.Windows.Forms.Button();
            this.按钮_最小号_七 = new System.Windows.Forms.Button();
            this.按钮_最小号_六 = new System.Windows.Forms.Button();
            this.按钮_最小号_五 = new System.Windows.Forms.Button();
            this.按钮_最小号_四 = new System.Windows.Forms.Button();
            this.按钮_最小号_三 = new System.Windows.Forms.Button();
            this.按钮_最小号_二 = new System.Windows.Forms.Button();
            this.按钮_最小号_一 = new System.Windows.Forms.Button();
            this.按钮_最大号_十 = new System.Windows.Forms.Button();
            this.按钮_最大号_九 = new System.Windows.Forms.Button();
            this.按钮_最大号_八 = new System.Windows.Forms.Button();
            this.按钮_最大号_七 = new System.Windows.Forms.Button();
            this.按钮_最大号_六 = new System.Windows.Forms.Button();
            this.按钮_最大号_五 = new System.Windows.Forms.Button();
            this.按钮_最大号_四 = new System.Windows.Forms.Button();
            this.按钮_最大号_三 = new System.Windows.Forms.Button();
            this.组件_最大号_全选清空 = new Belvato.Core.组件_全清左右();
            this.组件_最小号_全选清空 = new Belvato.Core.组件_全清左右();
            this.分组框_杀跨度 = new System.Windows.Forms.GroupBox();
            this.按钮_跨度_十 = new System.Windows.Forms.Button();
            this.按钮_跨度_九 = new System.Windows.Forms.Button();
            this.按钮_跨度_八 = new System.Windows.Forms.Button();
            this.按钮_跨度_七 = new System.Windows.Forms.Button();
            this.按钮_跨度_六 = new System.Windows.Forms.Button();
            this.按钮_跨度_五 = new System.Windows.Forms.Button();
            this.按钮_跨度_四 = new System.Windows.Forms.Button();
            this.按钮_跨度_三 = new System.Windows.Forms.Button();
            this.按钮_跨度_二 = new System.Windows.Forms.Button();
            this.组件_跨度_全选清空 = new Belvato.Core.组件_全清左右();
            this.分组框_零一二路 = new System.Windows.Forms.GroupBox();
            this.组件_零一二_全选清空 = new Belvato.Core.组件_全清左右();
            this.分组框_杀形态 = new System.Windows.Forms.GroupBox();
            this.单选框_小号_1_6 = new System.Windows.Forms.RadioButton();
            this.单选框_小号_1_5 = new System.Windows.Forms.RadioButton();
            this.标签_小号定义 = new System.Windows.Forms.Label();
            this.组件_质合_全选清空 = new Belvato.Core.组件_全清上下();
            this.组件_奇偶_全选清空 = new Belvato.Core.组件_全清上下();
            this.组件_大小_全选清空 = new Belvato.Core.组件_全清上下();
            this.编辑框_缩水结果 = new Belvato.Core.RichTextBoxEX();
            this.分组框_杀和尾 = new System.Windows.Forms.GroupBox();
            this.组件_和尾 = new Belvato.Core.组件_十个数字_从零开始();
            this.组件_和尾_全选清空 = new Belvato.Core.组件_全清左右();
            this.组件_缩水结果 = new Belvato.Alone.组件_缩水结果();
            this.组件_缩水控制 = new Belvato.Alone.组件_缩水控制();
            this.面板_上边 = new System.Windows.Forms.Panel();
            this.面板_右边 = new System.Windows.Forms.Panel();
            this.面板_控制 = new System.Windows.Forms.Panel();
            this.面板_间隔_上 = new System.Windows.Forms.Panel();
            this.面板_间隔_中 = new System.Windows.Forms.Panel();
            this.面板_显隐 = new System.Windows.Forms.Panel();
            this.面板_左边 = new System.Windows.Forms.Panel();
            this.面板_下边 = new System.Windows.Forms.Panel();
            this.面板_结果_间隔_上 = new System.Windows.Forms.Panel();
            this.面板_结果_间隔_下 = new System.Windows.Forms.Panel();
            this.分组框_杀定位.SuspendLayout();
            this.分组框_杀和值.SuspendLayout();
            this.分组框_胆码组.SuspendLayout();
            this.分组框_杀特殊.SuspendLayout();
            this.分组框_大小号.SuspendLayout();
            this.分组框_杀跨度.SuspendLayout();
            this.分组框_零一二路.SuspendLayout();
            this.分组框_杀形态.SuspendLayout();
            this.分组框_杀和尾.SuspendLayout();
            this.面板_上边.SuspendLayout();
            this.面板_右边.SuspendLayout();
            this.面板_控制.SuspendLayout();
            this.面板_显隐.SuspendLayout();
            this.面板_左边.SuspendLayout();
            this.面板_下边.SuspendLayout();
            this.SuspendLayout();
            // 
            // 按钮_零一二_二二二
            // 
            this.按钮_零一二_二二二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_二二二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_二二二.Location = new System.Drawing.Point(302, 76);
            this.按钮_零一二_二二二.Name = "按钮_零一二_二二二";
            this.按钮_零一二_二二二.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_二二二.TabIndex = 45;
            this.按钮_零一二_二二二.Text = "222";
            this.按钮_零一二_二二二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二二一
            // 
            this.按钮_零一二_二二一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_二二一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_二二一.Location = new System.Drawing.Point(265, 76);
            this.按钮_零一二_二二一.Name = "按钮_零一二_二二一";
            this.按钮_零一二_二二一.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_二二一.TabIndex = 44;
            this.按钮_零一二_二二一.Text = "221";
            this.按钮_零一二_二二一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二二零
            // 
            this.按钮_零一二_二二零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_二二零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_二二零.Location = new System.Drawing.Point(228, 76);
            this.按钮_零一二_二二零.Name = "按钮_零一二_二二零";
            this.按钮_零一二_二二零.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_二二零.TabIndex = 43;
            this.按钮_零一二_二二零.Text = "220";
            this.按钮_零一二_二二零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二一二
            // 
            this.按钮_零一二_二一二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_二一二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_二一二.Location = new System.Drawing.Point(191, 76);
            this.按钮_零一二_二一二.Name = "按钮_零一二_二一二";
            this.按钮_零一二_二一二.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_二一二.TabIndex = 42;
            this.按钮_零一二_二一二.Text = "212";
            this.按钮_零一二_二一二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二一一
            // 
            this.按钮_零一二_二一一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_二一一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_二一一.Location = new System.Drawing.Point(154, 76);
            this.按钮_零一二_二一一.Name = "按钮_零一二_二一一";
            this.按钮_零一二_二一一.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_二一一.TabIndex = 41;
            this.按钮_零一二_二一一.Text = "211";
            this.按钮_零一二_二一一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二一零
            // 
            this.按钮_零一二_二一零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_二一零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_二一零.Location = new System.Drawing.Point(117, 76);
            this.按钮_零一二_二一零.Name = "按钮_零一二_二一零";
            this.按钮_零一二_二一零.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_二一零.TabIndex = 40;
            this.按钮_零一二_二一零.Text = "210";
            this.按钮_零一二_二一零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二零二
            // 
            this.按钮_零一二_二零二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_二零二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_二零二.Location = new System.Drawing.Point(80, 76);
            this.按钮_零一二_二零二.Name = "按钮_零一二_二零二";
            this.按钮_零一二_二零二.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_二零二.TabIndex = 39;
            this.按钮_零一二_二零二.Text = "202";
            this.按钮_零一二_二零二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二零一
            // 
            this.按钮_零一二_二零一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_二零一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_二零一.Location = new System.Drawing.Point(43, 76);
            this.按钮_零一二_二零一.Name = "按钮_零一二_二零一";
            this.按钮_零一二_二零一.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_二零一.TabIndex = 38;
            this.按钮_零一二_二零一.Text = "201";
            this.按钮_零一二_二零一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二零零
            // 
            this.按钮_零一二_二零零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_二零零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_二零零.Location = new System.Drawing.Point(6, 76);
            this.按钮_零一二_二零零.Name = "按钮_零一二_二零零";
            this.按钮_零一二_二零零.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_二零零.TabIndex = 37;
            this.按钮_零一二_二零零.Text = "200";
            this.按钮_零一二_二零零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一二二
            // 
            this.按钮_零一二_一二二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_一二二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_一二二.Location = new System.Drawing.Point(302, 48);
            this.按钮_零一二_一二二.Name = "按钮_零一二_一二二";
            this.按钮_零一二_一二二.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_一二二.TabIndex = 36;
            this.按钮_零一二_一二二.Text = "122";
            this.按钮_零一二_一二二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一二一
            // 
            this.按钮_零一二_一二一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_一二一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_一二一.Location = new System.Drawing.Point(265, 48);
            this.按钮_零一二_一二一.Name = "按钮_零一二_一二一";
            this.按钮_零一二_一二一.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_一二一.TabIndex = 35;
            this.按钮_零一二_一二一.Text = "121";
            this.按钮_零一二_一二一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一二零
            // 
            this.按钮_零一二_一二零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_一二零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_一二零.Location = new System.Drawing.Point(228, 48);
            this.按钮_零一二_一二零.Name = "按钮_零一二_一二零";
            this.按钮_零一二_一二零.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_一二零.TabIndex = 34;
            this.按钮_零一二_一二零.Text = "120";
            this.按钮_零一二_一二零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一一二
            // 
            this.按钮_零一二_一一二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_一一二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_一一二.Location = new System.Drawing.Point(191, 48);
            this.按钮_零一二_一一二.Name = "按钮_零一二_一一二";
            this.按钮_零一二_一一二.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_一一二.TabIndex = 33;
            this.按钮_零一二_一一二.Text = "112";
            this.按钮_零一二_一一二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一一一
            // 
            this.按钮_零一二_一一一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_一一一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_一一一.Location = new System.Drawing.Point(154, 48);
            this.按钮_零一二_一一一.Name = "按钮_零一二_一一一";
            this.按钮_零一二_一一一.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_一一一.TabIndex = 32;
            this.按钮_零一二_一一一.Text = "111";
            this.按钮_零一二_一一一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一一零
            // 
            this.按钮_零一二_一一零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_一一零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_一一零.Location = new System.Drawing.Point(117, 48);
            this.按钮_零一二_一一零.Name = "按钮_零一二_一一零";
            this.按钮_零一二_一一零.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_一一零.TabIndex = 31;
            this.按钮_零一二_一一零.Text = "110";
            this.按钮_零一二_一一零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一零二
            // 
            this.按钮_零一二_一零二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_一零二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_一零二.Location = new System.Drawing.Point(80, 48);
            this.按钮_零一二_一零二.Name = "按钮_零一二_一零二";
            this.按钮_零一二_一零二.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_一零二.TabIndex = 30;
            this.按钮_零一二_一零二.Text = "102";
            this.按钮_零一二_一零二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一零一
            // 
            this.按钮_零一二_一零一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_一零一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_一零一.Location = new System.Drawing.Point(43, 48);
            this.按钮_零一二_一零一.Name = "按钮_零一二_一零一";
            this.按钮_零一二_一零一.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_一零一.TabIndex = 29;
            this.按钮_零一二_一零一.Text = "101";
            this.按钮_零一二_一零一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一零零
            // 
            this.按钮_零一二_一零零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_一零零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_一零零.Location = new System.Drawing.Point(6, 48);
            this.按钮_零一二_一零零.Name = "按钮_零一二_一零零";
            this.按钮_零一二_一零零.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_一零零.TabIndex = 28;
            this.按钮_零一二_一零零.Text = "100";
            this.按钮_零一二_一零零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零二二
            // 
            this.按钮_零一二_零二二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_零二二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_零二二.Location = new System.Drawing.Point(302, 20);
            this.按钮_零一二_零二二.Name = "按钮_零一二_零二二";
            this.按钮_零一二_零二二.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_零二二.TabIndex = 8;
            this.按钮_零一二_零二二.Text = "022";
            this.按钮_零一二_零二二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零二一
            // 
            this.按钮_零一二_零二一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_零二一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_零二一.Location = new System.Drawing.Point(265, 20);
            this.按钮_零一二_零二一.Name = "按钮_零一二_零二一";
            this.按钮_零一二_零二一.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_零二一.TabIndex = 7;
            this.按钮_零一二_零二一.Text = "021";
            this.按钮_零一二_零二一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零二零
            // 
            this.按钮_零一二_零二零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_零二零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_零二零.Location = new System.Drawing.Point(228, 20);
            this.按钮_零一二_零二零.Name = "按钮_零一二_零二零";
            this.按钮_零一二_零二零.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_零二零.TabIndex = 6;
            this.按钮_零一二_零二零.Text = "020";
            this.按钮_零一二_零二零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零一二
            // 
            this.按钮_零一二_零一二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_零一二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_零一二.Location = new System.Drawing.Point(191, 20);
            this.按钮_零一二_零一二.Name = "按钮_零一二_零一二";
            this.按钮_零一二_零一二.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_零一二.TabIndex = 5;
            this.按钮_零一二_零一二.Text = "012";
            this.按钮_零一二_零一二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零一一
            // 
            this.按钮_零一二_零一一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_零一一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_零一一.Location = new System.Drawing.Point(154, 20);
            this.按钮_零一二_零一一.Name = "按钮_零一二_零一一";
            this.按钮_零一二_零一一.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_零一一.TabIndex = 4;
            this.按钮_零一二_零一一.Text = "011";
            this.按钮_零一二_零一一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零一零
            // 
            this.按钮_零一二_零一零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_零一零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_零一零.Location = new System.Drawing.Point(117, 20);
            this.按钮_零一二_零一零.Name = "按钮_零一二_零一零";
            this.按钮_零一二_零一零.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_零一零.TabIndex = 3;
            this.按钮_零一二_零一零.Text = "010";
            this.按钮_零一二_零一零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零零二
            // 
            this.按钮_零一二_零零二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_零零二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_零零二.Location = new System.Drawing.Point(80, 20);
            this.按钮_零一二_零零二.Name = "按钮_零一二_零零二";
            this.按钮_零一二_零零二.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_零零二.TabIndex = 2;
            this.按钮_零一二_零零二.Text = "002";
            this.按钮_零一二_零零二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零零一
            // 
            this.按钮_零一二_零零一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_零零一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_零零一.Location = new System.Drawing.Point(43, 20);
            this.按钮_零一二_零零一.Name = "按钮_零一二_零零一";
            this.按钮_零一二_零零一.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_零零一.TabIndex = 1;
            this.按钮_零一二_零零一.Text = "001";
            this.按钮_零一二_零零一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零零零
            // 
            this.按钮_零一二_零零零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_零零零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_零零零.Location = new System.Drawing.Point(6, 20);
            this.按钮_零一二_零零零.Name = "按钮_零一二_零零零";
            this.按钮_零一二_零零零.Size = new System.Drawing.Size(37, 28);
            this.按钮_零一二_零零零.TabIndex = 0;
            this.按钮_零一二_零零零.Text = "000";
            this.按钮_零一二_零零零.UseVisualStyleBackColor = false;
            // 
            // 标签_质合_保留个数
            // 
            this.标签_质合_保留个数.AutoSize = true;
            this.标签_质合_保留个数.Location = new System.Drawing.Point(307, 179);
            this.标签_质合_保留个数.Name = "标签_质合_保留个数";
            this.标签_质合_保留个数.Size = new System.Drawing.Size(80, 17);
            this.标签_质合_保留个数.TabIndex = 98;
            this.标签_质合_保留个数.Text = "质合号码比例";
            this.标签_质合_保留个数.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // 标签_奇偶_保留个数
            // 
            this.标签_奇偶_保留个数.AutoSize = true;
            this.标签_奇偶_保留个数.Location = new System.Drawing.Point(307, 117);
            this.标签_奇偶_保留个数.Name = "标签_奇偶_保留个数";
            this.标签_奇偶_保留个数.Size = new System.Drawing.Size(80, 17);
            this.标签_奇偶_保留个数.TabIndex = 97;
            this.标签_奇偶_保留个数.Text = "奇偶号码比例";
            this.标签_奇偶_保留个数.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // 标签_大号_保留个数
            // 
            this.标签_大号_保留个数.AutoSize = true;
            this.标签_大号_保留个数.Location = new System.Drawing.Point(307, 55);
            this.标签_大号_保留个数.Name = "标签_大号_保留个数";
            this.标签_大号_保留个数.Size = new System.Drawing.Size(80, 17);
            this.标签_大号_保留个数.TabIndex = 96;
            this.标签_大号_保留个数.Text = "大小号码比例";
            this.标签_大号_保留个数.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // 按钮_质合_保留三个
            // 
            this.按钮_质合_保留三个.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_保留三个.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_保留三个.Location = new System.Drawing.Point(282, 199);
            this.按钮_质合_保留三个.Name = "按钮_质合_保留三个";
            this.按钮_质合_保留三个.Size = new System.Drawing.Size(33, 28);
            this.按钮_质合_保留三个.TabIndex = 95;
            this.按钮_质合_保留三个.Text = "3:0";
            this.按钮_质合_保留三个.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_保留二个
            // 
            this.按钮_质合_保留二个.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_保留二个.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_保留二个.Location = new System.Drawing.Point(315, 199);
            this.按钮_质合_保留二个.Name = "按钮_质合_保留二个";
            this.按钮_质合_保留二个.Size = new System.Drawing.Size(33, 28);
            this.按钮_质合_保留二个.TabIndex = 94;
            this.按钮_质合_保留二个.Text = "2:1";
            this.按钮_质合_保留二个.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_保留一个
            // 
            this.按钮_质合_保留一个.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_保留一个.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_保留一个.Location = new System.Drawing.Point(348, 199);
            this.按钮_质合_保留一个.Name = "按钮_质合_保留一个";
            this.按钮_质合_保留一个.Size = new System.Drawing.Size(33, 28);
            this.按钮_质合_保留一个.TabIndex = 93;
            this.按钮_质合_保留一个.Text = "1:2";
            this.按钮_质合_保留一个.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_保留零个
            // 
            this.按钮_质合_保留零个.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_保留零个.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_保留零个.Location = new System.Drawing.Point(381, 199);
            this.按钮_质合_保留零个.Name = "按钮_质合_保留零个";
            this.按钮_质合_保留零个.Size = new System.Drawing.Size(33, 28);
            this.按钮_质合_保留零个.TabIndex = 92;
            this.按钮_质合_保留零个.Text = "0:3";
            this.按钮_质合_保留零个.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_保留三个
            // 
            this.按钮_奇偶_保留三个.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_保留三个.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_保留三个.Location = new System.Drawing.Point(282, 137);
            this.按钮_奇偶_保留三个.Name = "按钮_奇偶_保留三个";
            this.按钮_奇偶_保留三个.Size = new System.Drawing.Size(33, 28);
            this.按钮_奇偶_保留三个.TabIndex = 83;
            this.按钮_奇偶_保留三个.Text = "3:0";
            this.按钮_奇偶_保留三个.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_保留二个
            // 
            this.按钮_奇偶_保留二个.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_保留二个.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_保留二个.Location = new System.Drawing.Point(315, 137);
            this.按钮_奇偶_保留二个.Name = "按钮_奇偶_保留二个";
            this.按钮_奇偶_保留二个.Size = new System.Drawing.Size(33, 28);
            this.按钮_奇偶_保留二个.TabIndex = 82;
            this.按钮_奇偶_保留二个.Text = "2:1";
            this.按钮_奇偶_保留二个.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_保留一个
            // 
            this.按钮_奇偶_保留一个.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_保留一个.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_保留一个.Location = new System.Drawing.Point(348, 137);
            this.按钮_奇偶_保留一个.Name = "按钮_奇偶_保留一个";
            this.按钮_奇偶_保留一个.Size = new System.Drawing.Size(33, 28);
            this.按钮_奇偶_保留一个.TabIndex = 81;
            this.按钮_奇偶_保留一个.Text = "1:2";
            this.按钮_奇偶_保留一个.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_保留零个
            // 
            this.按钮_奇偶_保留零个.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_保留零个.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_保留零个.Location = new System.Drawing.Point(381, 137);
            this.按钮_奇偶_保留零个.Name = "按钮_奇偶_保留零个";
            this.按钮_奇偶_保留零个.Size = new System.Drawing.Size(33, 28);
            this.按钮_奇偶_保留零个.TabIndex = 80;
            this.按钮_奇偶_保留零个.Text = "0:3";
            this.按钮_奇偶_保留零个.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_保留三个
            // 
            this.按钮_大小_保留三个.BackColor = System.Drawing.Color.Transparent;
            this.按钮_大小_保留三个.ForeColor = System.Drawing.Color.Black;
            this.按钮_大小_保留三个.Location = new System.Drawing.Point(282, 75);
            this.按钮_大小_保留三个.Name = "按钮_大小_保留三个";
            this.按钮_大小_保留三个.Size = new System.Drawing.Size(33, 28);
            this.按钮_大小_保留三个.TabIndex = 71;
            this.按钮_大小_保留三个.Text = "3:0";
            this.按钮_大小_保留三个.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_保留二个
            // 
            this.按钮_大小_保留二个.BackColor = System.Drawing.Color.Transparent;
            this.按钮_大小_保留二个.ForeColor = System.Drawing.Color.Black;
            this.按钮_大小_保留二个.Location = new System.Drawing.Point(315, 75);
            this.按钮_大小_保留二个.Name = "按钮_大小_保留二个";
            this.按钮_大小_保留二个.Size = new System.Drawing.Size(33, 28);
            this.按钮_大小_保留二个.TabIndex = 70;
            this.按钮_大小_保留二个.Text = "2:1";
            this.按钮_大小_保留二个.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_保留一个
            // 
            this.按钮_大小_保留一个.BackColor = System.Drawing.Color.Transparent;
            this.按钮_大小_保留一个.ForeColor = System.Drawing.Color.Black;
            this.按钮_大小_保留一个.Location = new System.Drawing.Point(348, 75);
            this.按钮_大小_保留一个.Name = "按钮_大小_保留一个";
            this.按钮_大小_保留一个.Size = new System.Drawing.Size(33, 28);
            this.按钮_大小_保留一个.TabIndex = 69;
            this.按钮_大小_保留一个.Text = "1:2";
            this.按钮_大小_保留一个.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_保留零个
            // 
            this.按钮_大小_保留零个.BackColor = System.Drawing.Color.Transparent;
            this.按钮_大小_保留零个.ForeColor = System.Drawing.Color.Black;
            this.按钮_大小_保留零个.Location = new System.Drawing.Point(381, 75);
            this.按钮_大小_保留零个.Name = "按钮_大小_保留零个";
            this.按钮_大小_保留零个.Size = new System.Drawing.Size(33, 28);
            this.按钮_大小_保留零个.TabIndex = 68;
            this.按钮_大小_保留零个.Text = "0:3";
            this.按钮_大小_保留零个.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_合质质
            // 
            this.按钮_质合_合质质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合质质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合质质.Location = new System.Drawing.Point(162, 199);
            this.按钮_质合_合质质.Name = "按钮_质合_合质质";
            this.按钮_质合_合质质.Size = new System.Drawing.Size(52, 28);
            this.按钮_质合_合质质.TabIndex = 61;
            this.按钮_质合_合质质.Text = "合质质";
            this.按钮_质合_合质质.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_合质合
            // 
            this.按钮_质合_合质合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合质合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合质合.Location = new System.Drawing.Point(110, 199);
            this.按钮_质合_合质合.Name = "按钮_质合_合质合";
            this.按钮_质合_合质合.Size = new System.Drawing.Size(52, 28);
            this.按钮_质合_合质合.TabIndex = 60;
            this.按钮_质合_合质合.Text = "合质合";
            this.按钮_质合_合质合.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_合合质
            // 
            this.按钮_质合_合合质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合合质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合合质.Location = new System.Drawing.Point(58, 199);
            this.按钮_质合_合合质.Name = "按钮_质合_合合质";
            this.按钮_质合_合合质.Size = new System.Drawing.Size(52, 28);
            this.按钮_质合_合合质.TabIndex = 59;
            this.按钮_质合_合合质.Text = "合合质";
            this.按钮_质合_合合质.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_合合合
            // 
            this.按钮_质合_合合合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合合合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合合合.Location = new System.Drawing.Point(6, 199);
            this.按钮_质合_合合合.Name = "按钮_质合_合合合";
            this.按钮_质合_合合合.Size = new System.Drawing.Size(52, 28);
            this.按钮_质合_合合合.TabIndex = 58;
            this.按钮_质合_合合合.Text = "合合合";
            this.按钮_质合_合合合.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_质合合
            // 
            this.按钮_质合_质合合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质合合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质合合.Location = new System.Drawing.Point(162, 171);
            this.按钮_质合_质合合.Name = "按钮_质合_质合合";
            this.按钮_质合_质合合.Size = new System.Drawing.Size(52, 28);
            this.按钮_质合_质合合.TabIndex = 57;
            this.按钮_质合_质合合.Text = "质合合";
            this.按钮_质合_质合合.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_质合质
            // 
            this.按钮_质合_质合质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质合质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质合质.Location = new System.Drawing.Point(110, 171);
            this.按钮_质合_质合质.Name = "按钮_质合_质合质";
            this.按钮_质合_质合质.Size = new System.Drawing.Size(52, 28);
            this.按钮_质合_质合质.TabIndex = 56;
            this.按钮_质合_质合质.Text = "质合质";
            this.按钮_质合_质合质.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_质质合
            // 
            this.按钮_质合_质质合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质质合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质质合.Location = new System.Drawing.Point(58, 171);
            this.按钮_质合_质质合.Name = "按钮_质合_质质合";
            this.按钮_质合_质质合.Size = new System.Drawing.Size(52, 28);
            this.按钮_质合_质质合.TabIndex = 55;
            this.按钮_质合_质质合.Text = "质质合";
            this.按钮_质合_质质合.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_质质质
            // 
            this.按钮_质合_质质质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质质质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质质质.Location = new System.Drawing.Point(6, 171);
            this.按钮_质合_质质质.Name = "按钮_质合_质质质";
            this.按钮_质合_质质质.Size = new System.Drawing.Size(52, 28);
            this.按钮_质合_质质质.TabIndex = 54;
            this.按钮_质合_质质质.Text = "质质质";
            this.按钮_质合_质质质.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶奇奇
            // 
            this.按钮_奇偶_偶奇奇.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_偶奇奇.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_偶奇奇.Location = new System.Drawing.Point(162, 137);
            this.按钮_奇偶_偶奇奇.Name = "按钮_奇偶_偶奇奇";
            this.按钮_奇偶_偶奇奇.Size = new System.Drawing.Size(52, 28);
            this.按钮_奇偶_偶奇奇.TabIndex = 53;
            this.按钮_奇偶_偶奇奇.Text = "偶奇奇";
            this.按钮_奇偶_偶奇奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶奇偶
            // 
            this.按钮_奇偶_偶奇偶.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_偶奇偶.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_偶奇偶.Location = new System.Drawing.Point(110, 137);
            this.按钮_奇偶_偶奇偶.Name = "按钮_奇偶_偶奇偶";
            this.按钮_奇偶_偶奇偶.Size = new System.Drawing.Size(52, 28);
            this.按钮_奇偶_偶奇偶.TabIndex = 52;
            this.按钮_奇偶_偶奇偶.Text = "偶奇偶";
            this.按钮_奇偶_偶奇偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶偶奇
            // 
            this.按钮_奇偶_偶偶奇.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_偶偶奇.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_偶偶奇.Location = new System.Drawing.Point(58, 137);
            this.按钮_奇偶_偶偶奇.Name = "按钮_奇偶_偶偶奇";
            this.按钮_奇偶_偶偶奇.Size = new System.Drawing.Size(52, 28);
            this.按钮_奇偶_偶偶奇.TabIndex = 51;
            this.按钮_奇偶_偶偶奇.Text = "偶偶奇";
            this.按钮_奇偶_偶偶奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶偶偶
            // 
            this.按钮_奇偶_偶偶偶.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_偶偶偶.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_偶偶偶.Location = new System.Drawing.Point(6, 137);
            this.按钮_奇偶_偶偶偶.Name = "按钮_奇偶_偶偶偶";
            this.按钮_奇偶_偶偶偶.Size = new System.Drawing.Size(52, 28);
            this.按钮_奇偶_偶偶偶.TabIndex = 50;
            this.按钮_奇偶_偶偶偶.Text = "偶偶偶";
            this.按钮_奇偶_偶偶偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇偶偶
            // 
            this.按钮_奇偶_奇偶偶.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇偶偶.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇偶偶.Location = new System.Drawing.Point(162, 109);
            this.按钮_奇偶_奇偶偶.Name = "按钮_奇偶_奇偶偶";
            this.按钮_奇偶_奇偶偶.Size = new System.Drawing.Size(52, 28);
            this.按钮_奇偶_奇偶偶.TabIndex = 49;
            this.按钮_奇偶_奇偶偶.Text = "奇偶偶";
            this.按钮_奇偶_奇偶偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇偶奇
            // 
            this.按钮_奇偶_奇偶奇.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇偶奇.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇偶奇.Location = new System.Drawing.Point(110, 109);
            this.按钮_奇偶_奇偶奇.Name = "按钮_奇偶_奇偶奇";
            this.按钮_奇偶_奇偶奇.Size = new System.Drawing.Size(52, 28);
            this.按钮_奇偶_奇偶奇.TabIndex = 48;
            this.按钮_奇偶_奇偶奇.Text = "奇偶奇";
            this.按钮_奇偶_奇偶奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇奇偶
            // 
            this.按钮_奇偶_奇奇偶.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇奇偶.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇奇偶.Location = new System.Drawing.Point(58, 109);
            this.按钮_奇偶_奇奇偶.Name = "按钮_奇偶_奇奇偶";
            this.按钮_奇偶_奇奇偶.Size = new System.Drawing.Size(52, 28);
            this.按钮_奇偶_奇奇偶.TabIndex = 47;
            this.按钮_奇偶_奇奇偶.Text = "奇奇偶";
            this.按钮_奇偶_奇奇偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇奇奇
            // 
            this.按钮_奇偶_奇奇奇.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇奇奇.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇奇奇.Location = new System.Drawing.Point(6, 109);
            this.按钮_奇偶_奇奇奇.Name = "按钮_奇偶_奇奇奇";
            this.按钮_奇偶_奇奇奇.Size = new System.Drawing.Size(52, 28);
            this.按钮_奇偶_奇奇奇.TabIndex = 46;
            this.按钮_奇偶_奇奇奇.Text = "奇奇奇";
            this.按钮_奇偶_奇奇奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_小大大
            // 
            this.按钮_大小_小大大.BackColor = System.Drawing.Color.Transparent;
            this.按钮_大小_小大大.ForeColor = System.Drawing.Color.Black;
            this.按钮_大小_小大大.Location = new System.Drawing.Point(162, 75);
            this.按钮_大小_小大大.Name = "按钮_大小_小大大";
            this.按钮_大小_小大大.Size = new System.Drawing.Size(52, 28);
            this.按钮_大小_小大大.TabIndex = 45;
            this.按钮_大小_小大大.Text = "小大大";
            this.按钮_大小_小大大.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_小大小
            // 
            this.按钮_大小_小大小.BackColor = System.Drawing.Color.Transparent;
            this.按钮_大小_小大小.ForeColor = System.Drawing.Color.Black;
            this.按钮_大小_小大小.Location = new System.Drawing.Point(110, 75);
            this.按钮_大小_小大小.Name = "按钮_大小_小大小";
            this.按钮_大小_小大小.Size = new System.Drawing.Size(52, 28);
            this.按钮_大小_小大小.TabIndex = 44;
            this.按钮_大小_小大小.Text = "小大小";
            this.按钮_大小_小大小.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_小小大
            // 
            this.按钮_大小_小小大.BackColor = System.Drawing.Color.Transparent;
            this.按钮_大小_小小大.ForeColor = System.Drawing.Color.Black;
            this.按钮_大小_小小大.Location = new System.Drawing.Point(58, 75);
            this.按钮_大小_小小大.Name = "按钮_大小_小小大";
            this.按钮_大小_小小大.Size = new System.Drawing.Size(52, 28);
            this.按钮_大小_小小大.TabIndex = 43;
            this.按钮_大小_小小大.Text = "小小大";
            this.按钮_大小_小小大.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_小小小
            // 
            this.按钮_大小_小小小.BackColor = System.Drawing.Color.Transparent;
            this.按钮_大小_小小小.ForeColor = System.Drawing.Color.Black;
            this.按钮_大小_小小小.Location = new System.Drawing.Point(6, 75);
            this.按钮_大小_小小小.Name = "按钮_大小_小小小";
            this.按钮_大小_小小小.Size = new System.Drawing.Size(52, 28);
            this.按钮_大小_小小小.TabIndex = 42;
            this.按钮_大小_小小小.Text = "小小小";
            this.按钮_大小_小小小.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_大小小
            // 
            this.按钮_大小_大小小.BackColor = System.Drawing.Color.Transparent;
            this.按钮_大小_大小小.ForeColor = System.Drawing.Color.Black;
            this.按钮_大小_大小小.Location = new System.Drawing.Point(162, 47);
            this.按钮_大小_大小小.Name = "按钮_大小_大小小";
            this.按钮_大小_大小小.Size = new System.Drawing.Size(52, 28);
            this.按钮_大小_大小小.TabIndex = 41;
            this.按钮_大小_大小小.Text = "大小小";
            this.按钮_大小_大小小.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_大小大
            // 
            this.按钮_大小_大小大.BackColor = System.Drawing.Color.Transparent;
            this.按钮_大小_大小大.ForeColor = System.Drawing.Color.Black;
            this.按钮_大小_大小大.Location = new System.Drawing.Point(110, 47);
            this.按钮_大小_大小大.Name = "按钮_大小_大小大";
            this.按钮_大小_大小大.Size = new System.Drawing.Size(52, 28);
            this.按钮_大小_大小大.TabIndex = 40;
            this.按钮_大小_大小大.Text = "大小大";
            this.按钮_大小_大小大.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_大大小
            // 
            this.按钮_大小_大大小.BackColor = System.Drawing.Color.Transparent;
            this.按钮_大小_大大小.ForeColor = System.Drawing.Color.Black;
            this.按钮_大小_大大小.Location = new System.Drawing.Point(58, 47);
            this.按钮_大小_大大小.Name = "按钮_大小_大大小";
            this.按钮_大小_大大小.Size = new System.Drawing.Size(52, 28);
            this.按钮_大小_大大小.TabIndex = 39;
            this.按钮_大小_大大小.Text = "大大小";
            this.按钮_大小_大大小.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_大大大
            // 
            this.按钮_大小_大大大.BackColor = System.Drawing.Color.Transparent;
            this.按钮_大小_大大大.ForeColor = System.Drawing.Color.Black;
            this.按钮_大小_大大大.Location = new System.Drawing.Point(6, 47);
            this.按钮_大小_大大大.Name = "按钮_大小_大大大";
            this.按钮_大小_大大大.Size = new System.Drawing.Size(52, 28);
            this.按钮_大小_大大大.TabIndex = 0;
            this.按钮_大小_大大大.Text = "大大大";
            this.按钮_大小_大大大.UseVisualStyleBackColor = false;
            // 
            // 分组框_杀定位
            // 
            this.分组框_杀定位.Controls.Add(this.组件_容错_定位);
            this.分组框_杀定位.Controls.Add(this.组件_定位_第三位);
            this.分组框_杀定位.Controls.Add(this.组件_定位_第二位);
            this.分组框_杀定位.Controls.Add(this.组件_定位_第一位);
            this.分组框_杀定位.Controls.Add(this.组件_定位_第三位_全选清空);
            this.分组框_杀定位.Controls.Add(this.组件_定位_第二位_全选清空);
            this.分组框_杀定位.Controls.Add(this.组件_定位_第一位_全选清空);
            this.分组框_杀定位.Controls.Add(this.标签_定位_第一位);
            this.分组框_杀定位.Controls.Add(this.标签_定位_第三位);
            this.分组框_杀定位.Controls.Add(this.标签_定位_第二位);
            this.分组框_杀定位.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_杀定位.Location = new System.Drawing.Point(5, 177);
            this.分组框_杀定位.Name = "分组框_杀定位";
            this.分组框_杀定位.Size = new System.Drawing.Size(526, 133);
            this.分组框_杀定位.TabIndex = 52;
            this.分组框_杀定位.TabStop = false;
            this.分组框_杀定位.Text = "【杀定位】";
            // 
            // 组件_容错_定位
            // 
            this.组件_容错_定位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_容错_定位.Location = new System.Drawing.Point(15, 18);
            this.组件_容错_定位.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.组件_容错_定位.Name = "组件_容错_定位";
            this.组件_容错_定位.Size = new System.Drawing.Size(128, 26);
            this.组件_容错_定位.TabIndex = 89;
            this.组件_容错_定位.容错范围 = 3;
            // 
            // 组件_定位_第三位
            // 
            this.组件_定位_第三位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位_第三位.Location = new System.Drawing.Point(62, 100);
            this.组件_定位_第三位.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.组件_定位_第三位.Name = "组件_定位_第三位";
            this.组件_定位_第三位.Size = new System.Drawing.Size(330, 28);
            this.组件_定位_第三位.TabIndex = 88;
            // 
            // 组件_定位_第二位
            // 
            this.组件_定位_第二位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位_第二位.Location = new System.Drawing.Point(62, 72);
            this.组件_定位_第二位.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.组件_定位_第二位.Name = "组件_定位_第二位";
            this.组件_定位_第二位.Size = new System.Drawing.Size(330, 28);
            this.组件_定位_第二位.TabIndex = 87;
            // 
            // 组件_定位_第一位
            // 
            this.组件_定位_第一位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位_第一位.Location = new System.Drawing.Point(62, 44);
            this.组件_定位_第一位.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.组件_定位_第一位.Name = "组件_定位_第一位";
            this.组件_定位_第一位.Size = new System.Drawing.Size(330, 28);
            this.组件_定位_第一位.TabIndex = 86;
            // 
            // 组件_定位_第三位_全选清空
            // 
            this.组件_定位_第三位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位_第三位_全选清空.Location = new System.Drawing.Point(409, 100);
            this.组件_定位_第三位_全选清空.Name = "组件_定位_第三位_全选清空";
            this.组件_定位_第三位_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_定位_第三位_全选清空.TabIndex = 81;
            // 
            // 组件_定位_第二位_全选清空
            // 
            this.组件_定位_第二位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位_第二位_全选清空.Location = new System.Drawing.Point(409, 72);
            this.组件_定位_第二位_全选清空.Name = "组件_定位_第二位_全选清空";
            this.组件_定位_第二位_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_定位_第二位_全选清空.TabIndex = 80;
            // 
            // 组件_定位_第一位_全选清空
            // 
            this.组件_定位_第一位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位_第一位_全选清空.Location = new System.Drawing.Point(409, 44);
            this.组件_定位_第一位_全选清空.Name = "组件_定位_第一位_全选清空";
            this.组件_定位_第一位_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_定位_第一位_全选清空.TabIndex = 79;
            // 
            // 标签_定位_第一位
            // 
            this.标签_定位_第一位.AutoSize = true;
            this.标签_定位_第一位.Location = new System.Drawing.Point(12, 50);
            this.标签_定位_第一位.Name = "标签_定位_第一位";
            this.标签_定位_第一位.Size = new System.Drawing.Size(44, 17);
            this.标签_定位_第一位.TabIndex = 54;
            this.标签_定位_第一位.Text = "第一位";
            // 
            // 标签_定位_第三位
            // 
            this.标签_定位_第三位.AutoSize = true;
            this.标签_定位_第三位.Location = new System.Drawing.Point(12, 106);
            this.标签_定位_第三位.Name = "标签_定位_第三位";
            this.标签_定位_第三位.Size = new System.Drawing.Size(44, 17);
            this.标签_定位_第三位.TabIndex = 41;
            this.标签_定位_第三位.Text = "第三位";
            // 
            // 标签_定位_第二位
            // 
            this.标签_定位_第二位.AutoSize = true;
            this.标签_定位_第二位.Location = new System.Drawing.Point(12, 78);
            this.标签_定位_第二位.Name = "标签_定位_第二位";
            this.标签_定位_第二位.Size = new System.Drawing.Size(44, 17);
            this.标签_定位_第二位.TabIndex = 40;
            this.标签_定位_第二位.Text = "第二位";
            // 
            // 标签_跨度_提示
            // 
            this.标签_跨度_提示.AutoSize = true;
            this.标签_跨度_提示.Location = new System.Drawing.Point(6, 26);
            this.标签_跨度_提示.Name = "标签_跨度_提示";
            this.标签_跨度_提示.Size = new System.Drawing.Size(44, 17);
            this.标签_跨度_提示.TabIndex = 42;
            this.标签_跨度_提示.Text = "杀跨度";
            // 
            // 标签_和尾_提示
            // 
            this.标签_和尾_提示.AutoSize = true;
            this.标签_和尾_提示.Location = new System.Drawing.Point(6, 26);
            this.标签_和尾_提示.Name = "标签_和尾_提示";
            this.标签_和尾_提示.Size = new System.Drawing.Size(44, 17);
            this.标签_和尾_提示.TabIndex = 43;
            this.标签_和尾_提示.Text = "杀和尾";
            // 
            // 分组框_杀和值
            // 
            this.分组框_杀和值.Controls.Add(this.按钮_和值_三十);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_二十九);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_二十八);
            this.分组框_杀和值.Controls.Add(this.组件_和值_全选清空);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_二十七);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_二十六);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_二十五);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_二十四);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_二十三);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_二十二);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_二十一);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_二十);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_十九);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_十八);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_十七);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_十六);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_十五);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_十四);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_十三);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_十二);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_十一);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_十);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_九);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_八);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_七);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_六);
            this.分组框_杀和值.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_杀和值.Location = new System.Drawing.Point(5, 316);
            this.分组框_杀和值.Name = "分组框_杀和值";
            this.分组框_杀和值.Size = new System.Drawing.Size(526, 144);
            this.分组框_杀和值.TabIndex = 49;
            this.分组框_杀和值.TabStop = false;
            this.分组框_杀和值.Text = "【杀和值】";
            // 
            // 按钮_和值_三十
            // 
            this.按钮_和值_三十.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_三十.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_三十.Location = new System.Drawing.Point(126, 82);
            this.按钮_和值_三十.Name = "按钮_和值_三十";
            this.按钮_和值_三十.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_三十.TabIndex = 84;
            this.按钮_和值_三十.Text = "30";
            this.按钮_和值_三十.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十九
            // 
            this.按钮_和值_二十九.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_二十九.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_二十九.Location = new System.Drawing.Point(96, 82);
            this.按钮_和值_二十九.Name = "按钮_和值_二十九";
            this.按钮_和值_二十九.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_二十九.TabIndex = 83;
            this.按钮_和值_二十九.Text = "29";
            this.按钮_和值_二十九.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十八
            // 
            this.按钮_和值_二十八.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_二十八.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_二十八.Location = new System.Drawing.Point(66, 82);
            this.按钮_和值_二十八.Name = "按钮_和值_二十八";
            this.按钮_和值_二十八.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_二十八.TabIndex = 82;
            this.按钮_和值_二十八.Text = "28";
            this.按钮_和值_二十八.UseVisualStyleBackColor = false;
            // 
            // 组件_和值_全选清空
            // 
            this.组件_和值_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_和值_全选清空.Location = new System.Drawing.Point(409, 26);
            this.组件_和值_全选清空.Name = "组件_和值_全选清空";
            this.组件_和值_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_和值_全选清空.TabIndex = 81;
            // 
            // 按钮_和值_二十七
            // 
            this.按钮_和值_二十七.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_二十七.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_二十七.Location = new System.Drawing.Point(36, 82);
            this.按钮_和值_二十七.Name = "按钮_和值_二十七";
            this.按钮_和值_二十七.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_二十七.TabIndex = 36;
            this.按钮_和值_二十七.Text = "27";
            this.按钮_和值_二十七.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十六
            // 
            this.按钮_和值_二十六.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_二十六.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_二十六.Location = new System.Drawing.Point(6, 82);
            this.按钮_和值_二十六.Name = "按钮_和值_二十六";
            this.按钮_和值_二十六.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_二十六.TabIndex = 35;
            this.按钮_和值_二十六.Text = "26";
            this.按钮_和值_二十六.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十五
            // 
            this.按钮_和值_二十五.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_二十五.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_二十五.Location = new System.Drawing.Point(276, 54);
            this.按钮_和值_二十五.Name = "按钮_和值_二十五";
            this.按钮_和值_二十五.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_二十五.TabIndex = 34;
            this.按钮_和值_二十五.Text = "25";
            this.按钮_和值_二十五.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十四
            // 
            this.按钮_和值_二十四.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_二十四.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_二十四.Location = new System.Drawing.Point(246, 54);
            this.按钮_和值_二十四.Name = "按钮_和值_二十四";
            this.按钮_和值_二十四.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_二十四.TabIndex = 33;
            this.按钮_和值_二十四.Text = "24";
            this.按钮_和值_二十四.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十三
            // 
            this.按钮_和值_二十三.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_二十三.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_二十三.Location = new System.Drawing.Point(216, 54);
            this.按钮_和值_二十三.Name = "按钮_和值_二十三";
            this.按钮_和值_二十三.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_二十三.TabIndex = 32;
            this.按钮_和值_二十三.Text = "23";
            this.按钮_和值_二十三.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十二
            // 
            this.按钮_和值_二十二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_二十二.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_二十二.Location = new System.Drawing.Point(186, 54);
            this.按钮_和值_二十二.Name = "按钮_和值_二十二";
            this.按钮_和值_二十二.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_二十二.TabIndex = 31;
            this.按钮_和值_二十二.Text = "22";
            this.按钮_和值_二十二.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十一
            // 
            this.按钮_和值_二十一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_二十一.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_二十一.Location = new System.Drawing.Point(156, 54);
            this.按钮_和值_二十一.Name = "按钮_和值_二十一";
            this.按钮_和值_二十一.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_二十一.TabIndex = 30;
            this.按钮_和值_二十一.Text = "21";
            this.按钮_和值_二十一.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十
            // 
            this.按钮_和值_二十.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_二十.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_二十.Location = new System.Drawing.Point(126, 54);
            this.按钮_和值_二十.Name = "按钮_和值_二十";
            this.按钮_和值_二十.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_二十.TabIndex = 29;
            this.按钮_和值_二十.Text = "20";
            this.按钮_和值_二十.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十九
            // 
            this.按钮_和值_十九.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_十九.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_十九.Location = new System.Drawing.Point(96, 54);
            this.按钮_和值_十九.Name = "按钮_和值_十九";
            this.按钮_和值_十九.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_十九.TabIndex = 28;
            this.按钮_和值_十九.Text = "19";
            this.按钮_和值_十九.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十八
            // 
            this.按钮_和值_十八.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_十八.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_十八.Location = new System.Drawing.Point(66, 54);
            this.按钮_和值_十八.Name = "按钮_和值_十八";
            this.按钮_和值_十八.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_十八.TabIndex = 22;
            this.按钮_和值_十八.Text = "18";
            this.按钮_和值_十八.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十七
            // 
            this.按钮_和值_十七.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_十七.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_十七.Location = new System.Drawing.Point(36, 54);
            this.按钮_和值_十七.Name = "按钮_和值_十七";
            this.按钮_和值_十七.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_十七.TabIndex = 21;
            this.按钮_和值_十七.Text = "17";
            this.按钮_和值_十七.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十六
            // 
            this.按钮_和值_十六.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_十六.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_十六.Location = new System.Drawing.Point(6, 54);
            this.按钮_和值_十六.Name = "按钮_和值_十六";
            this.按钮_和值_十六.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_十六.TabIndex = 20;
            this.按钮_和值_十六.Text = "16";
            this.按钮_和值_十六.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十五
            // 
            this.按钮_和值_十五.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_十五.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_十五.Location = new System.Drawing.Point(276, 26);
            this.按钮_和值_十五.Name = "按钮_和值_十五";
            this.按钮_和值_十五.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_十五.TabIndex = 19;
            this.按钮_和值_十五.Text = "15";
            this.按钮_和值_十五.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十四
            // 
            this.按钮_和值_十四.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_十四.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_十四.Location = new System.Drawing.Point(246, 26);
            this.按钮_和值_十四.Name = "按钮_和值_十四";
            this.按钮_和值_十四.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_十四.TabIndex = 18;
            this.按钮_和值_十四.Text = "14";
            this.按钮_和值_十四.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十三
            // 
            this.按钮_和值_十三.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_十三.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_十三.Location = new System.Drawing.Point(216, 26);
            this.按钮_和值_十三.Name = "按钮_和值_十三";
            this.按钮_和值_十三.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_十三.TabIndex = 17;
            this.按钮_和值_十三.Text = "13";
            this.按钮_和值_十三.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十二
            // 
            this.按钮_和值_十二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_十二.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_十二.Location = new System.Drawing.Point(186, 26);
            this.按钮_和值_十二.Name = "按钮_和值_十二";
            this.按钮_和值_十二.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_十二.TabIndex = 16;
            this.按钮_和值_十二.Text = "12";
            this.按钮_和值_十二.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十一
            // 
            this.按钮_和值_十一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_十一.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_十一.Location = new System.Drawing.Point(156, 26);
            this.按钮_和值_十一.Name = "按钮_和值_十一";
            this.按钮_和值_十一.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_十一.TabIndex = 15;
            this.按钮_和值_十一.Text = "11";
            this.按钮_和值_十一.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十
            // 
            this.按钮_和值_十.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_十.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_十.Location = new System.Drawing.Point(126, 26);
            this.按钮_和值_十.Name = "按钮_和值_十";
            this.按钮_和值_十.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_十.TabIndex = 14;
            this.按钮_和值_十.Text = "10";
            this.按钮_和值_十.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_九
            // 
            this.按钮_和值_九.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_九.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_九.Location = new System.Drawing.Point(96, 26);
            this.按钮_和值_九.Name = "按钮_和值_九";
            this.按钮_和值_九.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_九.TabIndex = 9;
            this.按钮_和值_九.Text = "09";
            this.按钮_和值_九.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_八
            // 
            this.按钮_和值_八.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_八.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_八.Location = new System.Drawing.Point(66, 26);
            this.按钮_和值_八.Name = "按钮_和值_八";
            this.按钮_和值_八.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_八.TabIndex = 8;
            this.按钮_和值_八.Text = "08";
            this.按钮_和值_八.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_七
            // 
            this.按钮_和值_七.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_七.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_七.Location = new System.Drawing.Point(36, 26);
            this.按钮_和值_七.Name = "按钮_和值_七";
            this.按钮_和值_七.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_七.TabIndex = 7;
            this.按钮_和值_七.Text = "07";
            this.按钮_和值_七.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_六
            // 
            this.按钮_和值_六.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_六.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_六.Location = new System.Drawing.Point(6, 26);
            this.按钮_和值_六.Name = "按钮_和值_六";
            this.按钮_和值_六.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_六.TabIndex = 6;
            this.按钮_和值_六.Text = "06";
            this.按钮_和值_六.UseVisualStyleBackColor = false;
            // 
            // 分组框_胆码组
            // 
            this.分组框_胆码组.Controls.Add(this.组件_容错_胆码);
            this.分组框_胆码组.Controls.Add(this.组件_胆码行四);
            this.分组框_胆码组.Controls.Add(this.组件_胆码行三);
            this.分组框_胆码组.Controls.Add(this.组件_胆码行二);
            this.分组框_胆码组.Controls.Add(this.组件_胆码行一);
            this.分组框_胆码组.Controls.Add(this.组件_胆码行四_全选清空);
            this.分组框_胆码组.Controls.Add(this.组件_胆码行三_全选清空);
            this.分组框_胆码组.Controls.Add(this.组件_胆码行二_全选清空);
            this.分组框_胆码组.Controls.Add(this.组件_胆码行一_全选清空);
            this.分组框_胆码组.Controls.Add(this.按钮_胆码行四_出现三次);
            this.分组框_胆码组.Controls.Add(this.按钮_胆码行三_出现三次);
            this.分组框_胆码组.Controls.Add(this.按钮_胆码行二_出现三次);
            this.分组框_胆码组.Controls.Add(this.按钮_胆码行一_出现三次);
            this.分组框_胆码组.Controls.Add(this.按钮_胆码行四_出现二次);
            this.分组框_胆码组.Controls.Add(this.按钮_胆码行四_出现一次);
            this.分组框_胆码组.Controls.Add(this.按钮_胆码行四_出现零次);
            this.分组框_胆码组.Controls.Add(this.按钮_胆码行三_出现二次);
            this.分组框_胆码组.Controls.Add(this.按钮_胆码行三_出现一次);
            this.分组框_胆码组.Controls.Add(this.按钮_胆码行三_出现零次);
            this.分组框_胆码组.Controls.Add(this.按钮_胆码行二_出现二次);
            this.分组框_胆码组.Controls.Add(this.按钮_胆码行二_出现一次);
            this.分组框_胆码组.Controls.Add(this.按钮_胆码行二_出现零次);
            this.分组框_胆码组.Controls.Add(this.按钮_胆码行一_出现二次);
            this.分组框_胆码组.Controls.Add(this.按钮_胆码行一_出现一次);
            this.分组框_胆码组.Controls.Add(this.按钮_胆码行一_出现零次);
            this.分组框_胆码组.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_胆码组.Location = new System.Drawing.Point(5, 8);
            this.分组框_胆码组.Name = "分组框_胆码组";
            this.分组框_胆码组.Size = new System.Drawing.Size(526, 163);
            this.分组框_胆码组.TabIndex = 48;
            this.分组框_胆码组.TabStop = false;
            this.分组框_胆码组.Text = "【胆码组】";
            // 
            // 组件_容错_胆码
            // 
            this.组件_容错_胆码.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_容错_胆码.Location = new System.Drawing.Point(15, 18);
            this.组件_容错_胆码.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.组件_容错_胆码.Name = "组件_容错_胆码";
            this.组件_容错_胆码.Size = new System.Drawing.Size(128, 26);
            this.组件_容错_胆码.TabIndex = 89;
            this.组件_容错_胆码.容错范围 = 4;
            // 
            // 组件_胆码行四
            // 
            this.组件_胆码行四.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_胆码行四.Location = new System.Drawing.Point(6, 128);
            this.组件_胆码行四.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.组件_胆码行四.Name = "组件_胆码行四";
            this.组件_胆码行四.Size = new System.Drawing.Size(330, 28);
            this.组件_胆码行四.TabIndex = 88;
            // 
            // 组件_胆码行三
            // 
            this.组件_胆码行三.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_胆码行三.Location = new System.Drawing.Point(6, 100);
            this.组件_胆码行三.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.组件_胆码行三.Name = "组件_胆码行三";
            this.组件_胆码行三.Size = new System.Drawing.Size(330, 28);
            this.组件_胆码行三.TabIndex = 87;
            // 
            // 组件_胆码行二
            // 
            this.组件_胆码行二.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_胆码行二.Location = new System.Drawing.Point(6, 72);
            this.组件_胆码行二.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.组件_胆码行二.Name = "组件_胆码行二";
            this.组件_胆码行二.Size = new System.Drawing.Size(330, 28);
            this.组件_胆码行二.TabIndex = 86;
            // 
            // 组件_胆码行一
            // 
            this.组件_胆码行一.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_胆码行一.Location = new System.Drawing.Point(6, 44);
            this.组件_胆码行一.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.组件_胆码行一.Name = "组件_胆码行一";
            this.组件_胆码行一.Size = new System.Drawing.Size(330, 28);
            this.组件_胆码行一.TabIndex = 85;
            // 
            // 组件_胆码行四_全选清空
            // 
            this.组件_胆码行四_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_胆码行四_全选清空.Location = new System.Drawing.Point(341, 128);
            this.组件_胆码行四_全选清空.Name = "组件_胆码行四_全选清空";
            this.组件_胆码行四_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_胆码行四_全选清空.TabIndex = 81;
            // 
            // 组件_胆码行三_全选清空
            // 
            this.组件_胆码行三_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_胆码行三_全选清空.Location = new System.Drawing.Point(341, 100);
            this.组件_胆码行三_全选清空.Name = "组件_胆码行三_全选清空";
            this.组件_胆码行三_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_胆码行三_全选清空.TabIndex = 80;
            // 
            // 组件_胆码行二_全选清空
            // 
            this.组件_胆码行二_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_胆码行二_全选清空.Location = new System.Drawing.Point(341, 72);
            this.组件_胆码行二_全选清空.Name = "组件_胆码行二_全选清空";
            this.组件_胆码行二_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_胆码行二_全选清空.TabIndex = 79;
            // 
            // 组件_胆码行一_全选清空
            // 
            this.组件_胆码行一_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_胆码行一_全选清空.Location = new System.Drawing.Point(341, 44);
            this.组件_胆码行一_全选清空.Name = "组件_胆码行一_全选清空";
            this.组件_胆码行一_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_胆码行一_全选清空.TabIndex = 78;
            // 
            // 按钮_胆码行四_出现三次
            // 
            this.按钮_胆码行四_出现三次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行四_出现三次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行四_出现三次.Location = new System.Drawing.Point(494, 128);
            this.按钮_胆码行四_出现三次.Name = "按钮_胆码行四_出现三次";
            this.按钮_胆码行四_出现三次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行四_出现三次.TabIndex = 64;
            this.按钮_胆码行四_出现三次.Text = "3";
            this.按钮_胆码行四_出现三次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行三_出现三次
            // 
            this.按钮_胆码行三_出现三次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行三_出现三次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行三_出现三次.Location = new System.Drawing.Point(494, 100);
            this.按钮_胆码行三_出现三次.Name = "按钮_胆码行三_出现三次";
            this.按钮_胆码行三_出现三次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行三_出现三次.TabIndex = 63;
            this.按钮_胆码行三_出现三次.Text = "3";
            this.按钮_胆码行三_出现三次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行二_出现三次
            // 
            this.按钮_胆码行二_出现三次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行二_出现三次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行二_出现三次.Location = new System.Drawing.Point(494, 72);
            this.按钮_胆码行二_出现三次.Name = "按钮_胆码行二_出现三次";
            this.按钮_胆码行二_出现三次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行二_出现三次.TabIndex = 62;
            this.按钮_胆码行二_出现三次.Text = "3";
            this.按钮_胆码行二_出现三次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行一_出现三次
            // 
            this.按钮_胆码行一_出现三次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行一_出现三次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行一_出现三次.Location = new System.Drawing.Point(494, 44);
            this.按钮_胆码行一_出现三次.Name = "按钮_胆码行一_出现三次";
            this.按钮_胆码行一_出现三次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行一_出现三次.TabIndex = 61;
            this.按钮_胆码行一_出现三次.Text = "3";
            this.按钮_胆码行一_出现三次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行四_出现二次
            // 
            this.按钮_胆码行四_出现二次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行四_出现二次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行四_出现二次.Location = new System.Drawing.Point(468, 128);
            this.按钮_胆码行四_出现二次.Name = "按钮_胆码行四_出现二次";
            this.按钮_胆码行四_出现二次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行四_出现二次.TabIndex = 58;
            this.按钮_胆码行四_出现二次.Text = "2";
            this.按钮_胆码行四_出现二次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行四_出现一次
            // 
            this.按钮_胆码行四_出现一次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行四_出现一次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行四_出现一次.Location = new System.Drawing.Point(442, 128);
            this.按钮_胆码行四_出现一次.Name = "按钮_胆码行四_出现一次";
            this.按钮_胆码行四_出现一次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行四_出现一次.TabIndex = 57;
            this.按钮_胆码行四_出现一次.Text = "1";
            this.按钮_胆码行四_出现一次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行四_出现零次
            // 
            this.按钮_胆码行四_出现零次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行四_出现零次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行四_出现零次.Location = new System.Drawing.Point(416, 128);
            this.按钮_胆码行四_出现零次.Name = "按钮_胆码行四_出现零次";
            this.按钮_胆码行四_出现零次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行四_出现零次.TabIndex = 56;
            this.按钮_胆码行四_出现零次.Text = "0";
            this.按钮_胆码行四_出现零次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行三_出现二次
            // 
            this.按钮_胆码行三_出现二次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行三_出现二次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行三_出现二次.Location = new System.Drawing.Point(468, 100);
            this.按钮_胆码行三_出现二次.Name = "按钮_胆码行三_出现二次";
            this.按钮_胆码行三_出现二次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行三_出现二次.TabIndex = 40;
            this.按钮_胆码行三_出现二次.Text = "2";
            this.按钮_胆码行三_出现二次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行三_出现一次
            // 
            this.按钮_胆码行三_出现一次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行三_出现一次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行三_出现一次.Location = new System.Drawing.Point(442, 100);
            this.按钮_胆码行三_出现一次.Name = "按钮_胆码行三_出现一次";
            this.按钮_胆码行三_出现一次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行三_出现一次.TabIndex = 39;
            this.按钮_胆码行三_出现一次.Text = "1";
            this.按钮_胆码行三_出现一次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行三_出现零次
            // 
            this.按钮_胆码行三_出现零次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行三_出现零次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行三_出现零次.Location = new System.Drawing.Point(416, 100);
            this.按钮_胆码行三_出现零次.Name = "按钮_胆码行三_出现零次";
            this.按钮_胆码行三_出现零次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行三_出现零次.TabIndex = 38;
            this.按钮_胆码行三_出现零次.Text = "0";
            this.按钮_胆码行三_出现零次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行二_出现二次
            // 
            this.按钮_胆码行二_出现二次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行二_出现二次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行二_出现二次.Location = new System.Drawing.Point(468, 72);
            this.按钮_胆码行二_出现二次.Name = "按钮_胆码行二_出现二次";
            this.按钮_胆码行二_出现二次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行二_出现二次.TabIndex = 26;
            this.按钮_胆码行二_出现二次.Text = "2";
            this.按钮_胆码行二_出现二次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行二_出现一次
            // 
            this.按钮_胆码行二_出现一次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行二_出现一次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行二_出现一次.Location = new System.Drawing.Point(442, 72);
            this.按钮_胆码行二_出现一次.Name = "按钮_胆码行二_出现一次";
            this.按钮_胆码行二_出现一次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行二_出现一次.TabIndex = 25;
            this.按钮_胆码行二_出现一次.Text = "1";
            this.按钮_胆码行二_出现一次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行二_出现零次
            // 
            this.按钮_胆码行二_出现零次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行二_出现零次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行二_出现零次.Location = new System.Drawing.Point(416, 72);
            this.按钮_胆码行二_出现零次.Name = "按钮_胆码行二_出现零次";
            this.按钮_胆码行二_出现零次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行二_出现零次.TabIndex = 24;
            this.按钮_胆码行二_出现零次.Text = "0";
            this.按钮_胆码行二_出现零次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行一_出现二次
            // 
            this.按钮_胆码行一_出现二次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行一_出现二次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行一_出现二次.Location = new System.Drawing.Point(468, 44);
            this.按钮_胆码行一_出现二次.Name = "按钮_胆码行一_出现二次";
            this.按钮_胆码行一_出现二次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行一_出现二次.TabIndex = 12;
            this.按钮_胆码行一_出现二次.Text = "2";
            this.按钮_胆码行一_出现二次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行一_出现一次
            // 
            this.按钮_胆码行一_出现一次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行一_出现一次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行一_出现一次.Location = new System.Drawing.Point(442, 44);
            this.按钮_胆码行一_出现一次.Name = "按钮_胆码行一_出现一次";
            this.按钮_胆码行一_出现一次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行一_出现一次.TabIndex = 11;
            this.按钮_胆码行一_出现一次.Text = "1";
            this.按钮_胆码行一_出现一次.UseVisualStyleBackColor = false;
            // 
            // 按钮_胆码行一_出现零次
            // 
            this.按钮_胆码行一_出现零次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行一_出现零次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行一_出现零次.Location = new System.Drawing.Point(416, 44);
            this.按钮_胆码行一_出现零次.Name = "按钮_胆码行一_出现零次";
            this.按钮_胆码行一_出现零次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行一_出现零次.TabIndex = 10;
            this.按钮_胆码行一_出现零次.Text = "0";
            this.按钮_胆码行一_出现零次.UseVisualStyleBackColor = false;
            // 
            // 按钮_排除_三连
            // 
            this.按钮_排除_三连.BackColor = System.Drawing.Color.Transparent;
            this.按钮_排除_三连.ForeColor = System.Drawing.Color.Black;
            this.按钮_排除_三连.Location = new System.Drawing.Point(204, 48);
            this.按钮_排除_三连.Name = "按钮_排除_三连";
            this.按钮_排除_三连.Size = new System.Drawing.Size(60, 28);
            this.按钮_排除_三连.TabIndex = 36;
            this.按钮_排除_三连.Text = "3 连";
            this.按钮_排除_三连.UseVisualStyleBackColor = false;
            // 
            // 按钮_排除_凹型
            // 
            this.按钮_排除_凹型.BackColor = System.Drawing.Color.Transparent;
            this.按钮_排除_凹型.ForeColor = System.Drawing.Color.Black;
            this.按钮_排除_凹型.Location = new System.Drawing.Point(72, 48);
            this.按钮_排除_凹型.Name = "按钮_排除_凹型";
            this.按钮_排除_凹型.Size = new System.Drawing.Size(60, 28);
            this.按钮_排除_凹型.TabIndex = 35;
            this.按钮_排除_凹型.Text = "凹型";
            this.按钮_排除_凹型.UseVisualStyleBackColor = false;
            // 
            // 按钮_排除_凸型
            // 
            this.按钮_排除_凸型.BackColor = System.Drawing.Color.Transparent;
            this.按钮_排除_凸型.ForeColor = System.Drawing.Color.Black;
            this.按钮_排除_凸型.Location = new System.Drawing.Point(72, 20);
            this.按钮_排除_凸型.Name = "按钮_排除_凸型";
            this.按钮_排除_凸型.Size = new System.Drawing.Size(60, 28);
            this.按钮_排除_凸型.TabIndex = 34;
            this.按钮_排除_凸型.Text = "凸型";
            this.按钮_排除_凸型.UseVisualStyleBackColor = false;
            // 
            // 按钮_排除_下山
            // 
            this.按钮_排除_下山.BackColor = System.Drawing.Color.Transparent;
            this.按钮_排除_下山.ForeColor = System.Drawing.Color.Black;
            this.按钮_排除_下山.Location = new System.Drawing.Point(6, 48);
            this.按钮_排除_下山.Name = "按钮_排除_下山";
            this.按钮_排除_下山.Size = new System.Drawing.Size(60, 28);
            this.按钮_排除_下山.TabIndex = 33;
            this.按钮_排除_下山.Text = "下山";
            this.按钮_排除_下山.UseVisualStyleBackColor = false;
            // 
            // 按钮_排除_上山
            // 
            this.按钮_排除_上山.BackColor = System.Drawing.Color.Transparent;
            this.按钮_排除_上山.ForeColor = System.Drawing.Color.Black;
            this.按钮_排除_上山.Location = new System.Drawing.Point(6, 20);
            this.按钮_排除_上山.Name = "按钮_排除_上山";
            this.按钮_排除_上山.Size = new System.Drawing.Size(60, 28);
            this.按钮_排除_上山.TabIndex = 32;
            this.按钮_排除_上山.Text = "上山";
            this.按钮_排除_上山.UseVisualStyleBackColor = false;
            // 
            // 按钮_排除_二连
            // 
            this.按钮_排除_二连.BackColor = System.Drawing.Color.Transparent;
            this.按钮_排除_二连.ForeColor = System.Drawing.Color.Black;
            this.按钮_排除_二连.Location = new System.Drawing.Point(138, 48);
            this.按钮_排除_二连.Name = "按钮_排除_二连";
            this.按钮_排除_二连.Size = new System.Drawing.Size(60, 28);
            this.按钮_排除_二连.TabIndex = 31;
            this.按钮_排除_二连.Text = "2 连";
            this.按钮_排除_二连.UseVisualStyleBackColor = false;
            // 
            // 按钮_排除_不连
            // 
            this.按钮_排除_不连.BackColor = System.Drawing.Color.Transparent;
            this.按钮_排除_不连.ForeColor = System.Drawing.Color.Black;
            this.按钮_排除_不连.Location = new System.Drawing.Point(138, 20);
            this.按钮_排除_不连.Name = "按钮_排除_不连";
            this.按钮_排除_不连.Size = new System.Drawing.Size(60, 28);
            this.按钮_排除_不连.TabIndex = 30;
            this.按钮_排除_不连.Text = "不连";
            this.按钮_排除_不连.UseVisualStyleBackColor = false;
            // 
            // 标签_最大号
            // 
            this.标签_最大号.AutoSize = true;
            this.标签_最大号.Location = new System.Drawing.Point(6, 26);
            this.标签_最大号.Name = "标签_最大号";
            this.标签_最大号.Size = new System.Drawing.Size(44, 17);
            this.标签_最大号.TabIndex = 91;
            this.标签_最大号.Text = "最大号";
            // 
            // 标签_最小号
            // 
            this.标签_最小号.AutoSize = true;
            this.标签_最小号.Location = new System.Drawing.Point(6, 54);
            this.标签_最小号.Name = "标签_最小号";
            this.标签_最小号.Size = new System.Drawing.Size(44, 17);
            this.标签_最小号.TabIndex = 88;
            this.标签_最小号.Text = "最小号";
            // 
            // 分组框_杀特殊
            // 
            this.分组框_杀特殊.Controls.Add(this.按钮_清空_杀特殊);
            this.分组框_杀特殊.Controls.Add(this.按钮_排除_三连);
            this.分组框_杀特殊.Controls.Add(this.按钮_排除_二连);
            this.分组框_杀特殊.Controls.Add(this.按钮_排除_凹型);
            this.分组框_杀特殊.Controls.Add(this.按钮_排除_上山);
            this.分组框_杀特殊.Controls.Add(this.按钮_排除_不连);
            this.分组框_杀特殊.Controls.Add(this.按钮_排除_凸型);
            this.分组框_杀特殊.Controls.Add(this.按钮_排除_下山);
            this.分组框_杀特殊.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_杀特殊.Location = new System.Drawing.Point(539, 89);
            this.分组框_杀特殊.Name = "分组框_杀特殊";
            this.分组框_杀特殊.Size = new System.Drawing.Size(424, 82);
            this.分组框_杀特殊.TabIndex = 94;
            this.分组框_杀特殊.TabStop = false;
            this.分组框_杀特殊.Text = "【杀特殊】";
            // 
            // 按钮_清空_杀特殊
            // 
            this.按钮_清空_杀特殊.BackColor = System.Drawing.Color.Transparent;
            this.按钮_清空_杀特殊.ForeColor = System.Drawing.Color.Black;
            this.按钮_清空_杀特殊.Location = new System.Drawing.Point(290, 48);
            this.按钮_清空_杀特殊.Name = "按钮_清空_杀特殊";
            this.按钮_清空_杀特殊.Size = new System.Drawing.Size(34, 28);
            this.按钮_清空_杀特殊.TabIndex = 47;
            this.按钮_清空_杀特殊.Text = "清";
            this.按钮_清空_杀特殊.UseVisualStyleBackColor = false;
            this.按钮_清空_杀特殊.Click += new System.EventHandler(this.按钮_清空_杀特殊_Click);
            // 
            // 分组框_大小号
            // 
            this.分组框_大小号.Controls.Add(this.按钮_最小号_九);
            this.分组框_大小号.Controls.Add(this.按钮_最大号_十一);
            this.分组框_大小号.Controls.Add(this.按钮_最小号_八);
            this.分组框_大小号.Controls.Add(this.按钮_最小号_七);
            this.分组框_大小号.Controls.Add(this.按钮_最小号_六);
            this.分组框_大小号.Controls.Add(this.按钮_最小号_五);
            this.分组框_大小号.Controls.Add(this.按钮_最小号_四);
            this.分组框_大小号.Controls.Add(this.按钮_最小号_三);
            this.分组框_大小号.Controls.Add(this.按钮_最小号_二);
            this.分组框_大小号.Controls.Add(this.按钮_最小号_一);
            this.分组框_大小号.Controls.Add(this.按钮_最大号_十);
            this.分组框_大小号.Controls.Add(this.按钮_最大号_九);
            this.分组框_大小号.Controls.Add(this.按钮_最大号_八);
            this.分组框_大小号.Controls.Add(this.按钮_最大号_七);
            this.分组框_大小号.Controls.Add(this.按钮_最大号_六);
            this.分组框_大小号.Controls.Add(this.按钮_最大号_五);
            this.分组框_大小号.Controls.Add(this.按钮_最大号_四);
            this.分组框_大小号.Controls.Add(this.按钮_最大号_三);
            this.分组框_大小号.Controls.Add(this.标签_最小号);
            this.分组框_大小号.Controls.Add(this.组件_最大号_全选清空);
            this.分组框_大小号.Controls.Add(this.组件_最小号_全选清空);
            this.分组框_大小号.Controls.Add(this.标签_最大号);
            this.分组框_大小号.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_大小号.Location = new System.Drawing.Point(539, 8);
            this.分组框_大小号.Name = "分组框_大小号";
            this.分组框_大小号.Size = new System.Drawing.Size(424, 81);
            this.分组框_大小号.TabIndex = 95;
            this.分组框_大小号.TabStop = false;
            this.分组框_大小号.Text = "【大小号】";
            // 
            // 按钮_最小号_九
            // 
            this.按钮_最小号_九.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最小号_九.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最小号_九.ForeColor = System.Drawing.Color.Black;
            this.按钮_最小号_九.Location = new System.Drawing.Point(296, 48);
            this.按钮_最小号_九.Name = "按钮_最小号_九";
            this.按钮_最小号_九.Size = new System.Drawing.Size(30, 28);
            this.按钮_最小号_九.TabIndex = 111;
            this.按钮_最小号_九.Text = "09";
            this.按钮_最小号_九.UseVisualStyleBackColor = false;
            // 
            // 按钮_最大号_十一
            // 
            this.按钮_最大号_十一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最大号_十一.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最大号_十一.ForeColor = System.Drawing.Color.Black;
            this.按钮_最大号_十一.Location = new System.Drawing.Point(296, 20);
            this.按钮_最大号_十一.Name = "按钮_最大号_十一";
            this.按钮_最大号_十一.Size = new System.Drawing.Size(30, 28);
            this.按钮_最大号_十一.TabIndex = 110;
            this.按钮_最大号_十一.Text = "11";
            this.按钮_最大号_十一.UseVisualStyleBackColor = false;
            // 
            // 按钮_最小号_八
            // 
            this.按钮_最小号_八.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最小号_八.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最小号_八.ForeColor = System.Drawing.Color.Black;
            this.按钮_最小号_八.Location = new System.Drawing.Point(266, 48);
            this.按钮_最小号_八.Name = "按钮_最小号_八";
            this.按钮_最小号_八.Size = new System.Drawing.Size(30, 28);
            this.按钮_最小号_八.TabIndex = 109;
            this.按钮_最小号_八.Text = "08";
            this.按钮_最小号_八.UseVisualStyleBackColor = false;
            // 
            // 按钮_最小号_七
            // 
            this.按钮_最小号_七.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最小号_七.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最小号_七.ForeColor = System.Drawing.Color.Black;
            this.按钮_最小号_七.Location = new System.Drawing.Point(236, 48);
            this.按钮_最小号_七.Name = "按钮_最小号_七";
            this.按钮_最小号_七.Size = new System.Drawing.Size(30, 28);
            this.按钮_最小号_七.TabIndex = 108;
            this.按钮_最小号_七.Text = "07";
            this.按钮_最小号_七.UseVisualStyleBackColor = false;
            // 
            // 按钮_最小号_六
            // 
            this.按钮_最小号_六.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最小号_六.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最小号_六.ForeColor = System.Drawing.Color.Black;
            this.按钮_最小号_六.Location = new System.Drawing.Point(206, 48);
            this.按钮_最小号_六.Name = "按钮_最小号_六";
            this.按钮_最小号_六.Size = new System.Drawing.Size(30, 28);
            this.按钮_最小号_六.TabIndex = 107;
            this.按钮_最小号_六.Text = "06";
            this.按钮_最小号_六.UseVisualStyleBackColor = false;
            // 
            // 按钮_最小号_五
            // 
            this.按钮_最小号_五.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最小号_五.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最小号_五.ForeColor = System.Drawing.Color.Black;
            this.按钮_最小号_五.Location = new System.Drawing.Point(176, 48);
            this.按钮_最小号_五.Name = "按钮_最小号_五";
            this.按钮_最小号_五.Size = new System.Drawing.Size(30, 28);
            this.按钮_最小号_五.TabIndex = 106;
            this.按钮_最小号_五.Text = "05";
            this.按钮_最小号_五.UseVisualStyleBackColor = false;
            // 
            // 按钮_最小号_四
            // 
            this.按钮_最小号_四.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最小号_四.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最小号_四.ForeColor = System.Drawing.Color.Black;
            this.按钮_最小号_四.Location = new System.Drawing.Point(146, 48);
            this.按钮_最小号_四.Name = "按钮_最小号_四";
            this.按钮_最小号_四.Size = new System.Drawing.Size(30, 28);
            this.按钮_最小号_四.TabIndex = 105;
            this.按钮_最小号_四.Text = "04";
            this.按钮_最小号_四.UseVisualStyleBackColor = false;
            // 
            // 按钮_最小号_三
            // 
            this.按钮_最小号_三.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最小号_三.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最小号_三.ForeColor = System.Drawing.Color.Black;
            this.按钮_最小号_三.Location = new System.Drawing.Point(116, 48);
            this.按钮_最小号_三.Name = "按钮_最小号_三";
            this.按钮_最小号_三.Size = new System.Drawing.Size(30, 28);
            this.按钮_最小号_三.TabIndex = 104;
            this.按钮_最小号_三.Text = "03";
            this.按钮_最小号_三.UseVisualStyleBackColor = false;
            // 
            // 按钮_最小号_二
            // 
            this.按钮_最小号_二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最小号_二.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最小号_二.ForeColor = System.Drawing.Color.Black;
            this.按钮_最小号_二.Location = new System.Drawing.Point(86, 48);
            this.按钮_最小号_二.Name = "按钮_最小号_二";
            this.按钮_最小号_二.Size = new System.Drawing.Size(30, 28);
            this.按钮_最小号_二.TabIndex = 103;
            this.按钮_最小号_二.Text = "02";
            this.按钮_最小号_二.UseVisualStyleBackColor = false;
            // 
            // 按钮_最小号_一
            // 
            this.按钮_最小号_一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最小号_一.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最小号_一.ForeColor = System.Drawing.Color.Black;
            this.按钮_最小号_一.Location = new System.Drawing.Point(56, 48);
            this.按钮_最小号_一.Name = "按钮_最小号_一";
            this.按钮_最小号_一.Size = new System.Drawing.Size(30, 28);
            this.按钮_最小号_一.TabIndex = 102;
            this.按钮_最小号_一.Text = "01";
            this.按钮_最小号_一.UseVisualStyleBackColor = false;
            // 
            // 按钮_最大号_十
            // 
            this.按钮_最大号_十.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最大号_十.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最大号_十.ForeColor = System.Drawing.Color.Black;
            this.按钮_最大号_十.Location = new System.Drawing.Point(266, 20);
            this.按钮_最大号_十.Name = "按钮_最大号_十";
            this.按钮_最大号_十.Size = new System.Drawing.Size(30, 28);
            this.按钮_最大号_十.TabIndex = 101;
            this.按钮_最大号_十.Text = "10";
            this.按钮_最大号_十.UseVisualStyleBackColor = false;
            // 
            // 按钮_最大号_九
            // 
            this.按钮_最大号_九.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最大号_九.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最大号_九.ForeColor = System.Drawing.Color.Black;
            this.按钮_最大号_九.Location = new System.Drawing.Point(236, 20);
            this.按钮_最大号_九.Name = "按钮_最大号_九";
            this.按钮_最大号_九.Size = new System.Drawing.Size(30, 28);
            this.按钮_最大号_九.TabIndex = 100;
            this.按钮_最大号_九.Text = "09";
            this.按钮_最大号_九.UseVisualStyleBackColor = false;
            // 
            // 按钮_最大号_八
            // 
            this.按钮_最大号_八.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最大号_八.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最大号_八.ForeColor = System.Drawing.Color.Black;
            this.按钮_最大号_八.Location = new System.Drawing.Point(206, 20);
            this.按钮_最大号_八.Name = "按钮_最大号_八";
            this.按钮_最大号_八.Size = new System.Drawing.Size(30, 28);
            this.按钮_最大号_八.TabIndex = 99;
            this.按钮_最大号_八.Text = "08";
            this.按钮_最大号_八.UseVisualStyleBackColor = false;
            // 
            // 按钮_最大号_七
            // 
            this.按钮_最大号_七.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最大号_七.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最大号_七.ForeColor = System.Drawing.Color.Black;
            this.按钮_最大号_七.Location = new System.Drawing.Point(176, 20);
            this.按钮_最大号_七.Name = "按钮_最大号_七";
            this.按钮_最大号_七.Size = new System.Drawing.Size(30, 28);
            this.按钮_最大号_七.TabIndex = 98;
            this.按钮_最大号_七.Text = "07";
            this.按钮_最大号_七.UseVisualStyleBackColor = false;
            // 
            // 按钮_最大号_六
            // 
            this.按钮_最大号_六.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最大号_六.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最大号_六.ForeColor = System.Drawing.Color.Black;
            this.按钮_最大号_六.Location = new System.Drawing.Point(146, 20);
            this.按钮_最大号_六.Name = "按钮_最大号_六";
            this.按钮_最大号_六.Size = new System.Drawing.Size(30, 28);
            this.按钮_最大号_六.TabIndex = 97;
            this.按钮_最大号_六.Text = "06";
            this.按钮_最大号_六.UseVisualStyleBackColor = false;
            // 
            // 按钮_最大号_五
            // 
            this.按钮_最大号_五.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最大号_五.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最大号_五.ForeColor = System.Drawing.Color.Black;
            this.按钮_最大号_五.Location = new System.Drawing.Point(116, 20);
            this.按钮_最大号_五.Name = "按钮_最大号_五";
            this.按钮_最大号_五.Size = new System.Drawing.Size(30, 28);
            this.按钮_最大号_五.TabIndex = 96;
            this.按钮_最大号_五.Text = "05";
            this.按钮_最大号_五.UseVisualStyleBackColor = false;
            // 
            // 按钮_最大号_四
            // 
            this.按钮_最大号_四.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最大号_四.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最大号_四.ForeColor = System.Drawing.Color.Black;
            this.按钮_最大号_四.Location = new System.Drawing.Point(86, 20);
            this.按钮_最大号_四.Name = "按钮_最大号_四";
            this.按钮_最大号_四.Size = new System.Drawing.Size(30, 28);
            this.按钮_最大号_四.TabIndex = 95;
            this.按钮_最大号_四.Text = "04";
            this.按钮_最大号_四.UseVisualStyleBackColor = false;
            // 
            // 按钮_最大号_三
            // 
            this.按钮_最大号_三.BackColor = System.Drawing.Color.Transparent;
            this.按钮_最大号_三.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_最大号_三.ForeColor = System.Drawing.Color.Black;
            this.按钮_最大号_三.Location = new System.Drawing.Point(56, 20);
            this.按钮_最大号_三.Name = "按钮_最大号_三";
            this.按钮_最大号_三.Size = new System.Drawing.Size(30, 28);
            this.按钮_最大号_三.TabIndex = 94;
            this.按钮_最大号_三.Text = "03";
            this.按钮_最大号_三.UseVisualStyleBackColor = false;
            // 
            // 组件_最大号_全选清空
            // 
            this.组件_最大号_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_最大号_全选清空.Location = new System.Drawing.Point(348, 20);
            this.组件_最大号_全选清空.Name = "组件_最大号_全选清空";
            this.组件_最大号_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_最大号_全选清空.TabIndex = 93;
            // 
            // 组件_最小号_全选清空
            // 
            this.组件_最小号_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_最小号_全选清空.Location = new System.Drawing.Point(348, 48);
            this.组件_最小号_全选清空.Name = "组件_最小号_全选清空";
            this.组件_最小号_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_最小号_全选清空.TabIndex = 90;
            // 
            // 分组框_杀跨度
            // 
            this.分组框_杀跨度.Controls.Add(this.按钮_跨度_十);
            this.分组框_杀跨度.Controls.Add(this.按钮_跨度_九);
            this.分组框_杀跨度.Controls.Add(this.按钮_跨度_八);
            this.分组框_杀跨度.Controls.Add(this.按钮_跨度_七);
            this.分组框_杀跨度.Controls.Add(this.按钮_跨度_六);
            this.分组框_杀跨度.Controls.Add(this.按钮_跨度_五);
            this.分组框_杀跨度.Controls.Add(this.按钮_跨度_四);
            this.分组框_杀跨度.Controls.Add(this.按钮_跨度_三);
            this.分组框_杀跨度.Controls.Add(this.按钮_跨度_二);
            this.分组框_杀跨度.Controls.Add(this.标签_跨度_提示);
            this.分组框_杀跨度.Controls.Add(this.组件_跨度_全选清空);
            this.分组框_杀跨度.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_杀跨度.Location = new System.Drawing.Point(5, 530);
            this.分组框_杀跨度.Name = "分组框_杀跨度";
            this.分组框_杀跨度.Size = new System.Drawing.Size(526, 58);
            this.分组框_杀跨度.TabIndex = 96;
            this.分组框_杀跨度.TabStop = false;
            this.分组框_杀跨度.Text = "【杀跨度】";
            // 
            // 按钮_跨度_十
            // 
            this.按钮_跨度_十.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_十.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_十.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_十.Location = new System.Drawing.Point(296, 20);
            this.按钮_跨度_十.Name = "按钮_跨度_十";
            this.按钮_跨度_十.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_十.TabIndex = 93;
            this.按钮_跨度_十.Text = "10";
            this.按钮_跨度_十.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_九
            // 
            this.按钮_跨度_九.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_九.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_九.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_九.Location = new System.Drawing.Point(266, 20);
            this.按钮_跨度_九.Name = "按钮_跨度_九";
            this.按钮_跨度_九.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_九.TabIndex = 92;
            this.按钮_跨度_九.Text = "9";
            this.按钮_跨度_九.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_八
            // 
            this.按钮_跨度_八.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_八.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_八.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_八.Location = new System.Drawing.Point(236, 20);
            this.按钮_跨度_八.Name = "按钮_跨度_八";
            this.按钮_跨度_八.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_八.TabIndex = 91;
            this.按钮_跨度_八.Text = "8";
            this.按钮_跨度_八.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_七
            // 
            this.按钮_跨度_七.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_七.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_七.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_七.Location = new System.Drawing.Point(206, 20);
            this.按钮_跨度_七.Name = "按钮_跨度_七";
            this.按钮_跨度_七.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_七.TabIndex = 90;
            this.按钮_跨度_七.Text = "7";
            this.按钮_跨度_七.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_六
            // 
            this.按钮_跨度_六.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_六.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_六.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_六.Location = new System.Drawing.Point(176, 20);
            this.按钮_跨度_六.Name = "按钮_跨度_六";
            this.按钮_跨度_六.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_六.TabIndex = 89;
            this.按钮_跨度_六.Text = "6";
            this.按钮_跨度_六.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_五
            // 
            this.按钮_跨度_五.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_五.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_五.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_五.Location = new System.Drawing.Point(146, 20);
            this.按钮_跨度_五.Name = "按钮_跨度_五";
            this.按钮_跨度_五.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_五.TabIndex = 88;
            this.按钮_跨度_五.Text = "5";
            this.按钮_跨度_五.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_四
            // 
            this.按钮_跨度_四.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_四.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_四.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_四.Location = new System.Drawing.Point(116, 20);
            this.按钮_跨度_四.Name = "按钮_跨度_四";
            this.按钮_跨度_四.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_四.TabIndex = 87;
            this.按钮_跨度_四.Text = "4";
            this.按钮_跨度_四.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_三
            // 
            this.按钮_跨度_三.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_三.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_三.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_三.Location = new System.Drawing.Point(86, 20);
            this.按钮_跨度_三.Name = "按钮_跨度_三";
            this.按钮_跨度_三.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_三.TabIndex = 86;
            this.按钮_跨度_三.Text = "3";
            this.按钮_跨度_三.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_二
            // 
            this.按钮_跨度_二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_二.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_二.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_二.Location = new System.Drawing.Point(56, 20);
            this.按钮_跨度_二.Name = "按钮_跨度_二";
            this.按钮_跨度_二.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_二.TabIndex = 85;
            this.按钮_跨度_二.Text = "2";
            this.按钮_跨度_二.UseVisualStyleBackColor = false;
            // 
            // 组件_跨度_全选清空
            // 
            this.组件_跨度_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_跨度_全选清空.Location = new System.Drawing.Point(409, 20);
            this.组件_跨度_全选清空.Name = "组件_跨度_全选清空";
            this.组件_跨度_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_跨度_全选清空.TabIndex = 84;
            // 
            // 分组框_零一二路
            // 
            this.分组框_零一二路.Controls.Add(this.组件_零一二_全选清空);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_一零零);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_二二二);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_一一一);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_零一一);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_一一零);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_二二一);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_一一二);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_零零零);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_一零二);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_二二零);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_一二零);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_零零一);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_一零一);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_二一二);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_一二一);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_零零二);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_一二二);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_二一一);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_零二二);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_零一零);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_二零零);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_二一零);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_零二一);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_零一二);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_二零一);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_二零二);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_零二零);
            this.分组框_零一二路.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_零一二路.Location = new System.Drawing.Point(539, 420);
            this.分组框_零一二路.Name = "分组框_零一二路";
            this.分组框_零一二路.Size = new System.Drawing.Size(424, 168);
            this.分组框_零一二路.TabIndex = 97;
            this.分组框_零一二路.TabStop = false;
            this.分组框_零一二路.Text = "【012路】";
            // 
            // 组件_零一二_全选清空
            // 
            this.组件_零一二_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_零一二_全选清空.Location = new System.Drawing.Point(269, 109);
            this.组件_零一二_全选清空.Name = "组件_零一二_全选清空";
            this.组件_零一二_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_零一二_全选清空.TabIndex = 86;
            // 
            // 分组框_杀形态
            // 
            this.分组框_杀形态.Controls.Add(this.单选框_小号_1_6);
            this.分组框_杀形态.Controls.Add(this.单选框_小号_1_5);
            this.分组框_杀形态.Controls.Add(this.标签_小号定义);
            this.分组框_杀形态.Controls.Add(this.组件_质合_全选清空);
            this.分组框_杀形态.Controls.Add(this.按钮_奇偶_奇偶奇);
            this.分组框_杀形态.Controls.Add(this.组件_奇偶_全选清空);
            this.分组框_杀形态.Controls.Add(this.按钮_质合_合合合);
            this.分组框_杀形态.Controls.Add(this.按钮_大小_大大大);
            this.分组框_杀形态.Controls.Add(this.按钮_质合_质合合);
            this.分组框_杀形态.Controls.Add(this.组件_大小_全选清空);
            this.分组框_杀形态.Controls.Add(this.按钮_质合_合合质);
            this.分组框_杀形态.Controls.Add(this.按钮_大小_大大小);
            this.分组框_杀形态.Controls.Add(this.按钮_质合_质合质);
            this.分组框_杀形态.Controls.Add(this.标签_质合_保留个数);
            this.分组框_杀形态.Controls.Add(this.按钮_质合_合质合);
            this.分组框_杀形态.Controls.Add(this.按钮_大小_大小大);
            this.分组框_杀形态.Controls.Add(this.按钮_质合_质质合);
            this.分组框_杀形态.Controls.Add(this.标签_奇偶_保留个数);
            this.分组框_杀形态.Controls.Add(this.按钮_质合_合质质);
            this.分组框_杀形态.Controls.Add(this.按钮_大小_大小小);
            this.分组框_杀形态.Controls.Add(this.按钮_质合_质质质);
            this.分组框_杀形态.Controls.Add(this.标签_大号_保留个数);
            this.分组框_杀形态.Controls.Add(this.按钮_大小_保留零个);
            this.分组框_杀形态.Controls.Add(this.按钮_大小_小小小);
            this.分组框_杀形态.Controls.Add(this.按钮_奇偶_偶奇奇);
            this.分组框_杀形态.Controls.Add(this.按钮_质合_保留三个);
            this.分组框_杀形态.Controls.Add(this.按钮_大小_保留一个);
            this.分组框_杀形态.Controls.Add(this.按钮_大小_小小大);
            this.分组框_杀形态.Controls.Add(this.按钮_奇偶_偶奇偶);
            this.分组框_杀形态.Controls.Add(this.按钮_质合_保留二个);
            this.分组框_杀形态.Controls.Add(this.按钮_大小_保留二个);
            this.分组框_杀形态.Controls.Add(this.按钮_大小_小大小);
            this.分组框_杀形态.Controls.Add(this.按钮_奇偶_偶偶奇);
            this.分组框_杀形态.Controls.Add(this.按钮_质合_保留一个);
            this.分组框_杀形态.Controls.Add(this.按钮_大小_保留三个);
            this.分组框_杀形态.Controls.Add(this.按钮_大小_小大大);
            this.分组框_杀形态.Controls.Add(this.按钮_奇偶_偶偶偶);
            this.分组框_杀形态.Controls.Add(this.按钮_质合_保留零个);
            this.分组框_杀形态.Controls.Add(this.按钮_奇偶_保留零个);
            this.分组框_杀形态.Controls.Add(this.按钮_奇偶_奇奇奇);
            this.分组框_杀形态.Controls.Add(this.按钮_奇偶_奇偶偶);
            this.分组框_杀形态.Controls.Add(this.按钮_奇偶_保留三个);
            this.分组框_杀形态.Controls.Add(this.按钮_奇偶_保留一个);
            this.分组框_杀形态.Controls.Add(this.按钮_奇偶_奇奇偶);
            this.分组框_杀形态.Controls.Add(this.按钮_奇偶_保留二个);
            this.分组框_杀形态.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_杀形态.Location = new System.Drawing.Point(539, 177);
            this.分组框_杀形态.Name = "分组框_杀形态";
            this.分组框_杀形态.Size = new System.Drawing.Size(424, 237);
            this.分组框_杀形态.TabIndex = 98;
            this.分组框_杀形态.TabStop = false;
            this.分组框_杀形态.Text = "【杀形态】";
            // 
            // 单选框_小号_1_6
            // 
            this.单选框_小号_1_6.AutoSize = true;
            this.单选框_小号_1_6.Location = new System.Drawing.Point(131, 22);
            this.单选框_小号_1_6.Name = "单选框_小号_1_6";
            this.单选框_小号_1_6.Size = new System.Drawing.Size(45, 21);
            this.单选框_小号_1_6.TabIndex = 104;
            this.单选框_小号_1_6.Text = "1-6";
            this.单选框_小号_1_6.UseVisualStyleBackColor = true;
            // 
            // 单选框_小号_1_5
            // 
            this.单选框_小号_1_5.AutoSize = true;
            this.单选框_小号_1_5.Checked = true;
            this.单选框_小号_1_5.Location = new System.Drawing.Point(80, 22);
            this.单选框_小号_1_5.Name = "单选框_小号_1_5";
            this.单选框_小号_1_5.Size = new System.Drawing.Size(45, 21);
            this.单选框_小号_1_5.TabIndex = 103;
            this.单选框_小号_1_5.TabStop = true;
            this.单选框_小号_1_5.Text = "1-5";
            this.单选框_小号_1_5.UseVisualStyleBackColor = true;
            // 
            // 标签_小号定义
            // 
            this.标签_小号定义.AutoSize = true;
            this.标签_小号定义.Location = new System.Drawing.Point(6, 24);
            this.标签_小号定义.Name = "标签_小号定义";
            this.标签_小号定义.Size = new System.Drawing.Size(68, 17);
            this.标签_小号定义.TabIndex = 102;
            this.标签_小号定义.Text = "小号定义：";
            // 
            // 组件_质合_全选清空
            // 
            this.组件_质合_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_质合_全选清空.Location = new System.Drawing.Point(241, 171);
            this.组件_质合_全选清空.Name = "组件_质合_全选清空";
            this.组件_质合_全选清空.Size = new System.Drawing.Size(34, 55);
            this.组件_质合_全选清空.TabIndex = 101;
            // 
            // 组件_奇偶_全选清空
            // 
            this.组件_奇偶_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_奇偶_全选清空.Location = new System.Drawing.Point(241, 109);
            this.组件_奇偶_全选清空.Name = "组件_奇偶_全选清空";
            this.组件_奇偶_全选清空.Size = new System.Drawing.Size(34, 55);
            this.组件_奇偶_全选清空.TabIndex = 100;
            // 
            // 组件_大小_全选清空
            // 
            this.组件_大小_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_大小_全选清空.Location = new System.Drawing.Point(241, 47);
            this.组件_大小_全选清空.Name = "组件_大小_全选清空";
            this.组件_大小_全选清空.Size = new System.Drawing.Size(34, 55);
            this.组件_大小_全选清空.TabIndex = 99;
            // 
            // 编辑框_缩水结果
            // 
            this.编辑框_缩水结果.AllowDrop = true;
            this.编辑框_缩水结果.BackColor = System.Drawing.Color.White;
            this.编辑框_缩水结果.Dock = System.Windows.Forms.DockStyle.Fill;
            this.编辑框_缩水结果.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.编辑框_缩水结果.Location = new System.Drawing.Point(0, 5);
            this.编辑框_缩水结果.Name = "编辑框_缩水结果";
            this.编辑框_缩水结果.ReadOnly = true;
            this.编辑框_缩水结果.Size = new System.Drawing.Size(1152, 115);
            this.编辑框_缩水结果.TabIndex = 165;
            this.编辑框_缩水结果.Text = "";
            // 
            // 分组框_杀和尾
            // 
            this.分组框_杀和尾.Controls.Add(this.组件_和尾);
            this.分组框_杀和尾.Controls.Add(this.标签_和尾_提示);
            this.分组框_杀和尾.Controls.Add(this.组件_和尾_全选清空);
            this.分组框_杀和尾.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_杀和尾.Location = new System.Drawing.Point(5, 466);
            this.分组框_杀和尾.Name = "分组框_杀和尾";
            this.分组框_杀和尾.Size = new System.Drawing.Size(526, 58);
            this.分组框_杀和尾.TabIndex = 167;
            this.分组框_杀和尾.TabStop = false;
            this.分组框_杀和尾.Text = "【杀和尾】";
            // 
            // 组件_和尾
            // 
            this.组件_和尾.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_和尾.Location = new System.Drawing.Point(56, 20);
            this.组件_和尾.Name = "组件_和尾";
            this.组件_和尾.Size = new System.Drawing.Size(260, 28);
            this.组件_和尾.TabIndex = 80;
            // 
            // 组件_和尾_全选清空
            // 
            this.组件_和尾_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_和尾_全选清空.Location = new System.Drawing.Point(409, 20);
            this.组件_和尾_全选清空.Name = "组件_和尾_全选清空";
            this.组件_和尾_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_和尾_全选清空.TabIndex = 85;
            // 
            // 组件_缩水结果
            // 
            this.组件_缩水结果.Dock = System.Windows.Forms.DockStyle.Fill;
            this.组件_缩水结果.Location = new System.Drawing.Point(0, 0);
            this.组件_缩水结果.Name = "组件_缩水结果";
            this.组件_缩水结果.Size = new System.Drawing.Size(184, 88);
            this.组件_缩水结果.TabIndex = 166;
            // 
            // 组件_缩水控制
            // 
            this.组件_缩水控制.Dock = System.Windows.Forms.DockStyle.Fill;
            this.组件_缩水控制.Location = new System.Drawing.Point(0, 0);
            this.组件_缩水控制.Name = "组件_缩水控制";
            this.组件_缩水控制.Size = new System.Drawing.Size(184, 468);
            this.组件_缩水控制.TabIndex = 1;
            this.组件_缩水控制.垃圾号码 = "";
            this.组件_缩水控制.大底号码 = "";
            this.组件_缩水控制.缓存标记 = "MD5Flag";
            // 
            // 面板_上边
            // 
            this.面板_上边.Controls.Add(this.面板_右边);
            this.面板_上边.Controls.Add(this.面板_左边);
            this.面板_上边.Dock = System.Windows.Forms.DockStyle.Top;
            this.面板_上边.Location = new System.Drawing.Point(0, 0);
            this.面板_上边.Name = "面板_上边";
            this.面板_上边.Size = new System.Drawing.Size(1152, 591);
            this.面板_上边.TabIndex = 178;
            // 
            // 面板_右边
            // 
            this.面板_右边.Controls.Add(this.面板_控制);
            this.面板_右边.Controls.Add(this.面板_间隔_上);
            this.面板_右边.Controls.Add(this.面板_间隔_中);
            this.面板_右边.Controls.Add(this.面板_显隐);
            this.面板_右边.Dock = System.Windows.Forms.DockStyle.Fill;
            this.面板_右边.Location = new System.Drawing.Point(968, 0);
            this.面板_右边.Name = "面板_右边";
            this.面板_右边.Size = new System.Drawing.Size(184, 591);
            this.面板_右边.TabIndex = 89;
            // 
            // 面板_控制
            // 
            this.面板_控制.Controls.Add(this.组件_缩水控制);
            this.面板_控制.Dock = System.Windows.Forms.DockStyle.Fill;
            this.面板_控制.Location = new System.Drawing.Point(0, 15);
            this.面板_控制.Name = "面板_控制";
            this.面板_控制.Size = new System.Drawing.Size(184, 468);
            this.面板_控制.TabIndex = 93;
            // 
            // 面板_间隔_上
            // 
            this.面板_间隔_上.Dock = System.Windows.Forms.DockStyle.Top;
            this.面板_间隔_上.Location = new System.Drawing.Point(0, 0);
            this.面板_间隔_上.Name = "面板_间隔_上";
            this.面板_间隔_上.Size = new System.Drawing.Size(184, 15);
            this.面板_间隔_上.TabIndex = 92;
            // 
            // 面板_间隔_中
            // 
            this.面板_间隔_中.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.面板_间隔_中.Location = new System.Drawing.Point(0, 483);
            this.面板_间隔_中.Name = "面板_间隔_中";
            this.面板_间隔_中.Size = new System.Drawing.Size(184, 20);
            this.面板_间隔_中.TabIndex = 91;
            // 
            // 面板_显隐
            // 
            this.面板_显隐.Controls.Add(this.组件_缩水结果);
            this.面板_显隐.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.面板_显隐.Location = new System.Drawing.Point(0, 503);
            this.面板_显隐.Name = "面板_显隐";
            this.面板_显隐.Size = new System.Drawing.Size(184, 88);
            this.面板_显隐.TabIndex = 90;
            // 
            // 面板_左边
            // 
            this.面板_左边.Controls.Add(this.分组框_零一二路);
            this.面板_左边.Controls.Add(this.分组框_杀形态);
            this.面板_左边.Controls.Add(this.分组框_杀特殊);
            this.面板_左边.Controls.Add(this.分组框_大小号);
            this.面板_左边.Controls.Add(this.分组框_杀跨度);
            this.面板_左边.Controls.Add(this.分组框_杀和尾);
            this.面板_左边.Controls.Add(this.分组框_杀和值);
            this.面板_左边.Controls.Add(this.分组框_杀定位);
            this.面板_左边.Controls.Add(this.分组框_胆码组);
            this.面板_左边.Dock = System.Windows.Forms.DockStyle.Left;
            this.面板_左边.Location = new System.Drawing.Point(0, 0);
            this.面板_左边.Name = "面板_左边";
            this.面板_左边.Size = new System.Drawing.Size(968, 591);
            this.面板_左边.TabIndex = 89;
            // 
            // 面板_下边
            // 
            this.面板_下边.Controls.Add(this.编辑框_缩水结果);
            this.面板_下边.Controls.Add(this.面板_结果_间隔_上);
            this.面板_下边.Controls.Add(this.面板_结果_间隔_下);
            this.面板_下边.Dock = System.Windows.Forms.DockStyle.Fill;
            this.面板_下边.Location = new System.Drawing.Point(0, 591);
            this.面板_下边.Name = "面板_下边";
            this.面板_下边.Size = new System.Drawing.Size(1152, 125);
            this.面板_下边.TabIndex = 179;
            // 
            // 面板_结果_间隔_上
            // 
            this.面板_结果_间隔_上.Dock = System.Windows.Forms.DockStyle.Top;
            this.面板_结果_间隔_上.Location = new System.Drawing.Point(0, 0);
            this.面板_结果_间隔_上.Name = "面板_结果_间隔_上";
            this.面板_结果_间隔_上.Size = new System.Drawing.Size(1152, 5);
            this.面板_结果_间隔_上.TabIndex = 93;
            // 
            // 面板_结果_间隔_下
            // 
            this.面板_结果_间隔_下.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.面板_结果_间隔_下.Location = new System.Drawing.Point(0, 120);
            this.面板_结果_间隔_下.Name = "面板_结果_间隔_下";
            this.面板_结果_间隔_下.Size = new System.Drawing.Size(1152, 5);
            this.面板_结果_间隔_下.TabIndex = 90;
            // 
            // 窗口_三星缩水_11X5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1152, 716);
            this.Controls.Add(this.面板_下边);
            this.Controls.Add(this.面板_上边);
            this.Name = "窗口_三星缩水_11X5";
            this.Text = "11X5 三星缩水";
            this.Shown += new System.EventHandler(this.窗口_三星缩水_11X5_Shown);
            this.分组框_杀定位.ResumeLayout(false);
            this.分组框_杀定位.PerformLayout();
            this.分组框_杀和值.ResumeLayout(false);
            this.分组框_胆码组.ResumeLayout(false);
            this.分组框_杀特殊.ResumeLayout(false);
            this.分组框_大小号.ResumeLayout(false);
            this.分组框_大小号.PerformLayout();
            this.分组框_杀跨度.ResumeLayout(false);
            this.分组框_杀跨度.PerformLayout();
            this.分组框_零一二路.ResumeLayout(false);
            this.分组框_杀形态.ResumeLayout(false);
            this.分组框_杀形态.PerformLayout();
            this.分组框_杀和尾.ResumeLayout(false);
            this.分组框_杀和尾.PerformLayout();
            this.面板_上边.ResumeLayout(false);
            this.面板_右边.ResumeLayout(false);
            this.面板_控制.ResumeLayout(false);
            this.面板_显隐.ResumeLayout(false);
            this.面板_左边.ResumeLayout(false);
            this.面板_下边.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button 按钮_零一二_零零零;
        private System.Windows.Forms.Button 按钮_大小_大大大;
        private System.Windows.Forms.GroupBox 分组框_杀定位;
        private System.Windows.Forms.Label 标签_定位_第三位;
        private System.Windows.Forms.Label 标签_定位_第二位;
        private System.Windows.Forms.GroupBox 分组框_杀和值;
        private System.Windows.Forms.Button 按钮_和值_十八;
        private System.Windows.Forms.Button 按钮_和值_十七;
        private System.Windows.Forms.Button 按钮_和值_十六;
        private System.Windows.Forms.Button 按钮_和值_十五;
        private System.Windows.Forms.Button 按钮_和值_十四;
        private System.Windows.Forms.Button 按钮_和值_十三;
        private System.Windows.Forms.Button 按钮_和值_十二;
        private System.Windows.Forms.Button 按钮_和值_十一;
        private System.Windows.Forms.Button 按钮_和值_十;
        private System.Windows.Forms.Button 按钮_和值_九;
        private System.Windows.Forms.Button 按钮_和值_八;
        private System.Windows.Forms.Button 按钮_和值_七;
        private System.Windows.Forms.Button 按钮_和值_六;
        private System.Windows.Forms.GroupBox 分组框_胆码组;
        private System.Windows.Forms.Button 按钮_胆码行三_出现二次;
        private System.Windows.Forms.Button 按钮_胆码行三_出现一次;
        private System.Windows.Forms.Button 按钮_胆码行三_出现零次;
        private System.Windows.Forms.Button 按钮_胆码行二_出现二次;
        private System.Windows.Forms.Button 按钮_胆码行二_出现一次;
        private System.Windows.Forms.Button 按钮_胆码行二_出现零次;
        private System.Windows.Forms.Button 按钮_胆码行一_出现二次;
        private System.Windows.Forms.Button 按钮_胆码行一_出现一次;
        private System.Windows.Forms.Button 按钮_胆码行一_出现零次;
        private System.Windows.Forms.Button 按钮_胆码行四_出现二次;
        private System.Windows.Forms.Button 按钮_胆码行四_出现一次;
        private System.Windows.Forms.Button 按钮_胆码行四_出现零次;
        private System.Windows.Forms.Button 按钮_胆码行四_出现三次;
        private System.Windows.Forms.Button 按钮_胆码行三_出现三次;
        private System.Windows.Forms.Button 按钮_胆码行二_出现三次;
        private System.Windows.Forms.Button 按钮_胆码行一_出现三次;
        private System.Windows.Forms.Label 标签_定位_第一位;
        private System.Windows.Forms.Button 按钮_和值_二十七;
        private System.Windows.Forms.Button 按钮_和值_二十六;
        private System.Windows.Forms.Button 按钮_和值_二十五;
        private System.Windows.Forms.Button 按钮_和值_二十四;
        private System.Windows.Forms.Button 按钮_和值_二十三;
        private System.Windows.Forms.Button 按钮_和值_二十二;
        private System.Windows.Forms.Button 按钮_和值_二十一;
        private System.Windows.Forms.Button 按钮_和值_二十;
        private System.Windows.Forms.Button 按钮_和值_十九;
        private System.Windows.Forms.Label 标签_和尾_提示;
        private System.Windows.Forms.Label 标签_跨度_提示;
        private System.Windows.Forms.Button 按钮_大小_大小小;
        private System.Windows.Forms.Button 按钮_大小_大小大;
        private System.Windows.Forms.Button 按钮_大小_大大小;
        private System.Windows.Forms.Button 按钮_大小_小大大;
        private System.Windows.Forms.Button 按钮_大小_小大小;
        private System.Windows.Forms.Button 按钮_大小_小小大;
        private System.Windows.Forms.Button 按钮_大小_小小小;
        private System.Windows.Forms.Button 按钮_奇偶_偶奇奇;
        private System.Windows.Forms.Button 按钮_奇偶_偶奇偶;
        private System.Windows.Forms.Button 按钮_奇偶_偶偶奇;
        private System.Windows.Forms.Button 按钮_奇偶_偶偶偶;
        private System.Windows.Forms.Button 按钮_奇偶_奇偶偶;
        private System.Windows.Forms.Button 按钮_奇偶_奇偶奇;
        private System.Windows.Forms.Button 按钮_奇偶_奇奇偶;
        private System.Windows.Forms.Button 按钮_奇偶_奇奇奇;
        private System.Windows.Forms.Button 按钮_质合_保留三个;
        private System.Windows.Forms.Button 按钮_质合_保留二个;
        private System.Windows.Forms.Button 按钮_质合_保留一个;
        private System.Windows.Forms.Button 按钮_质合_保留零个;
        private System.Windows.Forms.Button 按钮_奇偶_保留三个;
        private System.Windows.Forms.Button 按钮_奇偶_保留二个;
        private System.Windows.Forms.Button 按钮_奇偶_保留一个;
        private System.Windows.Forms.Button 按钮_奇偶_保留零个;
        private System.Windows.Forms.Label 标签_质合_保留个数;
        private System.Windows.Forms.Label 标签_奇偶_保留个数;
        private System.Windows.Forms.Label 标签_大号_保留个数;
        private System.Windows.Forms.Button 按钮_大小_保留三个;
        private System.Windows.Forms.Button 按钮_大小_保留二个;
        private System.Windows.Forms.Button 按钮_大小_保留一个;
        private System.Windows.Forms.Button 按钮_大小_保留零个;
        private System.Windows.Forms.Button 按钮_质合_合质质;
        private System.Windows.Forms.Button 按钮_质合_合质合;
        private System.Windows.Forms.Button 按钮_质合_合合质;
        private System.Windows.Forms.Button 按钮_质合_合合合;
        private System.Windows.Forms.Button 按钮_质合_质合合;
        private System.Windows.Forms.Button 按钮_质合_质合质;
        private System.Windows.Forms.Button 按钮_质合_质质合;
        private System.Windows.Forms.Button 按钮_质合_质质质;
        private System.Windows.Forms.Button 按钮_零一二_二二二;
        private System.Windows.Forms.Button 按钮_零一二_二二一;
        private System.Windows.Forms.Button 按钮_零一二_二二零;
        private System.Windows.Forms.Button 按钮_零一二_二一二;
        private System.Windows.Forms.Button 按钮_零一二_二一一;
        private System.Windows.Forms.Button 按钮_零一二_二一零;
        private System.Windows.Forms.Button 按钮_零一二_二零二;
        private System.Windows.Forms.Button 按钮_零一二_二零一;
        private System.Windows.Forms.Button 按钮_零一二_二零零;
        private System.Windows.Forms.Button 按钮_零一二_一二二;
        private System.Windows.Forms.Button 按钮_零一二_一二一;
        private System.Windows.Forms.Button 按钮_零一二_一二零;
        private System.Windows.Forms.Button 按钮_零一二_一一二;
        private System.Windows.Forms.Button 按钮_零一二_一一一;
        private System.Windows.Forms.Button 按钮_零一二_一一零;
        private System.Windows.Forms.Button 按钮_零一二_一零二;
        private System.Windows.Forms.Button 按钮_零一二_一零一;
        private System.Windows.Forms.Button 按钮_零一二_一零零;
        private System.Windows.Forms.Button 按钮_零一二_零二二;
        private System.Windows.Forms.Button 按钮_零一二_零二一;
        private System.Windows.Forms.Button 按钮_零一二_零二零;
        private System.Windows.Forms.Button 按钮_零一二_零一二;
        private System.Windows.Forms.Button 按钮_零一二_零一一;
        private System.Windows.Forms.Button 按钮_零一二_零一零;
        private System.Windows.Forms.Button 按钮_零一二_零零二;
        private System.Windows.Forms.Button 按钮_零一二_零零一;
        private System.Windows.Forms.Button 按钮_排除_三连;
        private System.Windows.Forms.Button 按钮_排除_凹型;
        private System.Windows.Forms.Button 按钮_排除_凸型;
        private System.Windows.Forms.Button 按钮_排除_下山;
        private System.Windows.Forms.Button 按钮_排除_上山;
        private System.Windows.Forms.Button 按钮_排除_二连;
        private System.Windows.Forms.Button 按钮_排除_不连;
        private Belvato.Core.组件_十个数字_从零开始 组件_和尾;
        private Belvato.Core.组件_全清左右 组件_定位_第三位_全选清空;
        private Belvato.Core.组件_全清左右 组件_定位_第二位_全选清空;
        private Belvato.Core.组件_全清左右 组件_定位_第一位_全选清空;
        private Belvato.Core.组件_全清左右 组件_胆码行四_全选清空;
        private Belvato.Core.组件_全清左右 组件_胆码行三_全选清空;
        private Belvato.Core.组件_全清左右 组件_胆码行二_全选清空;
        private Belvato.Core.组件_全清左右 组件_胆码行一_全选清空;
        private Belvato.Core.组件_全清左右 组件_和尾_全选清空;
        private Belvato.Core.组件_全清左右 组件_跨度_全选清空;
        private Belvato.Core.组件_全清左右 组件_和值_全选清空;
        private Belvato.Core.组件_全清左右 组件_零一二_全选清空;
        private Belvato.Core.组件_全清上下 组件_质合_全选清空;
        private Belvato.Core.组件_全清上下 组件_奇偶_全选清空;
        private Belvato.Core.组件_全清上下 组件_大小_全选清空;
        private 组件_缩水控制 组件_缩水控制;
        private Belvato.Core.组件_全清左右 组件_最大号_全选清空;
        private System.Windows.Forms.Label 标签_最大号;
        private Belvato.Core.组件_全清左右 组件_最小号_全选清空;
        private System.Windows.Forms.Label 标签_最小号;
        private System.Windows.Forms.GroupBox 分组框_杀特殊;
        private System.Windows.Forms.GroupBox 分组框_大小号;
        private System.Windows.Forms.GroupBox 分组框_杀跨度;
        private System.Windows.Forms.GroupBox 分组框_零一二路;
        private System.Windows.Forms.GroupBox 分组框_杀形态;
        private System.Windows.Forms.Button 按钮_清空_杀特殊;
        private Belvato.Core.RichTextBoxEX 编辑框_缩水结果;
        private 组件_缩水结果 组件_缩水结果;
        private System.Windows.Forms.GroupBox 分组框_杀和尾;
        private System.Windows.Forms.Button 按钮_跨度_九;
        private System.Windows.Forms.Button 按钮_跨度_八;
        private System.Windows.Forms.Button 按钮_跨度_七;
        private System.Windows.Forms.Button 按钮_跨度_六;
        private System.Windows.Forms.Button 按钮_跨度_五;
        private System.Windows.Forms.Button 按钮_跨度_四;
        private System.Windows.Forms.Button 按钮_跨度_三;
        private System.Windows.Forms.Button 按钮_跨度_二;
        private System.Windows.Forms.Button 按钮_最小号_八;
        private System.Windows.Forms.Button 按钮_最小号_七;
        private System.Windows.Forms.Button 按钮_最小号_六;
        private System.Windows.Forms.Button 按钮_最小号_五;
        private System.Windows.Forms.Button 按钮_最小号_四;
        private System.Windows.Forms.Button 按钮_最小号_三;
        private System.Windows.Forms.Button 按钮_最小号_二;
        private System.Windows.Forms.Button 按钮_最小号_一;
        private System.Windows.Forms.Button 按钮_最大号_十;
        private System.Windows.Forms.Button 按钮_最大号_九;
        private System.Windows.Forms.Button 按钮_最大号_八;
        private System.Windows.Forms.Button 按钮_最大号_七;
        private System.Windows.Forms.Button 按钮_最大号_六;
        private System.Windows.Forms.Button 按钮_最大号_五;
        private System.Windows.Forms.Button 按钮_最大号_四;
        private System.Windows.Forms.Button 按钮_最大号_三;
        private System.Windows.Forms.RadioButton 单选框_小号_1_6;
        private System.Windows.Forms.RadioButton 单选框_小号_1_5;
        private System.Windows.Forms.Label 标签_小号定义;
        private Belvato.Core.组件_十一数字_从一开始 组件_胆码行一;
        private Belvato.Core.组件_十一数字_从一开始 组件_胆码行四;
        private Belvato.Core.组件_十一数字_从一开始 组件_胆码行三;
        private Belvato.Core.组件_十一数字_从一开始 组件_胆码行二;
        private Belvato.Core.组件_十一数字_从一开始 组件_定位_第三位;
        private Belvato.Core.组件_十一数字_从一开始 组件_定位_第二位;
        private Belvato.Core.组件_十一数字_从一开始 组件_定位_第一位;
        private System.Windows.Forms.Button 按钮_和值_三十;
        private System.Windows.Forms.Button 按钮_和值_二十九;
        private System.Windows.Forms.Button 按钮_和值_二十八;
        private System.Windows.Forms.Button 按钮_跨度_十;
        private System.Windows.Forms.Button 按钮_最小号_九;
        private System.Windows.Forms.Button 按钮_最大号_十一;
        private Belvato.Core.组件_容错范围 组件_容错_胆码;
        private Belvato.Core.组件_容错范围 组件_容错_定位;
        private System.Windows.Forms.Panel 面板_上边;
        private System.Windows.Forms.Panel 面板_右边;
        private System.Windows.Forms.Panel 面板_控制;
        private System.Windows.Forms.Panel 面板_间隔_上;
        private System.Windows.Forms.Panel 面板_间隔_中;
        private System.Windows.Forms.Panel 面板_显隐;
        private System.Windows.Forms.Panel 面板_左边;
        private System.Windows.Forms.Panel 面板_下边;
        private System.Windows.Forms.Panel 面板_结果_间隔_上;
        private System.Windows.Forms.Panel 面板_结果_间隔_下;
        #endregion
    }
}
