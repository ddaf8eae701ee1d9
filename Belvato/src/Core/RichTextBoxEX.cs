using System;
using System.ComponentModel;
using System.Windows.Forms;
using Belvato.Core.Base;

namespace Belvato.Core
{
	/// <summary>
	/// 带右键菜单（剪切、复制、粘贴、全选、清空，可再插入菜单项）的编辑框，
	/// 拖放文本文件时读入文件内容（设计器打开 AllowDrop 的才接受拖放）。
	/// </summary>
	[ToolboxItem(true)]
	public class RichTextBoxEX : RichTextBox
	{
		private readonly ContextMenuStrip 右键菜单 = new ContextMenuStrip();

		public RichTextBoxEX()
		{
			插入菜单("剪切", () => { if (!ReadOnly) Cut(); });
			插入菜单("复制", Copy);
			插入菜单("粘贴", () => { if (!ReadOnly) SelectedText = 程序.粘贴文本; });
			插入菜单("全选", SelectAll);
			插入菜单("清空", () => { if (!ReadOnly) Clear(); });
			ContextMenuStrip = 右键菜单;
			编辑框.注册拖放(this);
			// 注册拖放 turns AllowDrop on; the designer turns it back on where a box takes drops.
			AllowDrop = false;
		}

		/// <summary>
		/// 在右键菜单末尾插入分隔横线
		/// </summary>
		public void 插入横线()
		{
			右键菜单.Items.Add(new ToolStripSeparator());
		}

		/// <summary>
		/// 在右键菜单末尾插入一项，点击时执行 点击
		/// </summary>
		public void 插入菜单(string 标题, Action 点击)
		{
			右键菜单.Items.Add(标题, null, (sender, e) => 点击());
		}
	}
}
