using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Belvato.Alone;
using Belvato.Common;
using Belvato.Core;
using Belvato.Core.Base;
using Xunit;

namespace Belvato.Tests
{
    /// <summary>
    /// The filter windows whose designer parts were missing (四星SSC, 五星PK10, 四星11X5), and the
    /// banker rows' 全/清 of the windows that passed no row name.
    /// </summary>
    public class WindowTests
    {
        static readonly Assembly 程序集 = typeof(窗口_启动页).Assembly;
        static readonly FieldInfo 彩种 = 程序集.GetType("Belvato.Alone.Program").GetField("SSType");

        static object 字段(object 对象, string 名称) =>
            对象.GetType().GetField(名称, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(对象);

        // Runs the UI thread's messages while waiting, since the windows update through it.
        static void 等待(Func<bool> 条件)
        {
            var 计时 = Stopwatch.StartNew();
            while (!条件() && 计时.Elapsed < TimeSpan.FromSeconds(60))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Theory]
        // Names, not enum values: Mono can't decode an attribute argument typed in an assembly named 11选5缩水.
        [InlineData("时时彩", "SSC 四星缩水", "按钮_和值_零", "9999 注")]      // 10^4 numbers less 0000
        [InlineData("PK10", "PK10 五星缩水", "按钮_和值_十五", "30120 注")]    // 10·9·8·7·6 less the 5! orders of 1-5
        [InlineData("十一选五", "11X5 四星缩水", "按钮_和值_十", "7896 注")]   // 11·10·9·8 less the 4! orders of 1-4
        public void 启动页按钮打开窗口_杀一个和值缩水(string 彩种名, string 按钮文本, string 和值按钮, string 注数)
        {
            object 原值 = 彩种.GetValue(null);
            彩种.SetValue(null, Enum.Parse(typeof(彩种父类), 彩种名));
            try
            {
                string 结果 = 界面线程.运行(() => Application.Run(new 窗口_启动页()), 窗口 => 窗口 is 窗口_启动页, 启动页 =>
                {
                    // The init strip covers the buttons until the number tables are built; the window
                    // opened first thing after it must get them and enable its start button.
                    var 初始化 = (Control)字段(启动页, "组件_初始化值");
                    等待(() => !初始化.Visible);
                    界面线程.全部控件(启动页).OfType<Button>().Single(按钮 => 按钮.Text == 按钮文本).PerformClick();
                    Form 窗口 = 界面线程.打开的窗口().Single(一个 => 一个.Text == 按钮文本);
                    var 开始 = (Button)字段(字段(窗口, "组件_缩水控制"), "按钮_开始缩水");
                    等待(() => 开始.Enabled);
                    ((CheckBox)字段(字段(窗口, "组件_缩水结果"), "选择框_自动打开")).Checked = false;   // no viewer here
                    ((Button)字段(窗口, 和值按钮)).PerformClick();
                    开始.PerformClick();
                    等待(() => 开始.Text.EndsWith("注"));
                    窗口.Close();   // closed here: once the launcher closes, this thread stops taking calls
                    return 开始.Text;
                });
                Assert.Equal(注数, 结果);
            }
            finally
            {
                彩种.SetValue(null, 原值);
            }
        }

        [Theory]
        [InlineData("窗口_四星缩水_SSC", "五")]
        [InlineData("窗口_四星缩水_PK10", "五")]
        [InlineData("窗口_四星缩水_11X5", "五")]
        [InlineData("窗口_五星缩水_PK10", "六")]
        [InlineData("窗口_五星缩水_11X5", "六")]
        public void 胆码行一的全_选中行一而不是末行(string 窗口类型, string 末行)
        {
            号码资源.初始化值();
            bool[] 选中 = 界面线程.运行(() =>
            {
                var 新窗口 = (Form)Activator.CreateInstance(程序集.GetType("Belvato.Alone." + 窗口类型));
                界面.同步环境(新窗口);
                Application.Run(新窗口);
            }, 窗口 => 窗口.Name == 窗口类型, 窗口 =>
            {
                界面线程.全部控件((Control)字段(窗口, "组件_胆码行一_全选清空")).OfType<Button>().Single(按钮 => 按钮.Text == "全").PerformClick();
                return new[] { "一", 末行 }.Select(行 => 按钮换色.选中状态((Button)字段(窗口, "按钮_胆码行" + 行 + "_出现一次"))).ToArray();
            });
            Assert.Equal(new[] { true, false }, 选中);
        }

        [Fact]
        public void 五星PK10的012路_每位一个余数_添加五位形态()
        {
            号码资源.初始化值();
            string 形态 = 界面线程.运行(() =>
            {
                var 新窗口 = new 窗口_五星缩水_PK10();
                界面.同步环境(新窗口);
                Application.Run(新窗口);
            }, 窗口 => 窗口 is 窗口_五星缩水_PK10, 窗口 =>
            {
                var 子夹 = (TabPage)字段(窗口, "子夹_零一二");
                ((TabControl)子夹.Parent).SelectedTab = 子夹;
                Application.DoEvents();
                // 万位 0 then 1: a place keeps one remainder, so 0 is cleared.
                foreach (string 按钮 in new[] { "万位_零", "万位_一", "千位_零", "百位_二", "十位_一", "个位_零", "添加" })
                {
                    ((Button)字段(窗口, "按钮_零一二_" + 按钮)).PerformClick();
                }
                return ((RichTextBox)字段(窗口, "编辑框_零一二")).Text;
            });
            Assert.Equal("10210 ", 形态);
        }

        [Fact]
        public void 二星PK10清空条件_也清杀和尾()
        {
            号码资源.初始化值();
            using (var 窗口 = new 窗口驱动(() => new 窗口_二星缩水_PK10()))
            {
                Assert.Equal("90 注", 窗口.缩水());
                窗口.点击("组件_和尾", "3");   // sums 3 and 13: 2 + 8 ordered pairs
                Assert.Equal("80 注", 窗口.缩水());
                窗口.点击("按钮_清空条件");
                Assert.Equal("90 注", 窗口.缩水());
            }
        }

        [Fact]
        public void 容错列表_再次设置只留新范围()
        {
            var 范围 = new 组件_容错范围 { 容错范围 = 6 };
            范围.容错范围 = 4;
            var 控制 = new 组件_缩水控制();
            控制.容错(6);
            控制.容错(4);
            foreach (string 名称 in new[] { "组合框_最少容错", "组合框_最多容错" })
                Assert.Equal(new object[] { 0, 1, 2, 3, 4 }, ((ComboBox)字段(范围, 名称)).Items.Cast<object>());
            foreach (string 名称 in new[] { "组合框_条件_最少容错", "组合框_条件_最多容错" })
                Assert.Equal(new object[] { 0, 1, 2, 3, 4 }, ((ComboBox)字段(控制, 名称)).Items.Cast<object>());
        }
    }
}
