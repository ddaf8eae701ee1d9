using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Belvato.Alone;
using Belvato.Core;
using Belvato.Core.Base;
using Belvato.Short;
using Xunit;

namespace Belvato.Tests
{
    /// <summary>
    /// 缩水 engines and result conversions: through the filter windows as a user drives them, and
    /// the rules they rest on, against hand counts.
    /// </summary>
    public class 缩水测试
    {
        static 缩水测试()
        {
            号码资源.初始化值();
        }

        [Fact]
        public void SSC三星窗口_缩水容错写出清空()
        {
            using (var 窗口 = new 窗口驱动(() => new 窗口_三星缩水_SSC()))
            {
                // No 大底: the full set.
                Assert.Equal("1000 注", 窗口.缩水());
                窗口.点击("按钮_排除_豹子");
                Assert.Equal("990 注", 窗口.缩水());
                string 结果 = 窗口.文本("编辑框_缩水结果");
                Assert.Equal(990, 结果.Split(' ').Length);
                Assert.Equal(结果, 窗口.在界面(() => Clipboard.GetText()));
                string 文件 = Directory.GetFiles(窗口.在界面(() => Application.StartupPath), "SSC_三星缩水_*.txt")
                    .OrderBy(File.GetLastWriteTime).Last();
                Assert.Equal(结果, File.ReadAllText(文件));

                // 豹子 (10) and 跨度 9 (10³ − 2·9³ + 8³ = 54) break one condition each.
                窗口.点击("组件_跨度", "9");
                Assert.Equal("936 注", 窗口.缩水());
                窗口.容错(1, 1);
                Assert.Equal("64 注", 窗口.缩水());

                窗口.点击("按钮_缩水结果");
                Assert.Equal("显示缩水结果", 窗口.文本("按钮_缩水结果"));

                窗口.容错(0, 0);
                Assert.Equal("【恭喜中奖】", 窗口.查询("999"));
                窗口.点击("按钮_清空条件");
                Assert.Equal("", 窗口.文本("编辑框_缩水结果"));
                Assert.Equal("【中奖查询】", 窗口.文本("标签_中奖查询"));   // no result left to match
                Assert.Equal("1000 注", 窗口.缩水());
            }
        }

        [Fact]
        public void SSC三星窗口_转组选对码反选与中奖查询()
        {
            using (var 窗口 = new 窗口驱动(() => new 窗口_三星缩水_SSC()))
            {
                窗口.点击("按钮_排除_豹子");
                窗口.点击("组件_跨度", "9");
                窗口.容错(1, 1);
                Assert.Equal("64 注", 窗口.缩水());
                Assert.Equal("【恭喜中奖】", 窗口.查询("999"));
                Assert.Equal("【没有中奖】", 窗口.查询("123"));
                Assert.Equal("【号码错误】", 窗口.查询("12"));

                // 组选: 10 豹子 and 0x9 for x = 0..9.
                窗口.点击("按钮_转为组选");
                Assert.Equal("20 注", 窗口.文本("按钮_开始缩水"));
                Assert.Equal("【恭喜中奖】", 窗口.查询("940"));
                Assert.Equal(窗口.文本("编辑框_缩水结果"), 窗口.在界面(() => Clipboard.GetText()));

                // The complement within all 220 groups.
                窗口.点击("按钮_反选结果");
                Assert.Equal("200 注", 窗口.文本("按钮_开始缩水"));
                Assert.Equal("【没有中奖】", 窗口.查询("940"));

                窗口.点击("按钮_转为对码");
                string 对码 = 窗口.文本("编辑框_缩水结果");
                Assert.Equal(200, 对码.Split(' ').Length);
                Assert.StartsWith("556 557", 对码);   // 001 002 → 556 557
            }
        }

