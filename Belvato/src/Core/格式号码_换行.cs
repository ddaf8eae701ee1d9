using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Belvato.Core
{
	/// <summary>
	/// 以换行做为间隔的号码格式
	/// </summary>
	public static class 格式号码_换行
	{
		/// <summary>
		/// 输入号码的星级
		/// </summary>
		public static 号码星级 号码星级(string 输入号码)
		{
			// Blank or null input maps to the unknown level; otherwise the level is the count of
			// two-digit matches, cast straight to the enum, so "01 02 03" gives 3.
			if (string.IsNullOrWhiteSpace(输入号码)) return Belvato.Core.号码星级.未知;
			// Runs of digits are taken in pairs from the left, so "123" yields one match and a
			// lone trailing digit is dropped.
			return (号码星级)Regex.Matches(输入号码, @"\d{2}").Count;
		}

		/// <summary>
		/// 输入号码的注数
		/// </summary>
		public static int 号码注数(string 输入号码)
		{
			// Empty lines are removed by the split, so blank lines between entries are not
			// counted.
			return EX_string.换行分割(输入号码).Length;
		}

		/// <summary>
		/// 格式化 号码，只保留数字 每行2位数之间一个空格
		/// </summary>
		/// <param name="原来号码"></param>
		/// <param name="新的号码"></param>
		/// <param name="去重处理"></param>
		/// <returns></returns>
		public static int 格式化(string 原来号码, out string 新的号码, bool 去重处理 = false)
		{
			// "\r\n" and a bare "\n" (a line typed into the box under Mono) both separate lines.
			List<string> 原来号码集合 = new List<string>(EX_string.换行分割(原来号码));
			if (原来号码集合.Count == 0)
			{
				新的号码 = string.Empty;
				return 0;
			}
			for (int i = 0; i < 原来号码集合.Count; i++)
			{
				原来号码集合[i] = 格式号码(原来号码集合[i]);
			}
			if (去重处理)
			{
				// Deduplication runs after formatting, so "01,02" and "01 02" collapse into one
				// entry.
				原来号码集合 = 原来号码集合.Distinct().ToList();
			}
			新的号码 = 原来号码集合.转为文本("\r\n");
			return 原来号码集合.Count;
		}

		/// <summary>
		/// 格式化 号码，只保留数字 每行2位数之间一个空格
		/// </summary>
		/// <param name="原来号码"></param>
		/// <param name="新的号码"></param>
		/// <param name="去重处理"></param>
		/// <returns></returns>
		public static int 格式化(string 原来号码, out List<string> 新的号码, bool 去重处理 = false)
		{
			新的号码 = new List<string>(EX_string.换行分割(原来号码));
			return 格式化(ref 新的号码, 去重处理);
		}

		/// <summary>
		/// 格式化 号码，只保留数字 每行2位数之间一个空格
		/// </summary>
		/// <param name="原来号码"></param>
		/// <param name="去重处理"></param>
		/// <returns></returns>
		public static int 格式化(ref List<string> 原来号码, bool 去重处理 = false)
		{
			if (原来号码.Count == 0)
			{
				原来号码 = new List<string>();
				return 0;
			}
			for (int i = 0; i < 原来号码.Count; i++)
			{
				原来号码[i] = 格式号码(原来号码[i]);
			}
			if (去重处理)
			{
				原来号码 = 原来号码.Distinct().ToList();
			}
			return 原来号码.Count;
		}

		/// <summary>
		/// 格式化号码 保留数字 每2位一组
		/// </summary>
		public static int 格式化(string 原来号码, out Dictionary<string, bool> 新的号码)
		{
			string[] 原来号码集合 = EX_string.换行分割(原来号码);
			if (原来号码集合.Length == 0)
			{
				新的号码 = new Dictionary<string, bool>();
				return 0;
			}
			新的号码 = new Dictionary<string, bool>(原来号码集合.Length);
			for (int i = 0; i < 原来号码集合.Length; i++)
			{
				// Like the other overloads, lines are reformatted; duplicate
				// lines overwrite one key, so the count can be below the line count.
				新的号码[格式号码(原来号码集合[i])] = true;
			}
			return 新的号码.Count;
		}

		/// <summary>
		/// 格式一个号码
		/// </summary>
		/// <returns></returns>
		public static string 格式号码(string 原来号码)
		{
			// Keeps only digit pairs and joins them with single spaces, e.g. "1,2;03x04" becomes
			// "03 04" because "1" and "2" are not paired.
			MatchCollection 匹配结果 = Regex.Matches(原来号码, @"\d{2}");
			string 开奖号码 = string.Empty;
			foreach (Match 号码 in 匹配结果)
			{
				开奖号码 += 号码.Value + " ";
			}
			return 开奖号码.TrimEnd();
		}

		/// <summary>
		/// 查找多行的机选号码 的重号码
		/// </summary>
		public static int 转组选(IReadOnlyList<string> 原来号码, out List<string> 新的号码)
		{
			List<string> 结果集合 = new List<string>();
			string[] 分割数组;
			List<string> 集合数组;
			for (int i = 0; i < 原来号码.Count; i++)
			{
				分割数组 = EX_string.空格分割(原来号码[i]);
				集合数组 = 分割数组.ToList();
				集合数组.Sort();
				// Parts are sorted as strings and joined with no separator, so "03 01 02" becomes
				// "010203"; the string sort matches numeric order only for equal-width parts.
				结果集合.Add(集合数组.转为文本(string.Empty));
			}
			新的号码 = 结果集合.Distinct().ToList();
			新的号码.Sort();
			return 新的号码.Count;
		}

		/// <summary>
		/// 机选号码转组选
		/// </summary>
		public static int 转组选(string 原来号码, out string 新的号码)
		{
			string[] 原来号码集合 = EX_string.换行分割(原来号码);
			if (原来号码集合.Length == 0)
			{
				新的号码 = string.Empty;
				return 0;
			}
			List<string> 结果集合 = new List<string>(原来号码集合.Length);
			string[] 分割数组;
			List<string> 集合数组;
			for (int i = 0; i < 原来号码集合.Length; i++)
			{
				分割数组 = EX_string.空格分割(原来号码集合[i]);
				集合数组 = 分割数组.ToList();
				集合数组.Sort();
				// Same as the list overload but joined with spaces, so "03 01 02" becomes "01 02
				// 03".
				结果集合.Add(集合数组.转为文本(" "));
			}
			结果集合 = 结果集合.Distinct().ToList();
			新的号码 = 结果集合.转为文本("\r\n");
			return 结果集合.Count;
		}
	}
}
