/*
 * Derives properties of lottery draw strings made of decimal digit characters: sums, spans, how
 * often each digit appears, and counts or patterns of big/small, odd/even, prime/composite and
 * remainder-class digits. It also covers repeated-digit checks, comparisons within a two-digit
 * pair, and a five-digit "bull" score. Most methods walk the string one character at a time,
 * either parsing single-character substrings or comparing characters directly. 合值, 跨值 and 斗牛 take
 * digit groups from 唯一组合, and the repeat checks read counts from 出现次数. Prime, composite and
 * remainder classes come from lists in 号码资源.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Threading.Tasks;
using System.Threading;


namespace Belvato.Core
{
  /// <summary>
  /// 开奖号码的各类判断
  /// </summary>
  public static class 号码判断
  {
    #region 注数
    /// <summary>
    /// 返回对应位数的注数
    /// </summary>
    /// <param name="号码星级"></param>
    /// <returns></returns>
    public static int 注数(号码星级 号码星级)
    {
      // The enum's integer value is used as the digit count, so a value of 3 gives 10^3 = 1000
      // possible numbers. Math.Pow returns a double that is cast back to int.
      return (int)Math.Pow(10, (int)号码星级);
    }
    /// <summary>
    /// 返回对应位数的注数
    /// </summary>
    /// <param name="号码星级"></param>
    /// <returns></returns>
    public static int 注数(int 号码星级)
    {
      // Integer form of the overload above; for example, 2 gives 100.
      return (int)Math.Pow(10, 号码星级);
    }
    #endregion

    #region 遗漏
    public static int 遗漏(IReadOnlyList<string> 历史开奖, in string 推荐号码)
    {
      // Wraps the single number in a list so both overloads share one counting loop.
      return 遗漏(历史开奖, new List<string> { 推荐号码 });
    }
    public static int 遗漏(IReadOnlyList<string> 历史开奖, IReadOnlyList<string> 推荐号码)
    {
      // Counts entries from the start of 历史开奖 up to the first one found in 推荐号码. For example,
      // ["123","456","789"] with {"456"} gives 1. If nothing matches, the result equals the
      // history length, and an empty history gives 0.
      var I = 0;
      foreach (var 一注开奖 in 历史开奖)
      {
        // Matching is exact string equality, so "012" and "12" are different numbers.
        if (推荐号码.Contains(一注开奖)) { break; }
        I++;
      }
      return I;
    }
    #endregion

    #region 五行属性
    public static 五行属性 五行(string 一星号码)
    {
      // Digits five apart (0/5, 1/6, 2/7, 3/8, 4/9) share an element. Any other input, such as
      // "10" or "", falls to 假.
      switch (一星号码)
      {
        case "0": return 五行属性.土;
        case "5": return 五行属性.土;
        case "1": return 五行属性.水;
        case "6": return 五行属性.水;
        case "2": return 五行属性.火;
        case "7": return 五行属性.火;
        case "3": return 五行属性.木;
        case "8": return 五行属性.木;
        case "4": return 五行属性.金;
        case "9": return 五行属性.金;

        default: return 五行属性.假;
      }
    }
    #endregion

    #region 开奖
    /// <summary>
    /// 开奖和值
    /// </summary>
    public static int 和值(string 开奖号码)
    {
      // Each character is parsed on its own, so "345" sums to 12 and an empty string gives 0. A
      // non-digit character makes int.Parse throw.
      var 和值 = 0;
      for (int I = 0; I < 开奖号码.Length; I++)
      {
        和值 += int.Parse(开奖号码.Substring(I, 1));
      }
      return 和值;
    }
    /// <summary>
    /// 开奖和尾
    /// </summary>
    public static int 和尾(string 开奖号码)
    {
      // Keeps the last digit of the sum; for example, "789" gives 24, which gives 4.
      return 和值(开奖号码) % 10;
    }
    /// <summary>
    /// 跨度
    /// </summary>
    public static int 跨度(string 开奖号码)
    {
      var 跨度 = 开奖号码.ToList();
      跨度.Sort();
      // '0' to '9' have consecutive character codes, so the char difference equals the digit
      // difference; "392" sorts to "239" and gives 7. Abs is needed because the first sorted char
      // minus the last is never positive. An empty string throws on indexing.
      return Math.Abs(跨度[0] - 跨度[跨度.Count - 1]);
    }
    /// <summary>
    /// 对'开奖号码'，取'号码个数'位的唯一组合
    /// </summary>
    /// <param name="开奖号码">必须为纯数字</param>
    /// <param name="号码个数"></param>
    /// <returns></returns>
    public static List<string> 唯一组合(string 开奖号码, int 号码个数)
    {
      // Splits the number into one-character strings for the array extension 唯一组合. Each group it
      // returns is then joined back into a string with no separator.
      var 号码组 = new string[开奖号码.Length];
      for (int I = 0; I < 开奖号码.Length; I++)
      {
        号码组[I] = 开奖号码[I].ToString();
      }

      var 所有组合 = 号码组.唯一组合(号码个数);
      var 构成列表 = new List<string>(所有组合.Count());
      foreach (var 一组构成 in 所有组合)
      {
        构成列表.Add(EX_Collections.转为文本(一组构成, ""));
      }
      return 构成列表;
    }
    public static Dictionary<int, int> 合值(string 开奖号码, int 号码个数)
    {
      // Tail digits 0 to 9 are preset to zero, so the increment below always finds its key and the
      // result always has ten entries.
      var 排除号码计数器 = new Dictionary<int, int> { { 0, 0 }, { 1, 0 }, { 2, 0 }, { 3, 0 }, { 4, 0 }, { 5, 0 }, { 6, 0 }, { 7, 0 }, { 8, 0 }, { 9, 0 } };
      var 所有组合 = 唯一组合(开奖号码, 号码个数);
      int 号码和值;
      for (int I = 0; I < 所有组合.Count; I++)
      {
        号码和值 = 0;
        for (int K = 0; K < 所有组合[I].Length; K++)
        {
          号码和值 += int.Parse(所有组合[I][K].ToString());
        }
        // Counts the last digit of each group's digit sum. If the pairs taken from "123" are "12",
        // "13" and "23", then tails 3, 4 and 5 each get 1.
        排除号码计数器[号码和值 % 10]++;
      }
      return 排除号码计数器;
    }
    public static Dictionary<int, int> 跨值(string 开奖号码)
    {
      var 排除号码计数器 = new Dictionary<int, int> { { 0, 0 }, { 1, 0 }, { 2, 0 }, { 3, 0 }, { 4, 0 }, { 5, 0 }, { 6, 0 }, { 7, 0 }, { 8, 0 }, { 9, 0 } };
      var 所有组合 = 唯一组合(开奖号码, 2);
      for (int I = 0; I < 所有组合.Count; I++)
      {
        // Subtracting the two digit chars and taking Abs gives a difference from 0 to 9, which is
        // always a preset key; "37" counts under 4.
        排除号码计数器[Math.Abs(所有组合[I][0] - 所有组合[I][1])]++;
      }
      return 排除号码计数器;
    }
    /// <summary>
    /// 开奖号码中各个号码出现的次数
    /// </summary>
    /// <param name="开奖号码">必须为纯数字</param>
    public static Dictionary<string, int> 出现次数(string 开奖号码, bool 默认置零 = true)
    {
      // With zeroing on, all ten digit keys are always present, and a non-digit character throws
      // KeyNotFoundException. With it off, only the characters that occur become keys, and any
      // character is accepted.
      if (默认置零)
      {
        var 排除号码计数器 = new Dictionary<string, int> { { "0", 0 }, { "1", 0 }, { "2", 0 }, { "3", 0 }, { "4", 0 }, { "5", 0 }, { "6", 0 }, { "7", 0 }, { "8", 0 }, { "9", 0 } };
        for (int I = 0; I < 开奖号码.Length; I++)
        {
          排除号码计数器[开奖号码.Substring(I, 1)]++;
        }
        return 排除号码计数器;
      }
      else
      {
        string 号码;
        // The capacity of 5 is only a starting size; the dictionary grows if more distinct
        // characters appear.
        var 计数器 = new Dictionary<string, int>(5);//'' <= 一星，10以内'
        for (int I = 0; I < 开奖号码.Length; I++)
        {
          号码 = 开奖号码.Substring(I, 1);
          if (计数器.ContainsKey(号码)) { 计数器[号码]++; } else { 计数器.Add(号码, 1); }
        }
        return 计数器;
      }
    }
    /// <summary>
    /// 查找某个号码/号码组在开奖号码中出现的次数
    /// </summary>
    public static int 出现次数(string 查找号码, string 开奖号码)
    {
      // Removes every non-overlapping occurrence and divides the drop in length by the search
      // length. For example, "12" in "1212" gives (4 − 0) / 2 = 2, but "11" in "111" counts only
      // once. An empty 查找号码 makes Replace throw ArgumentException.
      return (开奖号码.Length - 开奖号码.Replace(查找号码, "").Length) / 查找号码.Length;
    }

    /// <summary>
    /// 计算被包含在开奖结果里的购买号码的个数。若全部开奖不命中某号码，将返回0
    /// </summary>
    /// <param name="开奖号码">任何一个开奖号码(2~3星为一个必须开出来的组合)</param>
    /// <param name="购买号码">每捆购买号码的集合</param>
    public static int 中奖次数(IReadOnlyList<string> 开奖号码, IReadOnlyList<string> 购买号码)
    {
      int 中奖次数 = 0;
      // Draws are checked in parallel. Interlocked makes the concurrent increments add up without
      // losing any, while 购买号码 is only read. A draw that appears twice is counted twice.
      Parallel.ForEach(开奖号码, 号码 =>
      {
        if (购买号码.Contains(号码)) { Interlocked.Increment(ref 中奖次数); }
      });
      return 中奖次数;
    }

    /// <summary>
    /// 计算被包含在开奖结果里的购买号码的个数。若全部开奖不命中某号码，将返回0
    /// </summary>
    /// <param name="开奖号码">任何一个开奖号码(2~3星为一个必须开出来的组合)</param>
    /// <param name="号码字典">每捆购买号码的集合</param>
    public static int 中奖次数(IReadOnlyList<string> 开奖号码, IReadOnlyDictionary<string, bool> 号码字典)
    {
      int 中奖次数 = 0;
      foreach (var 号码 in 开奖号码)
      {
        // The indexer throws KeyNotFoundException for a draw missing from the dictionary, so it
        // needs an entry for every possible draw. Only entries set to true are counted.
        if (号码字典[号码]) { 中奖次数++; }
      }
      return 中奖次数;
    }
    #endregion

    #region 号码判断
    public static bool 大号(string 一个号码)
    {
      // The whole string is parsed, so digits 5 to 9 are big and 0 to 4 are small by the next
      // method; a multi-digit string such as "12" also counts as big.
      return int.Parse(一个号码) > 4;
    }
    public static bool 小号(string 一个号码)
    {
      return int.Parse(一个号码) < 5;
    }
    public static bool 奇号(string 一个号码)
    {
      return int.Parse(一个号码) % 2 == 1;
    }
    public static bool 偶号(string 一个号码)
    {
      return int.Parse(一个号码) % 2 == 0;
    }
    public static bool 质号(string 一个号码)
    {
      // The result depends entirely on what the 号码资源 list holds; the four methods below work the
      // same way with their own lists.
      return 号码资源.一星_质号.Contains(一个号码);
    }
    public static bool 合号(string 一个号码)
    {
      return 号码资源.一星_合号.Contains(一个号码);
    }
    public static bool 零路(string 一个号码)
    {
      return 号码资源.一星_零路.Contains(一个号码);
    }
    public static bool 一路(string 一个号码)
    {
      return 号码资源.一星_一路.Contains(一个号码);
    }
    public static bool 二路(string 一个号码)
    {
      return 号码资源.一星_二路.Contains(一个号码);
    }
    #endregion

    #region 开奖属性
    /// <summary>
    /// 开奖号码与9最接近的号码
    /// </summary>
    public static int 最大号码(string 开奖号码)
    {
      var 数字列表 = 开奖号码.ToList();
      数字列表.Sort();
      // Subtracting 48, the code of '0', turns the largest digit character into its value; "392"
      // gives 9.
      return 数字列表[数字列表.Count - 1] - 48;
    }
    /// <summary>
    /// 开奖号码与0最接近的号码
    /// </summary>
    public static int 最小号码(string 开奖号码)
    {
      var 数字列表 = 开奖号码.ToList();
      数字列表.Sort();
      return 数字列表[0] - 48;
    }
    /// <summary>
    /// 大号出现的数量
    /// </summary>
    public static int 大号数量(string 开奖号码)
    {
      // Compares characters against '4' without parsing; this matches digit order because digit
      // codes are consecutive.
      return 开奖号码.ToList().FindAll(N => N > '4').Count;
    }
    /// <summary>
    /// 小号出现的数量
    /// </summary>
    public static int 小号数量(string 开奖号码)
    {
      return 开奖号码.ToList().FindAll(N => N < '5').Count;
    }
    /// <summary>
    /// 奇号出现的数量
    /// </summary>
    public static int 奇号数量(string 开奖号码)
    {
      // '0' has code 48, which is even, so the parity of the character code matches the parity of
      // the digit.
      return 开奖号码.ToList().FindAll(N => N % 2 == 1).Count;
    }
    /// <summary>
    /// 偶号出现的数量
    /// </summary>
    public static int 偶号数量(string 开奖号码)
    {
      return 开奖号码.ToList().FindAll(N => N % 2 == 0).Count;
    }
    /// <summary>
    /// 质号出现的数量
    /// </summary>
    public static int 质号数量(string 开奖号码)
    {
      int I, 质数 = 0;
      for (I = 0; I < 开奖号码.Length; I++)
      {
        // Adds 1 for each single-character substring found in the prime list; the four counters
        // below repeat this with their own lists.
        质数 += 号码资源.一星_质号.Contains(开奖号码.Substring(I, 1)) ? 1 : 0;
      }
      return 质数;
    }
    /// <summary>
    /// 合号出现的数量
    /// </summary>
    public static int 合号数量(string 开奖号码)
    {
      int I, 合数 = 0;
      for (I = 0; I < 开奖号码.Length; I++)
      {
        合数 += 号码资源.一星_合号.Contains(开奖号码.Substring(I, 1)) ? 1 : 0;
      }
      return 合数;
    }
    /// <summary>
    /// 零路出现的数量
    /// </summary>
    public static int 零路数量(string 开奖号码)
    {
      int I, 零路数 = 0;
      for (I = 0; I < 开奖号码.Length; I++)
      {
        零路数 += 号码资源.一星_零路.Contains(开奖号码.Substring(I, 1)) ? 1 : 0;
      }
      return 零路数;
    }
    /// <summary>
    /// 一路出现的数量
    /// </summary>
    public static int 一路数量(string 开奖号码)
    {
      int I, 一路数 = 0;
      for (I = 0; I < 开奖号码.Length; I++)
      {
        一路数 += 号码资源.一星_一路.Contains(开奖号码.Substring(I, 1)) ? 1 : 0;
      }
      return 一路数;
    }
    /// <summary>
    /// 二路出现的数量
    /// </summary>
    public static int 二路数量(string 开奖号码)
    {
      int I, 二路数 = 0;
      for (I = 0; I < 开奖号码.Length; I++)
      {
        二路数 += 号码资源.一星_二路.Contains(开奖号码.Substring(I, 1)) ? 1 : 0;
      }
      return 二路数;
    }
    public static string 大小比例(string 开奖号码)
    {
      // Big count, then small count; for example, "589" gives "3:0".
      return $"{大号数量(开奖号码)}:{小号数量(开奖号码)}";
    }
    public static string 奇偶比例(string 开奖号码)
    {
      return $"{奇号数量(开奖号码)}:{偶号数量(开奖号码)}";
    }
    public static string 质合比例(string 开奖号码)
    {
      return $"{质号数量(开奖号码)}:{合号数量(开奖号码)}";
    }
    public static string 路数比例(string 开奖号码)
    {
      // Counts in the order remainder 0 : remainder 1 : remainder 2.
      return $"{零路数量(开奖号码)}:{一路数量(开奖号码)}:{二路数量(开奖号码)}";
    }
    public static string 大小形态(string 开奖号码)
    {
      string 属性 = string.Empty;
      for (int I = 0; I < 开奖号码.Length; I++)
      {
        // Adds one label per digit, so "382" gives "小大小".
        属性 += 大号(开奖号码.Substring(I, 1)) ? "大" : "小";
      }
      return 属性;
    }
    public static string 奇偶形态(string 开奖号码)
    {
      string 属性 = string.Empty;
      for (int I = 0; I < 开奖号码.Length; I++)
      {
        属性 += 奇号(开奖号码.Substring(I, 1)) ? "奇" : "偶";
      }
      return 属性;
    }
    public static string 质合形态(string 开奖号码)
    {
      string 属性 = string.Empty;
      for (int I = 0; I < 开奖号码.Length; I++)
      {
        属性 += 质号(开奖号码.Substring(I, 1)) ? "质" : "合";
      }
      return 属性;
    }
    public static List<string> 大小形态(int 号码长度)
    {
      return 号码形态(号码长度, "大", "小");
    }
    public static List<string> 奇偶形态(int 号码长度)
    {
      return 号码形态(号码长度, "奇", "偶");
    }
    public static List<string> 质合形态(int 号码长度)
    {
      return 号码形态(号码长度, "质", "合");
    }
    public static List<string> 号码形态(int 号码长度, string 第一形态, string 第二形态)
    {
      List<string> 形态列表;
      // Templates use 1 and 2 as placeholders, with 2^n entries for length n. Any length other
      // than 1 to 4, including 0 or 6, gets the 32 five-digit templates.
      if (号码长度 == 1) { 形态列表 = new List<string> { "1", "2" }; }
      else if (号码长度 == 2) { 形态列表 = new List<string> { "11", "12", "22", "21" }; }
      else if (号码长度 == 3) { 形态列表 = new List<string> { "111", "112", "121", "122", "222", "221", "212", "211" }; }
      else if (号码长度 == 4) { 形态列表 = new List<string> { "1111", "1112", "1121", "1122", "1211", "1212", "1221", "1222", "2222", "2221", "2212", "2211", "2122", "2121", "2112", "2111" }; }
      else { 形态列表 = new List<string> { "11111", "11112", "11121", "11122", "11211", "11212", "11221", "11222", "12222", "12221", "12212", "12211", "12122", "12121", "12112", "12111", "21111", "21112", "21121", "21122", "21211", "21212", "21221", "21222", "22222", "22221", "22212", "22211", "22122", "22121", "22112", "22111" }; }
      for (int J = 0; J < 形态列表.Count; J++)
      {
        // Replaces the placeholders in place; for example, length 2 with 大/小 gives 大大, 大小, 小小, 小大.
        形态列表[J] = 形态列表[J].Replace("1", 第一形态).Replace("2", 第二形态);
      }
      return 形态列表;
    }
    public static string 路数形态(string 开奖号码)
    {
      string 路数 = string.Empty;
      string 一个号码;
      for (int K = 0; K < 开奖号码.Length; K++)
      {
        一个号码 = 开奖号码.Substring(K, 1);
        // Each digit takes the first list it matches, and a digit in neither 零路 nor 一路 gets "2"
        // without checking 二路.
        路数 += 零路(一个号码) ? "0" : 一路(一个号码) ? "1" : "2";
      }
      return 路数;
    }
    #endregion

    #region 二星
    public static bool 有对子号(string 开奖号码)
    {
      // Uses the zero-filled count, so a non-digit character throws here and in the checks below.
      foreach (int 次数 in 出现次数(开奖号码).Values)
      {
        if (次数 > 1) { return true; }
      }
      return false;
    }
    public static bool 无对子号(string 开奖号码)
    {
      foreach (int 次数 in 出现次数(开奖号码).Values)
      {
        if (次数 > 1) { return false; }
      }
      return true;
    }
    public static bool 二对子号(string 开奖号码)
    {
      int 对号数量 = 0;
      foreach (int 次数 in 出现次数(开奖号码).Values)
      {
        // True only when exactly two digits occur exactly twice, as in "11223". A digit that
        // occurs three times is not a pair here.
        if (次数 == 2) { 对号数量++; }
      }
      return 对号数量 == 2;
    }
    public static bool 三相同号(string 开奖号码, bool 需含对子 = false)
    {
      if (需含对子)
      {
        // With 需含对子, one digit must appear three times and another twice, as in "11122".
        bool 含3 = false, 含2 = false;
        foreach (int 次数 in 出现次数(开奖号码).Values)
        {
          if (次数 == 3) { 含3 = true; continue; }
          if (次数 == 2) { 含2 = true; continue; }
        }
        return 含3 & 含2;
      }
      else
      {
        foreach (int 次数 in 出现次数(开奖号码).Values)
        {
          // Looks for exactly three; "1111" returns false here.
          if (次数 == 3) { return true; }
        }
        return false;
      }
    }
    public static bool 四相同号(string 开奖号码)
    {
      foreach (int 次数 in 出现次数(开奖号码).Values)
      {
        if (次数 == 4) { return true; }
      }
      return false;
    }
    /// <summary>
    /// 不限位数
    /// </summary>
    public static bool 豹子(string 开奖号码)
    {
      // Compares neighbouring characters, so an empty or one-character string returns true.
      for (int I = 0; I < 开奖号码.Length - 1; I++)
      {
        if (开奖号码[I] != 开奖号码[I + 1]) { return false; }
      }
      return true;
    }
    public static bool 龙号(string 二星号码)
    {
      // Only the first two characters are compared, and the string needs at least two.
      return 二星号码[0] > 二星号码[1];
    }
    public static bool 虎号(string 二星号码)
    {
      return 二星号码[0] < 二星号码[1];
    }
    public static bool 和号(string 二星号码)
    {
      return 二星号码[0] == 二星号码[1];
    }
    public static int 龙虎代码(string 二星号码)
    {
      // 0 for 龙, 1 for 虎, 2 for equal digits.
      return 龙号(二星号码) ? 0 : 虎号(二星号码) ? 1 : 2;
    }
    public static string 龙虎形态(string 二星号码)
    {
      return 龙号(二星号码) ? "龙" : 虎号(二星号码) ? "虎" : "和";
    }
    #endregion

    #region 五星
    /// <summary>
    /// 计算五星的斗牛大小，没牛返回-1，牛*返回*
    /// </summary>
    public static int 斗牛(string 五星号码)
    {
      // Looks for any three digits whose sum is a multiple of 10. The score is the total of all
      // five digits mod 10, which equals the leftover two digits mod 10. For example, in "37019",
      // 3+7+0 = 10 and the total is 20, so the score is 0.
      var 取容量组合 = 唯一组合(五星号码, 3);
      int 数1, 数2, 数3;
      int 余数 = 0; //大小
      foreach (var 一注组合 in 取容量组合)
      {
        数1 = int.Parse(一注组合.Substring(0, 1));
        数2 = int.Parse(一注组合.Substring(1, 1));
        数3 = int.Parse(一注组合.Substring(2, 1));

        if ((数1 + 数2 + 数3) % 10 == 0)
        {
          // Reads exactly the first five characters; a shorter string throws
          // ArgumentOutOfRangeException.
          for (int I = 0; I < 5; I++) { 余数 += int.Parse(五星号码.Substring(I, 1)); }
          return 余数 % 10;
        }
      }
      // Reached when no three digits work; for example, "11111" gives −1.
      return -1;
    }
    public static string 斗牛形态(string 五星号码)
    {
      int 结果 = 斗牛(五星号码);
      string 形态 = "未知";
      switch (结果)
      {
        case -1: return "没牛";
        case 0: return "牛牛";
        case 1: return "牛1"; 
        case 2: return "牛2";
        case 3: return "牛3";
        case 4: return "牛4";
        case 5: return "牛5";
        case 6: return "牛6";
        case 7: return "牛7";
        case 8: return "牛8";
        case 9: return "牛9";

        // 斗牛 returns only −1 to 9, so "未知" is reached only if that range changes.
        default: return 形态;
      }
    }
    #endregion
  }
}