        [Fact]
        public void 十一选五三星窗口_缩水大底转换查询()
        {
            using (var 窗口 = new 窗口驱动(() => new 窗口_三星缩水_11X5()))
            {
                Assert.Equal("990 注", 窗口.缩水());
                // Span 2: {a, a+1, a+2} for a = 1..9, six orders each.
                窗口.点击("按钮_跨度_二");
                Assert.Equal("936 注", 窗口.缩水());
                Assert.Equal(936, Regex.Matches(窗口.文本("编辑框_缩水结果"), @"^\d\d \d\d \d\d\r?$", RegexOptions.Multiline).Count);
                Assert.Equal("【恭喜中奖】", 窗口.查询("01 05 09"));
                Assert.Equal("【没有中奖】", 窗口.查询("01 02 03"));
                Assert.Equal("【号码错误】", 窗口.查询("01 02 12"));
                Assert.Equal("【号码错误】", 窗口.查询("01 01 02"));

                窗口.点击("按钮_转为组选");
                Assert.Equal("156 注", 窗口.文本("按钮_开始缩水"));   // C(11,3) − 9
                Assert.Equal("【恭喜中奖】", 窗口.查询("09 05 01"));
                窗口.点击("按钮_反选结果");
                Assert.Equal("9 注", 窗口.文本("按钮_开始缩水"));
                窗口.点击("按钮_转为对码");
                Assert.StartsWith("06 07 08", 窗口.文本("编辑框_缩水结果"));

                // Lines typed into the box under Mono end in "\n" alone.
                窗口.在界面(() => 窗口.控件("编辑框_大底号码").Text = "01 02 03\n03 02 05\n04,05,09");
                Assert.Equal("大底号码： 3 注", 窗口.文本("标签_大底号码"));
                Assert.Equal("2 注", 窗口.缩水());
            }
        }

        [Fact]
        public void PK10三星窗口_留范围与中奖查询()
        {
            using (var 窗口 = new 窗口驱动(() => new 窗口_三星缩水_PK10()))
            {
                Assert.Equal("720 注", 窗口.缩水());
                // Smallest 01 and largest 10: the middle from eight, six orders.
                窗口.点击("按钮_最小号_一");
                窗口.点击("按钮_最大号_十");
                Assert.Equal("48 注", 窗口.缩水());
                Assert.Equal("【恭喜中奖】", 窗口.查询("10 04 01"));
                Assert.Equal("【没有中奖】", 窗口.查询("02 04 10"));
                Assert.Equal("【号码错误】", 窗口.查询("01 04 11"));
                窗口.点击("按钮_转为对码");
                Assert.Equal("【恭喜中奖】", 窗口.查询("05 09 06"));   // 10 04 01 → 05 09 06
                窗口.点击("按钮_反选结果");
                Assert.Equal("672 注", 窗口.文本("按钮_开始缩水"));
            }
        }

        [Fact]
        public void SSC五星窗口_复制前后两段()
        {
            using (var 窗口 = new 窗口驱动(() => new 窗口_五星缩水_SSC()))
            {
                窗口.在界面(() => 窗口.控件("编辑框_大底号码").Text = "12345 12346 12347");
                Assert.Equal("3 注", 窗口.缩水());
                窗口.点击("按钮_复制前段");
                Assert.Equal("12345 12346 ", 窗口.在界面(() => Clipboard.GetText()));
                窗口.点击("按钮_复制后段");
                Assert.Equal("12347 ", 窗口.在界面(() => Clipboard.GetText()));
            }
        }

