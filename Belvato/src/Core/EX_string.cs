/*
 * Extensions on string that parse text to bool, decimal or int, split text on fixed separator
 * sets, convert between full-width and half-width characters, strip spaces and tabs, and cut
 * pieces out by length or by marker text. Parsing falls back to false or zero when the text does
 * not parse. Splitting drops empty pieces. The cutting methods return an empty string when a
 * position is out of range or a marker is not found.
 */
using System;

namespace Belvato.Core
{
    /// <summary>
    /// string 扩展 格式转换 或者 截取
    /// </summary>
    public static class EX_string
    {
	    /// <summary>
	    /// 在前面补零直到长度达标
	    /// </summary>
	    public static string 前面补零(this string 文本, int 长度)
	    {
		    return 文本.PadLeft(长度, '0');
	    }
	    #region 格式转换

	    /// <summary>
	    /// true false
	    /// </summary>
	    public static bool ToBool(this string 文本)
	    {
		    // TryParse leaves the result false on failure, so null, "1" or "yes" all give false;
		    // only true or false text, in any letter case, parses.
		    bool.TryParse(文本, out bool 结果);
		    return 结果;
	    }

	    public static decimal ToDecimal(this string 文本)
	    {
			// Unparsable or null text gives 0M.
			decimal.TryParse(文本, out decimal 结果);
		    return 结果;
	    }

	    /// <summary>
	    /// 仅仅转换为int，不带转换为bool功能
	    /// </summary>
	    public static int ToInt(this string 文本)
	    {
		    // Non-numeric text or a value outside the int range gives 0.
		    int.TryParse(文本, out int 结果);
		    return 结果;
	    }

		#endregion 格式转换

		#region 分割成数组

		public static string[] 符号分割(this string 文本)
		{
			// Both the ASCII comma and the full-width comma count as separators. Empty pieces are
			// dropped, so "01,,02 03" gives 01, 02 and 03.
			return 分割文本(文本, new string[] { ",", "，", " " });
		}

		public static string[] 逗号分割(this string 文本)
		{
			return 分割文本(文本, new string[] { ",", "，" });
		}

		public static string[] 空格分割(this string 文本)
		{
			return 分割文本(文本, new string[] { " " });
		}

		public static string[] 横线分割(this string 文本)
		{
			return 分割文本(文本, new string[] { "-" });
		}

		public static string[] 换行分割(this string 文本)
		{
			// "\r\n" is listed before "\n" so a Windows line end is taken as one separator and no
			// stray "\r" is left on a line.
			return 分割文本(文本, new string[] { "\r\n", "\n" });
		}

		/// <summary>
		/// 根据一个或多个分割文本进行分割
		/// </summary>
		public static string[] 分割文本(this string 文本, params string[] 符号数组)
		{
			// RemoveEmptyEntries means empty text gives an empty array, and runs of separators
			// never produce blank items.
			return 文本.Split(符号数组, StringSplitOptions.RemoveEmptyEntries);
		}

		#endregion 分割成数组

		#region 处理结果

		/// <summary>
		/// 全角文本
		/// </summary>
		/// <param name="文本">任意字符串</param>
		/// <returns>全角文本</returns>
		public static string 全角文本(this string 文本)
		{
			char[] 字符数组 = 文本.ToCharArray();
			for (int i = 0; i < 字符数组.Length; i++)
			{
				// Space 32 becomes the ideographic space 12288. Any other char below 0x7F is
				// shifted up by 65248, so '1' (49) becomes 65297.
				if (字符数组[i] == 32)
				{
					字符数组[i] = (char)12288;
					continue;
				}
				if (字符数组[i] < '\u007f')
				{
					字符数组[i] = (char)(字符数组[i] + 65248);
				}
			}
			return new string(字符数组);
		}

		/// <summary>
		/// 半角文本
		/// </summary>
		/// <param name="文本">全角字符串</param>
		/// <returns>半角文本</returns>
		public static string 半角文本(this string 文本)
		{
			char[] 字符数组 = 文本.ToCharArray();
			for (int i = 0; i < 字符数组.Length; i++)
			{
				if (字符数组[i] == 12288)
				{
					字符数组[i] = (char)32;
					continue;
				}
				// This undoes the shift only for 65281 to 65374, so 65297 goes back to '1' (49);
				// other characters pass through unchanged.
				if (字符数组[i] > 65280 && 字符数组[i] < 65375)
				{
					字符数组[i] = (char)(字符数组[i] - 65248);
				}
			}
			return new string(字符数组);
		}

