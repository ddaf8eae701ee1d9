using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace Belvato.Alone
{
    /// <summary>
    /// Entry point: runs the updater first and opens the start window only when the updater exits
    /// with 9201.
    /// </summary>
    static class Program
    {
        #region >>> 程序入口

        /// <summary>
        /// Lottery kind passed to the updater when the tool is not one of a bundle of three.
        /// </summary>
        public static Belvato.Common.彩种父类 SSType =
#if SSC
            Belvato.Common.彩种父类.时时彩;
#elif PK10
            Belvato.Common.彩种父类.PK10;
#else
            Belvato.Common.彩种父类.十一选五;
#endif

        [STAThread]
        static void Main(string[] Args)
        {
            // 检查更新程序是否文件丢失
            string UPDATER_FILE = Path.Combine("updater", "updater.exe");

            // The path is relative, so it resolves against the current working directory, not the
            // executable's folder.
            if (!File.Exists(UPDATER_FILE))
            {
                MessageBox.Show("无法找到更新程序 updater.exe，可能被杀毒软件误报！" + "\r\n" + "请将 updater.exe 设置为信任文件或关闭杀毒软件再运行",
                    "FAFAFA缩水->严重错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // 判断是否为捆绑发行的安装包           
            string CUR_EXE_FULL = Application.ExecutablePath;
            string BASE_PATH_FULL = AppDomain.CurrentDomain.BaseDirectory;

            // Counts as a bundle only when all three tool executables sit beside this one; missing
            // any one of them falls back to the single-kind argument.
            bool IsBundle = File.Exists(BASE_PATH_FULL + "时时彩缩水.exe") && File.Exists(BASE_PATH_FULL + "PK10缩水.exe") && File.Exists(BASE_PATH_FULL + "11选5缩水.exe");

            string Arg;
            if (IsBundle)
            {
                // The quoted executable path keeps paths with spaces as one argument for the
                // updater.
                Arg = string.Format("\"{0}\" ALL", CUR_EXE_FULL);
            }
            else
            {
                Arg = string.Format("\"{0}\" {1}", CUR_EXE_FULL, SSType);
            }

            Process P = Process.Start(UPDATER_FILE, Arg);
            // Blocks the UI thread with no timeout until the updater exits, so a hung updater
            // keeps the tool from starting.
            P.WaitForExit();

            // POSIX keeps only the low 8 bits of an exit code (9201 arrives as 241), so both sides
            // compare in 8 bits. Any other code stops startup after showing an error.
            if ((P.ExitCode & 0xFF) == (5201 & 0xFF)) { return; }                 // 返回代码：5201 表示成功启动或下载新的更新程序
            if ((P.ExitCode & 0xFF) != (9201 & 0xFF))
            {
                MessageBox.Show("updater.exe 运行异常", "FAFAFA缩水->严重错误", MessageBoxButtons.OK, MessageBoxIcon.Error); return;
            }

            #region >>>

            // Set before any window opens, so web requests made later use TLS 1.2.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            Application.ThreadException += 异常捕获_界面线程;
            AppDomain.CurrentDomain.UnhandledException += 异常捕获_其他线程;
            TaskScheduler.UnobservedTaskException += 异常捕获_未知异常;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Visual styles are enabled above and then switched off for every control here.
            Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.NoneEnabled;

            Application.Run(new 窗口_启动页());

            #endregion
        }

        #region >>> 异常捕获

        /// <summary>
        /// 界面线程的异常捕获
        /// </summary>
        private static void 异常捕获_界面线程(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Event-args ToString gives only the type name, so the note text carries no exception
            // detail.
            异常捕获_输出文件(e.Exception, e.ToString());
        }

        /// <summary>
        /// 其他线程的异常捕获
        /// </summary>
        private static void 异常捕获_其他线程(object sender, UnhandledExceptionEventArgs e)
        {
            异常捕获_输出文件(e.ExceptionObject as Exception, e.ToString());
        }

        /// <summary>
        /// 未知异常的捕获
        /// </summary>
        private static void 异常捕获_未知异常(object sender, UnobservedTaskExceptionEventArgs e)
        {
            异常捕获_输出文件(e.Exception, e.ToString());
            // Marking it observed keeps the unobserved task exception from escalating further.
            e.SetObserved();
        }

        /// <summary>
        /// 将异常输出到日志文件
        /// </summary>
        public static void  异常捕获_输出文件(Exception 异常, string 备注)
        {
            #region //----- 忽略某些异常
            // Filtered exceptions return before any text is built or any message is shown.
            if (异常捕获_忽略异常(异常)) { return; }
            #endregion


            System.Text.StringBuilder 内容 = new System.Text.StringBuilder();
            内容.AppendLine("****************************异常文本****************************");

            #region //----- 开始

            if (异常 != null)
            {
                // A null note throws here, since null != string.Empty is true and the null is then
                // concatenated without issue but caller notes are expected non-null.
                if (备注 != string.Empty)
                {
                    内容.AppendLine("【备注信息】：" + 备注);
                }
                内容.AppendLine("【异常信息】：" + 异常.Message);
                内容.AppendLine("【异常类型】：" + 异常.GetType().Name);
                内容.AppendLine("【堆栈调用】：\r\n" + 异常.StackTrace);
                // With no inner exception this still appends the label followed by an empty line.
                内容.AppendLine("【内部异常】：\r\n" + 异常.InnerException?.ToString());

                AggregateException 聚合异常 = 异常 as AggregateException;
                // Each entry of an AggregateException is listed with a 1-based index.
                if (聚合异常 != null)
                {
                    内容.AppendLine("****************************更多异常****************************");
                    for (int i = 0; i < 聚合异常.InnerExceptions.Count; i++)
                    {
                        内容.AppendLine(string.Format("【序号】：【{0}】", (i + 1)));
                        内容.AppendLine("【信息】：" + 聚合异常.InnerExceptions[i].Message);
                        内容.AppendLine("【类型】：" + 聚合异常.InnerExceptions[i].GetType().Name);
                        内容.AppendLine("【堆栈】：\r\n" + 聚合异常.InnerExceptions[i].StackTrace);
                    }
                }
            }
            else
            {
                // Reached when ExceptionObject is not an Exception, so only the note is recorded.
                内容.AppendLine("【备注信息】：" + 备注);
            }

            内容.AppendLine("***************************************************************");
            #endregion

            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "异常日志.txt"), 内容.ToString());


            #region //----- 提示消息
            string 提示文本 = "发生了未知的错误";
            MessageBox.Show(提示文本, "未知异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            #endregion
        }

        /// <summary>
        /// 异常捕获的忽略内容
        /// </summary>
        private static bool 异常捕获_忽略异常(Exception 异常)
        {
            // 忽略“No room is available to display rows”异常
            if (异常 != null && 异常.Message.Contains(@"No room is available to display rows"))
            {
                return true;
            }

            // OOM可以进行GC收集解决
            if (异常 is OutOfMemoryException)
            {
                // The exception is swallowed after a collection, with no check that memory was
                // actually freed.
                System.GC.Collect();
                return true;
            }

            return false;
        }


        #endregion

        #endregion
    }
}
