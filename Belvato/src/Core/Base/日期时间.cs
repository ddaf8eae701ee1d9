using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Belvato.Core.Base
{
    public static class 日期时间
    {
        private struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;

            /// <summary>
            /// wDayOfWeek maps straight across, since DayOfWeek uses Sunday = 0 like SYSTEMTIME.
            /// </summary>
            public SYSTEMTIME(DateTime time)
            {
                this.wYear = (ushort)time.Year;
                this.wMonth = (ushort)time.Month;
                this.wDayOfWeek = (ushort)time.DayOfWeek;
                this.wDay = (ushort)time.Day;
                this.wHour = (ushort)time.Hour;
                this.wMinute = (ushort)time.Minute;
                this.wSecond = (ushort)time.Second;
                this.wMilliseconds = (ushort)time.Millisecond;
            }
        }

        /// <summary>
        /// 系统设置:设置本机时间
        /// </summary>
        /// <param name="现行时间"></param>
        [DllImport("Kernel32.dll")]
        private static extern bool SetLocalTime(ref SYSTEMTIME Time);
        public static bool 设置时间(DateTime 现行时间)
        {
            SYSTEMTIME time = new SYSTEMTIME(现行时间);

            // SetLocalTime needs the right to change the system time; without it this returns
            // false.
            return SetLocalTime(ref time);
        }

        /// <summary>
        /// 获取网络时间(异步 Task)
        /// </summary>
        /// <returns></returns>
        public static async Task<DateTime> 北京时间()
        {
            // 默认时间
            DateTime 正确的东八区时间 = DateTime.MinValue;

            // Tries NTP first and falls back to HTTP time sources; if every source fails,
            // DateTime.MinValue is returned instead of an exception.
            try
            {
                // NTP时间同步
                return await Task.Run(NTP时间);
            }
            catch
            {
                try
                {
                    return await Task.Run(网络时间);
                }
                catch
                {
                    return 正确的东八区时间;
                }
            }
        }

        /// <summary>
        /// NTP时间授时
        /// </summary>
        /// <returns></returns>
        private static DateTime NTP时间()
        {
            // 大小端转换
            uint SwapEndianness(ulong @as)
            {
                return (uint)(((@as & 0x000000ff) << 24) + ((@as & 0x0000ff00) << 8) + ((@as & 0x00ff0000) >> 8) + ((@as & 0xff000000) >> 24));
            }

            // NTP授时服务器
            IPAddress[] IP = null;
            var NTP列表 = new System.Collections.Generic.List<string>()
            {
                "ntp1.aliyun.com",
                "ntp2.aliyun.com",
                "ntp3.aliyun.com",
                "ntp4.aliyun.com",
                "ntp5.aliyun.com",
                "ntp6.aliyun.com",
                "ntp7.aliyun.com",
                "time1.cloud.tencent.com",
                "time2.cloud.tencent.com",
                "time3.cloud.tencent.com",
                "time4.cloud.tencent.com",
                "time5.cloud.tencent.com",
                "cn.ntp.org.cn",
                "0.asia.pool.ntp.org",
                "1.asia.pool.ntp.org",
                "2.asia.pool.ntp.org",
                "3.asia.pool.ntp.org"
            };
            // Uses the first host whose DNS lookup succeeds; no time query is tried at this stage.
            for (int index = 0; index < NTP列表.Count; index++)
            {
                try
                {
                    IP = Dns.GetHostEntry(NTP列表[index]).AddressList;
                }
                catch
                {
                    continue;
                }
                break;
            }

            // NTP获取失败
            if (IP == null) { throw new Exception("全部服务器不可用"); }

            // 握手请求包(LI=0, VN=3, Mode=3)
            byte[] ntpData = new byte[48];
            // 0x1B packs LI=0, VN=3 and Mode=3 (client) into the first byte of the 48-byte
            // request.
            ntpData[0] = 0x1B;

            IPEndPoint point = new IPEndPoint(IP[0], 123);

            Socket now = new Socket(point.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            try
            {
                now.Connect(point);
                // Set after Connect but before Receive, so a reply that never comes throws after one
                // second and starts the HTTP fallback.
                now.ReceiveTimeout = 1000;
                now.Send(ntpData);
                now.Receive(ntpData);
            }
            finally
            {
                now.Close();
            }

            // 服务器发送应答的时间
            ulong RxTm1 = BitConverter.ToUInt32(ntpData, 40); // 秒部分
            ulong RxTm2 = BitConverter.ToUInt32(ntpData, 44); // 小数部分

            RxTm1 = SwapEndianness(RxTm1); // 大小端转换
            RxTm2 = SwapEndianness(RxTm2); // 大小端转换

            // The fraction turns into milliseconds, so 0x80000000 gives 500 ms, and seconds times
            // 1000 are added.
            ulong RxTm = RxTm1 * 1000 + RxTm2 * 1000 / 4294967296; // 4294967296=2^32

            return new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds((long)RxTm).ToLocalTime();
        }

        /// <summary>
        /// 网络时间
        /// </summary>
        /// <returns></returns>
        private static DateTime 网络时间()
        {
            string Get(string url)
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }

            // 腾讯时间
            string Tencent_NTP = Get("http://cgi.im.qq.com/cgi-bin/cgi_svrtime").Replace("\n", "");
            // A 19-character reply is taken as the form yyyy-MM-dd HH:mm:ss.
            if (Tencent_NTP.Length == 19) { return DateTime.Parse(Tencent_NTP); }

            // 2345天气PHP授时
            string Weather_2345 = Get("http://tianqi.2345.com/t/clock.php?timeZone=8");
            if (Weather_2345.Contains("times"))
            {
                // Takes the first 10 digits as Unix seconds, so a millisecond value is cut down to
                // seconds.
                double result = double.Parse(EX_string.中间文本(Weather_2345, ":", "}").Substring(0, 10));
                return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(result);
            }

            // k780时间系接口
            string K780_Api = Get("http://api.k780.com:88/?app=life.time&appkey=YOUR_APPKEY&sign=YOUR_SIGN&format=json");
            if (!K780_Api.Contains("msg"))
            {
                K780_Api = EX_string.中间文本(K780_Api, "datetime_1\":\"", "\"");
                if (K780_Api.Length == 19) { return DateTime.Parse(K780_Api); }
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// 时间戳:10位时间戳
        /// </summary>
        public static string 时间戳10 => Convert.ToInt32(Math.Floor((DateTime.UtcNow - new DateTime(1970, 01, 1, 0, 0, 0, 0)).TotalSeconds)).ToString();

        /// <summary>
        /// 时间戳:13位时间戳
        /// </summary>
        public static string 时间戳13
        {
            get
            {
                DateTime ms = DateTime.UtcNow;
                string mms = EX_int.前面补零(ms.Millisecond, 3);
                // The seconds are truncated, so the milliseconds follow the whole seconds.
                return Convert.ToInt32(Math.Floor((ms - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds)).ToString() + //秒
                       mms; //加上毫秒,获取13位时间戳
            }
        }

        /// <summary>
        /// 日期解析:默认解析 C# 13-02-20 的日期格式
        /// </summary>
        /// <param name="日期时间"></param>
        /// <param name="格式代码">通配符: yyMMdd</param>
        public static DateTime 格式解析(string 日期时间, string 格式代码 = "yyMMdd")
        {
            return DateTime.ParseExact(日期时间, 格式代码, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 时间解析:按刻度数(Ticks)构造时间
        /// </summary>
        /// <param name="时间戳">刻度数</param>
        public static DateTime 通用解析(long 时间戳)
        {
            return new DateTime(时间戳);
        }

        /// <summary>
        /// 时间解析:C#系统兼容的日期时间+文本时间
        /// </summary>
        /// <param name="日期时间">自动判断给出的日期格式进行识别</param>
        public static DateTime 通用解析(string 日期时间)
        {
            // 应用日期时间识别
            if (DateTime.TryParse(日期时间, out DateTime 时间数据))
            {
                return 时间数据;
            }

            // 试试其他方式
            try
            {
                // Fallback for text like "2020年1月2日 3时": it needs four year digits, with up to two
                // digits for each later field and one non-digit between them.
                var OpenTimeRegex = new Regex(@"(\d{4})[^\d]?(\d{0,2})[^\d]?(\d{0,2})[^\d]?(\d{0,2})[^\d]?(\d{0,2})[^\d]?(\d{0,2})");
                var OpenTimeMatch = OpenTimeRegex.Match(日期时间);
                // 日期组合
                var intYear = EX_string.ToInt(OpenTimeMatch.Groups[1].Value);
                var intMonth = EX_string.ToInt(OpenTimeMatch.Groups[2].Value);
                var intDay = EX_string.ToInt(OpenTimeMatch.Groups[3].Value);
                // 时间组合
                var intHour = EX_string.ToInt(OpenTimeMatch.Groups[4].Value);
                var intMinute = EX_string.ToInt(OpenTimeMatch.Groups[5].Value);
                var intSecond = EX_string.ToInt(OpenTimeMatch.Groups[6].Value);
                // Empty month or day groups turn into 0 and make the DateTime throw, which gives
                // default (0001-01-01).
                return new DateTime(intYear, intMonth, intDay, intHour, intMinute, intSecond);
            }
            catch
            {
                return default;
            }
        }

        /// <summary>
        /// 日期规则转换(正则转换)
        /// </summary>
        /// <param name="原来日期">解释出现的符号和顺序依次为:年月日，其余符号替代即可</param>
        /// <param name="转长日期">判断为 true 则输出长的8位日期，如 2020-01-01，否则为短的6位，如 20-01-01</param>
        /// <param name="分隔符号">支持空、-、/、\\符号</param>
        public static string 转年月日(string 原来日期, bool 转长日期, string 分隔符号 = "")
        {
            // 生成入口数据(解释出现的符号和顺序依次为:年月日，其余符号替代即可)
            var OpenTimeRegex = new Regex(@"(\d{2,4}).?(\d{2}).?(\d{2})");
            var OpenTimeMatch = OpenTimeRegex.Match(原来日期);
            if (!OpenTimeMatch.Success) { return string.Empty; }

            // 顺序排列
            var 年 = OpenTimeMatch.Groups[1].Value;
            var 月 = OpenTimeMatch.Groups[2].Value;
            var 日 = OpenTimeMatch.Groups[3].Value;
            // A two-digit year is always taken as 20xx.
            if (转长日期) { if (年.Length == 2) { 年 = "20" + 年; } } // 补2000年
            else { if (年.Length == 4) { 年 = 年.Substring(2); } } // 去2000年份

            // 输出加入分隔符号
            return 年 + 分隔符号 + 月 + 分隔符号 + 日;
        }

        #region 输入解释
        public static string 长的日期(DateTime 日期时间) { return 日期时间.ToString("yyyyMMdd"); }
        public static string 长的日期(string 日期时间)
        {
            return 通用解析(日期时间).ToString("yyyyMMdd");
        }

        public static string 短的日期(DateTime 日期时间) { return 日期时间.ToString("yyMMdd"); }
        public static string 短的日期(string 日期时间)
        {
            return 通用解析(日期时间).ToString("yyMMdd");
        }
        #endregion

        #region 输出日期
        public static string 格式日期(DateTime 日期时间, string 分隔符号 = "-")
        {
            return 日期时间.ToString("yy" + 分隔符号 + "MM" + 分隔符号 + "dd");
        }
        public static string 格式日期(string 日期时间, string 分隔符号 = "-")
        {
            return 通用解析(日期时间).ToString("yy" + 分隔符号 + "MM" + 分隔符号 + "dd");
        }
        #endregion

        #region 输出时间
        public static string 格式时间(DateTime 日期时间, string 分隔符号 = ":")
        {
            return 日期时间.ToString("HH" + 分隔符号 + "mm" + 分隔符号 + "ss");
        }
        public static string 格式时间(TimeSpan 时间片段, string 分隔符号 = ":")
        {
            return EX_int.前面补零(时间片段.Hours, 2) + 分隔符号 +
                   EX_int.前面补零(时间片段.Minutes, 2) + 分隔符号 +
                   EX_int.前面补零(时间片段.Seconds, 2);
        }
        public static string 格式时间(string 时间文本, string 分隔符号 = ":")
        {
            return 通用解析(时间文本).ToString("HH" + 分隔符号 + "mm" + 分隔符号 + "ss");
        }
        #endregion
    }
}
