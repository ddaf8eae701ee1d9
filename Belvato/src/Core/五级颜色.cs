/*
 * Maps an occurrence count from 0 to 5 onto a fixed highlight color, and exposes each color as a
 * read-only property.
 */
using System.Drawing;

namespace Belvato.Core
{
	public class 五级颜色
	{
		/// <summary>
		/// 指定次数的配色
		/// </summary>
		/// <param name="次数"></param>
		/// <returns></returns>
		public Color 出次颜色(int 次数)
		{
			// Counts outside 0 to 5, including negatives, fall back to the system ControlLight
			// color.
			switch (次数)
			{
				case 0: return 浅蓝_背色;
				case 1: return 蓝色_高亮;
				case 2: return 红色_高亮;
				case 3: return 橙色_高亮;
				case 4: return 紫色_高亮;
				case 5: return 黑色_高亮;
			}
			return SystemColors.ControlLight;
		}

		/// <summary>
		/// RGB: 222, 241, 254
		/// </summary>
		public Color 浅蓝_背色 { get; } = Color.FromArgb(222, 241, 254);

		/// <summary>
		/// RGB: 0, 102, 204
		/// </summary>
		public Color 蓝色_高亮 { get; } = Color.FromArgb(0, 102, 204);

		/// <summary>
		/// RGB: 185, 4, 0
		/// </summary>
		public Color 红色_高亮 { get; } = Color.FromArgb(185, 4, 0);

		public Color 橙色_高亮 { get; } = Color.Orange;

		public Color 紫色_高亮 { get; } = Color.Purple;

		public Color 黑色_高亮 { get; } = Color.Black;
	}
}
