using System;

namespace Belvato.Core
{
	/// <summary>
	/// decimal 小数型数字 类型的扩展
	/// </summary>
	public static class EX_decimal
	{
		/// <summary>
		/// 转为string，并且在前面补充零直到长度达标
		/// </summary>
		public static string 前面补零(this decimal 数值, int 长度)
		{
			// Uses the current culture's ToString; a negative value is padded before the minus
			// sign, e.g. -5 at length 3 gives "0-5".
			return 数值.ToString().PadLeft(长度, '0');
		}

		/// <summary>
		/// 1 为 true 否则为 false
		/// </summary>
		public static bool ToBool(this decimal 数值)
		{
			// Any nonzero value is true, not only 1.
			return 数值 != 0M;
		}

		/// <summary>
		/// 对数值四舍五入
		/// </summary>
		/// <param name="数值"></param>
		/// <param name="保留小数"></param>
		/// <returns></returns>
		public static string 四舍五入(this decimal 数值, int 保留小数 = 2)
		{
			return Math.Round(数值, 保留小数, MidpointRounding.AwayFromZero).ToString();
		}

		/// <summary>
		/// 求百分比 输出为 26.09
		/// </summary>
		public static string 求百分比(this decimal 数值, decimal 总值, int 小数位数 = 2)
		{
			// A digit count of 0 still leaves a trailing point in the format, "0.".
			string 格式 = "0." + new string('0', 小数位数);
			// Throws on a zero total. Half values round away from zero, e.g. 6/23 gives 26.09.
			decimal 运算结果 = Math.Round(数值 / 总值 * 100, 小数位数, MidpointRounding.AwayFromZero);
			return 运算结果.ToString(格式);
		}

		/// <summary>
		/// 格式转换：四舍五入之后 输出为 int 类型
		/// </summary>
		public static int 舍入取整(this decimal 数值)
		{
			return (int)Math.Round(数值, 0, MidpointRounding.AwayFromZero);
		}
	}
}
