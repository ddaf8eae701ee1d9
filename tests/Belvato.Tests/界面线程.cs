using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Belvato.Tests
{
    /// <summary>
    /// Runs a start routine (Program.Main, or Application.Run of a form) on its own STA thread,
    /// waits for a form, runs a check on that thread, then closes every form it opened.
    /// </summary>
    static class 界面线程
    {
        public static T 运行<T>(Action 启动, Func<Form, bool> 目标, Func<Form, T> 检查, bool 异常可有 = false)
        {
            var 之前 = 打开的窗口();
            var 界面异常 = new List<Exception>();
            var 线程 = new Thread(() =>
            {
                Application.ThreadException += (s, e) => 界面异常.Add(e.Exception);
                启动();
            });
            线程.SetApartmentState(ApartmentState.STA);
            线程.Start();
            Form 窗口 = null;
            等待(() => (窗口 = 打开的窗口().Except(之前).FirstOrDefault(一个 => 目标(一个) && 一个.IsHandleCreated && 一个.Visible)) != null || !线程.IsAlive);
            try
            {
                if (窗口 == null) throw new Xunit.Sdk.XunitException("no such window opened");
                T 结果 = (T)窗口.Invoke(new Func<T>(() => 检查(窗口)));
                if (界面异常.Count > 0 && !异常可有) throw new AggregateException(界面异常);
                return 结果;
            }
            finally
            {
                // One at a time, newest first: the launcher, whose closing ends the message loop,
                // goes last and outside any modal box's nested loop.
                var 计时 = Stopwatch.StartNew();
                while (线程.IsAlive && 计时.Elapsed < TimeSpan.FromSeconds(20))
                {
                    var 最新窗口 = 打开的窗口().Except(之前).LastOrDefault(一个 => !一个.IsDisposed);
                    最新窗口?.BeginInvoke(new Action(最新窗口.Close));
                    线程.Join(300);
                }
            }
        }

        /// <summary>
        /// Polls until 条件 holds, 30 s at most.
        /// </summary>
        public static void 等待(Func<bool> 条件)
        {
            var 计时 = Stopwatch.StartNew();
            while (!条件() && 计时.Elapsed < TimeSpan.FromSeconds(30)) Thread.Sleep(100);
        }

        public static List<Form> 打开的窗口()
        {
            try { return Application.OpenForms.Cast<Form>().ToList(); }
            catch (InvalidOperationException) { return new List<Form>(); }   // changed while read
        }

        public static IEnumerable<Control> 全部控件(Control 父控件)
        {
            foreach (Control 控件 in 父控件.Controls)
            {
                yield return 控件;
                foreach (var 子控件 in 全部控件(控件)) yield return 子控件;
            }
        }
    }
}
