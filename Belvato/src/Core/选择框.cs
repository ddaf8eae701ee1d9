/*
 * Makes a group of checkboxes act like radio buttons that always keep one box checked, and reports
 * each newly checked box to a callback.
 */
using System;
using System.Windows.Forms;

namespace Belvato.Core
{
	public class 选择框
	{
		private Action<CheckBox> 选中事件 { get; set; }

		private CheckBox[] 选择框组 { get; }

		public 选择框(params CheckBox[] 选择框组)
		{
			this.选择框组 = 选择框组;
			foreach (CheckBox 选择框 in 选择框组)
			{
				选择框.CheckedChanged += (S, E) => { 改变选中(S); };
			}
		}

		public void 切换选中(Action<CheckBox> 选中事件)
		{
			this.选中事件 = 选中事件;
		}

		public void 设置选中(Func<CheckBox, bool> 符合条件)
		{
			for (int i = 0; i < 选择框组.Length; i++)
			{
				if (符合条件(选择框组[i]))
				{
					选择框组[i].Checked = true;
					// Only the first box that matches is checked; the CheckedChanged handler then
					// unchecks the rest.
					return;
				}
			}
		}

		private void 改变选中(object 点击组件)
		{
			var 点击框 = (CheckBox)点击组件;
			// Checking a box unchecks the others through 同步选中. Those boxes then run the else
			// branch, find the new box checked, and do nothing.
			if (点击框.Checked)
			{
				同步选中(点击框);
				// The callback must be set with 切换选中 before any box becomes checked, because it is
				// invoked without a null check.
				选中事件(点击框);
			}
			else
			{
				if (存在选中() == false)
				{
					// Unchecking the only checked box checks it again, so the group never ends up
					// with nothing checked.
					点击框.Checked = true;
				}
			}
		}

		private void 同步选中(CheckBox 选择框)
		{
			for (int i = 0; i < 选择框组.Length; i++)
			{
				选择框组[i].Checked = 选择框组[i] == 选择框;
			}
		}
		private bool 存在选中()
		{
			int 同步个数 = 0;
			for (int i = 0; i < 选择框组.Length; i++)
			{
				同步个数 += 选择框组[i].Checked ? 1 : 0;
			}
			return 同步个数 != 0;
		}
	}
}
