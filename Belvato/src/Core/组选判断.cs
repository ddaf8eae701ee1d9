/*
 * Classifies a drawn number by how its digits repeat, returning a group code and a label for 2, 3,
 * 4 and 5 digit numbers. The 4- and 5-digit checks read 号码判断.出现次数 as pairs whose Count is the
 * number of distinct digits and whose Values are how often each digit occurs. The code and label
 * methods try the patterns from most distinct to least, and the first match wins.
 */
using System.Linq;

namespace Belvato.Core
{
	public static class 组选判断
	{
		#region 后2星 组选判断
		/// <summary>
		/// 求组选的代码
		/// </summary>
		public static int 二星_代码(string 开奖号码)
		{
			// Only the first two characters are compared: "11" gives 2 and "12" gives 0.
			if (开奖号码[0] != 开奖号码[1])
			{
				return 0;
			}
			return 2;
		}

		#endregion 后2星 组选判断

		#region 3星组选判断
		/// <summary>
		/// 求后3组3
		/// </summary>
		public static bool 三星_组三(string 开奖号码)
		{
			// True only when exactly two of the three match, such as "112"; both "111" and "123"
			// give false.
			if (开奖号码[0] == 开奖号码[1] && 开奖号码[1] == 开奖号码[2])
			{
				return false;
			}
			else if (开奖号码[0] != 开奖号码[1] && 开奖号码[0] != 开奖号码[2] && 开奖号码[1] != 开奖号码[2])
			{
				return false;
			}
			return true;
		}

