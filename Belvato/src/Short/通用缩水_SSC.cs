using System;
using System.Collections.Generic;
using System.Linq;
using Belvato.Core;

namespace Belvato.Short
{
    /// <summary>
    /// 通用缩水_SSC：时时彩的号码一位一个数字，如 "0719"。
    /// 每个条件给它杀中的号码记一次错，最后由 容错处理 按条件容错取号。
    /// </summary>
    public class 通用缩水_SSC : 通用缩水_一位一号
    {
        /// <summary>
        /// 通用缩水_SSC构造
        /// </summary>
        /// <param name="号码星级">号码位数，2 至 5</param>
        public 通用缩水_SSC(int 号码星级) : base(号码星级, (String s, int i) => s.Substring(i, 1))
        {
            this.默认大底 = new List<string>(号码资源.单式号码(号码星级));
        }

        /// <summary>
        /// 初始化值：缓存标记不变时只清零错误计数，否则重设大底并删除垃圾。空的大底就是全部号码。
        /// </summary>
        public override void 初始化值(string 缓存标记, string 大底号码, string 垃圾号码)
        {
            if (this.缓存标记 == 缓存标记)
            {
                this.初始化值();
                return;
            }

            this.缓存标记 = 缓存标记;
            if (!string.IsNullOrWhiteSpace(大底号码))
            {
                this.设置大底(大底号码, false);
            }
            else
            {
                this.设置大底(this.默认大底, false);
            }

            if (!string.IsNullOrWhiteSpace(垃圾号码))
            {
                this.删除垃圾(垃圾号码, false);
            }
        }

        /// <summary>
        /// 输出号码，空格分隔，如 "012 013 014"
        /// </summary>
        public override string 输出号码()
        {
            return this.结果集合.转为文本(" ");
        }

        /// <summary>
        /// 号码中不同数字的个数是否等于码数，如 "1123" 是三码
        /// </summary>
        protected bool 计算码数(string 号码, int 码数)
        {
            return 号码.Distinct().Count() == 码数;
        }

        /// <summary>
        /// 号码的最长相连数是否等于相连次数，数字 0 至 9
        /// </summary>
        protected bool 计算连号(string 号码, int 相连次数)
        {
            return this.计算连号(号码, 0, 9) == 相连次数;
        }

        /// <summary>
        /// 留胆码：每组胆码在号码中出现的个数（计重时每次出现都算，否则只算出现的不同胆码）
        /// 不在该组的出现次数里记一错，错数不在 [最少容错, 最多容错] 的号码被杀。
        /// </summary>
        public void 留胆码(bool 胆码计重, List<string> 胆码组, List<string> 出现次数, int 最少容错, int 最多容错)
        {
            if (胆码组.Count == 0)
            { return; }

            this.删除标记(号码 =>
            {
                int 错误计数 = 0;
                for (int b = 0; b < 胆码组.Count; b++)
                {
                    int 计数字 = 0;
                    for (int m = 0; m < 胆码组[b].Length; m++)
                    {
                        int 次数 = 号码判断.出现次数(胆码组[b].Substring(m, 1), 号码);
                        计数字 += 胆码计重 ? 次数 : (次数 > 0 ? 1 : 0);
                    }
                    错误计数 += 出现次数[b].Contains(计数字.ToString()) ? 0 : 1;
                }
                return 错误计数 < 最少容错 || 错误计数 > 最多容错;
            });
        }

        /// <summary>
        /// 杀复式：杀掉由每位号码组成的直选复式里的号码。空的位置不限号码，全空不杀。
        /// </summary>
        public void 杀复式(string[] 每位号码)
        {
            if (每位号码.All(位置 => 位置 == String.Empty))
            { return; }

            this.删除标记(号码 =>
            {
                for (int i = 0; i < this.号码星级; i++)
                {
                    if (每位号码[i] != String.Empty && !每位号码[i].Contains(this.截取单号(号码, i)))
                    {
                        return false;
                    }
                }
                return true;
            });
        }

        /// <summary>
        /// 杀跨度：最大数字减最小数字
        /// </summary>
        public void 杀跨度(List<int> 跨度)
        {
            if (跨度.Count == 0)
            { return; }

            this.删除标记(号码 => 跨度.Contains(号码.Max() - 号码.Min()));
        }

        /// <summary>
        /// 留范围：最小的数字须在最小号中，最大的数字须在最大号中；一边为空时该边不限
        /// </summary>
        public void 留范围(string 最小号, string 最大号)
        {
            if (最小号 == String.Empty && 最大号 == String.Empty)
            { return; }
            if (最小号 == String.Empty)
            { 最小号 = "0123456789"; }
            if (最大号 == String.Empty)
            { 最大号 = "0123456789"; }

            this.删除标记(号码 => !最小号.Contains(号码.Min()) || !最大号.Contains(号码.Max()));
        }

        public void 杀大小(List<string> 杀的大小, string 保留次数)
        {
            this.杀二形态(杀的大小, 号码资源.一星_大号, "大", "小", 保留次数);
        }

        public void 杀奇偶(List<string> 杀的奇偶, string 保留次数)
        {
            this.杀二形态(杀的奇偶, 号码资源.一星_奇号, "奇", "偶", 保留次数);
        }

        public void 杀质合(List<string> 杀的质合, string 保留次数)
        {
            this.杀二形态(杀的质合, 号码资源.一星_质号, "质", "合", 保留次数);
        }

        /// <summary>
        /// 零一二路：每位数字除 3 的余数连成的形态（如 "201"）在列表中的号码被杀
        /// </summary>
        public void 零一二路(List<string> 杀的路数)
        {
            if (杀的路数.Count == 0)
            { return; }

            this.删除标记(号码 =>
            {
                string 路数 = string.Empty;
                for (int i = 0; i < this.号码星级; i++)
                {
                    路数 += (int.Parse(this.截取单号(号码, i)) % 3).ToString();
                }
                return 杀的路数.Contains(路数);
            });
        }
    }
}
