/*
 * Handles button colouring, selection and filtering for a Form whose filters work on four
 * positions. Selectable buttons are grouped by list helpers. Those same lists are used for colour
 * registration at 按钮_鼠标左键_点击换色, for reading selections in 按钮_缩水_被点击 and for clearing, so each
 * group stays consistent across all three. 按钮_缩水_被点击 is the main path. It reads the 大底 and 垃圾
 * numbers on the UI thread and initialises 缩水操作. It then hands 缩水操作 one filter step per condition
 * group in a fixed order, and finishes with tolerance handling and output. The remaining handlers
 * select or deselect whole button groups through 按钮换色.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Belvato.Core;
using Belvato.Core.Base;

namespace Belvato.Alone
{
    public partial class 窗口_四星缩水_11X5 : Form
    {
		/// <summary>
		/// Registers buttons with 按钮换色 so that clicking toggles their colour. The 胆码 occurrence
		/// buttons, the 最大号/最小号 buttons and the three 保留 count groups pass 按钮换色.保留颜色. Sum, span,
		/// exclusion and pattern buttons use the default colour. 按钮_缩水_被点击 reads selected state
		/// whether or not a button was registered here.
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
			// The list helpers below also feed 按钮_缩水_被点击. Adding a button to a helper therefore
			// both registers it here and includes it in filtering.
			List<Button> 按钮列表 = 和值按钮_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				按钮换色.注册按钮(按钮列表[i]);
			}
			按钮列表 = 跨度按钮_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				按钮换色.注册按钮(按钮列表[i]);
			}
			按钮列表 = 大小号按钮_最大号_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				按钮换色.注册按钮(按钮列表[i], 按钮换色.保留颜色);
			}
			按钮列表 = 大小号按钮_最小号_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				按钮换色.注册按钮(按钮列表[i], 按钮换色.保留颜色);
			}
			按钮列表 = 排除按钮_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				按钮换色.注册按钮(按钮列表[i]);
			}
			按钮列表 = 大小按钮_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				按钮换色.注册按钮(按钮列表[i]);
			}
			按钮列表 = 保留大号按钮_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				按钮换色.注册按钮(按钮列表[i], 按钮换色.保留颜色);
			}
			按钮列表 = 奇偶按钮_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				按钮换色.注册按钮(按钮列表[i]);
			}
			按钮列表 = 保留奇号按钮_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				按钮换色.注册按钮(按钮列表[i], 按钮换色.保留颜色);
			}
			按钮列表 = 质合按钮_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				按钮换色.注册按钮(按钮列表[i]);
			}
			按钮列表 = 保留质号按钮_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				按钮换色.注册按钮(按钮列表[i], 按钮换色.保留颜色);
			}
			按钮列表 = 零一二按钮_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				按钮换色.注册按钮(按钮列表[i]);
			}
		}

		/// <summary>
		/// Selects or clears the 出现一次 to 出现四次 buttons of one 胆码 row. 所在行数 is compared with 一, 二, 三
		/// and 四. Any other value, including null, falls through to row five. The row's 出现零次 button
		/// is deselected in every case, so "select all" means one to four occurrences. That matches
		/// the "1234" default built in 按钮_缩水_被点击.
		/// </summary>
		private void 胆码_全或清按钮_被点击(string 所在行数, bool 全部选中)
		{
			// Holds exactly the four buttons added below. The background is 保留颜色, the colour these
			// buttons were registered with.
			按钮换色 按钮换色 = new 按钮换色(4).置背景色(Belvato.Core.按钮换色.保留颜色);
			if (所在行数 == "一")
			{
				new Belvato.Core.按钮换色(按钮_胆码行一_出现零次).取消选中();
				按钮换色.添加按钮(按钮_胆码行一_出现一次);
				按钮换色.添加按钮(按钮_胆码行一_出现二次);
				按钮换色.添加按钮(按钮_胆码行一_出现三次);
				按钮换色.添加按钮(按钮_胆码行一_出现四次);
			}
			else if (所在行数 == "二")
			{
				new Belvato.Core.按钮换色(按钮_胆码行二_出现零次).取消选中();
				按钮换色.添加按钮(按钮_胆码行二_出现一次);
				按钮换色.添加按钮(按钮_胆码行二_出现二次);
				按钮换色.添加按钮(按钮_胆码行二_出现三次);
				按钮换色.添加按钮(按钮_胆码行二_出现四次);
			}
			else if (所在行数 == "三")
			{
				new Belvato.Core.按钮换色(按钮_胆码行三_出现零次).取消选中();
				按钮换色.添加按钮(按钮_胆码行三_出现一次);
				按钮换色.添加按钮(按钮_胆码行三_出现二次);
				按钮换色.添加按钮(按钮_胆码行三_出现三次);
				按钮换色.添加按钮(按钮_胆码行三_出现四次);
			}
			else if (所在行数 == "四")
			{
                new Belvato.Core.按钮换色(按钮_胆码行四_出现零次).取消选中();
				按钮换色.添加按钮(按钮_胆码行四_出现一次);
				按钮换色.添加按钮(按钮_胆码行四_出现二次);
				按钮换色.添加按钮(按钮_胆码行四_出现三次);
				按钮换色.添加按钮(按钮_胆码行四_出现四次);
			}
			else
			{
                new Belvato.Core.按钮换色(按钮_胆码行五_出现零次).取消选中();
				按钮换色.添加按钮(按钮_胆码行五_出现一次);
				按钮换色.添加按钮(按钮_胆码行五_出现二次);
				按钮换色.添加按钮(按钮_胆码行五_出现三次);
				按钮换色.添加按钮(按钮_胆码行五_出现四次);
			}
			if (全部选中)
			{
				按钮换色.设置选中();
			}
			else
			{
				按钮换色.取消选中();
			}
		}

		/// <summary>
		/// Twenty-nine sum buttons, 十 to 三十八. 按钮_缩水_被点击 runs int.Parse on each selected button's
		/// Text, so every Text here has to be a plain integer.
		/// </summary>
		private List<Button> 和值按钮_按钮数组()
		{
            return new List<Button>(29)
            {
                按钮_和值_十,
                按钮_和值_十一,
                按钮_和值_十二,
                按钮_和值_十三,
                按钮_和值_十四,
                按钮_和值_十五,
                按钮_和值_十六,
                按钮_和值_十七,
                按钮_和值_十八,
                按钮_和值_十九,
                按钮_和值_二十,
                按钮_和值_二十一,
                按钮_和值_二十二,
                按钮_和值_二十三,
                按钮_和值_二十四,
                按钮_和值_二十五,
                按钮_和值_二十六,
                按钮_和值_二十七,
                按钮_和值_二十八,
                按钮_和值_二十九,
                按钮_和值_三十,
                按钮_和值_三十一,
                按钮_和值_三十二,
                按钮_和值_三十三,
                按钮_和值_三十四,
                按钮_和值_三十五,
                按钮_和值_三十六,
                按钮_和值_三十七,
                按钮_和值_三十八
            };
		}

		/// <summary>
		/// Eight span buttons, 三 to 十. Their Text is also read with int.Parse.
		/// </summary>
		private List<Button> 跨度按钮_按钮数组()
		{
            return new List<Button>(8)
            {
                按钮_跨度_三,
                按钮_跨度_四,
                按钮_跨度_五,
                按钮_跨度_六,
                按钮_跨度_七,
                按钮_跨度_八,
                按钮_跨度_九,
                按钮_跨度_十
            };
		}

		/// <summary>
		/// 最大号 buttons 四 to 十一. When building the range for 留范围, their Text is concatenated rather
		/// than parsed.
		/// </summary>
		private List<Button> 大小号按钮_最大号_按钮数组()
		{
            return new List<Button>(8)
            {
                按钮_最大号_四,
                按钮_最大号_五,
                按钮_最大号_六,
                按钮_最大号_七,
                按钮_最大号_八,
                按钮_最大号_九,
                按钮_最大号_十,
                按钮_最大号_十一
            };
		}

		/// <summary>
		/// 最小号 buttons 一 to 八. Their selected Texts are concatenated the same way as 最大号.
		/// </summary>
		private List<Button> 大小号按钮_最小号_按钮数组()
		{
            return new List<Button>(8)
            {
                按钮_最小号_一,
                按钮_最小号_二,
                按钮_最小号_三,
                按钮_最小号_四,
                按钮_最小号_五,
                按钮_最小号_六,
                按钮_最小号_七,
                按钮_最小号_八
            };
		}

		/// <summary>
		/// The four consecutive-run exclusion buttons. 按钮_缩水_被点击 tests these buttons by name, so
		/// this list is used only for registration and clearing.
		/// </summary>
		private List<Button> 排除按钮_按钮数组()
		{
			List<Button> 按钮列表 = new List<Button>(4);
			按钮列表.Add(按钮_排除_不连);
			按钮列表.Add(按钮_排除_二连);
			按钮列表.Add(按钮_排除_三连);
			按钮列表.Add(按钮_排除_四连);
			return 按钮列表;
		}

		/// <summary>
		/// All sixteen (2^4) four-character 大/小 patterns. Each selected button's Text is passed to
		/// 杀大小 unchanged.
		/// </summary>
		private List<Button> 大小按钮_按钮数组()
		{
            return new List<Button>(16)
            {
                按钮_大小_大大大大,
                按钮_大小_大大大小,
                按钮_大小_大大小大,
                按钮_大小_大大小小,
                按钮_大小_大小大大,
                按钮_大小_大小大小,
                按钮_大小_大小小大,
                按钮_大小_大小小小,
                按钮_大小_小小小小,
                按钮_大小_小小小大,
                按钮_大小_小小大小,
                按钮_大小_小小大大,
                按钮_大小_小大小小,
                按钮_大小_小大小大,
                按钮_大小_小大大小,
                按钮_大小_小大大大
            };
		}

		/// <summary>
		/// All sixteen 奇/偶 patterns. Selected Texts go to 杀奇偶 unchanged.
		/// </summary>
		private List<Button> 奇偶按钮_按钮数组()
		{
            return new List<Button>(16)
            {
                按钮_奇偶_奇奇奇奇,
                按钮_奇偶_奇奇奇偶,
                按钮_奇偶_奇奇偶奇,
                按钮_奇偶_奇奇偶偶,
                按钮_奇偶_奇偶奇奇,
                按钮_奇偶_奇偶奇偶,
                按钮_奇偶_奇偶偶奇,
                按钮_奇偶_奇偶偶偶,
                按钮_奇偶_偶偶偶偶,
                按钮_奇偶_偶偶偶奇,
                按钮_奇偶_偶偶奇偶,
                按钮_奇偶_偶偶奇奇,
                按钮_奇偶_偶奇偶偶,
                按钮_奇偶_偶奇偶奇,
                按钮_奇偶_偶奇奇偶,
                按钮_奇偶_偶奇奇奇
            };
		}

		/// <summary>
		/// All sixteen 质/合 patterns. Selected Texts go to 杀质合 unchanged.
		/// </summary>
		private List<Button> 质合按钮_按钮数组()
		{
            return new List<Button>(16)
            {
                按钮_质合_质质质质,
                按钮_质合_质质质合,
                按钮_质合_质质合质,
                按钮_质合_质质合合,
                按钮_质合_质合质质,
                按钮_质合_质合质合,
                按钮_质合_质合合质,
                按钮_质合_质合合合,
                按钮_质合_合合合合,
                按钮_质合_合合合质,
                按钮_质合_合合质合,
                按钮_质合_合合质质,
                按钮_质合_合质合合,
                按钮_质合_合质合质,
                按钮_质合_合质质合,
                按钮_质合_合质质质
            };
		}

		/// <summary>
		/// Five buttons for keeping zero to four. 按钮_缩水_被点击 appends the list index, not the Text.
		/// The order must stay 零 to 四 so that index i equals the count.
		/// </summary>
		private List<Button> 保留大号按钮_按钮数组()
		{
            return new List<Button>(4)
            {
                按钮_大小_保留零个,
                按钮_大小_保留一个,
                按钮_大小_保留二个,
                按钮_大小_保留三个,
                按钮_大小_保留四个
            };
		}

		/// <summary>
		/// Same index rule as 保留大号按钮_按钮数组. Index i is the 奇 count 0 to 4.
		/// </summary>
		private List<Button> 保留奇号按钮_按钮数组()
		{
            return new List<Button>(4)
            {
                按钮_奇偶_保留零个,
                按钮_奇偶_保留一个,
                按钮_奇偶_保留二个,
                按钮_奇偶_保留三个,
                按钮_奇偶_保留四个
            };
		}

		/// <summary>
		/// Same index rule. Index i is the 质 count 0 to 4.
		/// </summary>
		private List<Button> 保留质号按钮_按钮数组()
		{
            return new List<Button>(4)
            {
                按钮_质合_保留零个,
                按钮_质合_保留一个,
                按钮_质合_保留二个,
                按钮_质合_保留三个,
                按钮_质合_保留四个
            };
		}

		/// <summary>
		/// All 81 (3^4) 零一二 patterns in base-3 order. Selected Texts go to 零一二路.
		/// </summary>
		private List<Button> 零一二按钮_按钮数组()
		{
			List<Button> 按钮列表 = new List<Button>(81);
			按钮列表.Add(按钮_零一二_零零零零);
			按钮列表.Add(按钮_零一二_零零零一);
			按钮列表.Add(按钮_零一二_零零零二);
			按钮列表.Add(按钮_零一二_零零一零);
			按钮列表.Add(按钮_零一二_零零一一);
			按钮列表.Add(按钮_零一二_零零一二);
			按钮列表.Add(按钮_零一二_零零二零);
			按钮列表.Add(按钮_零一二_零零二一);
			按钮列表.Add(按钮_零一二_零零二二);
			按钮列表.Add(按钮_零一二_零一零零);
			按钮列表.Add(按钮_零一二_零一零一);
			按钮列表.Add(按钮_零一二_零一零二);
			按钮列表.Add(按钮_零一二_零一一零);
			按钮列表.Add(按钮_零一二_零一一一);
			按钮列表.Add(按钮_零一二_零一一二);
			按钮列表.Add(按钮_零一二_零一二零);
			按钮列表.Add(按钮_零一二_零一二一);
			按钮列表.Add(按钮_零一二_零一二二);
			按钮列表.Add(按钮_零一二_零二零零);
			按钮列表.Add(按钮_零一二_零二零一);
			按钮列表.Add(按钮_零一二_零二零二);
			按钮列表.Add(按钮_零一二_零二一零);
			按钮列表.Add(按钮_零一二_零二一一);
			按钮列表.Add(按钮_零一二_零二一二);
			按钮列表.Add(按钮_零一二_零二二零);
			按钮列表.Add(按钮_零一二_零二二一);
			按钮列表.Add(按钮_零一二_零二二二);
			按钮列表.Add(按钮_零一二_一零零零);
			按钮列表.Add(按钮_零一二_一零零一);
			按钮列表.Add(按钮_零一二_一零零二);
			按钮列表.Add(按钮_零一二_一零一零);
			按钮列表.Add(按钮_零一二_一零一一);
			按钮列表.Add(按钮_零一二_一零一二);
			按钮列表.Add(按钮_零一二_一零二零);
			按钮列表.Add(按钮_零一二_一零二一);
			按钮列表.Add(按钮_零一二_一零二二);
			按钮列表.Add(按钮_零一二_一一零零);
			按钮列表.Add(按钮_零一二_一一零一);
			按钮列表.Add(按钮_零一二_一一零二);
			按钮列表.Add(按钮_零一二_一一一零);
			按钮列表.Add(按钮_零一二_一一一一);
			按钮列表.Add(按钮_零一二_一一一二);
			按钮列表.Add(按钮_零一二_一一二零);
			按钮列表.Add(按钮_零一二_一一二一);
			按钮列表.Add(按钮_零一二_一一二二);
			按钮列表.Add(按钮_零一二_一二零零);
			按钮列表.Add(按钮_零一二_一二零一);
			按钮列表.Add(按钮_零一二_一二零二);
			按钮列表.Add(按钮_零一二_一二一零);
			按钮列表.Add(按钮_零一二_一二一一);
			按钮列表.Add(按钮_零一二_一二一二);
			按钮列表.Add(按钮_零一二_一二二零);
			按钮列表.Add(按钮_零一二_一二二一);
			按钮列表.Add(按钮_零一二_一二二二);
			按钮列表.Add(按钮_零一二_二零零零);
			按钮列表.Add(按钮_零一二_二零零一);
			按钮列表.Add(按钮_零一二_二零零二);
			按钮列表.Add(按钮_零一二_二零一零);
			按钮列表.Add(按钮_零一二_二零一一);
			按钮列表.Add(按钮_零一二_二零一二);
			按钮列表.Add(按钮_零一二_二零二零);
			按钮列表.Add(按钮_零一二_二零二一);
			按钮列表.Add(按钮_零一二_二零二二);
			按钮列表.Add(按钮_零一二_二一零零);
			按钮列表.Add(按钮_零一二_二一零一);
			按钮列表.Add(按钮_零一二_二一零二);
			按钮列表.Add(按钮_零一二_二一一零);
			按钮列表.Add(按钮_零一二_二一一一);
			按钮列表.Add(按钮_零一二_二一一二);
			按钮列表.Add(按钮_零一二_二一二零);
			按钮列表.Add(按钮_零一二_二一二一);
			按钮列表.Add(按钮_零一二_二一二二);
			按钮列表.Add(按钮_零一二_二二零零);
			按钮列表.Add(按钮_零一二_二二零一);
			按钮列表.Add(按钮_零一二_二二零二);
			按钮列表.Add(按钮_零一二_二二一零);
			按钮列表.Add(按钮_零一二_二二一一);
			按钮列表.Add(按钮_零一二_二二一二);
			按钮列表.Add(按钮_零一二_二二二零);
			按钮列表.Add(按钮_零一二_二二二一);
			按钮列表.Add(按钮_零一二_二二二二);
			return 按钮列表;
		}

		/// <summary>
		/// Runs the full filter and returns the result text, which is also written to 组件_缩水结果. Each
		/// step reads button state and calls one 缩水操作 method. All steps come after 初始化值, and 容错处理
		/// and 输出号码 come last.
		/// </summary>
		private string 按钮_缩水_被点击()
		{
			string 大底号码 = string.Empty;
			string 垃圾号码 = string.Empty;
			// 大底号码 and 垃圾号码 are only filled inside this delegate, and 初始化值 uses them on the very
			// next statement. This relies on the delegate having run before 同步更新 returns.
			界面.同步更新(delegate
			{
				编辑框_缩水结果.Text = string.Empty;
                大底号码 = 组件_缩水控制.大底号码;
				垃圾号码 = 组件_缩水控制.垃圾号码;
			});
			// Called before any filter step, with the cache mark and the two number strings read
			// above.
			缩水操作.初始化值(组件_缩水控制.缓存标记, 大底号码, 垃圾号码);
			string 胆码号码 = string.Empty;
			string 出现次数 = string.Empty;
			// The two lists stay parallel. Each non-empty 胆码 row adds its number string and its
			// occurrence string at the same index, and an empty row adds to neither.
			List<string> 组合号码数组 = new List<string>(5);
			List<string> 胆码形态数组 = new List<string>(5);
            string 组合号码 = 组件_胆码行一.组合号码;
            if (组合号码 != string.Empty)
			{
				组合号码数组.Add(组合号码);
				出现次数 = string.Empty;
				// Selected occurrence buttons are appended in ascending order. For example,
				// selecting 零次 and 二次 gives "02".
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行一_出现零次))
				{
					出现次数 += "0";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行一_出现一次))
				{
					出现次数 += "1";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行一_出现二次))
				{
					出现次数 += "2";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行一_出现三次))
				{
					出现次数 += "3";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行一_出现四次))
				{
					出现次数 += "4";
				}
				// When no occurrence button is selected, the row defaults to "1234". This default
				// leaves out zero occurrences.
				if (出现次数 == string.Empty)
				{
					出现次数 = "1234";
				}
				胆码形态数组.Add(出现次数);
			}
			// 出现次数 is reused for every row and must start empty for each one.
			出现次数 = string.Empty;
			// Rows two to five repeat row one's steps, reading their numbers through 胆码号码.
			胆码号码 = 组件_胆码行二.组合号码;
			if (胆码号码 != string.Empty)
			{
				组合号码数组.Add(胆码号码);
				出现次数 = string.Empty;
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行二_出现零次))
				{
					出现次数 += "0";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行二_出现一次))
				{
					出现次数 += "1";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行二_出现二次))
				{
					出现次数 += "2";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行二_出现三次))
				{
					出现次数 += "3";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行二_出现四次))
				{
					出现次数 += "4";
				}
				if (出现次数 == string.Empty)
				{
					出现次数 = "1234";
				}
				胆码形态数组.Add(出现次数);
			}
			胆码号码 = 组件_胆码行三.组合号码;
			if (胆码号码 != string.Empty)
			{
				组合号码数组.Add(胆码号码);
				出现次数 = string.Empty;
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行三_出现零次))
				{
					出现次数 += "0";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行三_出现一次))
				{
					出现次数 += "1";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行三_出现二次))
				{
					出现次数 += "2";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行三_出现三次))
				{
					出现次数 += "3";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行三_出现四次))
				{
					出现次数 += "4";
				}
				if (出现次数 == string.Empty)
				{
					出现次数 = "1234";
				}
				胆码形态数组.Add(出现次数);
			}
			胆码号码 = 组件_胆码行四.组合号码;
			if (胆码号码 != string.Empty)
			{
				组合号码数组.Add(胆码号码);
				出现次数 = string.Empty;
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行四_出现零次))
				{
					出现次数 += "0";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行四_出现一次))
				{
					出现次数 += "1";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行四_出现二次))
				{
					出现次数 += "2";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行四_出现三次))
				{
					出现次数 += "3";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行四_出现四次))
				{
					出现次数 += "4";
				}
				if (出现次数 == string.Empty)
				{
					出现次数 = "1234";
				}
				胆码形态数组.Add(出现次数);
			}
			胆码号码 = 组件_胆码行五.组合号码;
			if (胆码号码 != string.Empty)
			{
				组合号码数组.Add(胆码号码);
				出现次数 = string.Empty;
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行五_出现零次))
				{
					出现次数 += "0";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行五_出现一次))
				{
					出现次数 += "1";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行五_出现二次))
				{
					出现次数 += "2";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行五_出现三次))
				{
					出现次数 += "3";
				}
				if (Belvato.Core.按钮换色.选中状态(按钮_胆码行五_出现四次))
				{
					出现次数 += "4";
				}
				if (出现次数 == string.Empty)
				{
					出现次数 = "1234";
				}
				胆码形态数组.Add(出现次数);
			}
			// Tolerance bounds come from 组件_容错_胆码. If every row is empty, both lists are passed
			// empty.
			缩水操作.留胆码(组合号码数组, 胆码形态数组, 组件_容错_胆码.最少容错, 组件_容错_胆码.最多容错);
            string 第一位 = 组件_定位_第一位.组合号码;
            string 第二位 = 组件_定位_第二位.组合号码;
            string 第三位 = 组件_定位_第三位.组合号码;
            string 第四位 = 组件_定位_第四位.组合号码;

            // One entry per position, in order, taken as-is from each component. An unfilled
            // position is passed as its 组合号码 string, possibly empty.
            string[] 杀定位号码数组 = new string[4]
			{
				第一位,
				第二位,
				第三位,
				第四位
			};
			缩水操作.杀定位(杀定位号码数组, 组件_容错_定位.最少容错, 组件_容错_定位.最多容错);
			List<Button> 按钮列表 = 和值按钮_按钮数组();
			List<int> 杀和值列表 = new List<int>(按钮列表.Count);
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				if (Belvato.Core.按钮换色.选中状态(按钮列表[i]))
				{
					// int.Parse throws FormatException if a Text is not an integer, which aborts
					// the whole run before any output.
					杀和值列表.Add(int.Parse(按钮列表[i].Text));
				}
			}
			缩水操作.杀和值(杀和值列表);
            string 和尾号码 = 组件_和尾.组合号码;
            缩水操作.杀和尾(和尾号码);
			按钮列表 = 跨度按钮_按钮数组();
			// Selected span Texts are parsed the same way as the sum values.
			List<int> 杀跨度列表 = new List<int>(按钮列表.Count);
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				if (Belvato.Core.按钮换色.选中状态(按钮列表[i]))
				{
					杀跨度列表.Add(int.Parse(按钮列表[i].Text));
				}
			}
			缩水操作.杀跨度(杀跨度列表);
            string 最小号 = string.Empty;
            string 最大号 = string.Empty;
            // Selected Texts are joined with no separator. Texts "5" and "7" give "57", and "10"
            // and "11" give "1011". With nothing selected, the string stays empty.
            按钮列表 = 大小号按钮_最大号_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				if (Belvato.Core.按钮换色.选中状态(按钮列表[i]))
				{
					最大号 += 按钮列表[i].Text;
				}
			}
			按钮列表 = 大小号按钮_最小号_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				if (Belvato.Core.按钮换色.选中状态(按钮列表[i]))
				{
					最小号 += 按钮列表[i].Text;
				}
			}
			缩水操作.留范围(最小号, 最大号);
			string 保留个数 = string.Empty;
			按钮列表 = 大小按钮_按钮数组();
			List<string> 杀大小列表 = new List<string>(按钮列表.Count);
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				if (Belvato.Core.按钮换色.选中状态(按钮列表[i]))
				{
					杀大小列表.Add(按钮列表[i].Text);
				}
			}
			按钮列表 = 保留大号按钮_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				if (Belvato.Core.按钮换色.选中状态(按钮列表[i]))
				{
					// The index i is appended, so selecting 保留零个 and 保留二个 gives "02". With nothing
					// selected, the count defaults to "01234", listing all five counts.
					保留个数 += i;
				}
			}
			if (保留个数 == string.Empty)
			{
				保留个数 = "01234";
			}
			// The third argument is the checked state of 单选框_小号_1_6. Only this step receives it.
			缩水操作.杀大小(杀大小列表, 保留个数, 单选框_小号_1_6.Checked);
			// 保留个数 is shared by the big/small, odd/even and prime/composite steps and must be
			// emptied before each one.
			保留个数 = string.Empty;
			按钮列表 = 奇偶按钮_按钮数组();
			List<string> 杀奇偶列表 = new List<string>(按钮列表.Count);
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				if (Belvato.Core.按钮换色.选中状态(按钮列表[i]))
				{
					杀奇偶列表.Add(按钮列表[i].Text);
				}
			}
			按钮列表 = 保留奇号按钮_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				if (Belvato.Core.按钮换色.选中状态(按钮列表[i]))
				{
					保留个数 += i;
				}
			}
			if (保留个数 == string.Empty)
			{
				保留个数 = "01234";
			}
			缩水操作.杀奇偶(杀奇偶列表, 保留个数);
			// Emptied again so the 质 count starts fresh; it then follows the same index and
			// "01234" default rules.
			保留个数 = string.Empty;
			按钮列表 = 质合按钮_按钮数组();
			List<string> 杀质合列表 = new List<string>(按钮列表.Count);
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				if (Belvato.Core.按钮换色.选中状态(按钮列表[i]))
				{
					杀质合列表.Add(按钮列表[i].Text);
				}
			}
			按钮列表 = 保留质号按钮_按钮数组();
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				if (Belvato.Core.按钮换色.选中状态(按钮列表[i]))
				{
					保留个数 += i;
				}
			}
			if (保留个数 == string.Empty)
			{
				保留个数 = "01234";
			}
			缩水操作.杀质合(杀质合列表, 保留个数);
			按钮列表 = 零一二按钮_按钮数组();
			List<string> 杀零一二列表 = new List<string>(按钮列表.Count);
			for (int i = 0; i < 按钮列表.Count; i++)
			{
				if (Belvato.Core.按钮换色.选中状态(按钮列表[i]))
				{
					杀零一二列表.Add(按钮列表[i].Text);
				}
			}
			缩水操作.零一二路(杀零一二列表);
			// Each selected exclusion button adds its own step, so several can apply in one run.
			if (Belvato.Core.按钮换色.选中状态(按钮_排除_不连))
			{
				缩水操作.杀不连();
			}
			if (Belvato.Core.按钮换色.选中状态(按钮_排除_二连))
			{
				缩水操作.杀二连();
			}
			if (Belvato.Core.按钮换色.选中状态(按钮_排除_三连))
			{
				缩水操作.杀三连();
			}
			if (Belvato.Core.按钮换色.选中状态(按钮_排除_四连))
			{
				缩水操作.杀四连();
			}
			// The overall tolerance from 组件_缩水控制 is applied after every filter step. Its result is
			// handed to 组件_缩水控制.注数.
			组件_缩水控制.注数(缩水操作.容错处理(组件_缩水控制.最少容错, 组件_缩水控制.最多容错));
			string 缩水结果 = 缩水操作.输出号码();
			// The result box is written through 异步更新, while the same string is returned directly
			// to the caller.
			界面.异步更新(delegate
			{
				组件_缩水结果.自动写出(缩水结果);
			});
			return 缩水结果;
		}

		/// <summary>
		/// Resets conditions by clearing each 全选清空 component. The sum, exclusion, pattern, 保留 count
		/// and 零一二 groups are deselected through new 按钮换色 instances built from the list helpers.
		/// </summary>
		private void 按钮_清空条件_被点击()
		{
			this.组件_胆码行一_全选清空.清空();
			this.组件_胆码行二_全选清空.清空();
			this.组件_胆码行三_全选清空.清空();
			this.组件_胆码行四_全选清空.清空();
			this.组件_胆码行五_全选清空.清空();
			this.组件_定位_第一位_全选清空.清空();
			this.组件_定位_第二位_全选清空.清空();
			this.组件_定位_第三位_全选清空.清空();
			this.组件_定位_第四位_全选清空.清空();
			this.组件_和尾_全选清空.清空();
			this.组件_跨度_全选清空.清空();
			this.组件_最大号_全选清空.清空();
			this.组件_最小号_全选清空.清空();
			new 按钮换色(和值按钮_按钮数组()).取消选中();
			new 按钮换色(排除按钮_按钮数组()).取消选中();
			new 按钮换色(大小按钮_按钮数组()).取消选中();
			new 按钮换色(保留大号按钮_按钮数组()).取消选中();
			new 按钮换色(奇偶按钮_按钮数组()).取消选中();
			new 按钮换色(保留奇号按钮_按钮数组()).取消选中();
			new 按钮换色(质合按钮_按钮数组()).取消选中();
			new 按钮换色(保留质号按钮_按钮数组()).取消选中();
			new 按钮换色(零一二按钮_按钮数组()).取消选中();
		}

        /// <summary>
        /// Deselects only the four exclusion buttons. This is the same set 排除按钮_按钮数组 returns, added
        /// one by one.
        /// </summary>
        private void 按钮_清空_杀特殊_Click(object sender, EventArgs e)
        {
            按钮换色 按钮换色 = new 按钮换色(4);
            按钮换色.添加按钮(按钮_排除_不连);
            按钮换色.添加按钮(按钮_排除_二连);
            按钮换色.添加按钮(按钮_排除_三连);
            按钮换色.添加按钮(按钮_排除_四连);
            按钮换色.取消选中();
        }

        /// <summary>
        /// Deselects only the three 保留 count groups. The 大小, 奇偶 and 质合 pattern buttons keep their
        /// state.
        /// </summary>
        private void 按钮_清空_杀形态_Click(object sender, EventArgs e)
        {
            new 按钮换色(保留大号按钮_按钮数组()).取消选中();
            new 按钮换色(保留奇号按钮_按钮数组()).取消选中();
            new 按钮换色(保留质号按钮_按钮数组()).取消选中();
        }

		/// <summary>
		/// Disposes the components container when called with disposing true, then lets the base
		/// Form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
