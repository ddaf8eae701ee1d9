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

		private readonly bool 上下排列;

		protected 组件_全清_共用父类(bool 上下排列)
		{
			this.上下排列 = 上下排列;
			按钮_全选 = 生成按钮("全");
			按钮_清空 = 生成按钮("清");
			按钮_全选.Click += (sender, e) => 全选事件?.Invoke();
			按钮_清空.Click += (sender, e) => 清空();
			Size = 上下排列 ? new Size(34, 55) : new Size(69, 28);
		}

		/// <summary>
		/// 两个按钮平分整个组件，中间留一像素；窗口按字体缩放时也不出界
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (按钮_清空 == null) return;   // 构造中
			int 宽 = ClientSize.Width, 高 = ClientSize.Height;
			if (上下排列)
			{
				按钮_全选.SetBounds(0, 0, 宽, 高 / 2);
				按钮_清空.SetBounds(0, 高 / 2 + 1, 宽, 高 - 高 / 2 - 1);
			}
			else
			{
				按钮_全选.SetBounds(0, 0, 宽 / 2, 高);
				按钮_清空.SetBounds(宽 / 2 + 1, 0, 宽 - 宽 / 2 - 1, 高);
			}
		}

		private Button 生成按钮(string 文本)
		{
			var 按钮 = new Button
			{
				Text = 文本,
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
