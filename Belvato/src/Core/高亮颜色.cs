/*
 * Picks the display color for a group code from 组选判断 at a given digit count (3, 4 or 5), reusing
 * the shared 五级颜色 palette.
 */
using System.Drawing;

namespace Belvato.Core
{
	public class 高亮颜色
	{
		public static 五级颜色 五级颜色 { get; } = new 五级颜色();

		#region 组选号码
		/// <summary>
		/// 组选的颜色
		/// </summary>
		/// <param name="号码星级"></param>
		/// <param name="组选代码"></param>
		/// <returns></returns>
		public static Color 组选颜色(int 号码星级, int 组选代码)
		{
			switch (号码星级)
			{
				case 3:
					switch (组选代码)
					{
						case 3:
							return 五级颜色.红色_高亮;

						// Code 0 means all digits are the same and gets plain Red, which differs
						// from 红色_高亮 (185, 4, 0).
						case 0:
							return Color.Red;

						case 6:
							return 五级颜色.蓝色_高亮;
					}
					break;

				case 4:
					switch (组选代码)
					{
						case 24:
							return 五级颜色.蓝色_高亮;

						case 12:
							return 五级颜色.红色_高亮;

						case 6:
							return Color.Green;

						case 4:
							return 五级颜色.橙色_高亮;

						case 0:
							return Color.Red;
					}
					break;

				case 5:
					switch (组选代码)
					{
						case 120:
							return 五级颜色.蓝色_高亮;

						case 60:
							return 五级颜色.红色_高亮;

						case 30:
							return Color.Green;

						case 20:
							return 五级颜色.橙色_高亮;

						case 10:
							return 五级颜色.紫色_高亮;

						case 5:
							return 五级颜色.黑色_高亮;

						case 0:
							return Color.Red;
					}
					break;
			}
			// Any other star level or code ends here; a 号码星级 of 2, for example, always gets
			// ControlLight.
			return SystemColors.ControlLight;
		}
		#endregion 组选号码
	}
}
