using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Belvato.Common;
using Belvato.Core;
using Belvato.Core.Base;
using Belvato.Short;

namespace Belvato.Alone
{
    public class 窗口_二星缩水_11X5 : Form
    {
        private Container components = null;

        private GroupBox 分组框_杀特殊;

        private Button 按钮_排除_不连;

        private Button 按钮_排除_连号;

        private Button 按钮_排除_下山;

        private Button 按钮_排除_上山;

        private GroupBox 分组框_零一二路;

        private Button 按钮_零一二_二二;

        private Button 按钮_零一二_二一;

        private Button 按钮_零一二_二零;

        private Button 按钮_零一二_一二;

        private Button 按钮_零一二_一一;

        private Button 按钮_零一二_一零;

        private Button 按钮_零一二_零二;

        private Button 按钮_零一二_零一;

        private Button 按钮_零一二_零零;

        private GroupBox 分组框_杀形态;

        private Button 按钮_质合_合合;

        private Button 按钮_质合_合质;

        private Button 按钮_质合_质合;

        private Button 按钮_质合_质质;

        private Button 按钮_奇偶_偶偶;

        private Button 按钮_奇偶_偶奇;

        private Button 按钮_奇偶_奇偶;

        private Button 按钮_奇偶_奇奇;

        private Button 按钮_大小_小小;

        private Button 按钮_大小_小大;

        private Button 按钮_大小_大小;

        private Button 按钮_大小_大大;

        private GroupBox 分组框_杀定位;

        private Label 标签_定位_第二位;

        private Label 标签_定位_第一位;

        private GroupBox 分组框_杀跨度;

        private GroupBox 分组框_杀和值;

        private Button 按钮_和值_十八;

        private Button 按钮_和值_十七;

        private Button 按钮_和值_十六;

        private Button 按钮_和值_十五;

        private Button 按钮_和值_十四;

        private Button 按钮_和值_十三;

        private Button 按钮_和值_十二;

        private Button 按钮_和值_十一;

        private Button 按钮_和值_十;

        private Button 按钮_和值_九;

        private Button 按钮_和值_八;

        private Button 按钮_和值_七;

        private Button 按钮_和值_六;

        private Button 按钮_和值_五;

        private Button 按钮_和值_四;

        private Button 按钮_和值_三;

        private GroupBox 分组框_胆码组;

        private Button 按钮_胆码行三_出现二次;

        private Button 按钮_胆码行三_出现一次;

        private Button 按钮_胆码行三_出现零次;

        private Button 按钮_胆码行二_出现二次;

        private Button 按钮_胆码行二_出现一次;

        private Button 按钮_胆码行二_出现零次;

        private Button 按钮_胆码行一_出现二次;

        private Button 按钮_胆码行一_出现一次;

        private Button 按钮_胆码行一_出现零次;

        private 组件_全清左右 组件_胆码行一_全选清空;

        private 组件_全清左右 组件_胆码行三_全选清空;

        private 组件_全清左右 组件_胆码行二_全选清空;

        private 组件_全清左右 组件_定位_第二位_全选清空;

        private 组件_全清左右 组件_定位_第一位_全选清空;

        private 组件_全清左右 组件_跨度_全选清空;

        private 组件_全清左右 组件_和值_全选清空;

        private 组件_全清左右 组件_零一二_全选清空;

        private 组件_全清左右 组件_形态_全选清空;

        private 组件_缩水控制 组件_缩水控制;

        private RichTextBoxEX 编辑框_缩水结果;

        private GroupBox 分组框_杀和尾;

        private 组件_全清左右 组件_和尾_全选清空;

        private Button 按钮_和值_十九;

        private Button 按钮_跨度_九;

        private Button 按钮_跨度_八;

        private Button 按钮_跨度_七;

        private Button 按钮_跨度_六;

        private Button 按钮_跨度_五;

        private Button 按钮_跨度_四;

        private Button 按钮_跨度_三;

        private Button 按钮_跨度_二;

        private Button 按钮_跨度_一;

        private 组件_全清左右 组件_特殊_全选清空;

        private 组件_十一数字_从一开始 组件_胆码行一;

        private 组件_十一数字_从一开始 组件_胆码行三;

        private 组件_十一数字_从一开始 组件_胆码行二;

        private 组件_十一数字_从一开始 组件_定位_第一位;

        private 组件_十一数字_从一开始 组件_定位_第二位;

        private Button 按钮_跨度_十;

        private 组件_十个数字_从零开始 组件_和尾;

        private Button 按钮_和值_二十一;

        private Button 按钮_和值_二十;

        private RadioButton 单选框_小号_1_6;

        private RadioButton 单选框_小号_1_5;

        private Label 标签_小号定义;

        private Panel 面板_左边;

        private Panel 面板_右边;

        private Panel 面板_结果;

        private Panel 面板_控制;

        private Panel 面板_占位_底部;

        private Panel 面板_占位_顶部;

        public 窗口_二星缩水_11X5()
        {
            InitializeComponent();
            MinimumSize = new Size(面板_左边.Width + 面板_右边.Width + 16, 面板_左边.Height + 38);
            组件_换背景色_绑定事件();
            按钮_全选清空_绑定事件();
            按钮_鼠标左键_点击换色();
            组件_缩水控制.容错(13);
            组件_缩水控制.匹配(号码星级.二星, 彩种父类.十一选五);
            组件_缩水控制.开始缩水事件 += new Func<string>(按钮_缩水_被点击);
            组件_缩水控制.清空条件事件 += new Action(按钮_清空条件_被点击);
            组件_缩水控制.缩水结果通知 += delegate (string 结果)
            {
                编辑框_缩水结果.Text = 结果;
            };
        }

        private 二星缩水_11X5 缩水操作 { get; set; }

        private void 窗口_二星缩水_11X5_Shown(object sender, EventArgs e)
        {
            组件_缩水控制.禁止缩水 = true;
            任务.开始任务(delegate
            {
                缩水操作 = new 二星缩水_11X5();
                组件_缩水控制.禁止缩水 = false;
            });
        }

        private void 组件_换背景色_绑定事件()
        {
            组件_胆码行一.保留绑定();
            组件_胆码行二.保留绑定();
            组件_胆码行三.保留绑定();
            组件_定位_第一位.杀号绑定();
            组件_定位_第二位.杀号绑定();
            组件_和尾.杀号绑定();
        }

        private void 按钮_全选清空_绑定事件()
        {
            组件_胆码行一_全选清空.全选事件 += delegate
            {
                组件_胆码行一.全选();
                胆码_全或清按钮_被点击("一");
            };
            组件_胆码行一_全选清空.清空事件 += delegate
            {
                组件_胆码行一.清空();
                胆码_全或清按钮_被点击("一", false);
            };
            组件_胆码行二_全选清空.全选事件 += delegate
            {
                组件_胆码行二.全选();
                胆码_全或清按钮_被点击("二");
            };
            组件_胆码行二_全选清空.清空事件 += delegate
            {
                组件_胆码行二.清空();
                胆码_全或清按钮_被点击("二", false);
            };
            组件_胆码行三_全选清空.全选事件 += delegate
            {
                组件_胆码行三.全选();
                胆码_全或清按钮_被点击("三");
            };
            组件_胆码行三_全选清空.清空事件 += delegate
            {
                组件_胆码行三.清空();
                胆码_全或清按钮_被点击("三", false);
            };
            组件_定位_第一位_全选清空.全选事件 += delegate
            {
                组件_定位_第一位.全选();
            };
            组件_定位_第一位_全选清空.清空事件 += delegate
            {
                组件_定位_第一位.清空();
            };
            组件_定位_第二位_全选清空.全选事件 += delegate
            {
                组件_定位_第二位.全选();
            };
            组件_定位_第二位_全选清空.清空事件 += delegate
            {
                组件_定位_第二位.清空();
            };
            组件_和值_全选清空.全选事件 += delegate
            {
                new 按钮换色(和值按钮_按钮数组()).设置选中();
            };
            组件_和值_全选清空.清空事件 += delegate
            {
                new 按钮换色(和值按钮_按钮数组()).取消选中();
            };
            组件_和尾_全选清空.全选事件 += delegate
            {
                组件_和尾.全选();
            };
            组件_和尾_全选清空.清空事件 += delegate
            {
                组件_和尾.清空();
            };
            组件_跨度_全选清空.全选事件 += delegate
            {
                new 按钮换色(跨度按钮_按钮数组()).设置选中();
            };
            组件_跨度_全选清空.清空事件 += delegate
            {
                new 按钮换色(跨度按钮_按钮数组()).取消选中();
            };
            组件_特殊_全选清空.全选事件 += delegate
            {
                new 按钮换色(排除按钮_按钮数组()).设置选中();
            };
            组件_特殊_全选清空.清空事件 += delegate
            {
                new 按钮换色(排除按钮_按钮数组()).取消选中();
            };
            组件_形态_全选清空.全选事件 += delegate
            {
                形态_全或清按钮_被点击(true);
            };
            组件_形态_全选清空.清空事件 += delegate
            {
                形态_全或清按钮_被点击(false);
            };
            组件_零一二_全选清空.全选事件 += delegate
            {
                new 按钮换色(零一二按钮_按钮数组()).设置选中();
            };
            组件_零一二_全选清空.清空事件 += delegate
            {
                new 按钮换色(零一二按钮_按钮数组()).取消选中();
            };
        }

