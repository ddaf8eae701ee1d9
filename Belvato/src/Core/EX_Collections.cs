using System.Collections.Generic;
using System.Linq;

namespace Belvato.Core
{
	public static class EX_Collections
	{
		/// <summary>
		/// 转为文本 使用空格分割
		/// </summary>
		public static string 转为文本(this IEnumerable<string> 号码集合, string 分隔符号 = " ")
		{
			return string.Join(分隔符号, 号码集合);
		}

		/// <summary>
		/// 转为文本 使用分隔符连接
		/// </summary>
		public static string 转为文本<T>(this IEnumerable<T> 号码集合, string 分隔符号 = " ")
		{
			// Each element is formatted with its own ToString, so null elements become empty text.
			return string.Join(分隔符号, 号码集合);
		}

		/// <summary>
		/// 转为文本 使用分隔符连接
		/// </summary>
		public static string 转为文本(this string[] 号码数组, string 分隔符号 = " ")
		{
			return string.Join(分隔符号, 号码数组);
		}

		/// <summary>
		/// 并集
		/// </summary>
		public static List<string> 并集(this IEnumerable<string> 自身, IEnumerable<string> 目标)
		{
			// Union, Except and Intersect all remove duplicates, so results hold each value once
			// even if the inputs repeat.
			return 自身.Union(目标).ToList();
		}

		/// <summary>
		/// 差集，将 本集合 的 目标集合 去除
		/// </summary>
		public static List<string> 差集(this IEnumerable<string> 自身, IEnumerable<string> 目标)
		{
			return 自身.Except(目标).ToList();
		}

		/// <summary>
		/// 交集
		/// </summary>
		public static List<string> 交集(this IEnumerable<string> 自身, IEnumerable<string> 目标)
		{
			return 自身.Intersect(目标).ToList();
		}
	}
}
