using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belvato.Core.Base
{
    /// <summary>
    /// 界面线程：记下主窗口，让后台线程在界面线程上更新控件
    /// </summary>
    public static class 界面
    {
        private static Form 主窗口;

        /// <summary>
        /// 记下界面线程的主窗口，启动页构造时调用一次
        /// </summary>
        public static void 同步环境(Form 窗口)
        {
            主窗口 = 窗口;
        }

        /// <summary>
        /// 主窗口的图标，给每个打开的窗口用
        /// </summary>
        public static Icon 主窗图标
        {
            get { return 主窗口?.Icon; }
        }

        /// <summary>
        /// 在界面线程上执行，执行完才返回
        /// </summary>
        public static void 同步更新(Action 委托)
        {
            if (需要切换()) 主窗口.Invoke(委托);
            else 委托();
        }

        /// <summary>
        /// 交给界面线程执行，立即返回；异常由界面线程的异常捕获处理
        /// </summary>
        public static void 异步更新(Action 委托)
        {
            if (主窗口 != null && 主窗口.IsHandleCreated) 主窗口.BeginInvoke(委托);
            else 委托();
        }

        private static bool 需要切换()
        {
            return 主窗口 != null && 主窗口.IsHandleCreated && 主窗口.InvokeRequired;
        }
    }
}