		/// <summary>
		/// 删除首尾空
		/// </summary>
		/// <param name="文本"></param>
		/// <returns></returns>
		public static string 删首尾空(this string 文本)
		{
			// Trim only affects the ends, but the Replace also removes tabs inside the text.
			return 文本.Trim().Replace("\t", "");
		}

		/// <summary>
		///删除 所有空格 只保留文字
		/// </summary>
		public static string 删全部空(this string 文本)
		{
			return 文本.Replace(" ", "").Replace("\t", "");
		}

		#endregion 处理结果

		#region 查找文本

		public static string 左边文本(this string 文本, int 获取长度)
		{
			// Lengths below 1 give empty, and lengths at or past the end return the whole text.
			if (获取长度 < 1) return String.Empty;
			if (获取长度 >= 文本.Length) return 文本;
			return 文本.Substring(0, 获取长度);
		}

		public static string 左边文本(this string 文本, string 分界文本)
		{
			// Takes the text before the first occurrence of the marker, so "01-02" with "-" gives
			// "01"; a missing marker gives empty.
			int 结束位置 = 文本.IndexOf(分界文本);
			if (结束位置 == -1) return String.Empty;
			return 文本.Substring(0, 结束位置);
		}

		public static string 中间文本(this string 文本, int 开始位置, int 获取长度)
		{
			// A length that runs past the end is clamped, so "012345" from 4 for 5 gives "45".
			if (开始位置 < 0 || 获取长度 < 1) return String.Empty;
			if (开始位置 > 文本.Length - 1) return String.Empty;
			if (开始位置 + 获取长度 > 文本.Length) 获取长度 = 文本.Length - 开始位置;
			return 文本.Substring(开始位置, 获取长度);
		}

		public static string 中间文本(this string 文本, string 前面文本, string 后面文本)
		{
			int 结束位置;
			// The end marker is searched only after the start marker, so "a[12]b" with "[" and "]"
			// finds start 2 and end 4 and returns "12".
			int 开始位置 = 文本.IndexOf(前面文本);
			if (开始位置 == -1) return String.Empty;
			开始位置 += 前面文本.Length;
			结束位置 = 文本.IndexOf(后面文本, 开始位置);
			if (结束位置 == -1) return String.Empty;
			return 文本.Substring(开始位置, 结束位置 - 开始位置);
		}

		public static string 中间文本(this string 文本, string 前面文本, string 后面文本, int 起始位置, out int 结尾位置)
		{
			if (起始位置 < 0) { 结尾位置 = -1; return String.Empty; }
			int 开始位置 = 文本.IndexOf(前面文本, 起始位置);
			if (开始位置 == -1) { 结尾位置 = -1; return String.Empty; }
			开始位置 += 前面文本.Length;
			结尾位置 = 文本.IndexOf(后面文本, 开始位置);
			if (结尾位置 == -1) { 结尾位置 = -1; return String.Empty; }
			// The out value is one past the index where the end marker starts, so it can be fed
			// back as the start for the next call. With "[1][2]", the first call returns "1" and
			// sets 3, and the next call from 3 returns "2".
			结尾位置 += 1;
			return 文本.Substring(开始位置, 结尾位置 - 开始位置 - 1);
		}

		public static string 右边文本(this string 文本, int 获取长度)
		{
			if (获取长度 < 1)
			{
				return String.Empty;
			}
			if (获取长度 >= 文本.Length)
			{
				return 文本;
			}
			// Same clamping as the left version: below 1 gives empty, and lengths at or past the
			// whole length return the text as is.
			return 文本.Substring(文本.Length - 获取长度);
		}

		public static string 右边文本(this string 文本, string 分界文本, bool 倒找文本 = false)
		{
			// With 倒找文本 the last marker is used, so "a.b.c" with "." gives "b.c" normally and "c"
			// when searching backward.
			int 结果位置 = 倒找文本 ? 文本.LastIndexOf(分界文本) : 文本.IndexOf(分界文本);
			if (结果位置 == -1)
			{
				return String.Empty;
			}
			return 文本.Substring(结果位置 + 分界文本.Length);
		}

		public static int 出现次数(this string 文本, string 查找)
		{
			// Counts non-overlapping matches by the length they remove. In "010101", finding "01"
			// removes 6 chars, and 6 / 2 gives 3.
			return (文本.Length - 文本.Replace(查找, "").Length) / 查找.Length;
		}

		#endregion 查找文本
	}
}
