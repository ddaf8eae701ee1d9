using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belvato.Core
{
	/// <summary>
	/// “全”“清”两个按钮：全 引发 全选事件，清 引发 清空事件。
	/// 组件_全清左右 并排（69×28），组件_全清上下 上下叠放（34×55）。
	/// </summary>
	[ToolboxItem(false)]
	public class 组件_全清_共用父类 : UserControl
	{
		public event Action 全选事件;
		public event Action 清空事件;

		private readonly Button 按钮_全选;
		private readonly Button 按钮_清空;

		protected 组件_全清_共用父类(bool 上下排列)
		{
			按钮_全选 = 生成按钮("全", new Point(0, 0), 上下排列 ? new Size(34, 27) : new Size(34, 28));
			按钮_清空 = 生成按钮("清", 上下排列 ? new Point(0, 28) : new Point(35, 0), 按钮_全选.Size);
			按钮_全选.Click += (sender, e) => 全选事件?.Invoke();
			按钮_清空.Click += (sender, e) => 清空();
			Size = 上下排列 ? new Size(34, 55) : new Size(69, 28);
		}

		private Button 生成按钮(string 文本, Point 位置, Size 大小)
		{
			var 按钮 = new Button
			{
				Text = 文本,
				Location = 位置,
				Size = 大小,
				FlatStyle = FlatStyle.Flat,
				Cursor = Cursors.Hand,
				UseVisualStyleBackColor = false,
			};
			Controls.Add(按钮);
			return 按钮;
		}

		/// <summary>
		/// 和按下“清”一样：引发 清空事件
		/// </summary>
		public void 清空()
		{
			清空事件?.Invoke();
		}
	}

	/// <summary>
	/// 并排的 全/清 按钮
	/// </summary>
	[ToolboxItem(false)]
	public class 组件_全清左右 : 组件_全清_共用父类
	{
		public 组件_全清左右() : base(false) { }
	}

	/// <summary>
	/// 上下叠放的 全/清 按钮
	/// </summary>
	[ToolboxItem(false)]
	public class 组件_全清上下 : 组件_全清_共用父类
	{
		public 组件_全清上下() : base(true) { }
	}
}
