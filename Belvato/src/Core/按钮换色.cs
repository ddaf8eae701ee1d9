using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Belvato.Core
{
	public class 按钮换色
	{
		/// <summary>
		/// 红色 FF4646
		/// </summary>
		public static Color 杀号颜色
		{
			get { return Color.FromArgb(255, 255, 70, 70); }
		}
		/// <summary>
		/// 保留的颜色( 00E080)
		/// </summary>
		public static Color 保留颜色
		{
			get { return Color.FromArgb(255, 00, 224, 128); }
		}


		#region 静态关联

		/// <summary>
		/// 快速添加按钮点击变色，红色做为默认
		/// </summary>
		/// <param name="按钮"></param>
		public static void 注册按钮(Button 按钮)
		{
			// Uses the sender, not the captured button, so the handler works for whichever button
			// raises it.
			按钮.Click += (sender, e) => { 反选按钮((Button)sender, 杀号颜色); };
		}

		/// <summary>
		/// 快速添加按钮点击变色，使用指定的背景色
		/// </summary>
		/// <param name="按钮"></param>
		/// <param name="背景色"></param>
		public static void 注册按钮(Button 按钮, Color 背景色)
		{
			按钮.Click += (sender, e) => { 反选按钮((Button)sender, 背景色); };
		}

		/// <summary>
		/// 如果 配色 等于 默认背景色 返回 false，否则返回 true
		/// 用于 if 之类判断出某按钮的配色
		/// </summary>
		public static bool 选中状态(Button 按钮)
		{
			// Transparent is the only unselected state; any other backcolour counts as selected.
			return 按钮.BackColor != Color.Transparent;
		}

		#endregion

		/// <summary>
		/// 反选中一个按钮，用于匿名方法
		/// </summary>
		/// <param name="一个按钮">点击的按钮</param>
		/// <param name="背景色">换色后的背景色</param>
		private static void 反选按钮(Button 一个按钮, Color 背景色)
		{
			// Toggles between transparent and the given colour.
			if (一个按钮.BackColor == Color.Transparent)
			{
				一个按钮.BackColor = 背景色;
			}
			else
			{
				一个按钮.BackColor = Color.Transparent;
			}
		}

		#region 字段

		/// <summary>
		/// 累计的按钮
		/// </summary>
		List<Button> 按钮数组 { get; }
		/// <summary>
		/// 选中背景色 默认 红色
		/// </summary>
		Color 选中背景色 = 杀号颜色;
		#endregion

		#region 对外的方法

		public 按钮换色(int 按钮数量)
		{
			按钮数组 = new List<Button>(按钮数量);
		}

		public 按钮换色(Button 一个按钮)
		{
			按钮数组 = new List<Button>() { 一个按钮 };
		}

		public 按钮换色(List<Button> 一组按钮)
		{
			// Stores the caller's list as is, so buttons added here also appear in the caller's
			// list.
			按钮数组 = 一组按钮;
		}

		/// <summary>
		/// 设置选中的时候，按钮的背景色
		/// 默认红色做为选中色
		/// </summary>
		/// <param name="背景色">用户自定义的颜色</param>
		public 按钮换色 置背景色(Color 背景色)
		{
			选中背景色 = 背景色;
			return this;
		}

		/// <summary>
		/// 累计多个按钮，用于单独变换颜色
		/// </summary>
		public void 添加按钮(Button 一个按钮)
		{
			按钮数组.Add(一个按钮);
		}

		/// <summary>
		/// 选中按钮数组，这样 按钮 变色，表示 选中
		/// </summary>
		public void 设置选中()
		{
			for (int 索引 = 0; 索引 < 按钮数组.Count; 索引++)
			{
				// All buttons get the colour set by 置背景色, red by default.
				按钮数组[索引].BackColor = 选中背景色;
			}
		}

		/// <summary>
		/// 取消选择按钮数组，这样 按钮 变色，表示 不选中
		/// </summary>
		public void 取消选中()
		{
			for (int 索引 = 0; 索引 < 按钮数组.Count; 索引++)
			{
				按钮数组[索引].BackColor = Color.Transparent;
			}
		}

		/// <summary>
		/// 反选选择按钮数组，选中的不选中，不选中的选中
		/// </summary>
		public void 反选选中()
		{
			for (int 索引 = 0; 索引 < 按钮数组.Count; 索引++)
			{
				反选按钮(按钮数组[索引], 选中背景色);
			}
		}

		#endregion
	}
}
