using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Belvato.Core.Base
{
    /// <summary>
    /// 后台任务：在线程池上执行，立即返回
    /// </summary>
    public static class 任务
    {
        /// <summary>
        /// 开始后台任务
        /// </summary>
        /// <param name="长期运行">为 true 时使用独立线程</param>
        public static void 开始任务(Action 委托, bool 长期运行 = false)
        {
            Task.Factory.StartNew(委托, 选项(长期运行));
        }

        /// <summary>
        /// 后台执行 后台，完成后在界面线程上执行 完成后；后台出错时交给界面线程的异常捕获，不执行 完成后
        /// </summary>
        public static void 执行任务(Action 后台, Action 完成后, bool 长期运行)
        {
            Task.Factory.StartNew(后台, 选项(长期运行)).ContinueWith(前一任务 =>
            {
                界面.异步更新(() =>
                {
                    if (前一任务.Exception != null) Application.OnThreadException(前一任务.Exception);
                    else 完成后();
                });
            });
        }

        public static void 等待毫秒(int 毫秒)
        {
            Thread.Sleep(毫秒);
        }

        private static TaskCreationOptions 选项(bool 长期运行)
        {
            return 长期运行 ? TaskCreationOptions.LongRunning : TaskCreationOptions.None;
        }
    }

    /// <summary>
    /// 原子操作
    /// </summary>
    public static class 原子
    {
        public static int 递增(ref int 数值)
        {
            return Interlocked.Increment(ref 数值);
        }

        public static int 递减(ref int 数值)
        {
            return Interlocked.Decrement(ref 数值);
        }
    }
}