		public static bool 三星_组六(string 开奖号码)
		{
			if (开奖号码[0] != 开奖号码[1] && 开奖号码[0] != 开奖号码[2] && 开奖号码[1] != 开奖号码[2])
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 求组选的代码
		/// </summary>
		public static int 三星_代码(string 开奖号码)
		{
			// A 组六 number is tested first. Otherwise a pair gives 3, and all three the same, as in
			// "555", falls through to 0.
			if (三星_组六(开奖号码))
			{
				return 6;
			}
			if (三星_组三(开奖号码))
			{
				return 3;
			}
			return 0;
		}

		/// <summary>
		/// 求组选的类型
		/// </summary>
		public static string 三星_类型(string 开奖号码)
		{
			if (三星_组六(开奖号码))
			{
				return "组六";
			}
			if (三星_组三(开奖号码))
			{
				return "组三";
			}
			return "豹子";
		}

		#endregion 3星组选判断

		#region 求4星组选	成功

		/// <summary>
		/// 计算 号码组合匹配种类
		/// </summary>
		public static bool 四星_组4(string 开奖号码)
		{
			var 出现数 = 号码判断.出现次数(开奖号码, false);
			if (出现数.Count != 2)
			{
				return false;
			}
			var 数据集合 = 出现数.ToList();
			// Two distinct digits can split 3+1 or 2+2. A first count of 1 or 3 means 3+1 in
			// either order, as in "1112" or "1222".
			return 数据集合[0].Value == 1 || 数据集合[0].Value == 3;
		}

		public static bool 四星_组6(string 开奖号码)
		{
			var 出现数 = 号码判断.出现次数(开奖号码, false);
			if (出现数.Count != 2)
			{
				return false;
			}
			var 数据集合 = 出现数.ToList();
			// A first count of 2 with two distinct digits can only be 2+2, as in "1122".
			return 数据集合[0].Value == 2;
		}

		public static bool 四星_组12(string 开奖号码)
		{
			var 出现数 = 号码判断.出现次数(开奖号码, false);
			// Three distinct digits among four must be 2+1+1, as in "1123".
			return 出现数.Count == 3;
		}

		public static bool 四星_组24(string 开奖号码)
		{
			var 出现数 = 号码判断.出现次数(开奖号码, false);
			return 出现数.Count == 4;
		}

		/// <summary>
		/// 求组选的代码
		/// </summary>
		public static int 四星_代码(string 开奖号码)
		{
			if (四星_组24(开奖号码))
			{
				return 24;
			}
			if (四星_组12(开奖号码))
			{
				return 12;
			}
			if (四星_组6(开奖号码))
			{
				return 6;
			}
			if (四星_组4(开奖号码))
			{
				return 4;
			}
			return 0;
		}

		/// <summary>
		/// 求组选的类型
		/// </summary>
		public static string 四星_类型(string 开奖号码)
		{
			if (四星_组24(开奖号码))
			{
				return "组选24";
			}
			if (四星_组12(开奖号码))
			{
				return "组选12";
			}
			if (四星_组6(开奖号码))
			{
				return "组选6";
			}
			if (四星_组4(开奖号码))
			{
				return "组选4";
			}
			// Reached only when all four digits are the same, as in "8888", since none of the
			// checks accept one distinct digit.
			return "豹子";
		}

		#endregion 四星组选判断

		#region 求5星组选

		public static bool 五星_组5(string 开奖号码)
		{
			var 出现数 = 号码判断.出现次数(开奖号码, false);
			if (出现数.Count != 2)
			{
				return false;
			}
			var 数据集合 = 出现数.ToList();
			// A 4+1 split in either order, as in "11112" or "12222".
			return 数据集合[0].Value == 1 || 数据集合[0].Value == 4;
		}

		public static bool 五星_组10(string 开奖号码)
		{
			var 出现数 = 号码判断.出现次数(开奖号码, false);
			if (出现数.Count != 2)
			{
				return false;
			}
			var 数据集合 = 出现数.ToList();
			// A 3+2 split in either order, as in "11122" or "11222".
			return 数据集合[0].Value == 2 || 数据集合[0].Value == 3;
		}

		public static bool 五星_组20(string 开奖号码)
		{
			var 出现数 = 号码判断.出现次数(开奖号码, false);
			if (出现数.Count != 3)
			{
				return false;
			}
			var 数据集合 = 出现数.ToList();
			// Accepts 3+1+1 in any order. A leading 1 needs the next count to be 1 (leaving 3) or
			// 3. A leading 3 needs 1 and 1. A leading 2 means 2+2+1, which belongs to 组30.
			if (数据集合[0].Value == 1)
			{
				return 数据集合[1].Value == 1 || 数据集合[1].Value == 3;
			}
			if (数据集合[0].Value == 3)
			{
				return 数据集合[1].Value == 1 && 数据集合[2].Value == 1;
			}
			return false;
		}

		public static bool 五星_组30(string 开奖号码)
		{
			var 出现数 = 号码判断.出现次数(开奖号码, false);
			if (出现数.Count != 3)
			{
				return false;
			}
			var 数据集合 = 出现数.ToList();
			// Accepts 2+2+1 in any order. A leading 1 needs a 2 next, so the last is also 2. A
			// leading 2 needs a 1 or 2 next, with the remaining count making up five.
			if (数据集合[0].Value == 1)
			{
				return 数据集合[1].Value == 2;
			}
			if (数据集合[0].Value == 2)
			{
				return 数据集合[1].Value == 1 || 数据集合[1].Value == 2;
			}
			return false;
		}

		public static bool 五星_组60(string 开奖号码)
		{
			var 出现数 = 号码判断.出现次数(开奖号码, false);
			// Four distinct digits among five must be 2+1+1+1, as in "11234".
			return 出现数.Count == 4;
		}

		public static bool 五星_组120(string 开奖号码)
		{
			var 出现数 = 号码判断.出现次数(开奖号码, false);
			return 出现数.Count == 5;
		}

		/// <summary>
		/// 求组选的代码
		/// </summary>
		public static int 五星_代码(string 开奖号码)
		{
			// Checked from most distinct down, so each number gets exactly one code; "77777"
			// matches nothing and gives 0.
			if (五星_组120(开奖号码))
			{
				return 120;
			}
			if (五星_组60(开奖号码))
			{
				return 60;
			}
			if (五星_组30(开奖号码))
			{
				return 30;
			}
			if (五星_组20(开奖号码))
			{
				return 20;
			}
			if (五星_组10(开奖号码))
			{
				return 10;
			}
			if (五星_组5(开奖号码))
			{
				return 5;
			}
			return 0;
		}

		/// <summary>
		/// 求组选的类型
		/// </summary>
		public static string 五星_类型(string 开奖号码)
		{
			if (五星_组120(开奖号码))
			{
				return "组选120";
			}
			if (五星_组60(开奖号码))
			{
				return "组选60";
			}
			if (五星_组30(开奖号码))
			{
				return "组选30";
			}
			if (五星_组20(开奖号码))
			{
				return "组选20";
			}
			if (五星_组10(开奖号码))
			{
				return "组选10";
			}
			if (五星_组5(开奖号码))
			{
				return "组选5";
			}
			return "豹子";
		}

		#endregion 求5星组选
	}
}