        private void 按钮_鼠标左键_点击换色()
        {
            按钮换色.注册按钮(按钮_胆码行一_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行一_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行一_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行二_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行二_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行二_出现二次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行三_出现零次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行三_出现一次, 按钮换色.保留颜色);
            按钮换色.注册按钮(按钮_胆码行三_出现二次, 按钮换色.保留颜色);
            List<Button> 注册_按钮数组 = 和值按钮_按钮数组();
            foreach (Button 按钮 in 注册_按钮数组)
            {
                按钮换色.注册按钮(按钮);
            }
            注册_按钮数组 = 跨度按钮_按钮数组();
            foreach (Button 按钮 in 注册_按钮数组)
            {
                按钮换色.注册按钮(按钮);
            }
            注册_按钮数组 = 排除按钮_按钮数组();
            foreach (Button 按钮 in 注册_按钮数组)
            {
                按钮换色.注册按钮(按钮);
            }
            注册_按钮数组 = 大小按钮_按钮数组();
            foreach (Button 按钮 in 注册_按钮数组)
            {
                按钮换色.注册按钮(按钮);
            }
            注册_按钮数组 = 奇偶按钮_按钮数组();
            foreach (Button 按钮 in 注册_按钮数组)
            {
                按钮换色.注册按钮(按钮);
            }
            注册_按钮数组 = 质合按钮_按钮数组();
            foreach (Button 按钮 in 注册_按钮数组)
            {
                按钮换色.注册按钮(按钮);
            }
            注册_按钮数组 = 零一二按钮_按钮数组();
            foreach (Button 按钮 in 注册_按钮数组)
            {
                按钮换色.注册按钮(按钮);
            }
        }

        private void 胆码_全或清按钮_被点击(string 所在行数, bool 全部选中 = true)
        {
            按钮换色 二次变色 = new 按钮换色(2).置背景色(按钮换色.保留颜色);
            switch (所在行数)
            {
                case "一":
                    new 按钮换色(按钮_胆码行一_出现零次).取消选中();
                    二次变色.添加按钮(按钮_胆码行一_出现一次);
                    二次变色.添加按钮(按钮_胆码行一_出现二次);
                    break;
                case "二":
                    new 按钮换色(按钮_胆码行二_出现零次).取消选中();
                    二次变色.添加按钮(按钮_胆码行二_出现一次);
                    二次变色.添加按钮(按钮_胆码行二_出现二次);
                    break;
                default:
                    new 按钮换色(按钮_胆码行三_出现零次).取消选中();
                    二次变色.添加按钮(按钮_胆码行三_出现一次);
                    二次变色.添加按钮(按钮_胆码行三_出现二次);
                    break;
            }
            if (全部选中)
            {
                二次变色.设置选中();
            }
            else
            {
                二次变色.取消选中();
            }
        }

        private void 形态_全或清按钮_被点击(bool 全部选中)
        {
            if (全部选中)
            {
                new 按钮换色(大小按钮_按钮数组()).设置选中();
                new 按钮换色(奇偶按钮_按钮数组()).设置选中();
                new 按钮换色(质合按钮_按钮数组()).设置选中();
            }
            else
            {
                new 按钮换色(大小按钮_按钮数组()).取消选中();
                new 按钮换色(奇偶按钮_按钮数组()).取消选中();
                new 按钮换色(质合按钮_按钮数组()).取消选中();
            }
        }

        private List<Button> 和值按钮_按钮数组()
        {
            return new List<Button>(19)
            {
                按钮_和值_三,
                按钮_和值_四,
                按钮_和值_五,
                按钮_和值_六,
                按钮_和值_七,
                按钮_和值_八,
                按钮_和值_九,
                按钮_和值_十,
                按钮_和值_十一,
                按钮_和值_十二,
                按钮_和值_十三,
                按钮_和值_十四,
                按钮_和值_十五,
                按钮_和值_十六,
                按钮_和值_十七,
                按钮_和值_十八,
                按钮_和值_十九,
                按钮_和值_二十,
                按钮_和值_二十一
            };
        }

        private List<Button> 跨度按钮_按钮数组()
        {
            return new List<Button>(10)
            {
                按钮_跨度_一,
                按钮_跨度_二,
                按钮_跨度_三,
                按钮_跨度_四,
                按钮_跨度_五,
                按钮_跨度_六,
                按钮_跨度_七,
                按钮_跨度_八,
                按钮_跨度_九,
                按钮_跨度_十
            };
        }

        private List<Button> 排除按钮_按钮数组()
        {
            return new List<Button>(4)
            {
                按钮_排除_上山,
                按钮_排除_下山,
                按钮_排除_连号,
                按钮_排除_不连
            };
        }

        private List<Button> 大小按钮_按钮数组()
        {
            return new List<Button>(4)
            {
                按钮_大小_大大,
                按钮_大小_大小,
                按钮_大小_小小,
                按钮_大小_小大
            };
        }

        private List<Button> 奇偶按钮_按钮数组()
        {
            return new List<Button>(4)
            {
                按钮_奇偶_奇奇,
                按钮_奇偶_奇偶,
                按钮_奇偶_偶偶,
                按钮_奇偶_偶奇
            };
        }

        private List<Button> 质合按钮_按钮数组()
        {
            return new List<Button>(4)
            {
                按钮_质合_质质,
                按钮_质合_质合,
                按钮_质合_合合,
                按钮_质合_合质
            };
        }

        private List<Button> 零一二按钮_按钮数组()
        {
            return new List<Button>(9)
            {
                按钮_零一二_零零,
                按钮_零一二_零一,
                按钮_零一二_零二,
                按钮_零一二_一零,
                按钮_零一二_一一,
                按钮_零一二_一二,
                按钮_零一二_二零,
                按钮_零一二_二一,
                按钮_零一二_二二
            };
        }

