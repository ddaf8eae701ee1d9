namespace Belvato.Core
{
	public static class EX_int
	{
		/// <summary>
		/// 转为string，并且在前面补充零直到长度达标
		/// </summary>
		public static string 前面补零(this int 数值, int 长度)
		{
			return 数值.ToString().PadLeft(长度, '0');
		}

		/// <summary>
		/// 1 为 true 否则为 false
		/// </summary>
		public static bool ToBool(this int 数值)
		{
			return 数值 != 0;
		}

		/// <summary>
		/// 求 数值占 总值 总值 的百分比
		/// </summary>
		public static string 占百分比(this int 数值, decimal 总值, int 小数位数 = 2)
		{
			string 格式 = "0." + new string('0', 小数位数);
			// Division is decimal, so int inputs don't truncate; a zero total throws.
			decimal 运算结果 = System.Math.Round(数值 / 总值 * 100, 小数位数, System.MidpointRounding.AwayFromZero);
			return 运算结果.ToString(格式);
		}
	}
}
