/*
 * Builds every digit string of one to five places, sorts those strings into groups by how their
 * digits repeat, and offers helpers that pull digit runs out of free text and reshape them.
 * 号码资源.初始化值 must run first. 生成单式 fills the 2–5 place lists and count dictionaries, and 生成组选 and
 * 生成斗牛 then walk those lists to put each string into a bucket. Each generator returns early when
 * its targets are already set, so repeated initialisation reuses the stored lists. 格式号码 extracts
 * regex matches and returns them as strings, lists or dictionaries, and its complement helpers
 * draw on the full lists from 号码生成.
 */
using Belvato.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace Belvato.Core
{
    /// <summary>
    /// Combination helpers over sequences and digit strings, plus a count of ordered selections.
    /// </summary>
    public static class 扩展函数
    {
        /// <summary>
        /// Picks 个数 elements without repetition and keeps source order. Each element is paired with
        /// every combination drawn from the elements after it, so {1,2,3} with 2 gives
        /// {1,2},{1,3},{2,3}. A count of zero yields one empty sequence, and asking for more than
        /// the source holds yields nothing. The source is enumerated again at every level.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> 唯一组合<T>(this IEnumerable<T> 集合, int 个数)
        {
            return 个数 == 0 ? new[] { Array.Empty<T>() } :
              集合.SelectMany((T 元素, int 计数) =>
                 唯一组合(集合.Skip(计数 + 1), 个数 - 1).Select(c => new[] { 元素 }.Concat(c)));
        }
        /// <summary>
        /// Yields every string of 'length' items in which each position may take any value of
        /// input, in input order. For example, input {0,1} with length 2 gives "00","01","10","11".
        /// A length of zero or below yields a single empty string, which also ends the recursion.
        /// </summary>
        public static IEnumerable<string> 重复组合(IEnumerable<int> input, int length)
        {
            if (length <= 0) yield return "";
            else
                foreach (var i in input)
                    foreach (var e in 重复组合(input, length - 1)) yield return i.ToString() + e;
        }
        /// <summary>
        /// Builds ordered selections without reuse by recursing, for each position, on a copy of
        /// the list with that index removed. For example, {"1","2","3"} with 2 gives
        /// "12","13","21","23","31","32". Removal is by position, not by value, so repeated entries
        /// in the list give repeated results. A 个数 of zero or below yields one empty string.
        /// </summary>
        public static IEnumerable<string> 排队组合(this List<string> 集合, int 个数)
        {
            if (个数 <= 0) yield return "";
            else
            {
                int i = 0;
                foreach (string 号码 in 集合)
                {
                    var newInput = new List<string>(集合);
                    // i tracks the current element's index, so the copy drops exactly this
                    // occurrence.
                    newInput.RemoveAt(i++);
                    foreach (var c in 排队组合(newInput, 个数 - 1)) yield return 号码.ToString() + c;
                }
            }
        }
        /// <summary>
        /// Returns the falling product 数量×(数量−1)×… over 个数 factors, which equals how many strings
        /// 排队组合 yields for a list of 数量 distinct entries. For example, 5 with 2 gives 5×4=20, and a
        /// 个数 of zero gives 1.
        /// </summary>
        public static int 排队数量(this int 数量, int 个数)
        {
            int 计算 = 1;
            for (int j = 0; j < 个数; j++)
            {
                计算 *= 数量;
                数量 -= 1;
            }
            return 计算;
        }
    }

    /// <summary>
    /// Holds the repetition profile of one digit string, filled in by 生成组选. 一次 and 二次 count the
    /// distinct digits seen once and twice, while 三次, 四次 and 五次 are set to 1 when some digit
    /// appears that many times.
    /// </summary>
    public class 出现次数
    {
        public int 一次 { set; get; }
        public int 二次 { set; get; }
        public int 三次 { set; get; }
        public int 四次 { set; get; }
        public int 五次 { set; get; }
    }
    /// <summary>
    /// Holds the full 1–5 place digit lists, the per-string count dictionaries and the grouped
    /// sublists, all static. Apart from the one-place members and the fixed tables, every member
    /// stays null until 初始化值 runs.
    /// </summary>
    public static class 号码资源
    {
        #region 字段存储
        /// <summary>
        /// The one-place counters are fixed here, while the 2–5 place counters are created by 生成单式.
        /// </summary>
        static Dictionary<string, int> _一星_字典 { get; set; } = new Dictionary<string, int>
        { ["0"] = 0, ["1"] = 0, ["2"] = 0, ["3"] = 0, ["4"] = 0, ["5"] = 0, ["6"] = 0, ["7"] = 0, ["8"] = 0, ["9"] = 0 };

        static Dictionary<string, int> _二星_字典 { set; get; }
        static Dictionary<string, int> _三星_字典 { set; get; }
        static Dictionary<string, int> _四星_字典 { set; get; }
        static Dictionary<string, int> _五星_字典 { set; get; }
        /// <summary>
        /// The public dictionary getters return a fresh copy each time, so callers can change
        /// counts without touching the stored ones. Reading a 2–5 place copy before 生成单式 has run
        /// throws, because the Dictionary copy constructor rejects null.
        /// </summary>
        public static Dictionary<string, int> 一星_字典 { get => new Dictionary<string, int>(_一星_字典); }
        public static Dictionary<string, int> 二星_字典 { get => new Dictionary<string, int>(_二星_字典); private set => _二星_字典 = value; }
        public static Dictionary<string, int> 三星_字典 { get => new Dictionary<string, int>(_三星_字典); private set => _三星_字典 = value; }
        public static Dictionary<string, int> 四星_字典 { get => new Dictionary<string, int>(_四星_字典); private set => _四星_字典 = value; }
        public static Dictionary<string, int> 五星_字典 { get => new Dictionary<string, int>(_五星_字典); private set => _五星_字典 = value; }

        /// <summary>
        /// These are fixed one-digit splits, each in ascending order: 5–9 against 0–4, odd against
        /// even, 质号 and 合号 as written, and digits by remainder 0, 1 and 2 after division by 3.
        /// </summary>
        public static IReadOnlyList<string> 一星_大号 { get; } = new List<string> { "5", "6", "7", "8", "9" };
        public static IReadOnlyList<string> 一星_小号 { get; } = new List<string> { "0", "1", "2", "3", "4" };
        public static IReadOnlyList<string> 一星_奇号 { get; } = new List<string> { "1", "3", "5", "7", "9" };
        public static IReadOnlyList<string> 一星_偶号 { get; } = new List<string> { "0", "2", "4", "6", "8" };
        public static IReadOnlyList<string> 一星_质号 { get; } = new List<string> { "1", "2", "3", "5", "7" };
        public static IReadOnlyList<string> 一星_合号 { get; } = new List<string> { "0", "4", "6", "8", "9" };
        public static IReadOnlyList<string> 一星_零路 { get; } = new List<string> { "0", "3", "6", "9" };
        public static IReadOnlyList<string> 一星_一路 { get; } = new List<string> { "1", "4", "7" };
        public static IReadOnlyList<string> 一星_二路 { get; } = new List<string> { "2", "5", "8" };

        /// <summary>
        /// Holds the 45 two-digit strings whose first digit is greater than the second. 虎的号码 holds
        /// the 45 with the first digit smaller, and 二星_豹子 holds the 10 equal pairs, so the three
        /// together cover all 100 two-place strings.
        /// </summary>
        public static IReadOnlyList<string> 龙的号码 { get; } = new List<string> { "10", "20", "21", "30", "31", "32", "40", "41", "42", "43", "50", "51", "52", "53", "54", "60", "61", "62", "63", "64", "65", "70", "71", "72", "73", "74", "75", "76", "80", "81", "82", "83", "84", "85", "86", "87", "90", "91", "92", "93", "94", "95", "96", "97", "98" };

        public static IReadOnlyList<string> 虎的号码 { get; } = new List<string> { "01", "02", "03", "04", "05", "06", "07", "08", "09", "12", "13", "14", "15", "16", "17", "18", "19", "23", "24", "25", "26", "27", "28", "29", "34", "35", "36", "37", "38", "39", "45", "46", "47", "48", "49", "56", "57", "58", "59", "67", "68", "69", "78", "79", "89" };
        public static IReadOnlyList<string> 一星_集合 { get; } = new List<string> { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
        /// <summary>
        /// Set by 生成单式 as ascending, zero-padded lists of every string of that length, with 100,
        /// 1000, 10000 and 100000 entries.
        /// </summary>
        public static IReadOnlyList<string> 二星_集合 { get; private set; }
        public static IReadOnlyList<string> 三星_集合 { get; private set; }
        public static IReadOnlyList<string> 四星_集合 { get; private set; }
        public static IReadOnlyList<string> 五星_集合 { get; private set; }
        public static IReadOnlyList<string> 二星_豹子 { get; } = new List<string> { "00", "11", "22", "33", "44", "55", "66", "77", "88", "99" };
        /// <summary>
        /// Set by 生成组选 from 三星_集合, 四星_集合 and 五星_集合. Within each place count the sublists are
        /// disjoint and together hold every string.
        /// </summary>
        public static IReadOnlyList<string> 三星_豹子 { get; private set; }
        public static IReadOnlyList<string> 三星_组3 { get; private set; }
        public static IReadOnlyList<string> 三星_组6 { get; private set; }
        public static IReadOnlyList<string> 四星_豹子 { get; private set; }
        public static IReadOnlyList<string> 四星_组4 { get; private set; }
        public static IReadOnlyList<string> 四星_组6 { get; private set; }
        public static IReadOnlyList<string> 四星_组12 { get; private set; }
        public static IReadOnlyList<string> 四星_组24 { get; private set; }
        public static IReadOnlyList<string> 五星_豹子 { get; private set; }
        public static IReadOnlyList<string> 五星_组5 { get; private set; }
        public static IReadOnlyList<string> 五星_组10 { get; private set; }
        public static IReadOnlyList<string> 五星_组20 { get; private set; }
        public static IReadOnlyList<string> 五星_组30 { get; private set; }
        public static IReadOnlyList<string> 五星_组60 { get; private set; }
        public static IReadOnlyList<string> 五星_组120 { get; private set; }
        /// <summary>
        /// Holds eleven buckets built by 生成斗牛, where bucket k holds the five-place strings for
        /// which 号码判断.斗牛 returns k−1.
        /// </summary>
        public static IReadOnlyList<IReadOnlyList<string>> 五星_斗牛 { get; private set; }
        #endregion

        #region 方法及成员

        /// <summary>
        /// The order of calls matters: 生成单式 must come before 生成组选 and 生成斗牛, which iterate the lists
        /// it creates and would throw on null ones.
        /// </summary>
        public static void 初始化值()
        {
            读取配置();
            生成单式();
            生成组选();
            生成斗牛();
            保存配置();
        }

        static bool NoNull(params object[] 对象) => 对象.All(成员 => 成员 != null);
        static bool AnyNull(params object[] 对象) => 对象.Any(成员 => 成员 == null);
        /// <summary>
        /// Creates the 2–5 place string lists and zero-valued dictionaries, leaving any pair that
        /// already exists untouched.
        /// </summary>
        static void 生成单式()
        {
            (List<string> 集合, Dictionary<string, int> 字典) 生成数据(int 星级, List<string> 集合, Dictionary<string, int> 字典)
            {
                // Both the list and the dictionary must exist to be reused; if either is missing,
                // both are rebuilt together so they stay aligned.
                if (NoNull(集合, 字典))
                {
                    return (集合, 字典);
                }
                string 号码;
                // For 星级 3, 总数 is 1000 and 前部 is 100, so 0–99 are padded to "000"–"099" and
                // 100–999 already have three digits.
                int 总数 = (int)Math.Pow(10, 星级);
                int 前部 = (int)Math.Pow(10, 星级 - 1);
                集合 = new List<string>(总数);
                字典 = new Dictionary<string, int>(总数);
                // Values below 前部 have fewer digits than 星级 and need leading zeros, so "7" becomes
                // "007" for three places.
                for (int j = 0; j < 前部; j++)
                {
                    号码 = j.ToString().PadLeft(星级, '0');
                    集合.Add(号码);
                    字典[号码] = 0;
                }
                for (int i = 前部; i < 总数; i++)
                {
                    号码 = i.ToString();
                    集合.Add(i.ToString());
                    字典[号码] = 0;
                }
                return (集合, 字典);
            }
            (二星_集合, _二星_字典) = 生成数据(2, (List<string>)二星_集合, _二星_字典);
            (三星_集合, _三星_字典) = 生成数据(3, (List<string>)三星_集合, _三星_字典);
            (四星_集合, _四星_字典) = 生成数据(4, (List<string>)四星_集合, _四星_字典);
            (五星_集合, _五星_字典) = 生成数据(5, (List<string>)五星_集合, _五星_字典);
        }
        /// <summary>
        /// Sorts every 3-, 4- and 5-place string into sublists by the shape of its repeated digits,
        /// using 出现次数 as the signature. A place count is redone only when any of its sublists is
        /// null, and all of its sublists are then replaced together.
        /// </summary>
        static void 生成组选()
        {
            // Tallies each character, then turns the tallies into counts. For "11223" the tallies
            // are 1→2, 2→2 and 3→1, giving 一次=1 and 二次=2.
            出现次数 号码出现次数(string 号码文本)
            {
                Dictionary<char, int> 出现字典 = new Dictionary<char, int>(号码文本.Length);
                出现次数 结果 = new 出现次数();
                for (int i = 0; i < 号码文本.Length; i++)
                {
                    if (出现字典.ContainsKey(号码文本[i]))
                    {
                        出现字典[号码文本[i]] += 1;
                    }
                    else
                    {
                        出现字典[号码文本[i]] = 1;
                    }
                }
                foreach (var 值 in 出现字典)
                {
                    switch (值.Value)
                    {
                        case 1: 结果.一次++; break;
                        case 2: 结果.二次++; break;
                        // Within at most five digits, only one digit can repeat three or more
                        // times, so a flag is enough.
                        case 3: 结果.三次 = 1; break;
                        case 4: 结果.四次 = 1; break;
                        case 5: 结果.五次 = 1; break;
                    }
                }
                return 结果;
            }
            出现次数 出现次数;

            if (AnyNull(三星_豹子, 三星_组3, 三星_组6))
            {
                List<string> 豹子 = new List<string>(10);
                List<string> 组3 = new List<string>(270);
                // The capacities 10 + 270 + 720 add up to 1000 and match the exact size of each
                // group.
                List<string> 组6 = new List<string>(720);
                foreach (var 号码 in 三星_集合)
                {
                    出现次数 = 号码出现次数(号码);
                    // Three distinct digits go to 组6 ("123") and a single pair goes to 组3 ("112").
                    // The only remaining shape, all three digits equal, goes to 豹子.
                    if (出现次数.一次 == 3)
                    {
                        组6.Add(号码);
                    }
                    else if (出现次数.二次 == 1)
                    {
                        组3.Add(号码);
                    }
                    else
                    {
                        豹子.Add(号码);
                    }
                }
                三星_豹子 = 豹子;
                三星_组3 = 组3;
                三星_组6 = 组6;
            }
            if (AnyNull(四星_豹子, 四星_组4, 四星_组6, 四星_组12, 四星_组24))
            {
                List<string> 豹子 = new List<string>(10);
                List<string> 组4 = new List<string>(360);
                List<string> 组6 = new List<string>(270);
                List<string> 组12 = new List<string>(4320);
                // The capacities 10 + 360 + 270 + 4320 + 5040 add up to 10000 and match the exact
                // size of each group.
                List<string> 组24 = new List<string>(5040);
                foreach (var 号码 in 四星_集合)
                {
                    出现次数 = 号码出现次数(号码);
                    // Shapes in test order: four distinct digits go to 组24, one pair with two
                    // singles to 组12, two pairs to 组6, and a triple with a single to 组4. Otherwise
                    // all four digits are equal and the string goes to 豹子.
                    if (出现次数.一次 == 4)
                    {
                        组24.Add(号码);
                    }
                    else if (出现次数.一次 == 2 && 出现次数.二次 == 1)
                    {
                        组12.Add(号码);
                    }
                    else if (出现次数.二次 == 2)
                    {
                        组6.Add(号码);
                    }
                    else if (出现次数.一次 == 1 && 出现次数.三次 == 1)
                    {
                        组4.Add(号码);
                    }
                    else
                    {
                        豹子.Add(号码);
                    }
                }
                四星_豹子 = 豹子;
                四星_组4 = 组4;
                四星_组6 = 组6;
                四星_组12 = 组12;
                四星_组24 = 组24;
            }
            if (AnyNull(五星_豹子, 五星_组5, 五星_组10, 五星_组20, 五星_组30, 五星_组60, 五星_组120))
            {
                List<string> 豹子 = new List<string>(10);
                List<string> 组5 = new List<string>(450);
                List<string> 组10 = new List<string>(900);
                List<string> 组20 = new List<string>(7200);
                List<string> 组30 = new List<string>(10800);
                List<string> 组60 = new List<string>(50400);
                // The capacities 10 + 450 + 900 + 7200 + 10800 + 50400 + 30240 add up to 100000.
                List<string> 组120 = new List<string>(30240);
                foreach (var 号码 in 五星_集合)
                {
                    出现次数 = 号码出现次数(号码);
                    // Five distinct digits go to 组120, a pair with three singles to 组60, and two
                    // pairs with a single to 组30 ("12213"). A triple with two singles goes to 组20,
                    // a triple with a pair to 组10, and four of one digit with a single to 组5.
                    // Otherwise all five digits are equal and the string goes to 豹子.
                    if (出现次数.一次 == 5)
                    {
                        组120.Add(号码);
                    }
                    else if (出现次数.一次 == 3 && 出现次数.二次 == 1)
                    {
                        组60.Add(号码);
                    }
                    else if (出现次数.二次 == 2)
                    {
                        组30.Add(号码);
                    }
                    else if (出现次数.一次 == 2 && 出现次数.三次 == 1)
                    {
                        组20.Add(号码);
                    }
                    else if (出现次数.二次 == 1 && 出现次数.三次 == 1)
                    {
                        组10.Add(号码);
                    }
                    else if (出现次数.四次 == 1)
                    {
                        组5.Add(号码);
                    }
                    else
                    {
                        豹子.Add(号码);
                    }
                }
                五星_豹子 = 豹子;
                五星_组5 = 组5;
                五星_组10 = 组10;
                五星_组20 = 组20;
                五星_组30 = 组30;
                五星_组60 = 组60;
                五星_组120 = 组120;
            }
        }

        /// <summary>
        /// Splits the five-place strings into 11 buckets by the result of 号码判断.斗牛, and skips the
        /// work once the buckets exist.
        /// </summary>
        static void 生成斗牛()
        {
            if (NoNull(五星_斗牛))
            {
                return;
            }
            List<List<string>> 数据 = new List<List<string>>(11);
            for (int i = 0; i < 11; i++)
            {
                数据.Add(new List<string>(五星_集合.Count));
            }
            foreach (var 号码 in 五星_集合)
            {
                // The result is shifted up by one to form the index, so it must lie between −1 and
                // 9; any other value throws when 数据 is indexed.
                数据[号码判断.斗牛(号码) + 1].Add(号码);
            }
            五星_斗牛 = 数据;
        }
        /// <summary>
        /// Casts the length straight to 号码星级, so only a value that matches one of the enum members
        /// handled below returns a full list.
        /// </summary>
        public static IReadOnlyList<string> 单式号码(int 号码长度)
        {
            return 单式号码((号码星级)号码长度);
        }
        /// <summary>
        /// Returns the stored list itself for the five handled members. Any other value, such as
        /// 未知, gets a new empty list.
        /// </summary>
        public static IReadOnlyList<string> 单式号码(号码星级 号码星级)
        {
            switch (号码星级)
            {
                case 号码星级.一星: return 一星_集合;
                case 号码星级.二星: return 二星_集合;
                case 号码星级.三星: return 三星_集合;
                case 号码星级.四星: return 四星_集合;
                case 号码星级.五星: return 五星_集合;
                default: return new List<string>();
            }
        }

        static void 读取配置()
        {
        }
        static void 保存配置()
        {
        }

        #endregion

    }

    /// <summary>
    /// Finds runs of digits in text with regular expressions and returns them as strings, lists or
    /// dictionaries, or transforms single digit strings by sorting, reversing or mapping each
    /// digit.
    /// </summary>
    public static class 格式号码
    {
        /// <summary>
        /// The doubled braces in the format string emit literal braces, so 3 gives the pattern
        /// \d{3}.
        /// </summary>
        public static string 号码正则(int 号码星级)
        {
            return string.Format(@"\d{{{0}}}", 号码星级);
        }
        /// <summary>
        /// Sizes the pattern from the first run of up to five digits. For example, "123 45" gives
        /// \d{3}, "1234567" gives \d{5}, and text with no digits gives \d{0}.
        /// </summary>
        public static string 号码正则(string 输入号码)
        {
            return string.Format(@"\d{{{0}}}", Regex.Match(输入号码, @"\d{1,5}").Length);
        }
        /// <summary>
        /// Returns the length of the first run of up to five digits, or 0 for blank text or text
        /// without digits.
        /// </summary>
        public static int 号码长度(string 输入号码)
        {
            if (string.IsNullOrWhiteSpace(输入号码))
            {
                return 0;
            }
            return Regex.Match(输入号码, @"\d{1,5}").Length;
        }
        /// <summary>
        /// Casts that same length to 号码星级, and maps blank input to 未知.
        /// </summary>
        public static 号码星级 号码星级(string 输入号码)
        {
            if (string.IsNullOrWhiteSpace(输入号码))
            {
                return Belvato.Core.号码星级.未知;
            }
            return (Belvato.Core.号码星级)Regex.Match(输入号码, @"\d{1,5}").Length;
        }
        /// <summary>
        /// Counts matches only, and the default pattern cuts a long run into pieces, so "123456"
        /// counts as two matches ("12345" and "6").
        /// </summary>
        public static int 号码注数(string 输入号码, string 匹配正则 = @"\d{1,5}")
        {
            return Regex.Matches(输入号码, 匹配正则).Count;
        }
        /// <summary>
        /// A zero length returns an empty result at once. Otherwise the pattern matches exactly
        /// 号码长度 digits with no boundaries, so "1234" with length 2 yields "12" and "34".
        /// </summary>
        public static int 格式化(string 原来号码, out string 新的号码, int 号码长度, bool 去重处理 = false)
        {
            if (号码长度 == 0)
            {
                新的号码 = string.Empty;
                return 0;
            }
            return 格式化(原来号码, out 新的号码, 去重处理, @"\d{" + 号码长度.ToString() + "}");
        }
        /// <summary>
        /// Collects every match in order and can drop later duplicates while keeping first
        /// occurrences. It then passes the list to 转为文本 with a space, and returns the number of
        /// entries left after deduplication.
        /// </summary>
        public static int 格式化(string 原来号码, out string 新的号码, bool 去重处理 = false, string 匹配正则 = @"\d{1,5}")
        {
            MatchCollection 匹配号码 = Regex.Matches(原来号码, 匹配正则);
            if (匹配号码.Count == 0)
            {
                新的号码 = string.Empty;
                return 0;
            }
            List<string> 处理号码 = new List<string>(匹配号码.Count);
            foreach (Match 号码 in 匹配号码)
            {
                处理号码.Add(号码.Value);
            }
            if (去重处理)
            {
                处理号码 = 处理号码.Distinct().ToList();
            }
            新的号码 = 处理号码.转为文本(" ");
            return 处理号码.Count;
        }
        /// <summary>
        /// Works like the string overload with an exact-length pattern, but returns the list
        /// itself.
        /// </summary>
        public static int 格式化(string 原来号码, out List<string> 新的号码, int 号码长度, bool 去重处理 = false)
        {
            if (号码长度 == 0)
            {
                新的号码 = new List<string>();
                return 0;
            }
            return 格式化(原来号码, out 新的号码, 去重处理, @"\d{" + 号码长度.ToString() + "}");
        }
        public static int 格式化(string 原来号码, out List<string> 新的号码, bool 去重处理 = false, string 匹配正则 = @"\d{1,5}")
        {
            MatchCollection 匹配号码 = Regex.Matches(原来号码, 匹配正则);
            if (匹配号码.Count == 0)
            {
                新的号码 = new List<string>();
                return 0;
            }
            新的号码 = new List<string>(匹配号码.Count);
            foreach (Match 号码 in 匹配号码)
            {
                新的号码.Add(号码.Value);
            }
            if (去重处理)
            {
                新的号码 = 新的号码.Distinct().ToList();
            }
            return 新的号码.Count;
        }
        /// <summary>
        /// The keys are the matched strings, so repeats collapse without a flag, and the return
        /// value is the number of distinct matches.
        /// </summary>
        public static int 格式化(string 原来号码, out Dictionary<string, bool> 新的号码, string 匹配正则 = @"\d{1,5}")
        {
            MatchCollection 匹配号码 = Regex.Matches(原来号码, 匹配正则);
            if (匹配号码.Count == 0)
            {
                新的号码 = new Dictionary<string, bool>();
                return 0;
            }
            新的号码 = new Dictionary<string, bool>(匹配号码.Count);
            foreach (Match 号码 in 匹配号码)
            {
                新的号码[号码.Value] = true;
            }
            return 新的号码.Count;
        }
        /// <summary>
        /// Splits the text into one-character strings, so "305" becomes "3","0","5".
        /// </summary>
        public static List<string> 转数组(string 开奖号码)
        {
            List<string> 处理号码 = new List<string>(开奖号码.Length);
            for (int i = 0; i < 开奖号码.Length; i++)
            {
                处理号码.Add(开奖号码.Substring(i, 1));
            }
            return 处理号码;
        }
        /// <summary>
        /// Sorts each match's digits, so "321" and "123" both become "123", then removes duplicates
        /// and sorts the list. For example, "321 123 112" gives "112" and "123" and returns 2.
        /// </summary>
        public static int 转组选(string 原来号码, out string 新的号码, string 匹配正则 = @"\d{1,5}")
        {
            MatchCollection 匹配号码 = Regex.Matches(原来号码, 匹配正则);
            if (匹配号码.Count == 0)
            {
                新的号码 = "";
                return 0;
            }
            List<string> 处理号码 = new List<string>(匹配号码.Count);
            foreach (Match 号码 in 匹配号码)
            {
                处理号码.Add(排序号码(号码.Value));
            }
            处理号码 = 处理号码.Distinct().ToList();
            处理号码.Sort();
            新的号码 = 处理号码.转为文本(" ");
            return 处理号码.Count;
        }
        public static List<string> 转组选(string 原来号码, string 匹配正则 = @"\d{1,5}")
        {
            MatchCollection 匹配号码 = Regex.Matches(原来号码, 匹配正则);
            if (匹配号码.Count == 0)
            {
                return new List<string>();
            }
            List<string> 处理号码 = new List<string>(匹配号码.Count);
            foreach (Match 号码 in 匹配号码)
            {
                处理号码.Add(排序号码(号码.Value));
            }
            处理号码 = 处理号码.Distinct().ToList();
            处理号码.Sort();
            return 处理号码;
        }
        /// <summary>
        /// No pattern is applied here, so each entry is sorted as a whole.
        /// </summary>
        public static List<string> 转组选(IReadOnlyList<string> 原来号码)
        {
            List<string> 处理号码 = new List<string>(原来号码.Count);
            foreach (var 号码 in 原来号码)
            {
                处理号码.Add(排序号码(号码));
            }
            处理号码 = 处理号码.Distinct().ToList();
            处理号码.Sort();
            return 处理号码;
        }
        /// <summary>
        /// Removes, in place, every entry made of one digit repeated to the length of the first
        /// entry, for each digit 0–9; entries of other lengths are never matched. Returns how many
        /// entries remain.
        /// </summary>
        public static int 删豹子(List<string> 原来号码)
        {
            if (原来号码.Count == 0)
            {
                return 0;
            }
            int 长度 = 原来号码[0].Length;
            for (int i = 0; i < 10; i++)
            {
                string 豹子 = i.ToString();
                // i is a single digit, so padding with its own character gives the repeated form;
                // for example, 7 with length 3 becomes "777".
                豹子 = 豹子.PadLeft(长度, 豹子[0]);
                原来号码.RemoveAll(号码 => 号码 == 豹子);
            }
            return 原来号码.Count;
        }
        /// <summary>
        /// Maps each digit d to d+5 when it is below 5 and to d−5 from 5 upward, which is (d+5) mod
        /// 10, and keeps spaces. For example, "0 58" becomes "5 03". Any other character makes
        /// int.Parse throw.
        /// </summary>
        public static string 转对码(string 原来号码)
        {
            StringBuilder 处理号码 = new StringBuilder(原来号码.Length);
            for (int i = 0; i < 原来号码.Length; i++)
            {
                if (原来号码[i] == ' ')
                {
                    处理号码.Append(" ");
                    continue;
                }
                处理号码.Append((int.Parse(原来号码[i].ToString()) + (原来号码[i] < '5' ? 5 : -5)).ToString());
            }
            return 处理号码.ToString();
        }
        /// <summary>
        /// Applies the same per-digit mapping to each list entry but has no space case, so entries
        /// must be all digits.
        /// </summary>
        public static List<string> 转对码(List<string> 原来号码)
        {
            List<string> 处理号码 = new List<string>(原来号码.Count);
            foreach (var 号码 in 原来号码)
            {
                string 处理 = string.Empty;
                for (int j = 0; j < 号码.Length; j++)
                {
                    处理 += (int.Parse(号码[j].ToString()) + (号码[j] < '5' ? 5 : -5)).ToString();
                }
                处理号码.Add(处理);
            }
            return 处理号码;
        }
        /// <summary>
        /// Sorts characters by char value, so "312" becomes "123".
        /// </summary>
        public static string 排序号码(string 原来号码)
        {
            List<char> 临时 = 原来号码.ToList();
            临时.Sort();
            return 临时.转为文本(string.Empty);
        }
        /// <summary>
        /// Keeps the first occurrence of each character in order, so "1213" becomes "123".
        /// </summary>
        public static string 去重号码(string 原来号码)
        {
            List<char> 临时 = 原来号码.ToList();
            临时 = 临时.Distinct().ToList();
            return 临时.转为文本(string.Empty);
        }
        public static string 反转号码(string 原来号码)
        {
            List<char> 临时 = 原来号码.ToList();
            临时.Reverse();
            return 临时.转为文本(string.Empty);
        }
        /// <summary>
        /// Uses the length of the first digit run to fetch that length's full list from 号码生成.单式号码
        /// and collects the distinct input matches. It then passes both to EX_Collections.差集 and
        /// gives that result to 转为文本 with a space.
        /// </summary>
        public static string 取反号码(string 原来号码)
        {
            if (原来号码.Trim() == string.Empty)
            {
                return string.Empty;
            }
            List<string> 正确号 = 号码生成.单式号码(号码长度(原来号码));
            List<string> 不符合;
            格式化(原来号码, out 不符合, true, @"\d{1,5}");
            return Belvato.Core.EX_Collections.差集(正确号, 不符合).转为文本(" ");
        }
        /// <summary>
        /// Works the same way for a list, taking the length from the first entry, and returns a new
        /// empty list when the input is empty.
        /// </summary>
        public static List<string> 取反号码(IReadOnlyList<string> 原来号码)
        {
            if (原来号码.Count == 0)
            {
                return new List<string>();
            }
            return Belvato.Core.EX_Collections.差集(号码生成.单式号码(原来号码[0].Length), 原来号码);
        }
    }
}
