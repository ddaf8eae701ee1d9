using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Belvato.Core
{
	/// <summary>
	/// 连续数字按钮条的共用父类。
	/// 按钮的背景色就是选中状态（透明为未选中，见 按钮换色.选中状态），
	/// 杀号绑定/保留绑定决定点击和全选时用的颜色。
	/// </summary>
	[ToolboxItem(false)]
	public class 组件_连续位置_共用父类 : UserControl
	{
		/// <summary>
		/// 按数值顺序排列的按钮
		/// </summary>
		private List<Button> 按钮数组 = new List<Button>();

		/// <summary>
		/// 选中时的背景色，默认红色
		/// </summary>
		private Color 选中颜色 = 按钮换色.杀号颜色;

		private bool 已绑定点击;

		/// <summary>
		/// 记下按钮，按钮组须按数值顺序排列
		/// </summary>
		protected void 按钮绑定(List<Button> 按钮组)
		{
			按钮数组 = 按钮组;
		}

		/// <summary>
		/// 按钮按顺序平分整个组件的宽度（与设计器的位置相同）；
		/// 窗口按字体缩放时（Mono 下没有宋体）最后的按钮也不会出界
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			for (int 索引 = 0; 索引 < 按钮数组.Count; 索引++)
			{
				int 左边 = ClientSize.Width * 索引 / 按钮数组.Count;
				按钮数组[索引].SetBounds(左边, 0, ClientSize.Width * (索引 + 1) / 按钮数组.Count - 左边, ClientSize.Height);
			}
		}

		/// <summary>
		/// 点击按钮在透明和杀号颜色之间切换
		/// </summary>
		public void 杀号绑定()
		{
			颜色绑定(按钮换色.杀号颜色);
		}

		/// <summary>
		/// 点击按钮在透明和保留颜色之间切换
		/// </summary>
		public void 保留绑定()
		{
			颜色绑定(按钮换色.保留颜色);
		}

		private void 颜色绑定(Color 颜色)
		{
			选中颜色 = 颜色;
			if (已绑定点击) return;
			已绑定点击 = true;
			foreach (var 按钮 in 按钮数组)
			{
				按钮.Click += (sender, e) =>
				{
					var 一个按钮 = (Button)sender;
					一个按钮.BackColor = 按钮换色.选中状态(一个按钮) ? Color.Transparent : 选中颜色;
				};
			}
		}

		/// <summary>
		/// 只选中文本满足条件的按钮，其余的取消选中
		/// </summary>
		protected void 选中(Func<string, bool> 条件)
		{
			foreach (var 按钮 in 按钮数组)
			{
				按钮.BackColor = 条件(按钮.Text) ? 选中颜色 : Color.Transparent;
			}
		}

		/// <summary>
		/// 选中按钮的文本按顺序相连，不加分隔符，如 "0135" 或 "010511"；没有选中时为空
		/// </summary>
		public string 组合号码
		{
			get { return string.Concat(按钮数组.Where(按钮换色.选中状态).Select(按钮 => 按钮.Text)); }
		}

		/// <summary>
		/// 选中按钮的数值
		/// </summary>
		public List<int> 整型号码
		{
			get { return 按钮数组.Where(按钮换色.选中状态).Select(按钮 => int.Parse(按钮.Text)).ToList(); }
		}

		public void 全选()
		{
			new 按钮换色(按钮数组).置背景色(选中颜色).设置选中();
		}

		public void 清空()
		{
			new 按钮换色(按钮数组).取消选中();
		}
	}
}
