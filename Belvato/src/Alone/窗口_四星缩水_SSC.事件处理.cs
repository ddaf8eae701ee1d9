/*
 * Turns the filter buttons on this form into calls on 缩水操作 and resets them on request. Button
 * lists built by the helper methods serve three purposes: registering buttons with 按钮换色, reading
 * their selected state during a filter run, and clearing them. 按钮_缩水_被点击 first reads the base and
 * junk numbers inside 同步更新 and seeds 缩水操作 with them. It then applies each filter group in a fixed
 * sequence, applies the overall tolerance, and takes the output text. That text goes to the result
 * component through 异步更新 and is also returned to the caller.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using static Belvato.Core.Base.界面;
using Belvato.Core;

namespace Belvato.Alone
{
	public partial class 窗口_四星缩水_SSC : Form
	{
		/// <summary>
		/// Each 胆码 row has five occurrence-count buttons (zero to four), and these are registered
		/// with 按钮换色.保留颜色. The three reserve-count lists also get that colour; every other button
		/// list uses the one-argument overload. A button must be registered here before 按钮换色.选中状态
		/// and the clear handlers can act on it.
		/// </summary>
		private void 按钮_鼠标左键_点击换色()
		{
			按钮换色.注册按钮(按钮_胆码行一_出现零次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行一_出现一次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行一_出现二次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行一_出现三次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行一_出现四次, 按钮换色.保留颜色);

			按钮换色.注册按钮(按钮_胆码行二_出现零次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行二_出现一次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行二_出现二次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行二_出现三次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行二_出现四次, 按钮换色.保留颜色);

			按钮换色.注册按钮(按钮_胆码行三_出现零次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行三_出现一次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行三_出现二次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行三_出现三次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行三_出现四次, 按钮换色.保留颜色);

			按钮换色.注册按钮(按钮_胆码行四_出现零次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行四_出现一次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行四_出现二次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行四_出现三次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行四_出现四次, 按钮换色.保留颜色);

			按钮换色.注册按钮(按钮_胆码行五_出现零次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行五_出现一次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行五_出现二次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行五_出现三次, 按钮换色.保留颜色);
			按钮换色.注册按钮(按钮_胆码行五_出现四次, 按钮换色.保留颜色);

			List<Button> 按钮组;

			按钮组 = 和值按钮_按钮数组();
			for (int i = 0; i < 按钮组.Count; i++)
			{
					按钮换色.注册按钮(按钮组[i]);
			}

			按钮组 = 排除按钮_按钮数组();
			for (int i = 0; i < 按钮组.Count; i++)
			{
					按钮换色.注册按钮(按钮组[i]);
			}

			按钮组 = 大小按钮_按钮数组();
			for (int i = 0; i < 按钮组.Count; i++)
			{
					按钮换色.注册按钮(按钮组[i]);
			}

			按钮组 = 保留大号按钮_按钮数组();
			for (int i = 0; i < 按钮组.Count; i++)
			{
					按钮换色.注册按钮(按钮组[i], 按钮换色.保留颜色);
			}

			按钮组 = 奇偶按钮_按钮数组();
			for (int i = 0; i < 按钮组.Count; i++)
			{
					按钮换色.注册按钮(按钮组[i]);
			}

			按钮组 = 保留奇号按钮_按钮数组();
			for (int i = 0; i < 按钮组.Count; i++)
			{
					按钮换色.注册按钮(按钮组[i], 按钮换色.保留颜色);
			}

			按钮组 = 质合按钮_按钮数组();
			for (int i = 0; i < 按钮组.Count; i++)
			{
					按钮换色.注册按钮(按钮组[i]);
			}

			按钮组 = 保留质号按钮_按钮数组();
			for (int i = 0; i < 按钮组.Count; i++)
			{
					按钮换色.注册按钮(按钮组[i], 按钮换色.保留颜色);
			}

			按钮组 = 零一二按钮_按钮数组();
			for (int i = 0; i < 按钮组.Count; i++)
			{
					按钮换色.注册按钮(按钮组[i]);
			}
		}


		/// <summary>
		/// 一行数字(胆码)的"全清"和"全选"形态的算法.
		/// </summary>
		private void 胆码_全或清按钮_被点击(string 所在行数, bool 全部选中)
		{
			// The helper is sized for the row's four buttons for one to four occurrences. The
			// zero-occurrence button is never added; it is deselected on its own below, whichever
			// way 全部选中 is set, so "select all" ends with counts 1–4 selected and 0 cleared.
			按钮换色 换色 = new 按钮换色(4).置背景色(按钮换色.保留颜色);
			// Only "一" to "四" are matched by name; any other value, including null, falls through
			// to row five.
			if (所在行数 == "一")
			{
				new 按钮换色(按钮_胆码行一_出现零次).取消选中();
				换色.添加按钮(按钮_胆码行一_出现一次);
				换色.添加按钮(按钮_胆码行一_出现二次);
				换色.添加按钮(按钮_胆码行一_出现三次);
				换色.添加按钮(按钮_胆码行一_出现四次);
			}
			else if (所在行数 == "二")
			{
				new 按钮换色(按钮_胆码行二_出现零次).取消选中();
				换色.添加按钮(按钮_胆码行二_出现一次);
				换色.添加按钮(按钮_胆码行二_出现二次);
				换色.添加按钮(按钮_胆码行二_出现三次);
				换色.添加按钮(按钮_胆码行二_出现四次);
			}
			else if (所在行数 == "三")
			{
				new 按钮换色(按钮_胆码行三_出现零次).取消选中();
				换色.添加按钮(按钮_胆码行三_出现一次);
				换色.添加按钮(按钮_胆码行三_出现二次);
				换色.添加按钮(按钮_胆码行三_出现三次);
				换色.添加按钮(按钮_胆码行三_出现四次);
			}
			else if (所在行数 == "四")
			{
				new 按钮换色(按钮_胆码行四_出现零次).取消选中();
				换色.添加按钮(按钮_胆码行四_出现一次);
				换色.添加按钮(按钮_胆码行四_出现二次);
				换色.添加按钮(按钮_胆码行四_出现三次);
				换色.添加按钮(按钮_胆码行四_出现四次);
			}
			else
			{
				new 按钮换色(按钮_胆码行五_出现零次).取消选中();
				换色.添加按钮(按钮_胆码行五_出现一次);
				换色.添加按钮(按钮_胆码行五_出现二次);
				换色.添加按钮(按钮_胆码行五_出现三次);
				换色.添加按钮(按钮_胆码行五_出现四次);
			}

			// This touches only the four buttons collected above; the zero button was already
			// deselected.
			if(全部选中)
			{
				换色.设置选中();
			}
			else
			{
				换色.取消选中();
			}
		}

		/// <summary>
		/// Four digits of 0–9 give sums from 0 to 36, which is 37 buttons. The filter run parses
		/// each selected button's Text with Int32.Parse, so every button in this list must show a
		/// plain integer.
		/// </summary>
		private List<Button> 和值按钮_按钮数组()
		{
				return new List<Button>(37)
				{
					按钮_和值_零 , 按钮_和值_一
					,按钮_和值_二 , 按钮_和值_三
					,按钮_和值_四 , 按钮_和值_五
					,按钮_和值_六 , 按钮_和值_七
					,按钮_和值_八 , 按钮_和值_九
					,按钮_和值_十 , 按钮_和值_十一
					,按钮_和值_十二 , 按钮_和值_十三
					,按钮_和值_十四 , 按钮_和值_十五
					,按钮_和值_十六 , 按钮_和值_十七
					,按钮_和值_十八 , 按钮_和值_十九
					,按钮_和值_二十 , 按钮_和值_二十一
					,按钮_和值_二十二 , 按钮_和值_二十三
					,按钮_和值_二十四 , 按钮_和值_二十五
					,按钮_和值_二十六 , 按钮_和值_二十七
					,按钮_和值_二十八 , 按钮_和值_二十九
					,按钮_和值_三十 , 按钮_和值_三十一
					,按钮_和值_三十二 , 按钮_和值_三十三
					,按钮_和值_三十四 , 按钮_和值_三十五
					,按钮_和值_三十六
				};
		}

		/// <summary>
		/// 按钮_缩水_被点击 tests these buttons one by one by field name, so this list serves only for
		/// registration and bulk clearing.
		/// </summary>
		private List<Button> 排除按钮_按钮数组()
		{
				return new List<Button>(13)
				{
					按钮_排除_组4 , 按钮_排除_组6
					, 按钮_排除_组12 , 按钮_排除_组24
					, 按钮_排除_豹子 , 按钮_排除_二码
					, 按钮_排除_三码 , 按钮_排除_四码
					, 按钮_排除_不连 , 按钮_排除_二连
					, 按钮_排除_三连 , 按钮_排除_四连
				};
			}

			private List<Button> 大小按钮_按钮数组()
			{
				// 16 is 2^4, one button per big/small pattern across four positions. Each selected
				// button's Text is passed unchanged to 杀大小 as the pattern.
				return new List<Button>(16)
				{
					按钮_大小_大大大大 , 按钮_大小_大大大小
					, 按钮_大小_大大小大 , 按钮_大小_大大小小
					, 按钮_大小_大小大大 , 按钮_大小_大小大小
					, 按钮_大小_大小小大 , 按钮_大小_大小小小
					, 按钮_大小_小小小小 , 按钮_大小_小小小大
					, 按钮_大小_小小大小 , 按钮_大小_小小大大
					, 按钮_大小_小大小小 , 按钮_大小_小大小大
					, 按钮_大小_小大大小 , 按钮_大小_小大大大
				};
			}

			private List<Button> 奇偶按钮_按钮数组()
			{
				return new List<Button>(16)
				{
					按钮_奇偶_奇奇奇奇 , 按钮_奇偶_奇奇奇偶
					, 按钮_奇偶_奇奇偶奇 , 按钮_奇偶_奇奇偶偶
					, 按钮_奇偶_奇偶奇奇 , 按钮_奇偶_奇偶奇偶
					, 按钮_奇偶_奇偶偶奇 , 按钮_奇偶_奇偶偶偶
					, 按钮_奇偶_偶偶偶偶 , 按钮_奇偶_偶偶偶奇
					, 按钮_奇偶_偶偶奇偶 , 按钮_奇偶_偶偶奇奇
					, 按钮_奇偶_偶奇偶偶 , 按钮_奇偶_偶奇偶奇
					, 按钮_奇偶_偶奇奇偶 , 按钮_奇偶_偶奇奇奇
				};
			}

			private List<Button> 质合按钮_按钮数组()
			{
				return new List<Button>(16)
				{
					按钮_质合_质质质质 , 按钮_质合_质质质合
					, 按钮_质合_质质合质 , 按钮_质合_质质合合
					, 按钮_质合_质合质质 , 按钮_质合_质合质合
					, 按钮_质合_质合合质 , 按钮_质合_质合合合
					, 按钮_质合_合合合合 , 按钮_质合_合合合质
					, 按钮_质合_合合质合 , 按钮_质合_合合质质
					, 按钮_质合_合质合合 , 按钮_质合_合质合质
					, 按钮_质合_合质质合 , 按钮_质合_合质质质
				};
			}


			/// <summary>
			/// The position of each button in this list becomes the reserve-count digit, so the
			/// order 零 to 四 has to stay. Selecting 保留二个 and 保留四个 produces index 2 and index 4,
			/// which gives the string "24".
			/// </summary>
			private List<Button> 保留大号按钮_按钮数组()
			{
				return new List<Button>(4)
				{
					按钮_大小_保留零个 , 按钮_大小_保留一个
					, 按钮_大小_保留二个 , 按钮_大小_保留三个
					, 按钮_大小_保留四个
				};
			}

			private List<Button> 保留奇号按钮_按钮数组()
			{
				return new List<Button>(4)
				{
					按钮_奇偶_保留零个 , 按钮_奇偶_保留一个
					, 按钮_奇偶_保留二个 , 按钮_奇偶_保留三个
					, 按钮_奇偶_保留四个
				};
			}

			private List<Button> 保留质号按钮_按钮数组()
			{
				return new List<Button>(4)
				{
					按钮_质合_保留零个 , 按钮_质合_保留一个
					, 按钮_质合_保留二个 , 按钮_质合_保留三个
					, 按钮_质合_保留四个
				};
			}

			private List<Button> 零一二按钮_按钮数组()
			{
				// 81 is 3^4, one button per pattern of remainders 0/1/2 across four positions.
				// Each selected button's Text is passed to 零一二路.
				return new List<Button>(81)
				{
						按钮_零一二_零零零零, 按钮_零一二_零零零一, 按钮_零一二_零零零二,
						按钮_零一二_零零一零, 按钮_零一二_零零一一, 按钮_零一二_零零一二,
						按钮_零一二_零零二零, 按钮_零一二_零零二一, 按钮_零一二_零零二二,
						按钮_零一二_零一零零, 按钮_零一二_零一零一, 按钮_零一二_零一零二,
						按钮_零一二_零一一零, 按钮_零一二_零一一一, 按钮_零一二_零一一二,
						按钮_零一二_零一二零, 按钮_零一二_零一二一, 按钮_零一二_零一二二,
						按钮_零一二_零二零零, 按钮_零一二_零二零一, 按钮_零一二_零二零二,
						按钮_零一二_零二一零, 按钮_零一二_零二一一, 按钮_零一二_零二一二,
						按钮_零一二_零二二零, 按钮_零一二_零二二一, 按钮_零一二_零二二二,

						按钮_零一二_一零零零, 按钮_零一二_一零零一, 按钮_零一二_一零零二,
						按钮_零一二_一零一零, 按钮_零一二_一零一一, 按钮_零一二_一零一二,
						按钮_零一二_一零二零, 按钮_零一二_一零二一, 按钮_零一二_一零二二,
						按钮_零一二_一一零零, 按钮_零一二_一一零一, 按钮_零一二_一一零二,
						按钮_零一二_一一一零, 按钮_零一二_一一一一, 按钮_零一二_一一一二,
						按钮_零一二_一一二零, 按钮_零一二_一一二一, 按钮_零一二_一一二二,
						按钮_零一二_一二零零, 按钮_零一二_一二零一, 按钮_零一二_一二零二,
						按钮_零一二_一二一零, 按钮_零一二_一二一一, 按钮_零一二_一二一二,
						按钮_零一二_一二二零, 按钮_零一二_一二二一, 按钮_零一二_一二二二,

						按钮_零一二_二零零零, 按钮_零一二_二零零一, 按钮_零一二_二零零二,
						按钮_零一二_二零一零, 按钮_零一二_二零一一, 按钮_零一二_二零一二,
						按钮_零一二_二零二零, 按钮_零一二_二零二一, 按钮_零一二_二零二二,
						按钮_零一二_二一零零, 按钮_零一二_二一零一, 按钮_零一二_二一零二,
						按钮_零一二_二一一零, 按钮_零一二_二一一一, 按钮_零一二_二一一二,
						按钮_零一二_二一二零, 按钮_零一二_二一二一, 按钮_零一二_二一二二,
						按钮_零一二_二二零零, 按钮_零一二_二二零一, 按钮_零一二_二二零二,
						按钮_零一二_二二一零, 按钮_零一二_二二一一, 按钮_零一二_二二一二,
						按钮_零一二_二二二零, 按钮_零一二_二二二一, 按钮_零一二_二二二二
				};
			}

		/// <summary>
		/// 缩水过程
		/// </summary>
		private string 按钮_缩水_被点击()
		{
			// These are assigned inside the 同步更新 lambda and read after it returns, so they must be
			// declared outside it.
			string 大底号码 = string.Empty;
			string 垃圾号码 = string.Empty;

			同步更新(() =>
			{
				编辑框_缩水结果.Text = string.Empty;
				大底号码 = 组件_缩水控制.大底号码;
				垃圾号码 = 组件_缩水控制.垃圾号码;
			});

			//初始化缩水组件的缓存于保留区
			缩水操作.初始化值(组件_缩水控制.缓存标记, 大底号码, 垃圾号码);

			string 号码 = string.Empty;
			string 次数 = string.Empty;
			// 胆码号码 and 出现次数 are filled in step. Each non-empty row adds one entry to both, so
			// index i in one matches index i in the other when 留胆码 receives them.
			List<string> 胆码号码 = new List<string>(5);
			List<string> 出现次数 = new List<string>(5);

			// 胆码行(1)
			号码 = 组件_胆码行一.组合号码;
			// A row with no numbers adds nothing to either list. For example, if only rows one and
			// three are filled, both lists have two entries, and index 1 refers to row three.
			if (号码 != string.Empty)
			{
				胆码号码.Add(号码);

				次数 = string.Empty;

				// The digits are appended in button order, so selecting 一 and 三 gives "13".
				if (按钮换色.选中状态(按钮_胆码行一_出现零次))    { 次数 += "0"; }
				if (按钮换色.选中状态(按钮_胆码行一_出现一次))    { 次数 += "1"; }
				if (按钮换色.选中状态(按钮_胆码行一_出现二次))    { 次数 += "2"; }
				if (按钮换色.选中状态(按钮_胆码行一_出现三次))    { 次数 += "3"; }
				if (按钮换色.选中状态(按钮_胆码行一_出现四次))    { 次数 += "4"; }

				// When no count is selected, the default is "1234", which allows one to four
				// occurrences but not zero.
				if (次数 == string.Empty)
				{
					次数 = "1234";
				}

				出现次数.Add(次数);
			}
			次数 = string.Empty;

			// 胆码行(2)
			号码 = 组件_胆码行二.组合号码;
			if (号码 != string.Empty)
			{
					胆码号码.Add(号码);

					次数 = string.Empty;

					if (按钮换色.选中状态(按钮_胆码行二_出现零次))    { 次数 += "0"; }
					if (按钮换色.选中状态(按钮_胆码行二_出现一次))    { 次数 += "1"; }
					if (按钮换色.选中状态(按钮_胆码行二_出现二次))    { 次数 += "2"; }
					if (按钮换色.选中状态(按钮_胆码行二_出现三次))    { 次数 += "3"; }
					if (按钮换色.选中状态(按钮_胆码行二_出现四次))    { 次数 += "4"; }

					if (次数 == string.Empty)
					{
							次数 = "1234";
					}

					出现次数.Add(次数);
			}

			// 胆码行(3)
			号码 = 组件_胆码行三.组合号码;
			if (号码 != string.Empty)
			{
					胆码号码.Add(号码);

					次数 = string.Empty;

					if (按钮换色.选中状态(按钮_胆码行三_出现零次))    { 次数 += "0"; }
					if (按钮换色.选中状态(按钮_胆码行三_出现一次))    { 次数 += "1"; }
					if (按钮换色.选中状态(按钮_胆码行三_出现二次))    { 次数 += "2"; }
					if (按钮换色.选中状态(按钮_胆码行三_出现三次))    { 次数 += "3"; }
					if (按钮换色.选中状态(按钮_胆码行三_出现四次))    { 次数 += "4"; }

					if (次数 == string.Empty)
					{
							次数 = "1234";
					}

					出现次数.Add(次数);
			}

			// 胆码行(4)
			号码 = 组件_胆码行四.组合号码;
			if (号码 != string.Empty)
			{
					胆码号码.Add(号码);

					次数 = string.Empty;

					if (按钮换色.选中状态(按钮_胆码行四_出现零次))    { 次数 += "0"; }
					if (按钮换色.选中状态(按钮_胆码行四_出现一次))    { 次数 += "1"; }
					if (按钮换色.选中状态(按钮_胆码行四_出现二次))    { 次数 += "2"; }
					if (按钮换色.选中状态(按钮_胆码行四_出现三次))    { 次数 += "3"; }
					if (按钮换色.选中状态(按钮_胆码行四_出现四次))    { 次数 += "4"; }

					if (次数 == string.Empty)
					{
							次数 = "1234";
					}

					出现次数.Add(次数);
			}

			// 胆码行(5)
			号码 = 组件_胆码行五.组合号码;
			if (号码 != string.Empty)
			{
					胆码号码.Add(号码);

					次数 = string.Empty;

					if (按钮换色.选中状态(按钮_胆码行五_出现零次))    { 次数 += "0"; }
					if (按钮换色.选中状态(按钮_胆码行五_出现一次))    { 次数 += "1"; }
					if (按钮换色.选中状态(按钮_胆码行五_出现二次))    { 次数 += "2"; }
					if (按钮换色.选中状态(按钮_胆码行五_出现三次))    { 次数 += "3"; }
					if (按钮换色.选中状态(按钮_胆码行五_出现四次))    { 次数 += "4"; }

					if (次数 == string.Empty)
					{
							次数 = "1234";
					}

					出现次数.Add(次数);
			}

			// 胆码
			bool 胆码计重状态 = 选择框_胆码_胆码计重.Checked;
			// 胆码计重状态 comes straight from the checkbox, and the tolerance bounds come from the 胆码
			// tolerance component.
			缩水操作.留胆码(胆码计重状态, 胆码号码, 出现次数, 组件_容错_胆码.最少容错, 组件_容错_胆码.最多容错);

			// 定位
			缩水操作.杀定位(new string[] { 组件_定位千位.组合号码, 组件_定位百位.组合号码, 组件_定位十位.组合号码, 组件_定位个位.组合号码 }
								, 组件_容错_定位.最少容错, 组件_容错_定位.最多容错);

			// 复式
			缩水操作.杀复式(new string[] { 组件_复式千位.组合号码, 组件_复式百位.组合号码, 组件_复式十位.组合号码, 组件_复式个位.组合号码 });

			//杀和值
			List<Button> 按钮组按钮 = 和值按钮_按钮数组();
			List<int> 和值整型数组 = new List<int>(按钮组按钮.Count);
			for (int i = 0; i < 按钮组按钮.Count; i++)
			{
				if (按钮换色.选中状态(按钮组按钮[i]))
				{
					// Int32.Parse throws FormatException if a sum button's Text is not an integer,
					// and that would abort the whole filter run.
					和值整型数组.Add(Int32.Parse(按钮组按钮[i].Text));
				}
			}
			缩水操作.杀和值(和值整型数组);

			//杀和尾
			缩水操作.杀和尾(组件_和尾.组合号码);

			//杀跨度
			缩水操作.杀跨度(组件_跨度.整型号码);

			//留范围
			缩水操作.留范围(组件_最小号.组合号码, 组件_最大号.组合号码);

			//杀大小
			string 保留个数 = string.Empty;
			List<string> 大小数组;

			按钮组按钮 = 大小按钮_按钮数组();
			大小数组 = new List<string>(按钮组按钮.Count);
			for (int i = 0; i < 按钮组按钮.Count; i++)
			{
				if (按钮换色.选中状态(按钮组按钮[i]))
				{
					大小数组.Add(按钮组按钮[i].Text);
				}
			}

			按钮组按钮 = 保留大号按钮_按钮数组();
			for (int i = 0; i < 按钮组按钮.Count; i++)
			{
				if (按钮换色.选中状态(按钮组按钮[i]))
				{
					// The loop index is used as the count digit, which ties the result to the
					// order of the list in 保留大号按钮_按钮数组.
					保留个数 += i.ToString();
				}
			}

			// When no reserve count is selected, the default is "01234", which allows any number
			// of big digits from zero to four.
			if (保留个数 == string.Empty)
			{
				保留个数 = "01234";
			}

			缩水操作.杀大小(大小数组, 保留个数);

			//杀奇偶
			保留个数 = string.Empty;
			List<string> 奇偶单双数组;

			按钮组按钮 = 奇偶按钮_按钮数组();
			奇偶单双数组 = new List<string>(按钮组按钮.Count);
			for (int i = 0; i < 按钮组按钮.Count; i++)
			{
				if (按钮换色.选中状态(按钮组按钮[i]))
				{
					奇偶单双数组.Add(按钮组按钮[i].Text);
				}
			}

			按钮组按钮 = 保留奇号按钮_按钮数组();
			for (int i = 0; i < 按钮组按钮.Count; i++)
			{
				if (按钮换色.选中状态(按钮组按钮[i]))
				{
					保留个数 += i.ToString();
				}
			}

			if (保留个数 == string.Empty)
			{
				保留个数 = "01234";
			}

			缩水操作.杀奇偶(奇偶单双数组, 保留个数);

			//杀质合
			保留个数 = string.Empty;
			List<string> 质合质数数组;

			按钮组按钮 = 质合按钮_按钮数组();
			质合质数数组 = new List<string>(按钮组按钮.Count);
			for (int i = 0; i < 按钮组按钮.Count; i++)
			{
				if (按钮换色.选中状态(按钮组按钮[i]))
				{
					质合质数数组.Add(按钮组按钮[i].Text);
				}
			}

			按钮组按钮 = 保留质号按钮_按钮数组();
			for (int i = 0; i < 按钮组按钮.Count; i++)
			{
				if (按钮换色.选中状态(按钮组按钮[i]))
				{
					保留个数 += i.ToString();
				}
			}

			if (保留个数 == string.Empty)
			{
				保留个数 = "01234";
			}

			缩水操作.杀质合(质合质数数组, 保留个数);

			//杀零一二路
			List<string> 零一二数组;

			按钮组按钮 = 零一二按钮_按钮数组();
			零一二数组 = new List<string>(按钮组按钮.Count);
			for (int i = 0; i < 按钮组按钮.Count; i++)
			{
				if (按钮换色.选中状态(按钮组按钮[i]))
				{
					零一二数组.Add(按钮组按钮[i].Text);
				}
			}
			// Unlike the three groups above, this filter takes only the selected patterns and no
			// reserve count.
			缩水操作.零一二路(零一二数组);

			//杀组直选
			if (按钮换色.选中状态(按钮_排除_组4)) 	{ 缩水操作.杀组4(); }
			if (按钮换色.选中状态(按钮_排除_组6)) 	{ 缩水操作.杀组6(); }
			if (按钮换色.选中状态(按钮_排除_组12)) 	{ 缩水操作.杀组12(); }
			if (按钮换色.选中状态(按钮_排除_组24)) 	{ 缩水操作.杀组24(); }

			//杀特殊
			if (按钮换色.选中状态(按钮_排除_豹子)) 	{ 缩水操作.杀豹子(); }

			//杀连码
			if (按钮换色.选中状态(按钮_排除_二码)) 	{ 缩水操作.杀二码(); }
			if (按钮换色.选中状态(按钮_排除_三码)) 	{ 缩水操作.杀三码(); }
			if (按钮换色.选中状态(按钮_排除_四码)) 	{ 缩水操作.杀四码(); }

			//杀连号
			if (按钮换色.选中状态(按钮_排除_不连)) 	{ 缩水操作.杀不连(); }
			if (按钮换色.选中状态(按钮_排除_二连)) 	{ 缩水操作.杀二连(); }
			if (按钮换色.选中状态(按钮_排除_三连)) 	{ 缩水操作.杀三连(); }
			if (按钮换色.选中状态(按钮_排除_四连)) 	{ 缩水操作.杀四连(); }

			// Tolerance is processed only after every filter call above has been made, and 输出号码 is
			// called after it. Its return value is handed to 组件_缩水控制.注数.
			组件_缩水控制.注数(缩水操作.容错处理(组件_缩水控制.最少容错, 组件_缩水控制.最多容错));

			string 缩水结果 = 缩水操作.输出号码();

			// The result text is captured in a local before the lambda, and the same string is
			// returned below.
			异步更新(() =>
			{
				组件_缩水结果.自动写出(缩水结果);
			});

			return 缩水结果;
		}

		/// <summary>
		/// 清空全部条件
		/// </summary>
		private void 按钮_清空条件_被点击()
		{
			//清空胆码
			选择框_胆码_胆码计重.Checked = false;
			组件_胆码行一_全选清空.清空();
			组件_胆码行二_全选清空.清空();
			组件_胆码行三_全选清空.清空();
			组件_胆码行四_全选清空.清空();
			组件_胆码行五_全选清空.清空();

			//清空定位
			组件_定位千位_全选清空.清空();
			组件_定位百位_全选清空.清空();
			组件_定位十位_全选清空.清空();
			组件_定位个位_全选清空.清空();

			//清空复式
			组件_复式千位_全选清空.清空();
			组件_复式百位_全选清空.清空();
			组件_复式十位_全选清空.清空();
			组件_复式个位_全选清空.清空();

			//清空杀普通和值
			new 按钮换色(和值按钮_按钮数组()).取消选中();

			//清空杀尾
			组件_和尾_全选清空.清空();

			//清空杀跨度
			组件_跨度_全选清空.清空();

			//清空排除
			new 按钮换色(排除按钮_按钮数组()).取消选中();

			//清空留范围
			组件_最大号_全选清空.清空();
			组件_最小号_全选清空.清空();

			//清空大小
			new 按钮换色(大小按钮_按钮数组()).取消选中();
			new 按钮换色(保留大号按钮_按钮数组()).取消选中();

			//清空奇偶
			new 按钮换色(奇偶按钮_按钮数组()).取消选中();
			new 按钮换色(保留奇号按钮_按钮数组()).取消选中();

			//清空质合
			new 按钮换色(质合按钮_按钮数组()).取消选中();
			new 按钮换色(保留质号按钮_按钮数组()).取消选中();

			//清空零一二路
			new 按钮换色(零一二按钮_按钮数组()).取消选中();
		}

		private void 按钮_清空_杀特殊_Click(object sender, EventArgs e)
		{
					// There are 5 + 7 = 12 buttons: four group exclusions plus the 豹子 button, and
					// seven repeat or consecutive exclusions.
					按钮换色 换色 = new 按钮换色(5 + 7);

					换色.添加按钮(按钮_排除_组4);
					换色.添加按钮(按钮_排除_组6);
					换色.添加按钮(按钮_排除_组12);
					换色.添加按钮(按钮_排除_组24);
					换色.添加按钮(按钮_排除_豹子);

					换色.添加按钮(按钮_排除_二码);
					换色.添加按钮(按钮_排除_三码);
					换色.添加按钮(按钮_排除_四码);

					换色.添加按钮(按钮_排除_不连);
					换色.添加按钮(按钮_排除_二连);
					换色.添加按钮(按钮_排除_三连);
					换色.添加按钮(按钮_排除_四连);
			换色.取消选中();
		}

		/// <summary>
		/// Only the three reserve-count groups are cleared here; the big/small, odd/even and
		/// prime/composite pattern buttons keep their state.
		/// </summary>
		private void 按钮_清空_杀形态_Click(object sender, EventArgs e)
		{
			new 按钮换色(保留大号按钮_按钮数组()).取消选中();
			new 按钮换色(保留奇号按钮_按钮数组()).取消选中();
			new 按钮换色(保留质号按钮_按钮数组()).取消选中();
		}
		/// <summary>
		/// This opens a menu on the given button with six entries. Each entry calls the matching
		/// selection method on the digit component passed in, so one helper serves every row that
		/// has a shape-select button.
		/// </summary>
		private void 十位数字_形态选中(Button 按钮, 组件_十个数字_从零开始 组件)
		{
			按钮菜单.弹出菜单(按钮, new Dictionary<string, Action>()
			{
				 {"大号", () => { 组件.选中大号(); } },
				 {"小号", () => { 组件.选中小号(); } },
				 {"奇号", () => { 组件.选中奇号(); } },
				 {"偶号", () => { 组件.选中偶号(); } },
				 {"质号", () => { 组件.选中质号(); } },
				 {"合号", () => { 组件.选中合号(); } }
			});
		}
		private void 按钮_胆码行一_形态选中_Click(object sender, EventArgs e)
		{
			十位数字_形态选中(按钮_胆码行一_形态选中, 组件_胆码行一);
		}
		private void 按钮_胆码行二_形态选中_Click(object sender, EventArgs e)
		{
			十位数字_形态选中(按钮_胆码行二_形态选中, 组件_胆码行二);
		}
		private void 按钮_胆码行三_形态选中_Click(object sender, EventArgs e)
		{
			十位数字_形态选中(按钮_胆码行三_形态选中, 组件_胆码行三);
		}
		private void 按钮_胆码行四_形态选中_Click(object sender, EventArgs e)
		{
			十位数字_形态选中(按钮_胆码行四_形态选中, 组件_胆码行四);
		}
		private void 按钮_定位千位_形态选中_Click(object sender, EventArgs e)
		{
			十位数字_形态选中(按钮_定位千位_形态选中, 组件_定位千位);
		}
		private void 按钮_定位百位_形态选中_Click(object sender, EventArgs e)
		{
			十位数字_形态选中(按钮_定位百位_形态选中, 组件_定位百位);
		}
		private void 按钮_定位十位_形态选中_Click(object sender, EventArgs e)
		{
			十位数字_形态选中(按钮_定位十位_形态选中, 组件_定位十位);
		}
		private void 按钮_定位个位_形态选中_Click(object sender, EventArgs e)
		{
			十位数字_形态选中(按钮_定位个位_形态选中, 组件_定位个位);
		}
		private void 按钮_复式千位_形态选中_Click(object sender, EventArgs e)
		{
			十位数字_形态选中(按钮_复式千位_形态选中, 组件_复式千位);
		}
		private void 按钮_复式百位_形态选中_Click(object sender, EventArgs e)
		{
			十位数字_形态选中(按钮_复式百位_形态选中, 组件_复式百位);
		}
	}
}
