using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Belvato.Alone;
using Belvato.Common;
using Xunit;

namespace Belvato.Tests
{
    public class 启动测试
    {
        static readonly Type 程序 = typeof(窗口_启动页).Assembly.GetType("Belvato.Alone.Program");

        /// <summary>
        /// A fresh working folder, with the stand-in updater at updater/updater.exe when asked.
        /// Program.Main looks for the updater relative to the working folder.
        /// </summary>
        static string 工作目录(bool 带更新程序)
        {
            string 目录 = Path.Combine(Path.GetTempPath(), "belvato-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(目录, "updater"));
            if (带更新程序)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "updater.exe"), Path.Combine(目录, "updater", "updater.exe"));
            return 目录;
        }

        static void 入口(string 目录)
        {
            Environment.CurrentDirectory = 目录;
            程序.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });
        }

        static string[] 启动页按钮(Form 窗口) =>
            界面线程.全部控件(窗口).OfType<Button>().Select(按钮 => 按钮.Text).Where(文本 => 文本.EndsWith("缩水")).ToArray();

        [Fact]
        public void 更新程序回答9201_启动页打开四个按钮()
        {
            string 目录 = 工作目录(true);
            var 按钮 = 界面线程.运行(() => 入口(目录), 窗口 => 窗口 is 窗口_启动页, 启动页按钮);

            Assert.Equal(new[] { "11X5 二星缩水", "11X5 三星缩水", "11X5 四星缩水", "11X5 五星缩水" }, 按钮);
            // The updater got the executable and, outside a bundle of three, the lottery kind.
            Assert.Contains("[十一选五]", File.ReadAllText(Path.Combine(目录, "updater", "updater.log")));
        }

        [Fact]
        public void 没有更新程序_拒绝启动()
        {
            string 目录 = 工作目录(false);
            // Under Mono a MessageBox is a Form; its text is held in a private field.
            string 提示 = 界面线程.运行(() => 入口(目录), 窗口 => true, 窗口 =>
                string.Join("|", 窗口.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(字段 => 字段.FieldType == typeof(string)).Select(字段 => 字段.GetValue(窗口))));

            Assert.Contains("无法找到更新程序 updater.exe", 提示);
            Assert.DoesNotContain(界面线程.打开的窗口(), 窗口 => 窗口 is 窗口_启动页);
        }

        [Fact]
        public void 界面线程的异常写入日志()
        {
            string 日志 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "异常日志.txt");
            File.Delete(日志);
            string 目录 = 工作目录(true);
            界面线程.运行(() => 入口(目录), 窗口 => 窗口 is 窗口_启动页, 启动页 =>
                // What WinForms does with an exception from an event handler; the report box it
                // brings up is modal, so it runs from the message loop.
                启动页.BeginInvoke(new Action(() => Application.OnThreadException(new InvalidOperationException("界面线程测试异常")))),
                异常可有: true);
            界面线程.等待(() => File.Exists(日志));

            Assert.Contains("【异常信息】：界面线程测试异常", File.ReadAllText(日志));
        }

        [Theory]
        // Names, not enum values: Mono can't decode an attribute argument typed in an assembly named 11选5缩水.
        [InlineData("时时彩", "SSC")]
        [InlineData("PK10", "PK10")]
        [InlineData("十一选五", "11X5")]
        public void 启动页每个按钮打开它的窗口(string 彩种, string 后缀)
        {
            var 原值 = 程序.GetField("SSType").GetValue(null);
            程序.GetField("SSType").SetValue(null, Enum.Parse(typeof(彩种父类), 彩种));
            try
            {
                var 打开 = 界面线程.运行(() => Application.Run(new 窗口_启动页()), 窗口 => 窗口 is 窗口_启动页, 启动页 =>
                    界面线程.全部控件(启动页).OfType<Button>().Where(按钮 => 按钮.Text.EndsWith("缩水")).Select(按钮 =>
                    {
                        try { 按钮.PerformClick(); }
                        catch (Exception 异常) { return 按钮.Text + ": " + 异常.InnerException?.Message; }
                        Application.DoEvents();
                        var 新窗口 = 界面线程.打开的窗口().Last();
                        string 结果 = 新窗口.GetType().Name + (新窗口.Visible ? "" : " (hidden)");
                        新窗口.Close();
                        return 结果;
                    }).ToArray());

                Assert.Equal(new[] { "二星", "三星", "四星", "五星" }.Select(星 => $"窗口_{星}缩水_{后缀}"), 打开);
            }
            finally { 程序.GetField("SSType").SetValue(null, 原值); }
        }
    }
}
