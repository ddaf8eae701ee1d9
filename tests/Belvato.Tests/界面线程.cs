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
    /// waits for a form, runs a check on that thread, then closes every form.
    /// </summary>
    static class 界面线程
    {
        public static T 运行<T>(Action 启动, Func<Form, bool> 目标, Func<Form, T> 检查)
        {
            var 界面异常 = new List<Exception>();
            var 线程 = new Thread(() =>
            {
                Application.ThreadException += (s, e) => 界面异常.Add(e.Exception);
                启动();
            });
            线程.SetApartmentState(ApartmentState.STA);
            线程.Start();
            Form 窗口 = 等待窗口(目标, () => 线程.IsAlive);
            try
            {
                if (窗口 == null) throw new Xunit.Sdk.XunitException("no such window opened");
                T 结果 = (T)窗口.Invoke(new Func<T>(() => 检查(窗口)));
                if (界面异常.Count > 0) throw new AggregateException(界面异常);
                return 结果;
            }
            finally
            {
                // Newest first, so the launcher (which ends the message loop) closes last.
                var 任一窗口 = 窗口 ?? 打开的窗口().LastOrDefault();
                if (任一窗口 != null && 线程.IsAlive)
                    任一窗口.BeginInvoke(new Action(() => { foreach (var 一个 in 打开的窗口().AsEnumerable().Reverse()) 一个.Close(); }));
                线程.Join(TimeSpan.FromSeconds(20));
            }
        }

        public static Form 等待窗口(Func<Form, bool> 目标, Func<bool> 继续等待 = null)
        {
            var 计时 = Stopwatch.StartNew();
            while (计时.Elapsed < TimeSpan.FromSeconds(30) && (继续等待 == null || 继续等待()))
            {
                var 窗口 = 打开的窗口().FirstOrDefault(目标);
                if (窗口 != null && 窗口.IsHandleCreated && 窗口.Visible) return 窗口;
                Thread.Sleep(100);
            }
            return null;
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
