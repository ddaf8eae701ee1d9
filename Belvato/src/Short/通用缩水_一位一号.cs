/*
 * Tallies, for each candidate number, how many kill conditions it meets, then selects numbers by
 * that tally. 号码字典 maps every 默认大底 number to −10000 when it is outside the current base (起始大底),
 * and to a count starting at 0 when it is inside. Each kill is queued through 删除标记, which filters
 * the base by a predicate or takes a ready list, then adds 1 per match under a lock. 等待标记 counts
 * queued kills, and 容错处理 waits for it to reach zero before gathering numbers with counts in range
 * into 结果集合.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvato.Core;
using Belvato.Core.Base;

namespace Belvato.Short
{
    public abstract class 通用缩水_一位一号
    {
        public string 缓存标记 { get; set; } = "MD5Flag";

        /// <summary>
        /// 号码星级
        /// </summary>
        protected int 号码星级 { get; set; }

        /// <summary>
        /// 截取单个号码
        /// </summary>
        protected Func<String, int, String> 截取单号 { get; set; }

        /// <summary>
        /// 号码容器
        /// </summary>
        public Dictionary<string, int> 号码字典 { get; protected set; }

        /// <summary>
        /// 默认大底
        /// </summary>
        protected List<string> 默认大底 { get; set; }

        /// <summary>
        /// 起始大底
        /// </summary>
        protected List<string> 起始大底 { get; private set; }

        /// <summary>
        /// 结果集合
        /// </summary>
        protected List<string> 结果集合 { get; private set; }

        /// <summary>
        /// 无效号码错误
        /// </summary>
        private int 无效号码 { get; } = -10000;

        /// <summary>
        /// 同步锁定
        /// </summary>
        private object 同步锁定 { get; } = new object();

        /// <summary>
        /// 通用缩水构造函数
        /// </summary>
        /// <param name="号码星级">号码星级</param>
        /// <param name="截取单号">截取单号</param>
        public 通用缩水_一位一号(int 号码星级, Func<String, int, String> 截取单号)
        {
            // 截取单号(号码, i) returns the i-th item of a number. Every per-position loop below runs i
            // from 0 to 号码星级 − 1, so each number must hold at least that many items.
            this.号码星级 = 号码星级;
            this.截取单号 = 截取单号;
        }

        /// <summary>
        /// 初始化值
        /// </summary>
        public abstract void 初始化值(string 缓存标记, string 大底号码, string 垃圾号码);

        /// <summary>
        /// 输出号码
        /// </summary>
        public abstract string 输出号码();

        /// <summary>
        /// 初始化值
        /// </summary>
        protected void 初始化值()
        {
            // Requires the subclass to set 默认大底 first. Existing containers are reused, and the two
            // loops reset every count. All universe numbers go to −10000, then base numbers go
            // back to 0, so earlier kill counts are discarded; the base pass must come second.
            if (this.号码字典 == null)
            {
                this.号码字典 = new Dictionary<string, int>(this.默认大底.Count);
            }
            if (this.起始大底 == null)
            {
                this.起始大底 = new List<string>(this.默认大底);
            }
            foreach (String 号码 in this.默认大底)
            {
                this.号码字典[号码] = this.无效号码;
            }
            foreach (String 号码 in this.起始大底)
            {
                this.号码字典[号码] = 0;
            }
        }

        /// <summary>
        /// 设置大底
        /// </summary>
        /// <param name="大底号码">大底号码</param>
        /// <param name="一注一行">默认大底一行之内</param>
        protected void 设置大底(String 大底号码, Boolean 一注一行 = false)
        {
            if (一注一行)
            {
                格式号码_换行.格式化(大底号码, out List<string> 号码数组, true);
                this.设置大底(号码数组, true);
            }
            else
            {
                格式号码.格式化(大底号码, out List<string> 号码数组, this.号码星级, true);
                this.设置大底(号码数组);
            }
        }

        /// <summary>
        /// 删除垃圾
        /// </summary>
        /// <param name="垃圾号码">垃圾号码</param>
        /// <param name="一注一行">默认大底一行之内</param>
        protected void 删除垃圾(String 垃圾号码, Boolean 一注一行 = false)
        {
            if (一注一行)
            {
                格式号码_换行.格式化(垃圾号码, out List<string> 号码数组, true);
                this.删除垃圾(号码数组, true);
            }
            else
            {
                格式号码.格式化(垃圾号码, out List<string> 号码数组, this.号码星级, true);
                this.删除垃圾(号码数组);
            }
        }

        /// <summary>
        /// 设置大底
        /// </summary>
        /// <param name="大底号码">大底号码</param>
        protected void 设置大底(IEnumerable<string> 大底号码, Boolean 删除空格 = false)
        {
            // A fresh dictionary drops all previous counts. A given number outside 默认大底 is still
            // added as a key with 0, and a duplicate input appears twice in 起始大底 but only once in
            // the dictionary.
            this.起始大底 = new List<string>(大底号码.Count());
            this.号码字典 = new Dictionary<string, int>(this.默认大底.Count);
            foreach (String 号码 in this.默认大底)
            {
                this.号码字典[号码] = this.无效号码;
            }

            if (删除空格)
            {
                foreach (String 号码 in 大底号码)
                {
                    String 替换号码 = 号码.Replace(" ", String.Empty);
                    this.起始大底.Add(替换号码);
                    this.号码字典[替换号码] = 0;
                }
            }
            else
            {
                foreach (String 号码 in 大底号码)
                {
                    this.起始大底.Add(号码);
                    this.号码字典[号码] = 0;
                }
            }
        }

        /// <summary>
        /// 删除垃圾
        /// </summary>
        /// <param name="垃圾号码">垃圾号码</param>
        protected void 删除垃圾(IEnumerable<string> 垃圾号码, Boolean 删除空格 = false)
        {
            if (删除空格)
            {
                foreach (String 号码 in 垃圾号码)
                {
                    this.号码字典[号码.Replace(" ", String.Empty)] = this.无效号码;
                }
            }
            else
            {
                foreach (String 号码 in 垃圾号码)
                {
                    this.号码字典[号码] = this.无效号码;
                }
            }

            // 起始大底 is rebuilt from the dictionary rather than from the old list, so it follows
            // dictionary order and loses duplicates. Any entry above −10000 stays in the base,
            // including numbers already counted by kills.
            this.起始大底 = new List<string>(this.起始大底.Count());
            foreach (KeyValuePair<string, int> kv in this.号码字典)
            {
                if (kv.Value > this.无效号码)
                {
                    this.起始大底.Add(kv.Key);
                }
            }
        }

        /// <summary>
        /// 筛选号码
        /// </summary>
        /// <param name="号码数据">号码数组</param>
        /// <param name="筛选委托">筛选委托方法</param>
        public List<string> 筛选号码(IReadOnlyList<string> 号码数据, Func<String, Boolean> 筛选委托)
        {
            List<string> 筛选集合 = new List<string>(号码数据.Count);
            foreach (String 号码 in 号码数据)
            {
                if (筛选委托(号码))
                {
                    筛选集合.Add(号码);
                }
            }
            return 筛选集合;
        }

        /// <summary>
        /// 删除标记
        /// </summary>
        /// <param name="删除委托">删除委托方法，筛选集合</param>
        protected void 删除标记(Func<String, Boolean> 删除委托)
        {
            // The counter is raised before the work goes to 任务.开始任务, so 容错处理 treats this kill as
            // pending even before it starts. The delegate filters 起始大底 as it is when the delegate
            // runs.
            原子.递增(ref this.等待标记);
            任务.开始任务(() =>
            {
                List<string> 删除集合;
                try
                {
                    删除集合 = this.筛选号码(this.起始大底, 删除委托);
                }
                catch
                {
                    // If filtering throws, 刷新标记 never runs, so the counter is lowered here;
                    // without this, 容错处理 would keep waiting.
                    原子.递减(ref this.等待标记);
                    throw;
                }
                this.刷新标记(删除集合);
            }, false);
        }

        /// <summary>
        /// 等待标记
        /// </summary>
        private int 等待标记;

        /// <summary>
        /// 删除标记
        /// </summary>
        /// <param name="号码数据">删除集合</param>
        protected void 删除标记(IEnumerable<string> 号码数据)
        {
            原子.递增(ref this.等待标记);
            任务.开始任务(() =>
            {
                this.刷新标记(号码数据);
            }, false);
        }

        /// <summary>
        /// 刷新标记
        /// </summary>
        private void 刷新标记(IEnumerable<string> 号码数据)
        {
            try
            {
                lock (this.同步锁定)
                {
                    foreach (String 号码 in 号码数据)
                    {
                        // Each match adds 1, so a number hit by three kills ends at 3. A number
                        // missing from 号码字典 makes the indexer throw KeyNotFoundException, and the
                        // finally block still lowers 等待标记.
                        this.号码字典[号码]++;
                    }
                }
            }
            finally
            {
                // Decremented outside the lock, after the counts are written or writing fails.
                原子.递减(ref this.等待标记);
            }
        }

        /// <summary>
        /// 容错处理：将字典中的号码按照最小和最大容错，筛选到结果列表中
        /// </summary>
        public int 容错处理(int 最少错误, int 最大错误)
        {
            // Loops until every queued kill has finished or failed, so the counts read below are
            // complete.
            while (this.等待标记 > 0)
            { 任务.等待毫秒(10); }

            this.结果集合 = new List<string>(this.起始大底.Count);
            // Excluded numbers sit at −10000 plus any kills, so they stay below any range that
            // starts at 0. For example, a number matched by 2 kills is kept by (1, 2) and dropped
            // by (0, 0).
            if ((最少错误 == 0) && (最大错误 == 0))
            {
                //获取0错号码
                foreach (KeyValuePair<String, int> kv in this.号码字典)
                {
                    if (kv.Value == 0)
                    {
                        this.结果集合.Add(kv.Key);
                    }
                }
            }
            else
            {
                //获取号码
                foreach (KeyValuePair<String, int> kv in this.号码字典)
                {
                    if (kv.Value >= 最少错误 && kv.Value <= 最大错误)
                    {
                        this.结果集合.Add(kv.Key);
                    }
                }
            }

            return this.结果集合.Count;
        }

        /// <summary>
        /// 杀定位
        /// </summary>
        /// <param name="杀的号码">指定删除</param>
        public virtual bool 杀定位(String[] 杀的号码, int 最少容错, int 最多容错)
        {
            //确定是否杀号
            bool 杀号 = false;
            // 杀的号码 needs at least 号码星级 entries, and an empty string means no condition for that
            // position. If all entries are empty, nothing is queued and false is returned.
            for (int i = 0; i < this.号码星级; i++)
            {
                if (杀的号码[i] != String.Empty)
                {
                    杀号 = true;
                    break;
                }
            }
            if (杀号 == false)
            {
                return false;
            }

            //计算删号
            this.删除标记(号码 =>
            {
                // Counts the positions whose item occurs inside that position's kill string, using
                // a substring test. Numbers whose count is outside [最少容错, 最多容错] are killed. With 3
                // positions, if items 0 and 2 match, 容错数 is 2: a range of 0–1 kills the number and
                // 2–3 keeps it.
                int 容错数 = 0;
                for (int i = 0; i < this.号码星级; i++)
                {
                    if (杀的号码[i] != String.Empty && 杀的号码[i].Contains(this.截取单号(号码, i)))
                    {
                        容错数++;
                    }
                }
                return 容错数 < 最少容错 || 容错数 > 最多容错;
            });

            return true;
        }

        /// <summary>
        /// 杀和值
        /// </summary>
        /// <param name="和值数组">杀的数据</param>
        public void 杀和值(List<int> 和值数组)
        {
            // An empty list queues nothing. Otherwise the items are parsed as ints and summed:
            // items 1, 2 and 3 give 6, which is killed if 6 is in 和值数组.
            if (和值数组.Count == 0)
            { return; }

            this.删除标记(号码 =>
            {
                int 和值 = 0;
                for (int i = 0; i < this.号码星级; i++)
                {
                    和值 += int.Parse(this.截取单号(号码, i));
                }
                return 和值数组.Contains(和值);
            });
        }

        /// <summary>
        /// 杀和尾
        /// </summary>
        /// <param name="和尾">杀的数据</param>
        public void 杀和尾(string 和尾)
        {
            if (和尾 == String.Empty) { }
            else
            {
                this.删除标记(号码 =>
                {
                    int 和值 = 0;
                    for (int i = 0; i < this.号码星级; i++)
                    {
                        和值 += int.Parse(this.截取单号(号码, i));
                    }
                    // Only the last digit of the sum is tested, as text. A sum of 17 gives "7", so
                    // 和尾 "07" kills it.
                    return 和尾.Contains((和值 % 10).ToString());
                });
            }
        }

        /// <summary>
        /// 计算连号
        /// </summary>
        /// <param name="号码">计算号码</param>
        /// <param name="最小号码">最小连号</param>
        /// <param name="最大号码">最大连号</param>
        protected int 计算连号(string 号码, int 最小号码, int 最大号码)
        {
            // Items are parsed, deduplicated and sorted ascending. The list is then appended to
            // itself, so the look-aheads a[i + 1] and a[k + 1] never run past the end.
            List<int> 号码数组 = new List<int>(this.号码星级 * 2);
            for (int i = 0; i < this.号码星级; i++)
            {
                号码数组.Add(int.Parse(截取单号(号码, i)));
            }
            号码数组 = 号码数组.Distinct().ToList();
            号码数组.Sort();
            int 去重长度 = 号码数组.Count;
            号码数组.AddRange(号码数组);

            // Returns the length of the longest run of values that each differ by 1, or 0 if there
            // is none. A run cannot wrap, because the step from largest to smallest gives max −
            // min and never −1. For example, items 3, 1, 2, 7 sort to 1, 2, 3, 7; the steps 1→2
            // and 2→3 give 连数 3, and 3→7 breaks the run.
            int 公差 = -1;
            int 结果 = 0;
            for (int i = 0; i < 去重长度; i++)
            {
                int 差数 = 号码数组[i] - 号码数组[i + 1];
                if (差数 == -1 || 差数 == 公差)
                {
                    int 连数 = 2;
                    for (int j = i + 去重长度 - 1, k = i + 1; k < j; k++)
                    {
                        差数 = 号码数组[k] - 号码数组[k + 1];
                        if (差数 != -1 && 差数 != 公差)
                        {
                            break;
                        }
                        else
                        {
                            连数++;
                        }
                    }
                    if (连数 > 结果)
                    {
                        结果 = 连数;
                    }
                }
            }
            return 结果;
        }

        /// <summary>
        /// 杀二形态
        /// </summary>
        protected void 杀二形态(List<String> 杀的形态, IReadOnlyList<string> 第一形态, String 第一名称, String 第二名称, String 保留次数)
        {
            // Each number becomes a pattern with 第一名称 for items found in 第一形态 and 第二名称 for the
            // rest. With names "X" and "Y", items in, out, in give "XYX". If both inputs are
            // empty, nothing is queued.
            if (杀的形态.Count == 0 && 保留次数 == String.Empty)
            { }
            else if (杀的形态.Count == 0)
            {
                /*删除形态*/
                this.删除标记(号码 =>
                {
                    string 计形态 = string.Empty;
                    for (int i = 0; i < this.号码星级; i++)
                    {
                        计形态 += (第一形态.Contains(this.截取单号(号码, i)) ? 第一名称 : 第二名称);
                    }
                    // Kills a number when its EX_string.出现次数(计形态, 第一名称) result, as text, is absent
                    // from 保留次数. With 保留次数 "13", a result of 2 is killed.
                    return 保留次数.Contains(EX_string.出现次数(计形态, 第一名称).ToString()) == false;
                });
            }
            else if (保留次数 == String.Empty)
            {
                /*删除形态*/
                this.删除标记(号码 =>
                {
                    string 计形态 = string.Empty;
                    for (int i = 0; i < this.号码星级; i++)
                    {
                        计形态 += (第一形态.Contains(this.截取单号(号码, i)) ? 第一名称 : 第二名称);
                    }
                    return 杀的形态.Contains(计形态);
                });
            }
            else
            {
                /*删除形态*/
                this.删除标记(号码 =>
                {
                    string 计形态 = string.Empty;
                    for (int i = 0; i < this.号码星级; i++)
                    {
                        计形态 += (第一形态.Contains(this.截取单号(号码, i)) ? 第一名称 : 第二名称);
                    }
                    // A number is killed if its pattern is listed or if its count is not allowed.
                    return 杀的形态.Contains(计形态) || (保留次数.Contains(EX_string.出现次数(计形态, 第一名称).ToString()) == false);
                });
            }
        }
    }
}
