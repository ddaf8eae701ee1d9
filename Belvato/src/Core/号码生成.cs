/*
 * Works on draw numbers held as digit strings, with positions 万, 千, 百, 十 and 个 at indexes 0 to 4
 * of a five-character string. One group of methods cuts positions out of a draw, either directly
 * or through delegates built once per position choice. Another builds bet lists by filtering or
 * copying the full number sets that 号码资源 provides through the static import, and often passes the
 * result through 格式号码 to convert it to group form or to drop all-same numbers. The gap methods
 * share one dictionary between calls: the overload that takes a history list fills it, and the
 * overload that takes a single draw then updates it once per draw. The random helpers draw or
 * shuffle with an in-place swap loop, seeded from 随机因子.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using static Belvato.Core.号码资源;

namespace Belvato.Core
{
    /// <summary>
    /// 静态类,号码生成
    /// </summary>
    public static class 号码生成
    {
        /// <summary>
        /// 提取开奖号码的万位
        /// </summary>
        public static string 万位(string 开奖号码)
        {
            // Every fixed-position extractor below expects at least five characters; a shorter
            // string makes Substring throw ArgumentOutOfRangeException, for example when 万位 is
            // given an empty string.
            return 开奖号码.Substring(0, 1);
        }
        /// <summary>
        /// 提取开奖号码的千位
        /// </summary>
        public static string 千位(string 开奖号码)
        {
            return 开奖号码.Substring(1, 1);
        }
        /// <summary>
        /// 提取开奖号码的百位
        /// </summary>
        public static string 百位(string 开奖号码)
        {
            return 开奖号码.Substring(2, 1);
        }
        /// <summary>
        /// 提取开奖号码的十位
        /// </summary>
        public static string 十位(string 开奖号码)
        {
            return 开奖号码.Substring(3, 1);
        }
        /// <summary>
        /// 提取开奖号码的个位
        /// </summary>
        public static string 个位(string 开奖号码)
        {
            return 开奖号码.Substring(4, 1);
        }
        /// <summary>
        /// 提取开奖号码的前二
        /// </summary>
        public static string 前二(string 开奖号码)
        {
            return 开奖号码.Substring(0, 2);
        }
        /// <summary>
        /// 提取开奖号码的后二
        /// </summary>
        public static string 后二(string 开奖号码)
        {
            // Start index 3 with length 2 takes the last two of five digits, so "12345" gives
            // "45".
            return 开奖号码.Substring(3, 2);
        }
        /// <summary>
        /// 提取开奖号码的前三
        /// </summary>
        public static string 前三(string 开奖号码)
        {
            return 开奖号码.Substring(0, 3);
        }
        /// <summary>
        /// 提取开奖号码的中三
        /// </summary>
        public static string 中三(string 开奖号码)
        {
            // Indexes 1 to 3 give the middle three, so "12345" gives "234".
            return 开奖号码.Substring(1, 3);
        }
        /// <summary>
        /// 提取开奖号码的后三
        /// </summary>
        public static string 后三(string 开奖号码)
        {
            return 开奖号码.Substring(2, 3);
        }
        /// <summary>
        /// 提取开奖号码的前四
        /// </summary>
        public static string 前四(string 开奖号码)
        {
            return 开奖号码.Substring(0, 4);
        }
        /// <summary>
        /// 提取开奖号码的后四
        /// </summary>
        public static string 后四(string 开奖号码)
        {
            // Index 1 with length 4 covers the last four of a five-digit draw, so "12345" gives
            // "2345".
            return 开奖号码.Substring(1, 4);
        }
        /// <summary>
        /// 保留指定位置的号码
        /// </summary>
        public static string 保留(string 开奖号码, 开奖位置 开奖位置)
        {
            // Starts empty and appends the selected digits in fixed 万-to-个 order, whatever order
            // the flags were set in. For example, "12345" with only 千位 and 个位 set gives "25". With
            // no flag set the result is an empty string.
            var 临时号码 = string.Empty;
            if (开奖位置.万位) 临时号码 += 开奖号码.Substring(0, 1);
            if (开奖位置.千位) 临时号码 += 开奖号码.Substring(1, 1);
            if (开奖位置.百位) 临时号码 += 开奖号码.Substring(2, 1);
            if (开奖位置.十位) 临时号码 += 开奖号码.Substring(3, 1);
            if (开奖位置.个位) 临时号码 += 开奖号码.Substring(4, 1);
            return 临时号码;
        }

        /// <summary>
        /// 提取指定位置
        /// 参数格式被空格或者逗号或者(中文)逗号分隔
        /// 或者符合Regix(\d-\d|\d)
        /// </summary>
        public static string 范围(List<string> 开奖号码, string 范围位置)
        {
            // Any failure inside, such as a non-numeric token, a position past the end of the list
            // or a malformed range, lands in the catch and yields an empty string instead of a
            // partial result.
            try
            {
                var 临时号码 = new List<string>();
                // Tokens may be separated by spaces, ASCII commas or full-width commas; empty
                // pieces are dropped, so "1,,3" still gives two tokens.
                var 分隔 = 范围位置.Split(new string[] { " ", ",", "，" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in 分隔)
                {
                    if (item.Contains("-"))
                    {
                        // Positions are 1-based and inclusive. For "2-4", 开始 becomes 1 and 总数
                        // becomes 4-1=3, so GetRange(1,3) takes the 2nd, 3rd and 4th items. A
                        // reversed range such as "4-2" gives a negative count, and "-3" leaves a
                        // single part, so both throw and end in the catch.
                        var 区间 = item.Split(new[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                        var 开始 = int.Parse(区间[0]) - 1;
                        var 总数 = int.Parse(区间[1]) - 开始;
                        临时号码.AddRange(开奖号码.GetRange(开始, 总数));
                    }
                    else
                    {
                        // A lone position is also 1-based: "5" reads index 4, and "0" reads index
                        // -1, which throws.
                        临时号码.Add(开奖号码[int.Parse(item) - 1]);
                    }
                }
                // Distinct keeps the first occurrence of each value in its original order, so
                // overlapping tokens such as "3 1-3" yield the third item, then the first and
                // second, each only once.
                return 临时号码.Distinct().ToList().转为文本(" ");
            }
            catch { return string.Empty; }
        }

        /// <summary>
        /// 把开奖号码转换为数组
        /// </summary>
        public static List<string> 数组(string 开奖号码)
        {
            // One single-character string per character, in order; an empty input gives an empty
            // list.
            var 临时号码 = new List<string>(开奖号码.Length);
            for (int i = 0; i < 开奖号码.Length; i++)
            {
                临时号码.Add(开奖号码.Substring(i, 1));
            }
            return 临时号码;
        }

        #region 号码字典
        /// <summary>
        /// 初始化遗漏字典
        /// </summary>
        public static void 遗漏(Dictionary<string, int> 号码字典, List<string> 历史开奖)
        {
            // Every existing key first gets the history length, which is the value left on any
            // number that never appears in the history.
            号码字典.Keys.ToList().ForEach(号码 => 号码字典[号码] = 历史开奖.Count);
            // Walking from the end back to index 0 lets the smallest index write last, so each key
            // ends up holding the first index where it occurs. Example: history ["12","34","12"]
            // with keys 12, 34 and 56 first sets all three to 3, then writes 12=2, 34=1 and
            // finally 12=0, giving 12=0, 34=1, 56=3. A history entry that is not a key is added by
            // the indexer.
            for (int i = 历史开奖.Count - 1; i >= 0; i--)
                号码字典[历史开奖[i]] = i;
        }
        /// <summary>
        /// 根据开奖结果刷新遗漏值<para/>
        /// 指定开奖位置时只保留该位置的号码<para/>
        /// 返回用于匹配的开奖号码
        /// </summary>
        public static string 遗漏(Dictionary<string, int> 号码字典, string 开奖号码, 开奖位置 开奖位置 = null)
        {
            // The draw is reduced to the chosen positions before the dictionary is touched, so the
            // key matches the dictionary's digit length. For example, "12345" with 十位 and 个位
            // becomes "45" for a two-digit dictionary.
            开奖号码 = 开奖位置 == null ? 开奖号码 : 保留(开奖号码, 开奖位置);
            var 遗漏字典 = 号码字典.Keys.ToList();
            foreach (var 字典号码 in 遗漏字典)
            {
                // Every key is incremented, including the drawn one, which the next step sets back
                // to zero. The key list is copied first because changing values while enumerating
                // the live Keys collection throws.
                号码字典[字典号码]++;
            }
            // Indexer assignment adds the drawn number as a new key with value 0 if it was absent.
            // The reduced number is returned so the caller can match it against its own selection.
            号码字典[开奖号码] = 0;
            return 开奖号码;
        }
        /// <summary>
        /// 根据指定投注星级,生成一个号码出现次数字典<para/>
        /// 传入信号码进行匹配和复制,可以获得一个遗漏对象
        /// </summary>
        public static Dictionary<string, int> 次数字典(int 号码星级)
        {
            // The int is cast to the enum without a check; any value that does not match one of
            // the five cases in the other overload gets the empty dictionary.
            return 次数字典((号码星级)号码星级);
        }
        /// <summary>
        /// 根据指定投注星级,生成一个号码出现次数字典<para/>
        /// 传入信号码进行匹配和复制,可以获得一个遗漏对象
        /// </summary>
        public static Dictionary<string, int> 次数字典(号码星级 号码星级)
        {
            switch (号码星级)
            {
                case 号码星级.一星: return 一星_字典;
                case 号码星级.二星: return 二星_字典;
                case 号码星级.三星: return 三星_字典;
                case 号码星级.四星: return 四星_字典;
                case 号码星级.五星: return 五星_字典;
                // An undefined level gives a new empty dictionary rather than one of the five
                // prepared ones.
                default: return new Dictionary<string, int>();
            }
        }
        #endregion

        #region 中奖字典
        /// <summary>
        /// 根据指定投注星级,生成一个中奖字典
        /// </summary>
        public static Dictionary<string, bool> 真假字典(int 号码星级, List<string> 目标号码 = null)
        {
            return 真假字典((号码星级)号码星级, 目标号码);
        }
        /// <summary>
        /// 根据指定投注星级,生成一个中奖字典<para/>
        /// 传入开奖号码,进行匹配并修改开奖状态
        /// </summary>
        public static Dictionary<string, bool> 真假字典(号码星级 号码星级, List<string> 目标号码 = null)
        {
            // Capacity is presized from 号码判断.注数 for the level, and then every number of that level
            // is added with false.
            var 字典 = new Dictionary<string, bool>(号码判断.注数(号码星级));
            // An undefined level matches no case, so the dictionary stays empty apart from any
            // targets added below.
            switch (号码星级)
            {
                case 号码星级.一星: 一星_集合.ForEach(号码 => { 字典.Add(号码, false); }); break;
                case 号码星级.二星: 二星_集合.ForEach(号码 => { 字典.Add(号码, false); }); break;
                case 号码星级.三星: 三星_集合.ForEach(号码 => { 字典.Add(号码, false); }); break;
                case 号码星级.四星: 四星_集合.ForEach(号码 => { 字典.Add(号码, false); }); break;
                case 号码星级.五星: 五星_集合.ForEach(号码 => { 字典.Add(号码, false); }); break;
            }
            // Each target is set to true; a target that is not already a key is added by the
            // indexer, and a duplicate target just sets the same entry again.
            if (目标号码 != null) foreach (var item in 目标号码) 字典[item] = true;
            return 字典;
        }
        #endregion

        #region 随机号码
        /// <summary>
        /// 根据号码长度,从全集号码随机选取N个元素<para/>
        /// [随机因子]默认等于0,随机种子会使用不同的种子
        /// </summary>
        /// <param name="号码星级">给出一组号码,从中随机抽取</param>
        /// <param name="号码注数">输入需要生成的数量</param>
        /// <param name="随机因子">默认等于0,使用随机种子,否则使用带参种子</param>
        /// <returns>返回已排序好的范围</returns>
        public static List<string> 随机号码(号码星级 号码星级, int 号码注数, int 随机因子 = 0)
        {
            // The full single-bet set for the level, from 号码资源.单式号码, is the pool to sample from.
            return 随机号码(号码资源.单式号码(号码星级), 号码注数, 随机因子);
        }
        /// <summary>
        /// 根据一组号码,随机选取其中N个元素.<para/>
        /// [随机因子]默认等于0,随机种子会使用不同的种子
        /// </summary>
        /// <param name="输入号码">给出一组号码,从中随机抽取</param>
        /// <param name="号码注数">输入需要生成的数量</param>
        /// <param name="随机因子">默认等于0,使用随机种子,否则使用带参种子</param>
        /// <returns>返回已排序好的范围</returns>
        public static List<string> 随机号码(IReadOnlyList<string> 输入号码, int 号码注数, int 随机因子 = 0)
        {
            var 提取集合 = 号码生成.随机号码_未排序(输入号码, 号码注数, 随机因子);
            // Sorts in place with the default string comparer; for equal-length digit strings this
            // puts "012" before "120".
            提取集合.Sort();
            return 提取集合;
        }
        /// <summary>
        /// 根据号码长度,从全集号码随机选取N个元素<para/>
        /// [随机因子]默认等于0,随机种子会使用不同的种子
        /// </summary>
        /// <param name="号码星级">给出一组号码,从中随机抽取</param>
        /// <param name="号码注数">输入需要生成的数量</param>
        /// <param name="随机因子">默认等于0,使用随机种子,否则使用带参种子</param>
        /// <returns>返回范围中随机取出的号码</returns>
        public static List<string> 随机号码_未排序(号码星级 号码星级, int 号码注数, int 随机因子 = 0)
        {
            return 随机号码_未排序(号码资源.单式号码(号码星级), 号码注数, 随机因子);
        }
        /// <summary>
        /// 根据一组号码,随机选取其中N个元素.<para/>
        /// [随机因子]默认等于0,随机种子会使用不同的种子
        /// </summary>
        /// <param name="输入号码">给出一组号码,从中随机抽取</param>
        /// <param name="号码注数">输入需要生成的数量</param>
        /// <param name="随机因子">默认等于0,使用随机种子,否则使用带参种子</param>
        /// <returns>返回范围中随机取出的号码</returns>
        public static List<string> 随机号码_未排序(IReadOnlyList<string> 输入号码, int 号码注数, int 随机因子 = 0)
        {
            // The input is copied into a new list, so the swaps below never reorder the caller's
            // collection.
            var 集合元素 = new List<string>(输入号码);
            // When the request covers the whole pool or more, the full copy is returned in its
            // original order with no shuffle.
            if (号码注数 >= 输入号码.Count) return 集合元素;
            // A factor of 0 gives an unseeded Random; any other value seeds it, so the same factor
            // and the same pool always produce the same picks.
            var 随机种子 = 随机因子 == 0 ? new Random() : new Random(随机因子);
            for (int i = 0; i < 号码注数; i++)
            {
                // Partial Fisher-Yates shuffle. Next's upper bound is exclusive, so j lies in [i,
                // Count) and each step swaps a random element from the untouched tail into slot i.
                // The first 号码注数 slots therefore hold a sample with no repeats. Example: pool
                // [a,b,c,d], count 2; if j is 2 at i=0 and 3 at i=1, the list becomes [c,d,a,b].
                var j = 随机种子.Next(i, 集合元素.Count);
                var 临时 = 集合元素[i];
                集合元素[i] = 集合元素[j];
                集合元素[j] = 临时;
            }
            // Only the filled prefix is kept. A negative count skips the loop and reaches GetRange
            // with a negative length, which throws ArgumentOutOfRangeException.
            集合元素 = 集合元素.GetRange(0, 号码注数);
            return 集合元素;

        }
        /// <summary>
        /// 打乱号码顺序
        /// </summary>
        public static void 打乱号码(ref List<string> 号码集合, int 随机因子 = 0)
        {
            // Same seeding rule as the sampler: 0 means unseeded, any other value gives a
            // repeatable order.
            var 随机种子 = 随机因子 == 0 ? new Random() : new Random(随机因子);
            for (int i = 0; i < 号码集合.Count; i++)
            {
                // Full in-place Fisher-Yates shuffle of the caller's list, with each j drawn from
                // the not-yet-fixed tail; an empty list is left as is.
                var j = 随机种子.Next(i, 号码集合.Count);
                var 临时 = 号码集合[i];
                var 字符 = 号码集合[j];
                号码集合[i] = 字符;
                号码集合[j] = 临时;
            }
        }
        /// <summary>
        /// 平均分配号码
        /// </summary>
        public static List<List<string>> 平分号码(List<string> 号码集合, int 生成份数 = 2)
        {
            var 平分结果 = new List<List<string>>(生成份数);
            // With fewer items than parts, each item becomes its own one-element part in input
            // order, and the rest are padded with empty lists.
            if (号码集合.Count < 生成份数)
            {
                if (号码集合.Count == 0)
                {
                    for (int i = 0; i < 生成份数; i++)
                    {
                        平分结果.Add(new List<string>());
                    }
                }
                else
                {
                    // Item i goes to part i. For example, 2 items into 4 parts gives [a], [b], [],
                    // [].
                    var 最后 = 号码集合.Count - 1;
                    for (int i = 0; i < 生成份数; i++)
                    {
                        if (i > 最后)
                        {
                            平分结果.Add(new List<string>());
                        }
                        else
                        {
                            平分结果.Add(new List<string> { 号码集合[i] });
                        }
                    }
                }
                return 平分结果;
            }
            // Even split with the remainder spread from the front. For 7 items into 3 parts, 平均长度
            // is 2 and 余出数量 is 1, so the sizes are 3, 2 and 2. Zero parts gets past the check
            // above and then throws DivideByZeroException here.
            var 平均长度 = 号码集合.Count / 生成份数;
            var 余出数量 = 号码集合.Count % 生成份数;
            var 起始位置 = 0;
            for (int i = 0; i < 生成份数; i++)
            {
                // Only the first 余出数量 parts get one extra item, so part sizes never differ by more
                // than one.
                var 平分长度 = 平均长度 + (i < 余出数量 ? 1 : 0);
                平分结果.Add(号码集合.GetRange(起始位置, 平分长度));
                // GetRange returns a new list, so sorting each part leaves the caller's list in
                // its original order.
                平分结果[i].Sort();
                起始位置 += 平分长度;
            }

            return 平分结果;
        }
        #endregion

        #region 生成号码
        /// <summary>
        /// 组选_全集<para/>
        /// </summary>
        /// <param name="号码长度">2,3,4,5至指定长度</param>
        /// <returns>返回指定位数的排列数量</returns>
        public static List<string> 组选号码(int 号码长度)
        {
            // The length is cast straight to the enum, so 3 selects 三星.
            return 组选号码((号码星级)号码长度);
        }
        /// <summary>
        /// 组选_全集<para/>
        /// </summary>
        /// <param name="号码星级">2,3,4,5至指定长度</param>
        /// <returns>返回指定位数的排列数量</returns>
        public static List<string> 组选号码(号码星级 号码星级)
        {
            // Takes the full single-bet set for the level and converts it with 格式号码.转组选.
            return 格式号码.转组选(号码资源.单式号码(号码星级));
        }
        /// <summary>
        /// 组选_按注数划分<para/>
        /// </summary>
        /// <param name="号码星级">2,3,4,5至指定长度</param>
        /// <param name="组选类型">指定组类型</param>
        public static IReadOnlyList<string> 组选号码(号码星级 号码星级, int 组选类型)
        {
            // Only 三星, 四星 and 五星 have type lists, and only for the type numbers listed; any other
            // level or type, 二星 included, falls through to the empty list at the end.
            switch (号码星级)
            {
                case 号码星级.三星:
                    switch (组选类型)
                    {
                        case 3: return 号码资源.三星_组3;
                        case 6: return 号码资源.三星_组6;
                        default: break;
                    }
                    break;
                case 号码星级.四星:
                    switch (组选类型)
                    {
                        case 4: return 号码资源.四星_组4;
                        case 6: return 号码资源.四星_组6;
                        case 12: return 号码资源.四星_组12;
                        case 24: return 号码资源.四星_组24;
                        default: break;
                    }
                    break;
                case 号码星级.五星:
                    switch (组选类型)
                    {
                        case 5: return 号码资源.五星_组5;
                        case 10: return 号码资源.五星_组10;
                        case 20: return 号码资源.五星_组20;
                        case 30: return 号码资源.五星_组30;
                        case 60: return 号码资源.五星_组60;
                        case 120: return 号码资源.五星_组120;
                        default: break;
                    }
                    break;
            }
            return new List<string>();
        }
        /// <summary>
        /// 单式_全集<para/>
        /// </summary>
        /// <param name="号码长度">2,3,4,5至指定长度</param>
        /// <returns>返回指定位数的排列数量</returns>
        public static List<string> 单式号码(int 号码长度)
        {
            return 单式号码((号码星级)号码长度);
        }
        /// <summary>
        /// 单式_全集<para/>
        /// </summary>
        /// <param name="号码星级">2,3,4,5至指定长度</param>
        /// <returns>返回指定位数的排列数量</returns>
        public static List<string> 单式号码(号码星级 号码星级)
        {
            // Each case wraps the resource set in a new List, so callers can add to or remove from
            // the result without touching 号码资源's collections.
            switch (号码星级)
            {
                case 号码星级.一星: return new List<string>(号码资源.一星_集合);
                case 号码星级.二星: return new List<string>(号码资源.二星_集合);
                case 号码星级.三星: return new List<string>(号码资源.三星_集合);
                case 号码星级.四星: return new List<string>(号码资源.四星_集合);
                case 号码星级.五星: return new List<string>(号码资源.五星_集合);
                // An undefined level gives an empty list.
                default: return new List<string>();
            }
        }
        #endregion

        #region 选号
        /// <summary>
        /// 根据玩法,返回选号列表
        /// </summary>
        public static string 直选复式_通用(int 号码星级, string 内容文本, bool 删除豹子 = true)
        {
            // A single digit run means one set of digits to reuse at every position, so it goes to
            // 胆转. Otherwise each run is one position; with no digits at all, 原生 returns empty
            // because it needs at least two runs.
            if (Regex.Matches(内容文本, @"\d+").Count == 1) return 号码生成.直选复式_胆转(号码星级, 内容文本, 删除豹子);
            return 号码生成.直选复式_原生(内容文本, 删除豹子);
        }
        /// <summary>
        /// 根据玩法生成直选的选号列表<para/>
        /// 二星和五星之间支持多选
        /// 内容如:"123 152",五星时:"013 123 203 501 332"
        /// 关闭删除豹子的作用可能在某些情况下会相对便捷
        /// </summary>
        /// <param name="内容文本">单场号码选号文本,比如五星内容"417 59 782 4 120"</param>
        /// <param name="删除豹子">删除豹子,或者保留豹子号码</param>
        /// <returns>返回String类型的选号结果</returns>
        public static string 直选复式_原生(string 内容文本, bool 删除豹子 = true)
        {
            // Each maximal run of digits is one position, and the number of runs sets the length:
            // "12 3" gives two positions, "12" on its own gives one and is rejected.
            var 选号长度 = Regex.Matches(内容文本, @"\d+");
            if (选号长度.Count < 2 || 选号长度.Count > 5) return string.Empty;
            var 选号位置 = new string[选号长度.Count];
            for (int i = 0; i < 选号长度.Count; i++)
            {
                // Repeats inside a position are removed with 格式号码.去重号码 before filtering.
                选号位置[i] = 格式号码.去重号码(选号长度[i].Value);
            }
            return 号码生成.直选复式(删除豹子, 选号位置).转为文本(" ");
        }
        /// <summary>
        /// 根据玩法生成直选的选号列表<para/>
        /// 每个位置使用同一组胆码,内容如:"565"
        /// 关闭删除豹子的作用可能在某些情况下会相对便捷
        /// </summary>
        /// <param name="号码星级">二星,三星,四星,五星</param>
        /// <param name="内容文本">单场号码选号文本,比如内容"565"</param>
        /// <param name="删除豹子">删除豹子,或者保留豹子号码</param>
        /// <returns>返回String类型的选号结果</returns>
        public static string 直选复式_胆转(int 号码星级, string 内容文本, bool 删除豹子 = true)
        {
            // Only the first digit run is used; any later runs in the text are ignored.
            var 胆码 = Regex.Match(内容文本, @"\d+");
            if (!胆码.Success) return string.Empty;
            内容文本 = 格式号码.去重号码(胆码.Value);
            // 号码星级 sets how many positions repeat the digits. Values other than 2 to 5 give an
            // array length that 直选复式 rejects with an empty list, and a negative value makes the
            // array allocation throw.
            var 选号位置 = new string[号码星级];
            for (int i = 0; i < 号码星级; i++)
            {
                选号位置[i] = 内容文本;
            }
            return 号码生成.直选复式(删除豹子, 选号位置).转为文本(" ");
        }
        /// <summary>
        /// 根据玩法生成直选的选号列表<para/>
        /// 传入选中位置(二星至五星)的选号字符串
        /// 关闭删除豹子的作用可能在某些情况下会相对便捷
        /// </summary>
        /// <param name="删除豹子">删除豹子,或者保留豹子号码</param>
        /// <param name="选中号码">可变字符,根据号码星级传入相应的选号格式</param>
        /// <returns>返回List类型的选号结果</returns>
        public static List<string> 直选复式(bool 删除豹子, params string[] 选中号码)
        {
            var 临时号码 = new List<string>();
            // The number of position strings picks which full set is filtered; for each candidate,
            // the digit at every index must occur in that position's string.
            switch (选中号码.Length)
            {
                case 2:
                    // Example: {"12","3"} keeps "13" and "23", because the first digit must be 1
                    // or 2 and the second must be 3.
                    临时号码 = 二星_集合.Where(号码 => 选中号码[0].Contains(号码.Substring(0, 1)) && 选中号码[1].Contains(号码.Substring(1, 1))).ToList();
                    break;
                case 3:
                    临时号码 = 三星_集合.Where(号码 => 选中号码[0].Contains(号码.Substring(0, 1)) && 选中号码[1].Contains(号码.Substring(1, 1)) && 选中号码[2].Contains(号码.Substring(2, 1))).ToList();
                    break;
                case 4:
                    临时号码 = 四星_集合.Where(号码 => 选中号码[0].Contains(号码.Substring(0, 1)) && 选中号码[1].Contains(号码.Substring(1, 1)) && 选中号码[2].Contains(号码.Substring(2, 1)) && 选中号码[3].Contains(号码.Substring(3, 1))).ToList();
                    break;
                case 5:
                    临时号码 = 五星_集合.Where(号码 => 选中号码[0].Contains(号码.Substring(0, 1)) && 选中号码[1].Contains(号码.Substring(1, 1)) && 选中号码[2].Contains(号码.Substring(2, 1)) && 选中号码[3].Contains(号码.Substring(3, 1)) && 选中号码[4].Contains(号码.Substring(4, 1))).ToList();
                    break;
                // Lengths outside 2 to 5 return the empty list straight away, skipping the
                // all-same step.
                default: return 临时号码;
            }
            // The return value of 删豹子 is not assigned, so any removal has to happen on the list
            // passed in.
            if (删除豹子) 格式号码.删豹子(临时号码);
            return 临时号码;
        }
        /// <summary>
        /// 根据玩法生成组选的选号列表<para/>
        /// 传入选中位置(二星至五星)的选号字符串
        /// 由于数量一致,组选号码不需要更多的类型
        /// </summary>
        /// <param name="号码星级">二星,三星,四星,五星</param>
        /// <param name="选中号码">根据号码星级传入单个数量的,多个选中位置传入相同的号码</param>
        /// <returns>返回List类型的选号结果</returns>
        public static List<string> 组选复式(号码星级 号码星级,string 选中号码)
        {
            // The full single-bet set is converted to group form before filtering, so candidates
            // are group numbers.
            var 解析格式 = 单式号码(号码星级);
            var 格式化 = 格式号码.转组选(解析格式);
            // Each digit only needs to be present in 选中号码; repeats are not counted, so with "12" a
            // candidate such as "112" passes.
            var 临时号码 = 格式化.Where(号码 => {
                for (int i = 0; i < 号码.Length; i++)
                {
                    if (!选中号码.Contains(号码.Substring(i, 1))) return false;
                }
                return true;
            }).ToList();
            // All-same numbers such as "111" pass the digit test, so they are removed through
            // 格式号码.删豹子 afterwards.
            格式号码.删豹子(临时号码);
            return 临时号码;
        }
        /// <summary>
        /// 根据玩法生成组选的选号列表<para/>
        /// 行一选中为重号,行二选中为单号,返回一个派生List
        /// </summary>
        /// <param name="号码星级">二星,三星,四星,五星</param>
        /// <param name="组选类型">指定组选的序列</param>
        /// <param name="行一">指定选中的组合,相同的部分用一行标识</param>
        /// <param name="行二">指定选中的组合,不同的号码用一行标识</param>
        /// <returns>返回List类型的选号结果</returns>
        public static List<string> 组选复式(号码星级 号码星级, int 组选类型, string 行一, string 行二 = "")
        {
            // 行一 and 行二 are read by the local functions at the end of this method, which capture
            // them.
            var 临时号码 = new List<string>();
            switch (号码星级)
            {
                case 号码星级.二星:
                    // For 二星 both digits are checked against 行一 only, and 行二 is not used.
                    临时号码 = 格式号码.转组选(二星_集合).Where(号码 => 行一.Contains(号码.Substring(0, 1)) && 行一.Contains(号码.Substring(1, 1))).ToList();
                    格式号码.删豹子(临时号码);
                    break;
                case 号码星级.三星:
                    // Type 3 filters 三星_组3 and type 6 filters 三星_组6, with every digit checked
                    // against 行一; other 三星 types leave the list empty.
                    if (组选类型 == 3 || 组选类型 == 6)
                    {
                        临时号码 = (组选类型 == 3 ? 三星_组3 : 三星_组6).Where(号码 => 行一.Contains(号码.Substring(0, 1)) && 行一.Contains(号码.Substring(1, 1)) && 行一.Contains(号码.Substring(2, 1))).ToList();
                    }
                    break;
                case 号码星级.四星:
                    if (组选类型 == 4)
                    {
                        临时号码 = 四星_组4.Where(号码 =>
                        {
                            // 组4: the digit 出现次数 reports three times must be in 行一, and the
                            // remaining digit must be in 行二.
                            return 组数包含_单号(号码, 3);
                        }).ToList();
                    }
                    else if (组选类型 == 6)
                    {
                        临时号码 = 四星_组6.Where(号码 => {
                            // 组6: the first two digit entries from 出现次数 must both be in 行一; 行二 is
                            // not used for this type.
                            var 注项 = 号码判断.出现次数(号码, false).ToList();
                            if (行一.Contains(注项[0].Key)) return 行一.Contains(注项[1].Key);
                            return false;
                        }).ToList();
                    }
                    else if (组选类型 == 12)
                    {
                        临时号码 = 四星_组12.Where(号码 =>
                        {
                            // 组12: the digit counted twice must be in 行一, and each remaining digit
                            // must be in 行二.
                            return 组数包含_单号(号码, 2);
                        }).ToList();
                    }
                    else if (组选类型 == 24)
                    {
                        // 组24: every digit must be in 行一.
                        临时号码 = 四星_组24.Where(号码 => 组数包含_行一(号码)).ToList();
                    }
                    break;
                case 号码星级.五星:
                    if (组选类型 == 5)
                    {
                        临时号码 = 五星_组5.Where(号码 =>
                        {
                            // 组5: the digit counted four times must be in 行一, and the other digit
                            // must be in 行二.
                            return 组数包含_单号(号码, 4);
                        }).ToList();
                    }
                    else if (组选类型 == 10)
                    {
                        临时号码 = 五星_组10.Where(号码 =>
                        {
                            // 组10: the digit counted three times must be in 行一, and the other
                            // digit, whatever its count, must be in 行二.
                            return 组数包含_单号(号码, 3);
                        }).ToList();
                    }
                    else if (组选类型 == 20)
                    {
                        临时号码 = 五星_组20.Where(号码 =>
                        {
                            // 组20: the digit counted three times must be in 行一, and each remaining
                            // digit must be in 行二.
                            return 组数包含_单号(号码, 3);
                        }).ToList();
                    }
                    else if (组选类型 == 30)
                    {
                        临时号码 = 五星_组30.Where(号码 =>
                        {
                            // 组30: every digit counted twice must be in 行一, and any digit counted
                            // once must be in 行二.
                            return 组数包含_单号(号码, 2);
                        }).ToList();
                    }
                    else if (组选类型 == 60)
                    {
                        临时号码 = 五星_组60.Where(号码 =>
                        {
                            // 组60: the digit counted twice must be in 行一, and the other digits
                            // must be in 行二.
                            return 组数包含_单号(号码, 2);
                        }).ToList();
                    }
                    else if (组选类型 == 120)
                    {
                        // 组120: all digits must be in 行一.
                        临时号码 = 五星_组120.Where(号码 => 组数包含_行一(号码)).ToList();
                    }
                    break;
            }
            // The final result always passes through 格式号码.转组选; when no case matched, an empty list
            // is converted.
            return 格式号码.转组选(临时号码);
            // 重号须在行一,其余号码须在行二
            bool 组数包含_单号(string 开奖号码,int 重号次数)
            {
                // Each digit entry from 出现次数 is tested: an entry whose count equals 重号次数 must be
                // in 行一, and every other entry must be in 行二. For example, if "33344" reports 3
                // with count 3 and 4 with count 2, then 重号次数 3 needs 3 in 行一 and 4 in 行二. One miss
                // rejects the number.
                var 注项 = 号码判断.出现次数(开奖号码, false).ToList();
                for (int j = 0; j < 注项.Count; j++)
                {
                    if (注项[j].Value == 重号次数)
                    {
                        if (!行一.Contains(注项[j].Key)) return false;
                    }
                    else
                    {
                        if (!行二.Contains(注项[j].Key)) return false;
                    }
                }
                return true;
            }
            // 全部号码须在行一
            bool 组数包含_行一(string 开奖号码)
            {
                // Every digit of the number must be in 行一.
                return 格式号码.转数组(开奖号码).All(号码 => 行一.Contains(号码));
            }
        }
        #endregion

        #region 定位号码
        /// <summary>
        /// 定位号码,获取某一星级的定位号码方法(一星至四星)
        /// </summary>
        public static Func<string, string> 定位号码(号码星级 号码星级, int 开奖位置)
        {
            // The int is cast to the position enum of the chosen level. 五星 or an undefined level
            // returns an identity delegate that hands back the whole number.
            switch (号码星级)
            {
                case 号码星级.一星: return 定位号码((一星位置)开奖位置);
                case 号码星级.二星: return 定位号码((二星位置)开奖位置);
                case 号码星级.三星: return 定位号码((三星位置)开奖位置);
                case 号码星级.四星: return 定位号码((四星位置)开奖位置);
                default: return 五星号码 => 五星号码;
            }
        }
        /// <summary>
        /// 定位号码,获取一星的定位号码方法
        /// </summary>
        public static Func<string, string> 定位号码(一星位置 开奖位置)
        {
            switch (开奖位置)
            {
                // Each delegate cuts the chosen digit out of a five-digit draw, for example 百位 on
                // "12345" gives "3".
                case 一星位置.万位: return 五星号码 => 五星号码.Substring(0, 1);
                case 一星位置.千位: return 五星号码 => 五星号码.Substring(1, 1);
                case 一星位置.百位: return 五星号码 => 五星号码.Substring(2, 1);
                case 一星位置.十位: return 五星号码 => 五星号码.Substring(3, 1);
                case 一星位置.个位: return 五星号码 => 五星号码.Substring(4, 1);
                // An undefined position returns null instead of a delegate, so callers must check
                // the result before invoking it.
                default: return null;
            }
        }
        /// <summary>
        /// 定位号码,获取二星的定位号码方法
        /// </summary>
        public static Func<string, string> 定位号码(二星位置 开奖位置)
        {
            switch (开奖位置)
            {
                // Digits are concatenated in position order; for example, 万个 on "12345" gives
                // "15".
                case 二星位置.万千: return 五星号码 => 五星号码.Substring(0, 1) + 五星号码.Substring(1, 1);
                case 二星位置.万百: return 五星号码 => 五星号码.Substring(0, 1) + 五星号码.Substring(2, 1);
                case 二星位置.万十: return 五星号码 => 五星号码.Substring(0, 1) + 五星号码.Substring(3, 1);
                case 二星位置.万个: return 五星号码 => 五星号码.Substring(0, 1) + 五星号码.Substring(4, 1);
                case 二星位置.千百: return 五星号码 => 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1);
                case 二星位置.千十: return 五星号码 => 五星号码.Substring(1, 1) + 五星号码.Substring(3, 1);
                case 二星位置.千个: return 五星号码 => 五星号码.Substring(1, 1) + 五星号码.Substring(4, 1);
                case 二星位置.百十: return 五星号码 => 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1);
                case 二星位置.百个: return 五星号码 => 五星号码.Substring(2, 1) + 五星号码.Substring(4, 1);
                case 二星位置.十个: return 五星号码 => 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1);
                default: return null;
            }
        }
        /// <summary>
        /// 定位号码,获取三星的定位号码方法
        /// </summary>
        public static Func<string, string> 定位号码(三星位置 开奖位置)
        {
            switch (开奖位置)
            {
                // Three positions are joined in order; for example, 万十个 on "12345" gives "145".
                case 三星位置.万千百: return 五星号码 => 五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1);
                case 三星位置.万千十: return 五星号码 => 五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(3, 1);
                case 三星位置.万千个: return 五星号码 => 五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(4, 1);
                case 三星位置.万百十: return 五星号码 => 五星号码.Substring(0, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1);
                case 三星位置.万百个: return 五星号码 => 五星号码.Substring(0, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(4, 1);
                case 三星位置.万十个: return 五星号码 => 五星号码.Substring(0, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1);
                case 三星位置.千百十: return 五星号码 => 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1);
                case 三星位置.千百个: return 五星号码 => 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(4, 1);
                case 三星位置.千十个: return 五星号码 => 五星号码.Substring(1, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1);
                case 三星位置.百十个: return 五星号码 => 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1);
                default: return null;
            }
        }
        /// <summary>
        /// 定位号码,获取四星的定位号码方法
        /// </summary>
        public static Func<string, string> 定位号码(四星位置 开奖位置)
        {
            switch (开奖位置)
            {
                // Each case drops one position; for example, 万千十个 on "12345" gives "1245".
                case 四星位置.万千百十: return 五星号码 => 五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1);
                case 四星位置.万千百个: return 五星号码 => 五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(4, 1);
                case 四星位置.万千十个: return 五星号码 => 五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1);
                case 四星位置.万百十个: return 五星号码 => 五星号码.Substring(0, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1);
                case 四星位置.千百十个: return 五星号码 => 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1);
                default: return null;
            }
        }
        /// <summary>
        /// 定位号码,指定号码星级和位置
        /// </summary>
        public static string 定位号码(string 五星号码, 号码星级 号码星级, int 开奖位置)
        {
            // The same mapping as the delegate version, applied directly; 五星 or an undefined level
            // returns the input unchanged.
            switch (号码星级)
            {
                case 号码星级.一星: return 定位号码(五星号码, (一星位置)开奖位置);
                case 号码星级.二星: return 定位号码(五星号码, (二星位置)开奖位置);
                case 号码星级.三星: return 定位号码(五星号码, (三星位置)开奖位置);
                case 号码星级.四星: return 定位号码(五星号码, (四星位置)开奖位置);
                default: return 五星号码;
            }
        }
        /// <summary>
        /// 定位号码,获取一星的定位号码
        /// </summary>
        public static string 定位号码(string 五星号码, 一星位置 开奖位置)
        {
            switch (开奖位置)
            {
                case 一星位置.万位: return 五星号码.Substring(0, 1);
                case 一星位置.千位: return 五星号码.Substring(1, 1);
                case 一星位置.百位: return 五星号码.Substring(2, 1);
                case 一星位置.十位: return 五星号码.Substring(3, 1);
                case 一星位置.个位: return 五星号码.Substring(4, 1);
                // An undefined position gives an empty string here, unlike the delegate overloads,
                // which return null.
                default: return string.Empty;
            }
        }
        /// <summary>
        /// 定位号码,获取二星的定位号码
        /// </summary>
        public static string 定位号码(string 五星号码, 二星位置 开奖位置)
        {
            switch (开奖位置)
            {
                case 二星位置.万千: return 五星号码.Substring(0, 1) + 五星号码.Substring(1, 1);
                case 二星位置.万百: return 五星号码.Substring(0, 1) + 五星号码.Substring(2, 1);
                case 二星位置.万十: return 五星号码.Substring(0, 1) + 五星号码.Substring(3, 1);
                case 二星位置.万个: return 五星号码.Substring(0, 1) + 五星号码.Substring(4, 1);
                case 二星位置.千百: return 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1);
                case 二星位置.千十: return 五星号码.Substring(1, 1) + 五星号码.Substring(3, 1);
                case 二星位置.千个: return 五星号码.Substring(1, 1) + 五星号码.Substring(4, 1);
                case 二星位置.百十: return 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1);
                case 二星位置.百个: return 五星号码.Substring(2, 1) + 五星号码.Substring(4, 1);
                case 二星位置.十个: return 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1);
                default: return string.Empty;
            }
        }
        /// <summary>
        /// 定位号码,获取三星的定位号码
        /// </summary>
        public static string 定位号码(string 五星号码, 三星位置 开奖位置)
        {
            switch (开奖位置)
            {
                case 三星位置.万千百: return 五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1);
                case 三星位置.万千十: return 五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(3, 1);
                case 三星位置.万千个: return 五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(4, 1);
                case 三星位置.万百十: return 五星号码.Substring(0, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1);
                case 三星位置.万百个: return 五星号码.Substring(0, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(4, 1);
                case 三星位置.万十个: return 五星号码.Substring(0, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1);
                case 三星位置.千百十: return 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1);
                case 三星位置.千百个: return 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(4, 1);
                case 三星位置.千十个: return 五星号码.Substring(1, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1);
                case 三星位置.百十个: return 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1);
                default: return string.Empty;
            }
        }
        /// <summary>
        /// 定位号码,获取四星的定位号码
        /// </summary>
        public static string 定位号码(string 五星号码, 四星位置 开奖位置)
        {
            switch (开奖位置)
            {
                case 四星位置.万千百十: return 五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1);
                case 四星位置.万千百个: return 五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(4, 1);
                case 四星位置.万千十个: return 五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1);
                case 四星位置.万百十个: return 五星号码.Substring(0, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1);
                case 四星位置.千百十个: return 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1);
                default: return string.Empty;
            }
        }
        #endregion

        #region 任选玩法
        /// <summary>
        /// 任选玩法,提取号码
        /// </summary>
        public static List<string> 任选号码(string 五星号码, 选中位置 选中位置)
        {
            // Dispatches on the play level and hands each extractor its own mask. 五星 gives a
            // one-item list holding the whole number, and an undefined level gives null.
            switch (选中位置.玩法星级)
            {
                case 号码星级.一星: return 任一号码(五星号码, 选中位置.一星选中);
                case 号码星级.二星: return 任二号码(五星号码, 选中位置.二星选中);
                case 号码星级.三星: return 任三号码(五星号码, 选中位置.三星选中);
                case 号码星级.四星: return 任四号码(五星号码, 选中位置.四星选中);
                case 号码星级.五星: return new List<string> { 五星号码 };
                default: return null;
            }
        }
        /// <summary>
        /// 任选玩法,提取号码任一
        /// </summary>
        public static List<string> 任一号码(string 五星号码)
        {
            // All five single digits in 万-to-个 order, so "12345" gives 1, 2, 3, 4, 5.
            return new List<string>
            {
                五星号码.Substring(0, 1),
                五星号码.Substring(1, 1),
                五星号码.Substring(2, 1),
                五星号码.Substring(3, 1),
                五星号码.Substring(4, 1)
            };
        }
        /// <summary>
        /// 任选玩法,提取号码任一
        /// </summary>
        public static List<string> 任一号码(string 五星号码, 一星选中 选中位置)
        {
            // Only flagged positions are added, in fixed order; with no flags set the list is
            // empty.
            var 任选任一 = new List<string>(5);
            if (选中位置.万位) 任选任一.Add(五星号码.Substring(0, 1));
            if (选中位置.千位) 任选任一.Add(五星号码.Substring(1, 1));
            if (选中位置.百位) 任选任一.Add(五星号码.Substring(2, 1));
            if (选中位置.十位) 任选任一.Add(五星号码.Substring(3, 1));
            if (选中位置.个位) 任选任一.Add(五星号码.Substring(4, 1));
            return 任选任一;
        }
        /// <summary>
        /// 任选玩法,提取号码任二
        /// </summary>
        public static List<string> 任二号码(string 五星号码)
        {
            // All ten position pairs in a fixed order: "12345" gives "12", "13", "14", "15", "23",
            // "24", "25", "34", "35", "45".
            return new List<string>
            {
                五星号码.Substring(0, 1) + 五星号码.Substring(1, 1),
                五星号码.Substring(0, 1) + 五星号码.Substring(2, 1),
                五星号码.Substring(0, 1) + 五星号码.Substring(3, 1),
                五星号码.Substring(0, 1) + 五星号码.Substring(4, 1),
                五星号码.Substring(1, 1) + 五星号码.Substring(2, 1),
                五星号码.Substring(1, 1) + 五星号码.Substring(3, 1),
                五星号码.Substring(1, 1) + 五星号码.Substring(4, 1),
                五星号码.Substring(2, 1) + 五星号码.Substring(3, 1),
                五星号码.Substring(2, 1) + 五星号码.Substring(4, 1),
                五星号码.Substring(3, 1) + 五星号码.Substring(4, 1)
            };
        }
        /// <summary>
        /// 任选玩法,提取号码任二
        /// </summary>
        public static List<string> 任二号码(string 五星号码, 二星选中 选中位置)
        {
            // Capacity 10 matches the ten possible pairs; only flagged pairs are added, in the
            // same order as the unmasked overload.
            var 任选任二 = new List<string>(10);
            if (选中位置.万千) 任选任二.Add(五星号码.Substring(0, 1) + 五星号码.Substring(1, 1));
            if (选中位置.万百) 任选任二.Add(五星号码.Substring(0, 1) + 五星号码.Substring(2, 1));
            if (选中位置.万十) 任选任二.Add(五星号码.Substring(0, 1) + 五星号码.Substring(3, 1));
            if (选中位置.万个) 任选任二.Add(五星号码.Substring(0, 1) + 五星号码.Substring(4, 1));
            if (选中位置.千百) 任选任二.Add(五星号码.Substring(1, 1) + 五星号码.Substring(2, 1));
            if (选中位置.千十) 任选任二.Add(五星号码.Substring(1, 1) + 五星号码.Substring(3, 1));
            if (选中位置.千个) 任选任二.Add(五星号码.Substring(1, 1) + 五星号码.Substring(4, 1));
            if (选中位置.百十) 任选任二.Add(五星号码.Substring(2, 1) + 五星号码.Substring(3, 1));
            if (选中位置.百个) 任选任二.Add(五星号码.Substring(2, 1) + 五星号码.Substring(4, 1));
            if (选中位置.十个) 任选任二.Add(五星号码.Substring(3, 1) + 五星号码.Substring(4, 1));
            return 任选任二;
        }
        /// <summary>
        /// 任选玩法,提取号码任三
        /// </summary>
        public static List<string> 任三号码(string 五星号码)
        {
            // All ten three-position subsets in order, from "123" to "345" for "12345".
            return new List<string>
            {
                五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1),
                五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(3, 1),
                五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(4, 1),
                五星号码.Substring(0, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1),
                五星号码.Substring(0, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(4, 1),
                五星号码.Substring(0, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1),
                五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1),
                五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(4, 1),
                五星号码.Substring(1, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1),
                五星号码.Substring(2, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1),
            };
        }
        /// <summary>
        /// 任选玩法,提取号码任三
        /// </summary>
        public static List<string> 任三号码(string 五星号码, 三星选中 选中位置)
        {
            // Only flagged triples are added, in the same fixed order as the unmasked overload.
            var 任选任三 = new List<string>(10);
            if (选中位置.万千百) 任选任三.Add(五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1));
            if (选中位置.万千十) 任选任三.Add(五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(3, 1));
            if (选中位置.万千个) 任选任三.Add(五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(4, 1));
            if (选中位置.万百十) 任选任三.Add(五星号码.Substring(0, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1));
            if (选中位置.万百个) 任选任三.Add(五星号码.Substring(0, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(4, 1));
            if (选中位置.万十个) 任选任三.Add(五星号码.Substring(0, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1));
            if (选中位置.千百十) 任选任三.Add(五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1));
            if (选中位置.千百个) 任选任三.Add(五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(4, 1));
            if (选中位置.千十个) 任选任三.Add(五星号码.Substring(1, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1));
            if (选中位置.百十个) 任选任三.Add(五星号码.Substring(2, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1));
            return 任选任三;
        }
        /// <summary>
        /// 任选玩法,提取号码任四
        /// </summary>
        public static List<string> 任四号码(string 五星号码)
        {
            // Five subsets, each dropping one position: "12345" gives "1234", "1235", "1245",
            // "1345", "2345".
            return new List<string>
            {
                五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1),
                五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(4, 1),
                五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1),
                五星号码.Substring(0, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1),
                五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1),
            };
        }
        /// <summary>
        /// 任选玩法,提取号码任四
        /// </summary>
        public static List<string> 任四号码(string 五星号码, 四星选中 选中位置)
        {
            // Only flagged four-position subsets are added, in the same order as the unmasked
            // overload.
            var 任选任五 = new List<string>(5);
            if (选中位置.万千百十) 任选任五.Add(五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1));
            if (选中位置.万千百个) 任选任五.Add(五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(4, 1));
            if (选中位置.万千十个) 任选任五.Add(五星号码.Substring(0, 1) + 五星号码.Substring(1, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1));
            if (选中位置.万百十个) 任选任五.Add(五星号码.Substring(0, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1));
            if (选中位置.千百十个) 任选任五.Add(五星号码.Substring(1, 1) + 五星号码.Substring(2, 1) + 五星号码.Substring(3, 1) + 五星号码.Substring(4, 1));
            return 任选任五;
        }
        #endregion

        #region 胆,组转单
        /// <summary>
        /// 返回大底号码中符合[胆码]中数量字符的内容
        /// </summary>
        /// <param name="胆码计重">是否把胆码字符中的重复数量计入?</param>
        /// <param name="胆码号码">提供一组单场号码</param>
        /// <param name="出现次数">提供词数量范围,如"012",即从大底号码找到出现0或1或2次的号码</param>
        public static List<string> 胆转单式(号码星级 号码星级, bool 胆码计重, string 胆码号码, string 出现次数)
        {
            // The enum is cast to int so that the int overload, and through it 号码资源.单式号码, picks
            // the pool.
            return 号码生成.胆转单式((int)号码星级, 胆码计重, 胆码号码, 出现次数);
        }
        /// <summary>
        /// 返回大底号码中符合[胆码]中数量字符的内容
        /// </summary>
        /// <param name="号码星级">指定生成注数</param>
        /// <param name="胆码计重">是否把胆码字符中的重复数量计入?</param>
        /// <param name="胆码号码">提供一组单场号码</param>
        /// <param name="出现次数">提供词数量范围,如"012",即从大底号码找到出现0或1或2次的号码</param>
        public static List<string> 胆转单式(int 号码星级, bool 胆码计重, string 胆码号码, string 出现次数)
        {
            var 大底号码 = 号码资源.单式号码(号码星级);
            return 胆转单式(大底号码, 胆码计重, 胆码号码, 出现次数);
        }
        /// <summary>
        /// 返回大底号码中符合[胆码]中数量字符的内容
        /// </summary>
        /// <param name="大底号码">提供一组指定号码</param>
        /// <param name="胆码计重">是否把胆码字符中的重复数量计入?</param>
        /// <param name="胆码号码">提供一组单场号码</param>
        /// <param name="出现次数">提供词数量范围,如"012",即从大底号码找到出现0或1或2次的号码</param>
        public static List<string> 胆转单式(IReadOnlyList<string> 大底号码, bool 胆码计重, string 胆码号码, string 出现次数)
        {
            var 生成结果 = new List<string>(大底号码.Count);
            // Two counting modes. When counting repeats, each 胆码 character adds the count 出现次数
            // reports for it. Otherwise each 胆码 character adds at most 1 if it is present in the
            // number.
            if (胆码计重)
            {
                foreach (var 结果号码 in 大底号码)
                {
                    var 临时数量 = 0; // 记录每一个胆码的出现次数
                    for (int m = 0; m < 胆码号码.Length; m++)
                    {
                        // Example: 胆码 "12" against "11234" adds 2 for "1" and 1 for "2", so the
                        // total is 3. A 胆码 with a repeated character, such as "11", adds the same
                        // count twice.
                        临时数量 += 号码判断.出现次数(胆码号码.Substring(m, 1), 结果号码);
                    }
                    // The total is turned into text and searched for as a substring of 出现次数, so
                    // "012" accepts totals of 0, 1 or 2. A two-digit total such as 10 only matches
                    // if "10" appears in the text.
                    if (出现次数.Contains(临时数量.ToString()))
                        生成结果.Add(结果号码);
                }
            }
            else
            {
                foreach (var 结果号码 in 大底号码)
                {
                    var 临时数量 = 0; // 记录每一个胆码的出现次数
                    for (int m = 0; m < 胆码号码.Length; m++)
                    {
                        // Same example in this mode: "1" and "2" are both present in "11234", so
                        // the total is 1+1=2.
                        临时数量 += 号码判断.出现次数(胆码号码.Substring(m, 1), 结果号码) > 0 ? 1 : 0;
                    }
                    if (出现次数.Contains(临时数量.ToString()))
                        生成结果.Add(结果号码);
                }
            }
            return 生成结果;
        }
        /// <summary>
        /// 返回单式中符合[组选号码]的内容
        /// </summary>
        public static List<string> 组转单式(号码星级 号码星级, IReadOnlyList<string> 组选号码)
        {
            // An empty group list returns early, so the full single-bet set is never scanned.
            if (组选号码.Count == 0) return new List<string>();
            var 单式号码 = new List<string>(号码判断.注数(号码星级));
            foreach (var item in 号码资源.单式号码(号码星级))
            {
                // A single is kept when its sorted form from 格式号码.排序号码 is among the group numbers,
                // so the group entries must use that same sorted form. Each check is a linear
                // search of 组选号码.
                if (组选号码.Contains(格式号码.排序号码(item)))
                    单式号码.Add(item);
            }
            return 单式号码;
        }
        #endregion

        #region 组合,合数
        /// <summary>
        /// 返回唯一组合结果<para/>
        /// 例如:存在00002,提供的情况就是0000 0002,0001 0002
        /// 号码个数,从1开始(0返回一个空值)
        /// </summary>
        public static List<string> 唯一组合(string 开奖号码, int 号码个数)
        {
            // The draw is split into single characters, so repeated digits stay as separate
            // elements for 扩展函数.唯一组合.
            var 临时号码 = new List<string>(开奖号码.Length);
            for (int i = 0; i < 开奖号码.Length; i++)
            {
                临时号码.Add(开奖号码.Substring(i, 1));
            }
            var 唯一组合 = 扩展函数.唯一组合(临时号码, 号码个数);
            var 转为数量 = new List<string>(唯一组合.Count());
            foreach (var item in 唯一组合)
            {
                // Each combination is joined back with an empty separator into one string, such as
                // "02".
                转为数量.Add(item.转为文本(""));
            }
            return 转为数量;
        }
        /// <summary>
        /// 二码之和
        /// </summary>
        public static List<int> 二码之和(string 开奖号码)
        {
            // Pairs come from 唯一组合 with size 2, so a repeated pair of digits is only counted as
            // many times as that method returns it.
            var 唯一组合 = 号码生成.唯一组合(开奖号码, 2);
            var 集合运算 = new List<int>(唯一组合.Count);
            foreach (var 开奖结果 in 唯一组合)
            {
                // Adds the two digits of each pair, so a pair "35" gives 8; a non-digit character
                // makes int.Parse throw.
                集合运算.Add(int.Parse(开奖结果.Substring(0, 1)) + int.Parse(开奖结果.Substring(1, 1)));
            }
            return 集合运算;
        }
        /// <summary>
        /// 二码之差
        /// </summary>
        public static List<int> 二码之差(string 开奖号码)
        {
            var 唯一组合 = 号码生成.唯一组合(开奖号码, 2);
            var 集合运算 = new List<int>(唯一组合.Count);
            foreach (var 开奖结果 in 唯一组合)
            {
                // The absolute difference makes the order within a pair irrelevant: "35" and "53"
                // both give 2.
                集合运算.Add(Math.Abs(int.Parse(开奖结果.Substring(0, 1)) - int.Parse(开奖结果.Substring(1, 1))));
            }
            return 集合运算;
        }
        #endregion
    }
}
