/*
 * Pops up a context menu directly below a button, with one item per dictionary entry whose click
 * runs that entry's action, and disposes the menu after it closes.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Belvato.Core
{
	public class 按钮菜单
	{
		public static void 弹出菜单(Button 按钮, Dictionary<string, System.Action> 菜单字典)
		{
			ToolStripMenuItem 菜单子项;
			var 下拉菜单 = new ContextMenuStrip()
			{
				AutoSize = false,		// 可以自设置大小
				ShowImageMargin = false,		// 选项图标边框 不显示
				Width = 按钮.Width,
			};
			foreach (var 菜单 in 菜单字典)
			{
				菜单子项 = new ToolStripMenuItem(菜单.Key);
				菜单子项.Click += (s, e) => { 菜单.Value.Invoke(); };
				下拉菜单.Items.Add(菜单子项);
			}
			int 边距 = 4;
			// AutoSize is off, so the height is set by hand to 22 per item plus 4; three items
			// give 70.
			下拉菜单.Height = 菜单字典.Count * 22 + 边距;
			// BeginInvoke delays Dispose until after the Closed event has finished.
			下拉菜单.Closed += (s, e) => 按钮.BeginInvoke(下拉菜单.Dispose);
			下拉菜单.Show(按钮, 0, 按钮.Height);
		}
	}
}