        [Fact]
        public void SSC规则_胆码复式范围路数形态码数()
        {
            Assert.Equal(271, 三星(缩水 => 缩水.留胆码(false, new List<string> { "5" }, new List<string> { "1" }, 0, 0)));
            Assert.Equal(243, 三星(缩水 => 缩水.留胆码(true, new List<string> { "5" }, new List<string> { "1" }, 0, 0)));
            // Two groups, one allowed to fail: 5 present or 6 present.
            Assert.Equal(1000 - 512, 三星(缩水 => 缩水.留胆码(false, new List<string> { "5", "6" }, new List<string> { "1", "1" }, 0, 1)));
            // An empty position takes any digit; all empty kills nothing.
            Assert.Equal(990, 三星(缩水 => 缩水.杀复式(new[] { "1", "2", "" })));
            Assert.Equal(1000, 三星(缩水 => 缩水.杀复式(new[] { "", "", "" })));
            Assert.Equal(271, 三星(缩水 => 缩水.留范围("0", "")));
            Assert.Equal(936, 三星(缩水 => 缩水.零一二路(new List<string> { "000" })));
            Assert.Equal(125, 三星(缩水 => 缩水.杀大小(new List<string>(), "0")));
            Assert.Equal(875, 三星(缩水 => 缩水.杀奇偶(new List<string> { "奇奇奇" }, "0123")));
            Assert.Equal(1000 - 10 - 270, 三星(缩水 => { 缩水.杀豹子(); 缩水.杀组3(); }));

            var 四星 = new 四星缩水_SSC();
            四星.初始化值("杀二码", "", "");
            四星.杀二码();
            // Two distinct digits: C(10,2) pairs × (2⁴ − 2) orders.
            Assert.Equal(10000 - 45 * 14, 四星.容错处理(0, 0));
        }

        [Fact]
        public void SSC大底垃圾_空大底为全部()
        {
            var 缩水 = new 二星缩水_SSC();
            缩水.初始化值("一", "", "");
            Assert.Equal(100, 缩水.容错处理(0, 0));
            缩水.初始化值("二", "12,34 567 8", "34");
            Assert.Equal(2, 缩水.容错处理(0, 0));
            Assert.Equal("12 56", 缩水.输出号码());
        }

        [Fact]
        public void 转换规则_反选对码与错误输入()
        {
            var SSC = new 缩水转换_SSC(号码星级.二星) { 缩水结果 = "" };
            Assert.Equal(100, SSC.反选号码());   // an empty result inverts to the full set
            Assert.False(SSC.查询号码("1a", out _));
            Assert.Empty(new 缩水转换_SSC(号码星级.二星).复制前后(out _));

            var PK10 = new 缩水转换_PK10(号码星级.二星) { 缩水结果 = "01 06\r\n05 10\r\n" };
            // 对码 pairs 01-06 … 05-10, so the pair set maps onto itself.
            Assert.Equal("06 01\r\n10 05", PK10.转为对码());
            PK10.缩水结果 = string.Join("\r\n", 通用缩水_PK10.大底生成(号码星级.二星).Select(号码 => 号码.Insert(2, " ")));
            Assert.Equal(0, PK10.反选号码());
            Assert.Equal(90, PK10.检测注数(PK10.缩水结果));
            Assert.Equal(1, PK10.检测注数("01 02\n03\n04 05 06"));
        }

        static int 三星(Action<三星缩水_SSC> 条件)
        {
            var 缩水 = new 三星缩水_SSC();
            缩水.初始化值("测试", "", "");
            条件(缩水);
            return 缩水.容错处理(0, 0);
        }
    }

    /// <summary>
    /// 配置项: the XML settings file, saved and opened again.
    /// </summary>
    public class 配置项测试
    {
        [Fact]
        public void 表格_未点过的勾选格存后能读回()
        {
            string 文件 = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                var 表格 = new DataGridView { AllowUserToAddRows = false };
                表格.Columns.Add(new DataGridViewTextBoxColumn());
                表格.Columns.Add(new DataGridViewCheckBoxColumn());
                表格.Rows.Add("甲", null);
                new 配置项(文件).写表格项("窗口", 表格);
                Assert.True(new 配置项(文件).读表格项("窗口", 表格));
                Assert.Equal(new object[] { "甲", false }, new[] { 表格.Rows[0].Cells[0].Value, 表格.Rows[0].Cells[1].Value });
            }
            finally
            {
                File.Delete(文件);
            }
        }