        private string 按钮_缩水_被点击()
        {
            string 大底号码 = string.Empty;
            string 垃圾号码 = string.Empty;
            界面.同步更新(delegate
            {
                编辑框_缩水结果.Text = string.Empty;
                大底号码 = 组件_缩水控制.大底号码;
                垃圾号码 = 组件_缩水控制.垃圾号码;
            });
            缩水操作.初始化值(组件_缩水控制.缓存标记, 大底号码, 垃圾号码);
            string 组合号码 = string.Empty;
            string 出现几次 = string.Empty;
            List<string> 胆码划号 = new List<string>(3);
            List<string> 胆码注数 = new List<string>(3);
            组合号码 = 组件_胆码行一.组合号码;
            if (组合号码 != string.Empty)
            {
                胆码划号.Add(组合号码);
                出现几次 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行一_出现零次))
                {
                    出现几次 += "0";
                }
                if (按钮换色.选中状态(按钮_胆码行一_出现一次))
                {
                    出现几次 += "1";
                }
                if (按钮换色.选中状态(按钮_胆码行一_出现二次))
                {
                    出现几次 += "2";
                }
                if (出现几次 == string.Empty)
                {
                    出现几次 = "12";
                }
                胆码注数.Add(出现几次);
            }
            组合号码 = 组件_胆码行二.组合号码;
            if (组合号码 != string.Empty)
            {
                胆码划号.Add(组合号码);
                出现几次 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行二_出现零次))
                {
                    出现几次 += "0";
                }
                if (按钮换色.选中状态(按钮_胆码行二_出现一次))
                {
                    出现几次 += "1";
                }
                if (按钮换色.选中状态(按钮_胆码行二_出现二次))
                {
                    出现几次 += "2";
                }
                if (出现几次 == string.Empty)
                {
                    出现几次 = "12";
                }
                胆码注数.Add(出现几次);
            }
            组合号码 = 组件_胆码行三.组合号码;
            if (组合号码 != string.Empty)
            {
                胆码划号.Add(组合号码);
                出现几次 = string.Empty;
                if (按钮换色.选中状态(按钮_胆码行三_出现零次))
                {
                    出现几次 += "0";
                }
                if (按钮换色.选中状态(按钮_胆码行三_出现一次))
                {
                    出现几次 += "1";
                }
                if (按钮换色.选中状态(按钮_胆码行三_出现二次))
                {
                    出现几次 += "2";
                }
                if (出现几次 == string.Empty)
                {
                    出现几次 = "12";
                }
                胆码注数.Add(出现几次);
            }
            缩水操作.留胆码(胆码划号, 胆码注数, 0, 0);
            缩水操作.杀定位(new string[2]
            {
                组件_定位_第一位.组合号码,
                组件_定位_第二位.组合号码
            }, 0, 0);
            List<Button> 按钮列表 = 和值按钮_按钮数组();
            List<int> 杀和值列表 = new List<int>(按钮列表.Count);
            for (int 下标 = 0; 下标 < 按钮列表.Count; 下标++)
            {
                if (按钮换色.选中状态(按钮列表[下标]))
                {
                    杀和值列表.Add(int.Parse(按钮列表[下标].Text));
                }
            }
            缩水操作.杀和值(杀和值列表);
            缩水操作.杀和尾(组件_和尾.组合号码);
            按钮列表 = 跨度按钮_按钮数组();
            List<int> 杀跨度列表 = new List<int>(按钮列表.Count);
            for (int 下标 = 0; 下标 < 按钮列表.Count; 下标++)
            {
                if (按钮换色.选中状态(按钮列表[下标]))
                {
                    杀跨度列表.Add(int.Parse(按钮列表[下标].Text));
                }
            }
            缩水操作.杀跨度(杀跨度列表);
            按钮列表 = 大小按钮_按钮数组();
            List<string> 杀大小列表 = new List<string>(按钮列表.Count);
            for (int 下标 = 0; 下标 < 按钮列表.Count; 下标++)
            {
                if (按钮换色.选中状态(按钮列表[下标]))
                {
                    杀大小列表.Add(按钮列表[下标].Text);
                }
            }
            缩水操作.杀大小(杀大小列表, string.Empty, 单选框_小号_1_6.Checked);
            按钮列表 = 奇偶按钮_按钮数组();
            List<string> 杀奇偶列表 = new List<string>(按钮列表.Count);
            for (int 下标 = 0; 下标 < 按钮列表.Count; 下标++)
            {
                if (按钮换色.选中状态(按钮列表[下标]))
                {
                    杀奇偶列表.Add(按钮列表[下标].Text);
                }
            }
            缩水操作.杀奇偶(杀奇偶列表, string.Empty);
            按钮列表 = 质合按钮_按钮数组();
            List<string> 杀质合列表 = new List<string>(按钮列表.Count);
            for (int 下标 = 0; 下标 < 按钮列表.Count; 下标++)
            {
                if (按钮换色.选中状态(按钮列表[下标]))
                {
                    杀质合列表.Add(按钮列表[下标].Text);
                }
            }
            缩水操作.杀质合(杀质合列表, string.Empty);
            按钮列表 = 零一二按钮_按钮数组();
            List<string> 杀零一二列表 = new List<string>(按钮列表.Count);
            for (int 下标 = 0; 下标 < 按钮列表.Count; 下标++)
            {
                if (按钮换色.选中状态(按钮列表[下标]))
                {
                    杀零一二列表.Add(按钮列表[下标].Text);
                }
            }
            缩水操作.零一二路(杀零一二列表);
            if (按钮换色.选中状态(按钮_排除_上山))
            {
                缩水操作.杀上山();
            }
            if (按钮换色.选中状态(按钮_排除_下山))
            {
                缩水操作.杀下山();
            }
            if (按钮换色.选中状态(按钮_排除_不连))
            {
                缩水操作.杀不连();
            }
            if (按钮换色.选中状态(按钮_排除_连号))
            {
                缩水操作.杀连号();
            }
            int 缩水总计 = 缩水操作.容错处理(组件_缩水控制.最少容错, 组件_缩水控制.最多容错);
            组件_缩水控制.注数(缩水总计);
            string 缩水结果 = 缩水操作.输出号码();
            界面.异步更新(delegate
            {
                编辑框_缩水结果.Text = 缩水结果;
            });
            return 缩水结果;
        }

        private void 按钮_清空条件_被点击()
        {
            组件_胆码行一_全选清空.清空();
            组件_胆码行二_全选清空.清空();
            组件_胆码行三_全选清空.清空();
            组件_定位_第一位_全选清空.清空();
            组件_定位_第二位_全选清空.清空();
            组件_跨度_全选清空.清空();
            组件_和尾_全选清空.清空();
            形态_全或清按钮_被点击(全部选中: false);
            new 按钮换色(和值按钮_按钮数组()).取消选中();
            new 按钮换色(排除按钮_按钮数组()).取消选中();
            new 按钮换色(零一二按钮_按钮数组()).取消选中();
        }

        private void 按钮_清空_杀特殊_Click(object sender, EventArgs e)
        {
            new 按钮换色(排除按钮_按钮数组()).取消选中();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.分组框_杀特殊 = new System.Windows.Forms.GroupBox();
            this.组件_特殊_全选清空 = new Belvato.Core.组件_全清左右();
            this.按钮_排除_不连 = new System.Windows.Forms.Button();
            this.按钮_排除_连号 = new System.Windows.Forms.Button();
            this.按钮_排除_下山 = new System.Windows.Forms.Button();
            this.按钮_排除_上山 = new System.Windows.Forms.Button();
            this.分组框_零一二路 = new System.Windows.Forms.GroupBox();
            this.组件_零一二_全选清空 = new Belvato.Core.组件_全清左右();
            this.按钮_零一二_二二 = new System.Windows.Forms.Button();
            this.按钮_零一二_二一 = new System.Windows.Forms.Button();
            this.按钮_零一二_二零 = new System.Windows.Forms.Button();
            this.按钮_零一二_一二 = new System.Windows.Forms.Button();
            this.按钮_零一二_一一 = new System.Windows.Forms.Button();
            this.按钮_零一二_一零 = new System.Windows.Forms.Button();
            this.按钮_零一二_零二 = new System.Windows.Forms.Button();
            this.按钮_零一二_零一 = new System.Windows.Forms.Button();
            this.按钮_零一二_零零 = new System.Windows.Forms.Button();
            this.分组框_杀形态 = new System.Windows.Forms.GroupBox();
            this.单选框_小号_1_6 = new System.Windows.Forms.RadioButton();
            this.单选框_小号_1_5 = new System.Windows.Forms.RadioButton();
            this.标签_小号定义 = new System.Windows.Forms.Label();
            this.组件_形态_全选清空 = new Belvato.Core.组件_全清左右();
            this.按钮_质合_合合 = new System.Windows.Forms.Button();
            this.按钮_质合_合质 = new System.Windows.Forms.Button();
            this.按钮_质合_质合 = new System.Windows.Forms.Button();
            this.按钮_质合_质质 = new System.Windows.Forms.Button();
            this.按钮_奇偶_偶偶 = new System.Windows.Forms.Button();
            this.按钮_奇偶_偶奇 = new System.Windows.Forms.Button();
            this.按钮_奇偶_奇偶 = new System.Windows.Forms.Button();
            this.按钮_奇偶_奇奇 = new System.Windows.Forms.Button();
            this.按钮_大小_小小 = new System.Windows.Forms.Button();
            this.按钮_大小_小大 = new System.Windows.Forms.Button();
            this.按钮_大小_大小 = new System.Windows.Forms.Button();
            this.按钮_大小_大大 = new System.Windows.Forms.Button();
            this.分组框_杀定位 = new System.Windows.Forms.GroupBox();
            this.组件_定位_第二位 = new Belvato.Core.组件_十一数字_从一开始();
            this.组件_定位_第一位 = new Belvato.Core.组件_十一数字_从一开始();
            this.组件_定位_第二位_全选清空 = new Belvato.Core.组件_全清左右();
            this.组件_定位_第一位_全选清空 = new Belvato.Core.组件_全清左右();
            this.标签_定位_第二位 = new System.Windows.Forms.Label();
            this.标签_定位_第一位 = new System.Windows.Forms.Label();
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
            this.按钮_跨度_一 = new System.Windows.Forms.Button();
            this.组件_跨度_全选清空 = new Belvato.Core.组件_全清左右();
            this.分组框_杀和值 = new System.Windows.Forms.GroupBox();
            this.按钮_和值_二十一 = new System.Windows.Forms.Button();
            this.按钮_和值_二十 = new System.Windows.Forms.Button();
            this.按钮_和值_十九 = new System.Windows.Forms.Button();
            this.组件_和值_全选清空 = new Belvato.Core.组件_全清左右();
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
            this.按钮_和值_五 = new System.Windows.Forms.Button();
            this.按钮_和值_四 = new System.Windows.Forms.Button();
            this.按钮_和值_三 = new System.Windows.Forms.Button();
            this.分组框_胆码组 = new System.Windows.Forms.GroupBox();
            this.组件_胆码行三 = new Belvato.Core.组件_十一数字_从一开始();
            this.组件_胆码行二 = new Belvato.Core.组件_十一数字_从一开始();
            this.组件_胆码行一 = new Belvato.Core.组件_十一数字_从一开始();
            this.组件_胆码行三_全选清空 = new Belvato.Core.组件_全清左右();
            this.组件_胆码行二_全选清空 = new Belvato.Core.组件_全清左右();
            this.组件_胆码行一_全选清空 = new Belvato.Core.组件_全清左右();
            this.按钮_胆码行三_出现二次 = new System.Windows.Forms.Button();
            this.按钮_胆码行三_出现一次 = new System.Windows.Forms.Button();
            this.按钮_胆码行三_出现零次 = new System.Windows.Forms.Button();
            this.按钮_胆码行二_出现二次 = new System.Windows.Forms.Button();
            this.按钮_胆码行二_出现一次 = new System.Windows.Forms.Button();
            this.按钮_胆码行二_出现零次 = new System.Windows.Forms.Button();
            this.按钮_胆码行一_出现二次 = new System.Windows.Forms.Button();
            this.按钮_胆码行一_出现一次 = new System.Windows.Forms.Button();
            this.按钮_胆码行一_出现零次 = new System.Windows.Forms.Button();
            this.编辑框_缩水结果 = new Belvato.Core.RichTextBoxEX();
            this.分组框_杀和尾 = new System.Windows.Forms.GroupBox();
            this.组件_和尾 = new Belvato.Core.组件_十个数字_从零开始();
            this.组件_和尾_全选清空 = new Belvato.Core.组件_全清左右();
            this.组件_缩水控制 = new Belvato.Alone.组件_缩水控制();
            this.面板_左边 = new System.Windows.Forms.Panel();
            this.面板_右边 = new System.Windows.Forms.Panel();
            this.面板_结果 = new System.Windows.Forms.Panel();
            this.面板_控制 = new System.Windows.Forms.Panel();
            this.面板_占位_底部 = new System.Windows.Forms.Panel();
            this.面板_占位_顶部 = new System.Windows.Forms.Panel();
            this.分组框_杀特殊.SuspendLayout();
            this.分组框_零一二路.SuspendLayout();
            this.分组框_杀形态.SuspendLayout();
            this.分组框_杀定位.SuspendLayout();
            this.分组框_杀跨度.SuspendLayout();
            this.分组框_杀和值.SuspendLayout();
            this.分组框_胆码组.SuspendLayout();
            this.分组框_杀和尾.SuspendLayout();
            this.面板_左边.SuspendLayout();
            this.面板_右边.SuspendLayout();
            this.面板_结果.SuspendLayout();
            this.面板_控制.SuspendLayout();
            this.SuspendLayout();
            // 
            // 分组框_杀特殊
            // 
            this.分组框_杀特殊.Controls.Add(this.组件_特殊_全选清空);
            this.分组框_杀特殊.Controls.Add(this.按钮_排除_不连);
            this.分组框_杀特殊.Controls.Add(this.按钮_排除_连号);
            this.分组框_杀特殊.Controls.Add(this.按钮_排除_下山);
            this.分组框_杀特殊.Controls.Add(this.按钮_排除_上山);
            this.分组框_杀特殊.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_杀特殊.Location = new System.Drawing.Point(5, 426);
            this.分组框_杀特殊.Name = "分组框_杀特殊";
            this.分组框_杀特殊.Size = new System.Drawing.Size(502, 56);
            this.分组框_杀特殊.TabIndex = 35;
            this.分组框_杀特殊.TabStop = false;
            this.分组框_杀特殊.Text = "【杀特殊】";
            // 
            // 组件_特殊_全选清空
            // 
            this.组件_特殊_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_特殊_全选清空.Location = new System.Drawing.Point(333, 20);
            this.组件_特殊_全选清空.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.组件_特殊_全选清空.Name = "组件_特殊_全选清空";
            this.组件_特殊_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_特殊_全选清空.TabIndex = 56;
            // 
            // 按钮_排除_不连
            // 
            this.按钮_排除_不连.BackColor = System.Drawing.Color.Transparent;
            this.按钮_排除_不连.ForeColor = System.Drawing.Color.Black;
            this.按钮_排除_不连.Location = new System.Drawing.Point(126, 20);
            this.按钮_排除_不连.Name = "按钮_排除_不连";
            this.按钮_排除_不连.Size = new System.Drawing.Size(55, 28);
            this.按钮_排除_不连.TabIndex = 30;
            this.按钮_排除_不连.Text = "杀不连";
            this.按钮_排除_不连.UseVisualStyleBackColor = false;
            // 
            // 按钮_排除_连号
            // 
            this.按钮_排除_连号.BackColor = System.Drawing.Color.Transparent;
            this.按钮_排除_连号.ForeColor = System.Drawing.Color.Black;
            this.按钮_排除_连号.Location = new System.Drawing.Point(181, 20);
            this.按钮_排除_连号.Name = "按钮_排除_连号";
            this.按钮_排除_连号.Size = new System.Drawing.Size(55, 28);
            this.按钮_排除_连号.TabIndex = 29;
            this.按钮_排除_连号.Text = "杀连号";
            this.按钮_排除_连号.UseVisualStyleBackColor = false;
            // 
            // 按钮_排除_下山
            // 
            this.按钮_排除_下山.BackColor = System.Drawing.Color.Transparent;
            this.按钮_排除_下山.ForeColor = System.Drawing.Color.Black;
            this.按钮_排除_下山.Location = new System.Drawing.Point(61, 20);
            this.按钮_排除_下山.Name = "按钮_排除_下山";
            this.按钮_排除_下山.Size = new System.Drawing.Size(55, 28);
            this.按钮_排除_下山.TabIndex = 28;
            this.按钮_排除_下山.Text = "杀下山";
            this.按钮_排除_下山.UseVisualStyleBackColor = false;
            // 
            // 按钮_排除_上山
            // 
            this.按钮_排除_上山.BackColor = System.Drawing.Color.Transparent;
            this.按钮_排除_上山.ForeColor = System.Drawing.Color.Black;
            this.按钮_排除_上山.Location = new System.Drawing.Point(6, 20);
            this.按钮_排除_上山.Name = "按钮_排除_上山";
            this.按钮_排除_上山.Size = new System.Drawing.Size(55, 28);
            this.按钮_排除_上山.TabIndex = 0;
            this.按钮_排除_上山.Text = "杀上山";
            this.按钮_排除_上山.UseVisualStyleBackColor = false;
            // 
            // 分组框_零一二路
            // 
            this.分组框_零一二路.Controls.Add(this.组件_零一二_全选清空);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_二二);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_二一);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_二零);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_一二);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_一一);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_一零);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_零二);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_零一);
            this.分组框_零一二路.Controls.Add(this.按钮_零一二_零零);
            this.分组框_零一二路.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_零一二路.Location = new System.Drawing.Point(5, 577);
            this.分组框_零一二路.Name = "分组框_零一二路";
            this.分组框_零一二路.Size = new System.Drawing.Size(502, 56);
            this.分组框_零一二路.TabIndex = 34;
            this.分组框_零一二路.TabStop = false;
            this.分组框_零一二路.Text = "【012路】";
            // 
            // 组件_零一二_全选清空
            // 
            this.组件_零一二_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_零一二_全选清空.Location = new System.Drawing.Point(333, 20);
            this.组件_零一二_全选清空.Name = "组件_零一二_全选清空";
            this.组件_零一二_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_零一二_全选清空.TabIndex = 55;
            // 
            // 按钮_零一二_二二
            // 
            this.按钮_零一二_二二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_二二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_二二.Location = new System.Drawing.Point(246, 20);
            this.按钮_零一二_二二.Name = "按钮_零一二_二二";
            this.按钮_零一二_二二.Size = new System.Drawing.Size(30, 28);
            this.按钮_零一二_二二.TabIndex = 8;
            this.按钮_零一二_二二.Text = "22";
            this.按钮_零一二_二二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二一
            // 
            this.按钮_零一二_二一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_二一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_二一.Location = new System.Drawing.Point(216, 20);
            this.按钮_零一二_二一.Name = "按钮_零一二_二一";
            this.按钮_零一二_二一.Size = new System.Drawing.Size(30, 28);
            this.按钮_零一二_二一.TabIndex = 7;
            this.按钮_零一二_二一.Text = "21";
            this.按钮_零一二_二一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_二零
            // 
            this.按钮_零一二_二零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_二零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_二零.Location = new System.Drawing.Point(186, 20);
            this.按钮_零一二_二零.Name = "按钮_零一二_二零";
            this.按钮_零一二_二零.Size = new System.Drawing.Size(30, 28);
            this.按钮_零一二_二零.TabIndex = 6;
            this.按钮_零一二_二零.Text = "20";
            this.按钮_零一二_二零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一二
            // 
            this.按钮_零一二_一二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_一二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_一二.Location = new System.Drawing.Point(156, 20);
            this.按钮_零一二_一二.Name = "按钮_零一二_一二";
            this.按钮_零一二_一二.Size = new System.Drawing.Size(30, 28);
            this.按钮_零一二_一二.TabIndex = 5;
            this.按钮_零一二_一二.Text = "12";
            this.按钮_零一二_一二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一一
            // 
            this.按钮_零一二_一一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_一一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_一一.Location = new System.Drawing.Point(126, 20);
            this.按钮_零一二_一一.Name = "按钮_零一二_一一";
            this.按钮_零一二_一一.Size = new System.Drawing.Size(30, 28);
            this.按钮_零一二_一一.TabIndex = 4;
            this.按钮_零一二_一一.Text = "11";
            this.按钮_零一二_一一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_一零
            // 
            this.按钮_零一二_一零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_一零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_一零.Location = new System.Drawing.Point(96, 20);
            this.按钮_零一二_一零.Name = "按钮_零一二_一零";
            this.按钮_零一二_一零.Size = new System.Drawing.Size(30, 28);
            this.按钮_零一二_一零.TabIndex = 3;
            this.按钮_零一二_一零.Text = "10";
            this.按钮_零一二_一零.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零二
            // 
            this.按钮_零一二_零二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_零二.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_零二.Location = new System.Drawing.Point(66, 20);
            this.按钮_零一二_零二.Name = "按钮_零一二_零二";
            this.按钮_零一二_零二.Size = new System.Drawing.Size(30, 28);
            this.按钮_零一二_零二.TabIndex = 2;
            this.按钮_零一二_零二.Text = "02";
            this.按钮_零一二_零二.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零一
            // 
            this.按钮_零一二_零一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_零一.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_零一.Location = new System.Drawing.Point(36, 20);
            this.按钮_零一二_零一.Name = "按钮_零一二_零一";
            this.按钮_零一二_零一.Size = new System.Drawing.Size(30, 28);
            this.按钮_零一二_零一.TabIndex = 1;
            this.按钮_零一二_零一.Text = "01";
            this.按钮_零一二_零一.UseVisualStyleBackColor = false;
            // 
            // 按钮_零一二_零零
            // 
            this.按钮_零一二_零零.BackColor = System.Drawing.Color.Transparent;
            this.按钮_零一二_零零.ForeColor = System.Drawing.Color.Black;
            this.按钮_零一二_零零.Location = new System.Drawing.Point(6, 20);
            this.按钮_零一二_零零.Name = "按钮_零一二_零零";
            this.按钮_零一二_零零.Size = new System.Drawing.Size(30, 28);
            this.按钮_零一二_零零.TabIndex = 0;
            this.按钮_零一二_零零.Text = "00";
            this.按钮_零一二_零零.UseVisualStyleBackColor = false;
            // 
            // 分组框_杀形态
            // 
            this.分组框_杀形态.Controls.Add(this.单选框_小号_1_6);
            this.分组框_杀形态.Controls.Add(this.单选框_小号_1_5);
            this.分组框_杀形态.Controls.Add(this.标签_小号定义);
            this.分组框_杀形态.Controls.Add(this.组件_形态_全选清空);
            this.分组框_杀形态.Controls.Add(this.按钮_质合_合合);
            this.分组框_杀形态.Controls.Add(this.按钮_质合_合质);
            this.分组框_杀形态.Controls.Add(this.按钮_质合_质合);
            this.分组框_杀形态.Controls.Add(this.按钮_质合_质质);
            this.分组框_杀形态.Controls.Add(this.按钮_奇偶_偶偶);
            this.分组框_杀形态.Controls.Add(this.按钮_奇偶_偶奇);
            this.分组框_杀形态.Controls.Add(this.按钮_奇偶_奇偶);
            this.分组框_杀形态.Controls.Add(this.按钮_奇偶_奇奇);
            this.分组框_杀形态.Controls.Add(this.按钮_大小_小小);
            this.分组框_杀形态.Controls.Add(this.按钮_大小_小大);
            this.分组框_杀形态.Controls.Add(this.按钮_大小_大小);
            this.分组框_杀形态.Controls.Add(this.按钮_大小_大大);
            this.分组框_杀形态.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_杀形态.Location = new System.Drawing.Point(5, 488);
            this.分组框_杀形态.Name = "分组框_杀形态";
            this.分组框_杀形态.Size = new System.Drawing.Size(502, 83);
            this.分组框_杀形态.TabIndex = 33;
            this.分组框_杀形态.TabStop = false;
            this.分组框_杀形态.Text = "【杀形态】";
            // 
            // 单选框_小号_1_6
            // 
            this.单选框_小号_1_6.AutoSize = true;
            this.单选框_小号_1_6.Location = new System.Drawing.Point(431, 52);
            this.单选框_小号_1_6.Name = "单选框_小号_1_6";
            this.单选框_小号_1_6.Size = new System.Drawing.Size(45, 21);
            this.单选框_小号_1_6.TabIndex = 58;
            this.单选框_小号_1_6.Text = "1-6";
            this.单选框_小号_1_6.UseVisualStyleBackColor = true;
            // 
            // 单选框_小号_1_5
            // 
            this.单选框_小号_1_5.AutoSize = true;
            this.单选框_小号_1_5.Checked = true;
            this.单选框_小号_1_5.Location = new System.Drawing.Point(380, 52);
            this.单选框_小号_1_5.Name = "单选框_小号_1_5";
            this.单选框_小号_1_5.Size = new System.Drawing.Size(45, 21);
            this.单选框_小号_1_5.TabIndex = 57;
            this.单选框_小号_1_5.TabStop = true;
            this.单选框_小号_1_5.Text = "1-5";
            this.单选框_小号_1_5.UseVisualStyleBackColor = true;
            // 
            // 标签_小号定义
            // 
            this.标签_小号定义.AutoSize = true;
            this.标签_小号定义.Location = new System.Drawing.Point(306, 54);
            this.标签_小号定义.Name = "标签_小号定义";
            this.标签_小号定义.Size = new System.Drawing.Size(68, 17);
            this.标签_小号定义.TabIndex = 56;
            this.标签_小号定义.Text = "小号定义：";
            // 
            // 组件_形态_全选清空
            // 
            this.组件_形态_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_形态_全选清空.Location = new System.Drawing.Point(333, 20);
            this.组件_形态_全选清空.Name = "组件_形态_全选清空";
            this.组件_形态_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_形态_全选清空.TabIndex = 55;
            // 
            // 按钮_质合_合合
            // 
            this.按钮_质合_合合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合合.Location = new System.Drawing.Point(198, 48);
            this.按钮_质合_合合.Name = "按钮_质合_合合";
            this.按钮_质合_合合.Size = new System.Drawing.Size(40, 28);
            this.按钮_质合_合合.TabIndex = 50;
            this.按钮_质合_合合.Text = "合合";
            this.按钮_质合_合合.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_合质
            // 
            this.按钮_质合_合质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_合质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_合质.Location = new System.Drawing.Point(238, 48);
            this.按钮_质合_合质.Name = "按钮_质合_合质";
            this.按钮_质合_合质.Size = new System.Drawing.Size(40, 28);
            this.按钮_质合_合质.TabIndex = 49;
            this.按钮_质合_合质.Text = "合质";
            this.按钮_质合_合质.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_质合
            // 
            this.按钮_质合_质合.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质合.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质合.Location = new System.Drawing.Point(238, 20);
            this.按钮_质合_质合.Name = "按钮_质合_质合";
            this.按钮_质合_质合.Size = new System.Drawing.Size(40, 28);
            this.按钮_质合_质合.TabIndex = 48;
            this.按钮_质合_质合.Text = "质合";
            this.按钮_质合_质合.UseVisualStyleBackColor = false;
            // 
            // 按钮_质合_质质
            // 
            this.按钮_质合_质质.BackColor = System.Drawing.Color.Transparent;
            this.按钮_质合_质质.ForeColor = System.Drawing.Color.Black;
            this.按钮_质合_质质.Location = new System.Drawing.Point(198, 20);
            this.按钮_质合_质质.Name = "按钮_质合_质质";
            this.按钮_质合_质质.Size = new System.Drawing.Size(40, 28);
            this.按钮_质合_质质.TabIndex = 47;
            this.按钮_质合_质质.Text = "质质";
            this.按钮_质合_质质.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶偶
            // 
            this.按钮_奇偶_偶偶.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_偶偶.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_偶偶.Location = new System.Drawing.Point(101, 48);
            this.按钮_奇偶_偶偶.Name = "按钮_奇偶_偶偶";
            this.按钮_奇偶_偶偶.Size = new System.Drawing.Size(40, 28);
            this.按钮_奇偶_偶偶.TabIndex = 46;
            this.按钮_奇偶_偶偶.Text = "偶偶";
            this.按钮_奇偶_偶偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_偶奇
            // 
            this.按钮_奇偶_偶奇.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_偶奇.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_偶奇.Location = new System.Drawing.Point(141, 48);
            this.按钮_奇偶_偶奇.Name = "按钮_奇偶_偶奇";
            this.按钮_奇偶_偶奇.Size = new System.Drawing.Size(40, 28);
            this.按钮_奇偶_偶奇.TabIndex = 45;
            this.按钮_奇偶_偶奇.Text = "偶奇";
            this.按钮_奇偶_偶奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇偶
            // 
            this.按钮_奇偶_奇偶.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇偶.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇偶.Location = new System.Drawing.Point(141, 20);
            this.按钮_奇偶_奇偶.Name = "按钮_奇偶_奇偶";
            this.按钮_奇偶_奇偶.Size = new System.Drawing.Size(40, 28);
            this.按钮_奇偶_奇偶.TabIndex = 44;
            this.按钮_奇偶_奇偶.Text = "奇偶";
            this.按钮_奇偶_奇偶.UseVisualStyleBackColor = false;
            // 
            // 按钮_奇偶_奇奇
            // 
            this.按钮_奇偶_奇奇.BackColor = System.Drawing.Color.Transparent;
            this.按钮_奇偶_奇奇.ForeColor = System.Drawing.Color.Black;
            this.按钮_奇偶_奇奇.Location = new System.Drawing.Point(101, 20);
            this.按钮_奇偶_奇奇.Name = "按钮_奇偶_奇奇";
            this.按钮_奇偶_奇奇.Size = new System.Drawing.Size(40, 28);
            this.按钮_奇偶_奇奇.TabIndex = 43;
            this.按钮_奇偶_奇奇.Text = "奇奇";
            this.按钮_奇偶_奇奇.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_小小
            // 
            this.按钮_大小_小小.BackColor = System.Drawing.Color.Transparent;
            this.按钮_大小_小小.ForeColor = System.Drawing.Color.Black;
            this.按钮_大小_小小.Location = new System.Drawing.Point(6, 48);
            this.按钮_大小_小小.Name = "按钮_大小_小小";
            this.按钮_大小_小小.Size = new System.Drawing.Size(40, 28);
            this.按钮_大小_小小.TabIndex = 42;
            this.按钮_大小_小小.Text = "小小";
            this.按钮_大小_小小.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_小大
            // 
            this.按钮_大小_小大.BackColor = System.Drawing.Color.Transparent;
            this.按钮_大小_小大.ForeColor = System.Drawing.Color.Black;
            this.按钮_大小_小大.Location = new System.Drawing.Point(46, 48);
            this.按钮_大小_小大.Name = "按钮_大小_小大";
            this.按钮_大小_小大.Size = new System.Drawing.Size(40, 28);
            this.按钮_大小_小大.TabIndex = 41;
            this.按钮_大小_小大.Text = "小大";
            this.按钮_大小_小大.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_大小
            // 
            this.按钮_大小_大小.BackColor = System.Drawing.Color.Transparent;
            this.按钮_大小_大小.ForeColor = System.Drawing.Color.Black;
            this.按钮_大小_大小.Location = new System.Drawing.Point(46, 20);
            this.按钮_大小_大小.Name = "按钮_大小_大小";
            this.按钮_大小_大小.Size = new System.Drawing.Size(40, 28);
            this.按钮_大小_大小.TabIndex = 40;
            this.按钮_大小_大小.Text = "大小";
            this.按钮_大小_大小.UseVisualStyleBackColor = false;
            // 
            // 按钮_大小_大大
            // 
            this.按钮_大小_大大.BackColor = System.Drawing.Color.Transparent;
            this.按钮_大小_大大.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_大小_大大.ForeColor = System.Drawing.Color.Black;
            this.按钮_大小_大大.Location = new System.Drawing.Point(6, 20);
            this.按钮_大小_大大.Name = "按钮_大小_大大";
            this.按钮_大小_大大.Size = new System.Drawing.Size(40, 28);
            this.按钮_大小_大大.TabIndex = 0;
            this.按钮_大小_大大.Text = "大大";
            this.按钮_大小_大大.UseVisualStyleBackColor = false;
            // 
            // 分组框_杀定位
            // 
            this.分组框_杀定位.Controls.Add(this.组件_定位_第二位);
            this.分组框_杀定位.Controls.Add(this.组件_定位_第一位);
            this.分组框_杀定位.Controls.Add(this.组件_定位_第二位_全选清空);
            this.分组框_杀定位.Controls.Add(this.组件_定位_第一位_全选清空);
            this.分组框_杀定位.Controls.Add(this.标签_定位_第二位);
            this.分组框_杀定位.Controls.Add(this.标签_定位_第一位);
            this.分组框_杀定位.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_杀定位.Location = new System.Drawing.Point(5, 125);
            this.分组框_杀定位.Name = "分组框_杀定位";
            this.分组框_杀定位.Size = new System.Drawing.Size(502, 82);
            this.分组框_杀定位.TabIndex = 32;
            this.分组框_杀定位.TabStop = false;
            this.分组框_杀定位.Text = "【杀定位】";
            // 
            // 组件_定位_第二位
            // 
            this.组件_定位_第二位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位_第二位.Location = new System.Drawing.Point(62, 48);
            this.组件_定位_第二位.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.组件_定位_第二位.Name = "组件_定位_第二位";
            this.组件_定位_第二位.Size = new System.Drawing.Size(330, 28);
            this.组件_定位_第二位.TabIndex = 56;
            // 
            // 组件_定位_第一位
            // 
            this.组件_定位_第一位.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位_第一位.Location = new System.Drawing.Point(62, 20);
            this.组件_定位_第一位.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.组件_定位_第一位.Name = "组件_定位_第一位";
            this.组件_定位_第一位.Size = new System.Drawing.Size(330, 28);
            this.组件_定位_第一位.TabIndex = 55;
            // 
            // 组件_定位_第二位_全选清空
            // 
            this.组件_定位_第二位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位_第二位_全选清空.Location = new System.Drawing.Point(409, 48);
            this.组件_定位_第二位_全选清空.Name = "组件_定位_第二位_全选清空";
            this.组件_定位_第二位_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_定位_第二位_全选清空.TabIndex = 53;
            // 
            // 组件_定位_第一位_全选清空
            // 
            this.组件_定位_第一位_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_定位_第一位_全选清空.Location = new System.Drawing.Point(409, 20);
            this.组件_定位_第一位_全选清空.Name = "组件_定位_第一位_全选清空";
            this.组件_定位_第一位_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_定位_第一位_全选清空.TabIndex = 52;
            // 
            // 标签_定位_第二位
            // 
            this.标签_定位_第二位.AutoSize = true;
            this.标签_定位_第二位.Location = new System.Drawing.Point(12, 54);
            this.标签_定位_第二位.Name = "标签_定位_第二位";
            this.标签_定位_第二位.Size = new System.Drawing.Size(44, 17);
            this.标签_定位_第二位.TabIndex = 41;
            this.标签_定位_第二位.Text = "第二位";
            // 
            // 标签_定位_第一位
            // 
            this.标签_定位_第一位.AutoSize = true;
            this.标签_定位_第一位.Location = new System.Drawing.Point(12, 26);
            this.标签_定位_第一位.Name = "标签_定位_第一位";
            this.标签_定位_第一位.Size = new System.Drawing.Size(44, 17);
            this.标签_定位_第一位.TabIndex = 40;
            this.标签_定位_第一位.Text = "第一位";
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
            this.分组框_杀跨度.Controls.Add(this.按钮_跨度_一);
            this.分组框_杀跨度.Controls.Add(this.组件_跨度_全选清空);
            this.分组框_杀跨度.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_杀跨度.Location = new System.Drawing.Point(5, 364);
            this.分组框_杀跨度.Name = "分组框_杀跨度";
            this.分组框_杀跨度.Size = new System.Drawing.Size(502, 56);
            this.分组框_杀跨度.TabIndex = 30;
            this.分组框_杀跨度.TabStop = false;
            this.分组框_杀跨度.Text = "【杀跨度】";
            // 
            // 按钮_跨度_十
            // 
            this.按钮_跨度_十.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_十.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_十.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_十.Location = new System.Drawing.Point(276, 20);
            this.按钮_跨度_十.Name = "按钮_跨度_十";
            this.按钮_跨度_十.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_十.TabIndex = 71;
            this.按钮_跨度_十.Text = "10";
            this.按钮_跨度_十.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_九
            // 
            this.按钮_跨度_九.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_九.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_九.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_九.Location = new System.Drawing.Point(246, 20);
            this.按钮_跨度_九.Name = "按钮_跨度_九";
            this.按钮_跨度_九.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_九.TabIndex = 70;
            this.按钮_跨度_九.Text = "9";
            this.按钮_跨度_九.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_八
            // 
            this.按钮_跨度_八.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_八.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_八.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_八.Location = new System.Drawing.Point(216, 20);
            this.按钮_跨度_八.Name = "按钮_跨度_八";
            this.按钮_跨度_八.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_八.TabIndex = 69;
            this.按钮_跨度_八.Text = "8";
            this.按钮_跨度_八.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_七
            // 
            this.按钮_跨度_七.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_七.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_七.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_七.Location = new System.Drawing.Point(186, 20);
            this.按钮_跨度_七.Name = "按钮_跨度_七";
            this.按钮_跨度_七.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_七.TabIndex = 68;
            this.按钮_跨度_七.Text = "7";
            this.按钮_跨度_七.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_六
            // 
            this.按钮_跨度_六.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_六.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_六.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_六.Location = new System.Drawing.Point(156, 20);
            this.按钮_跨度_六.Name = "按钮_跨度_六";
            this.按钮_跨度_六.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_六.TabIndex = 67;
            this.按钮_跨度_六.Text = "6";
            this.按钮_跨度_六.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_五
            // 
            this.按钮_跨度_五.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_五.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_五.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_五.Location = new System.Drawing.Point(126, 20);
            this.按钮_跨度_五.Name = "按钮_跨度_五";
            this.按钮_跨度_五.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_五.TabIndex = 66;
            this.按钮_跨度_五.Text = "5";
            this.按钮_跨度_五.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_四
            // 
            this.按钮_跨度_四.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_四.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_四.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_四.Location = new System.Drawing.Point(96, 20);
            this.按钮_跨度_四.Name = "按钮_跨度_四";
            this.按钮_跨度_四.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_四.TabIndex = 65;
            this.按钮_跨度_四.Text = "4";
            this.按钮_跨度_四.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_三
            // 
            this.按钮_跨度_三.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_三.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_三.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_三.Location = new System.Drawing.Point(66, 20);
            this.按钮_跨度_三.Name = "按钮_跨度_三";
            this.按钮_跨度_三.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_三.TabIndex = 64;
            this.按钮_跨度_三.Text = "3";
            this.按钮_跨度_三.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_二
            // 
            this.按钮_跨度_二.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_二.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_二.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_二.Location = new System.Drawing.Point(36, 20);
            this.按钮_跨度_二.Name = "按钮_跨度_二";
            this.按钮_跨度_二.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_二.TabIndex = 63;
            this.按钮_跨度_二.Text = "2";
            this.按钮_跨度_二.UseVisualStyleBackColor = false;
            // 
            // 按钮_跨度_一
            // 
            this.按钮_跨度_一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_跨度_一.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_跨度_一.ForeColor = System.Drawing.Color.Black;
            this.按钮_跨度_一.Location = new System.Drawing.Point(6, 20);
            this.按钮_跨度_一.Name = "按钮_跨度_一";
            this.按钮_跨度_一.Size = new System.Drawing.Size(30, 28);
            this.按钮_跨度_一.TabIndex = 62;
            this.按钮_跨度_一.Text = "1";
            this.按钮_跨度_一.UseVisualStyleBackColor = false;
            // 
            // 组件_跨度_全选清空
            // 
            this.组件_跨度_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_跨度_全选清空.Location = new System.Drawing.Point(333, 20);
            this.组件_跨度_全选清空.Name = "组件_跨度_全选清空";
            this.组件_跨度_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_跨度_全选清空.TabIndex = 55;
            // 
            // 分组框_杀和值
            // 
            this.分组框_杀和值.Controls.Add(this.按钮_和值_二十一);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_二十);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_十九);
            this.分组框_杀和值.Controls.Add(this.组件_和值_全选清空);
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
            this.分组框_杀和值.Controls.Add(this.按钮_和值_五);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_四);
            this.分组框_杀和值.Controls.Add(this.按钮_和值_三);
            this.分组框_杀和值.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_杀和值.Location = new System.Drawing.Point(5, 213);
            this.分组框_杀和值.Name = "分组框_杀和值";
            this.分组框_杀和值.Size = new System.Drawing.Size(502, 83);
            this.分组框_杀和值.TabIndex = 29;
            this.分组框_杀和值.TabStop = false;
            this.分组框_杀和值.Text = "【杀和值】";
            // 
            // 按钮_和值_二十一
            // 
            this.按钮_和值_二十一.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_二十一.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_二十一.Location = new System.Drawing.Point(246, 48);
            this.按钮_和值_二十一.Name = "按钮_和值_二十一";
            this.按钮_和值_二十一.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_二十一.TabIndex = 58;
            this.按钮_和值_二十一.Text = "21";
            this.按钮_和值_二十一.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_二十
            // 
            this.按钮_和值_二十.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_二十.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_二十.Location = new System.Drawing.Point(216, 48);
            this.按钮_和值_二十.Name = "按钮_和值_二十";
            this.按钮_和值_二十.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_二十.TabIndex = 57;
            this.按钮_和值_二十.Text = "20";
            this.按钮_和值_二十.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_十九
            // 
            this.按钮_和值_十九.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_十九.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_十九.Location = new System.Drawing.Point(186, 48);
            this.按钮_和值_十九.Name = "按钮_和值_十九";
            this.按钮_和值_十九.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_十九.TabIndex = 56;
            this.按钮_和值_十九.Text = "19";
            this.按钮_和值_十九.UseVisualStyleBackColor = false;
            // 
            // 组件_和值_全选清空
            // 
            this.组件_和值_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_和值_全选清空.Location = new System.Drawing.Point(333, 20);
            this.组件_和值_全选清空.Name = "组件_和值_全选清空";
            this.组件_和值_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_和值_全选清空.TabIndex = 55;
            // 
            // 按钮_和值_十八
            // 
            this.按钮_和值_十八.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_十八.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_十八.Location = new System.Drawing.Point(156, 48);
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
            this.按钮_和值_十七.Location = new System.Drawing.Point(126, 48);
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
            this.按钮_和值_十六.Location = new System.Drawing.Point(96, 48);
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
            this.按钮_和值_十五.Location = new System.Drawing.Point(66, 48);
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
            this.按钮_和值_十四.Location = new System.Drawing.Point(36, 48);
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
            this.按钮_和值_十三.Location = new System.Drawing.Point(6, 48);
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
            this.按钮_和值_十二.Location = new System.Drawing.Point(276, 20);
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
            this.按钮_和值_十一.Location = new System.Drawing.Point(246, 20);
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
            this.按钮_和值_十.Location = new System.Drawing.Point(216, 20);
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
            this.按钮_和值_九.Location = new System.Drawing.Point(186, 20);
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
            this.按钮_和值_八.Location = new System.Drawing.Point(156, 20);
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
            this.按钮_和值_七.Location = new System.Drawing.Point(126, 20);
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
            this.按钮_和值_六.Location = new System.Drawing.Point(96, 20);
            this.按钮_和值_六.Name = "按钮_和值_六";
            this.按钮_和值_六.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_六.TabIndex = 6;
            this.按钮_和值_六.Text = "06";
            this.按钮_和值_六.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_五
            // 
            this.按钮_和值_五.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_五.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_五.Location = new System.Drawing.Point(66, 20);
            this.按钮_和值_五.Name = "按钮_和值_五";
            this.按钮_和值_五.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_五.TabIndex = 5;
            this.按钮_和值_五.Text = "05";
            this.按钮_和值_五.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_四
            // 
            this.按钮_和值_四.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_四.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_四.Location = new System.Drawing.Point(36, 20);
            this.按钮_和值_四.Name = "按钮_和值_四";
            this.按钮_和值_四.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_四.TabIndex = 4;
            this.按钮_和值_四.Text = "04";
            this.按钮_和值_四.UseVisualStyleBackColor = false;
            // 
            // 按钮_和值_三
            // 
            this.按钮_和值_三.BackColor = System.Drawing.Color.Transparent;
            this.按钮_和值_三.ForeColor = System.Drawing.Color.Black;
            this.按钮_和值_三.Location = new System.Drawing.Point(6, 20);
            this.按钮_和值_三.Name = "按钮_和值_三";
            this.按钮_和值_三.Size = new System.Drawing.Size(30, 28);
            this.按钮_和值_三.TabIndex = 3;
            this.按钮_和值_三.Text = "03";
            this.按钮_和值_三.UseVisualStyleBackColor = false;
            // 
            // 分组框_胆码组
            // 
            this.分组框_胆码组.Controls.Add(this.组件_胆码行三);
            this.分组框_胆码组.Controls.Add(this.组件_胆码行二);
            this.分组框_胆码组.Controls.Add(this.组件_胆码行一);
            this.分组框_胆码组.Controls.Add(this.组件_胆码行三_全选清空);
            this.分组框_胆码组.Controls.Add(this.组件_胆码行二_全选清空);
            this.分组框_胆码组.Controls.Add(this.组件_胆码行一_全选清空);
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
            this.分组框_胆码组.Size = new System.Drawing.Size(502, 111);
            this.分组框_胆码组.TabIndex = 28;
            this.分组框_胆码组.TabStop = false;
            this.分组框_胆码组.Text = "【胆码组】";
            // 
            // 组件_胆码行三
            // 
            this.组件_胆码行三.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_胆码行三.Location = new System.Drawing.Point(6, 76);
            this.组件_胆码行三.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.组件_胆码行三.Name = "组件_胆码行三";
            this.组件_胆码行三.Size = new System.Drawing.Size(330, 28);
            this.组件_胆码行三.TabIndex = 54;
            // 
            // 组件_胆码行二
            // 
            this.组件_胆码行二.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_胆码行二.Location = new System.Drawing.Point(6, 48);
            this.组件_胆码行二.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.组件_胆码行二.Name = "组件_胆码行二";
            this.组件_胆码行二.Size = new System.Drawing.Size(330, 28);
            this.组件_胆码行二.TabIndex = 53;
            // 
            // 组件_胆码行一
            // 
            this.组件_胆码行一.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_胆码行一.Location = new System.Drawing.Point(6, 20);
            this.组件_胆码行一.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.组件_胆码行一.Name = "组件_胆码行一";
            this.组件_胆码行一.Size = new System.Drawing.Size(330, 28);
            this.组件_胆码行一.TabIndex = 52;
            // 
            // 组件_胆码行三_全选清空
            // 
            this.组件_胆码行三_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_胆码行三_全选清空.Location = new System.Drawing.Point(341, 76);
            this.组件_胆码行三_全选清空.Name = "组件_胆码行三_全选清空";
            this.组件_胆码行三_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_胆码行三_全选清空.TabIndex = 51;
            // 
            // 组件_胆码行二_全选清空
            // 
            this.组件_胆码行二_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_胆码行二_全选清空.Location = new System.Drawing.Point(341, 48);
            this.组件_胆码行二_全选清空.Name = "组件_胆码行二_全选清空";
            this.组件_胆码行二_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_胆码行二_全选清空.TabIndex = 50;
            // 
            // 组件_胆码行一_全选清空
            // 
            this.组件_胆码行一_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_胆码行一_全选清空.Location = new System.Drawing.Point(341, 20);
            this.组件_胆码行一_全选清空.Name = "组件_胆码行一_全选清空";
            this.组件_胆码行一_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_胆码行一_全选清空.TabIndex = 49;
            // 
            // 按钮_胆码行三_出现二次
            // 
            this.按钮_胆码行三_出现二次.BackColor = System.Drawing.Color.Transparent;
            this.按钮_胆码行三_出现二次.ForeColor = System.Drawing.Color.Black;
            this.按钮_胆码行三_出现二次.Location = new System.Drawing.Point(468, 76);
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
            this.按钮_胆码行三_出现一次.Location = new System.Drawing.Point(442, 76);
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
            this.按钮_胆码行三_出现零次.Location = new System.Drawing.Point(416, 76);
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
            this.按钮_胆码行二_出现二次.Location = new System.Drawing.Point(468, 48);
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
            this.按钮_胆码行二_出现一次.Location = new System.Drawing.Point(442, 48);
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
            this.按钮_胆码行二_出现零次.Location = new System.Drawing.Point(416, 48);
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
            this.按钮_胆码行一_出现二次.Location = new System.Drawing.Point(468, 20);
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
            this.按钮_胆码行一_出现一次.Location = new System.Drawing.Point(442, 20);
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
            this.按钮_胆码行一_出现零次.Location = new System.Drawing.Point(416, 20);
            this.按钮_胆码行一_出现零次.Name = "按钮_胆码行一_出现零次";
            this.按钮_胆码行一_出现零次.Size = new System.Drawing.Size(26, 28);
            this.按钮_胆码行一_出现零次.TabIndex = 10;
            this.按钮_胆码行一_出现零次.Text = "0";
            this.按钮_胆码行一_出现零次.UseVisualStyleBackColor = false;
            // 
            // 编辑框_缩水结果
            // 
            this.编辑框_缩水结果.AllowDrop = true;
            this.编辑框_缩水结果.BackColor = System.Drawing.Color.White;
            this.编辑框_缩水结果.Dock = System.Windows.Forms.DockStyle.Fill;
            this.编辑框_缩水结果.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.编辑框_缩水结果.Location = new System.Drawing.Point(0, 0);
            this.编辑框_缩水结果.Name = "编辑框_缩水结果";
            this.编辑框_缩水结果.ReadOnly = true;
            this.编辑框_缩水结果.Size = new System.Drawing.Size(184, 112);
            this.编辑框_缩水结果.TabIndex = 101;
            this.编辑框_缩水结果.Text = "";
            // 
            // 分组框_杀和尾
            // 
            this.分组框_杀和尾.Controls.Add(this.组件_和尾);
            this.分组框_杀和尾.Controls.Add(this.组件_和尾_全选清空);
            this.分组框_杀和尾.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.分组框_杀和尾.Location = new System.Drawing.Point(5, 302);
            this.分组框_杀和尾.Name = "分组框_杀和尾";
            this.分组框_杀和尾.Size = new System.Drawing.Size(502, 56);
            this.分组框_杀和尾.TabIndex = 102;
            this.分组框_杀和尾.TabStop = false;
            this.分组框_杀和尾.Text = "【杀和尾】";
            // 
            // 组件_和尾
            // 
            this.组件_和尾.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_和尾.Location = new System.Drawing.Point(6, 20);
            this.组件_和尾.Name = "组件_和尾";
            this.组件_和尾.Size = new System.Drawing.Size(300, 28);
            this.组件_和尾.TabIndex = 56;
            // 
            // 组件_和尾_全选清空
            // 
            this.组件_和尾_全选清空.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组件_和尾_全选清空.Location = new System.Drawing.Point(333, 20);
            this.组件_和尾_全选清空.Name = "组件_和尾_全选清空";
            this.组件_和尾_全选清空.Size = new System.Drawing.Size(69, 28);
            this.组件_和尾_全选清空.TabIndex = 55;
            // 
            // 组件_缩水控制
            // 
            this.组件_缩水控制.Dock = System.Windows.Forms.DockStyle.Fill;
            this.组件_缩水控制.Location = new System.Drawing.Point(0, 0);
            this.组件_缩水控制.垃圾号码 = "";
            this.组件_缩水控制.大底号码 = "";
            this.组件_缩水控制.Name = "组件_缩水控制";
            this.组件_缩水控制.缓存标记 = "MD5Flag";
            this.组件_缩水控制.Size = new System.Drawing.Size(184, 506);
            this.组件_缩水控制.TabIndex = 1;
            // 
            // 面板_左边
            // 
            this.面板_左边.Controls.Add(this.分组框_零一二路);
            this.面板_左边.Controls.Add(this.分组框_杀形态);
            this.面板_左边.Controls.Add(this.分组框_杀特殊);
            this.面板_左边.Controls.Add(this.分组框_杀跨度);
            this.面板_左边.Controls.Add(this.分组框_杀和尾);
            this.面板_左边.Controls.Add(this.分组框_杀和值);
            this.面板_左边.Controls.Add(this.分组框_杀定位);
            this.面板_左边.Controls.Add(this.分组框_胆码组);
            this.面板_左边.Dock = System.Windows.Forms.DockStyle.Left;
            this.面板_左边.Location = new System.Drawing.Point(0, 0);
            this.面板_左边.Name = "面板_左边";
            this.面板_左边.Size = new System.Drawing.Size(512, 638);
            this.面板_左边.TabIndex = 103;
            // 
            // 面板_右边
            // 
            this.面板_右边.Controls.Add(this.面板_结果);
            this.面板_右边.Controls.Add(this.面板_控制);
            this.面板_右边.Controls.Add(this.面板_占位_底部);
            this.面板_右边.Controls.Add(this.面板_占位_顶部);
            this.面板_右边.Dock = System.Windows.Forms.DockStyle.Fill;
            this.面板_右边.Location = new System.Drawing.Point(512, 0);
            this.面板_右边.Name = "面板_右边";
            this.面板_右边.Size = new System.Drawing.Size(184, 638);
            this.面板_右边.TabIndex = 104;
            // 
            // 面板_结果
            // 
            this.面板_结果.Controls.Add(this.编辑框_缩水结果);
            this.面板_结果.Dock = System.Windows.Forms.DockStyle.Fill;
            this.面板_结果.Location = new System.Drawing.Point(0, 521);
            this.面板_结果.Name = "面板_结果";
            this.面板_结果.Size = new System.Drawing.Size(184, 112);
            this.面板_结果.TabIndex = 105;
            // 
            // 面板_控制
            // 
            this.面板_控制.Controls.Add(this.组件_缩水控制);
            this.面板_控制.Dock = System.Windows.Forms.DockStyle.Top;
            this.面板_控制.Location = new System.Drawing.Point(0, 15);
            this.面板_控制.Name = "面板_控制";
            this.面板_控制.Size = new System.Drawing.Size(184, 506);
            this.面板_控制.TabIndex = 104;
            // 
            // 面板_占位_底部
            // 
            this.面板_占位_底部.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.面板_占位_底部.Location = new System.Drawing.Point(0, 633);
            this.面板_占位_底部.Name = "面板_占位_底部";
            this.面板_占位_底部.Size = new System.Drawing.Size(184, 5);
            this.面板_占位_底部.TabIndex = 4;
            // 
            // 面板_占位_顶部
            // 
            this.面板_占位_顶部.Dock = System.Windows.Forms.DockStyle.Top;
            this.面板_占位_顶部.Location = new System.Drawing.Point(0, 0);
            this.面板_占位_顶部.Name = "面板_占位_顶部";
            this.面板_占位_顶部.Size = new System.Drawing.Size(184, 15);
            this.面板_占位_顶部.TabIndex = 3;
            // 
            // 窗口_二星缩水_11X5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 638);
            this.Controls.Add(this.面板_右边);
            this.Controls.Add(this.面板_左边);
            this.Name = "窗口_二星缩水_11X5";
            this.Text = "11X5 二星缩水";
            this.Shown += new System.EventHandler(this.窗口_二星缩水_11X5_Shown);
            this.分组框_杀特殊.ResumeLayout(false);
            this.分组框_零一二路.ResumeLayout(false);
            this.分组框_杀形态.ResumeLayout(false);
            this.分组框_杀形态.PerformLayout();
            this.分组框_杀定位.ResumeLayout(false);
            this.分组框_杀定位.PerformLayout();
            this.分组框_杀跨度.ResumeLayout(false);
            this.分组框_杀和值.ResumeLayout(false);
            this.分组框_胆码组.ResumeLayout(false);
            this.分组框_杀和尾.ResumeLayout(false);
            this.面板_左边.ResumeLayout(false);
            this.面板_右边.ResumeLayout(false);
            this.面板_结果.ResumeLayout(false);
            this.面板_控制.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
