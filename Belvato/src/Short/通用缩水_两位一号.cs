/*
 * Specialises the counting base for numbers written as runs of two-character items, such as
 * "010203"; the extractor takes characters 2i and 2i+1. It adds kills for required groups, span
 * and a 0/1/2 class per position, respaces the input to 杀定位, and prints 结果集合 with spaces between
 * items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Belvato.Core;

namespace Belvato.Short
{
    public abstract class 通用缩水_两位一号 : 通用缩水_一位一号
    {
        /// <summary>
        /// 通用缩水_两位一号
        /// </summary>
        /// <param name="号码星级">号码星级</param>
        public 通用缩水_两位一号(int 号码星级) : base(号码星级, (String s, int i) => s.Substring(i * 2, 2))
        {
        }

        /// <summary>
        /// 输出结果
        /// </summary>
        public override string 输出号码()
        {
            //输出分割
            String 输出分割号码(String 相连号码)
            {
                // Turns "010203" into "01 02 03", and a trailing odd character is dropped. 结果集合 is
                // only set by 容错处理, so that must run first.
                String 结果 = String.Empty;
                for (int i = 相连号码.Length / 2, j = 0; j < i; j++)
                {
                    结果 += 相连号码.Substring(j * 2, 2) + " ";
                }
                return 结果.TrimEnd();
            }

            StringBuilder 结果 = new StringBuilder();
            foreach (string 号码 in this.结果集合)
            {
                结果.Append(输出分割号码(号码) + "\r\n");
            }
            return 结果.ToString();
        }

        /// <summary>
        /// 留胆码
        /// </summary>
        /// <param name="胆码数组">杀的数据</param>
        public void 留胆码(List<string> 胆码数组, List<string> 必须出现, int 最少容错, int 最多容错)
        {
            if (胆码数组.Count == 0)
            { return; }

            this.删除标记(号码 =>
            {
                // For each group, counts how many of its two-character items occur among the
                // number's items. An error is added when that count, as text, is not in 必须出现[b],
                // so each group needs a matching entry there. For example, number "010203" with
                // group "0109" gives 1, and 必须出现[b] "12" adds no error.
                int 错误计数 = 0;

                int 计数字 = 0;
                int 内循环 = 0;
                int 外循环 = 号码.Length / 2;
                List<string> 号码数组 = new List<string>(外循环);

                for (int i = 0; i < 外循环; i++)
                {
                    号码数组.Add(this.截取单号(号码, i));
                }
                for (int b = 0; b < 胆码数组.Count; b++)
                {
                    计数字 = 0;
                    内循环 = 胆码数组[b].Length / 2;
                    for (int j = 0; j < 内循环; j++)
                    {
                        计数字 += (号码数组.Contains(this.截取单号(胆码数组[b], j)) ? 1 : 0);
                    }
                    错误计数 += 必须出现[b].Contains(计数字.ToString()) ? 0 : 1;
                }
                return 错误计数 < 最少容错 || 错误计数 > 最多容错;
            });
        }

        /// <summary>
        /// 杀定位
        /// </summary>
        /// <param name="杀的号码">指定删除</param>
        public new bool 杀定位(String[] 杀的号码, int 最少容错, int 最多容错)
        {
            for (int i = 0; i < this.号码星级; i++)
            {
                if (杀的号码[i] != String.Empty)
                {
                    // Rewrites each entry in place, e.g. "0102" to "01 02 ". The base's substring
                    // test then only matches whole items, so "10" no longer matches across "01"
                    // and "02". Being declared new, this runs only when called through this type.
                    String 构造 = String.Empty;
                    for (int j = 0, k = 杀的号码[i].Length / 2; j < k; j++)
                    {
                        构造 += this.截取单号(杀的号码[i], j) + " ";
                    }
                    杀的号码[i] = 构造;
                }
            }
            return base.杀定位(杀的号码, 最少容错, 最多容错);
        }

        /// <summary>
        /// 杀跨度
        /// </summary>
        /// <param name="跨度">杀的数据</param>
        public void 杀跨度(List<int> 跨度)
        {
            if (跨度.Count == 0)
            { return; }

            this.删除标记(编号 =>
            {
                缩水转换_两位一号.顺序排序(编号, out int 十位, out int 个位);
                // Kills numbers whose 个位 − 十位, as given by 缩水转换_两位一号.顺序排序, is in 跨度.
                int 跨值 = 个位 - 十位;
                return 跨度.Contains(跨值);
            });
        }

        /// <summary>
        /// 删除路数
        /// </summary>
        /// <param name="杀的路数">路数</param>
        public void 零一二路(List<string> 杀的路数)
        {
            if (杀的路数.Count == 0)
            { return; }

            String[] 零路数组 = new string[] { "00", "03", "06", "09" };
            String[] 一路数组 = new string[] { "01", "04", "07", "10" };
            // Only the first entry's length sets how many positions are classed, so entries of
            // other lengths never match. For example, "030411" read over 3 positions gives "012";
            // items outside both arrays, such as "11", are classed as 2.
            int 路数长度 = 杀的路数[0].Length;
            this.删除标记(编号 =>
            {
                string 路数 = string.Empty;
                string 尾数 = string.Empty;
                for (int i = 0; i < 路数长度; i++)
                {
                    尾数 = this.截取单号(编号, i);
                    if (零路数组.Contains(尾数))
                    {
                        路数 += "0";
                    }
                    else if (一路数组.Contains(尾数))
                    {
                        路数 += "1";
                    }
                    else
                    {
                        路数 += "2";
                    }
                }
                return 杀的路数.Contains(路数);
            });
        }
    }
}