        [Fact]
        public void 改名节点_两级路径()
        {
            string 文件 = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                var 配置 = new 配置项(文件);
                配置.写配置项("窗口/位置", 5);
                配置.改名节点("窗口/位置", "坐标");
                Assert.Equal(5, 配置.读配置项("窗口/坐标", 0));
                Assert.False(配置.存在节点("窗口/位置"));
            }
            finally
            {
                File.Delete(文件);
            }
        }
    }

    /// <summary>
    /// Opens one filter window on its own STA thread (as the launcher would, with 界面 pointed at
    /// it), waits until its engine is built, and drives its controls by name.
    /// </summary>
    sealed class 窗口驱动 : IDisposable
    {
        private readonly Form 窗口;
        private readonly Thread 线程;
        private readonly List<Exception> 界面异常 = new List<Exception>();
        private readonly DateTime 开始时间 = DateTime.Now.AddSeconds(-1);

        public 窗口驱动(Func<Form> 创建)
        {
            var 已显示 = new ManualResetEventSlim();
            Form 新窗口 = null;
            线程 = new Thread(() =>
            {
                Application.ThreadException += (s, e) => 界面异常.Add(e.Exception);
                新窗口 = 创建();
                界面.同步环境(新窗口);
                新窗口.Shown += (s, e) => 已显示.Set();
                Application.Run(新窗口);
            });
            线程.SetApartmentState(ApartmentState.STA);
            线程.Start();
            Assert.True(已显示.Wait(TimeSpan.FromSeconds(60)), "window not shown");
            窗口 = 新窗口;
            // Opening the written file needs a desktop; the tests read the file instead. (二星
            // windows show their result without writing a file.)
            在界面(() => { foreach (CheckBox 选择框 in 窗口.Controls.Find("选择框_自动打开", true)) 选择框.Checked = false; });
            等待(() => 控件("按钮_开始缩水").Enabled);
        }

        public T 在界面<T>(Func<T> 委托) => (T)窗口.Invoke(委托);

        public void 在界面(Action 委托) => 窗口.Invoke(委托);

        public Control 控件(string 名称) => 窗口.Controls.Find(名称, true).Single();

        public string 文本(string 名称) => 在界面(() => 控件(名称).Text);

        /// <summary>
        /// Clicks a button by name, or the button with the given text inside a named strip.
        /// </summary>
        public void 点击(string 名称, string 按钮文本 = null)
        {
            在界面(() =>
            {
                Control 按钮 = 按钮文本 == null ? 控件(名称)
                    : 界面线程.全部控件(控件(名称)).OfType<Button>().First(b => b.Text == 按钮文本);
                typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(按钮, new object[] { EventArgs.Empty });
            });
        }

        public void 容错(int 最少, int 最多)
        {
            在界面(() =>
            {
                ((ComboBox)控件("组合框_条件_最少容错")).SelectedIndex = 最少;
                ((ComboBox)控件("组合框_条件_最多容错")).SelectedIndex = 最多;
            });
        }

        /// <summary>
        /// 开始缩水, then waits for the count on the button and the queued result updates.
        /// </summary>
        public string 缩水()
        {
            点击("按钮_开始缩水");
            等待(() => 控件("按钮_开始缩水").Enabled && 控件("按钮_开始缩水").Text.EndsWith("注"));
            return 文本("按钮_开始缩水");
        }

        public string 查询(string 开奖号码)
        {
            在界面(() => 控件("编辑框_中奖查询").Text = 开奖号码);
            return 文本("标签_中奖查询");
        }

        private void 等待(Func<bool> 条件)
        {
            var 截止 = DateTime.Now.AddSeconds(60);
            while (!在界面(条件))
            {
                Assert.True(DateTime.Now < 截止, "timed out");
                Assert.Empty(界面异常);
                Thread.Sleep(50);
            }
            在界面(() => { });
        }

        public void Dispose()
        {
            在界面(() => 窗口.Close());
            线程.Join(TimeSpan.FromSeconds(20));
            // Every 缩水 writes a result file beside the executable; remove this window's files.
            foreach (var 文件 in Directory.GetFiles(Application.StartupPath, "*缩水_*.txt").Where(文件 => File.GetLastWriteTime(文件) >= 开始时间))
                File.Delete(文件);
            Assert.Empty(界面异常);
        }
    }
}
