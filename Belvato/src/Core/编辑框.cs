/*
 * Adds behavior to text boxes: a left double-click clears the box, and dropping files either loads
 * the first file's text into the box or passes the dropped paths to a caller's handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Belvato.Core
{
	public class 编辑框
	{
		public static void 双击清空(TextBoxBase 编辑框)
		{
			编辑框.MouseDown += (object sender, MouseEventArgs e) =>
			{
				// Clicks equal to 2 means the second press of a double-click.
				if (e.Button == MouseButtons.Left && e.Clicks == 2)
				{
					编辑框.Clear();
				}
			};
		}

		/// <summary>
		/// 注册拖放
		/// </summary>
		/// <param name="编辑框"></param>
		public static void 注册拖放(TextBoxBase 编辑框, Action<string> 处理函数)
		{
			注册拖放(编辑框, (IList<string> 路径) =>
			{
				// Only the first dropped path is passed on; any others are ignored.
				处理函数.Invoke(路径[0]);
			});
		}

		/// <summary>
		/// 注册拖放
		/// </summary>
		/// <param name="编辑框"></param>
		public static void 注册拖放(TextBoxBase 编辑框, Action<IList<string>> 处理函数 = null)
		{
			编辑框.AllowDrop = true;
			编辑框.DragEnter += (object s, DragEventArgs e) =>
			{
				if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
					// Only file drops get an effect, so any other dragged data is refused.
					e.Effect = DragDropEffects.Link;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			};
			编辑框.DragDrop += (object s, DragEventArgs e) =>
			{
				var 拖放文件 = (IList<string>)e.Data.GetData(DataFormats.FileDrop);
				if (处理函数 == null)
				{
					// With no handler, the first file's text replaces the box content, but only if
					// the file exists and its extension is not ".lnk".
					if (File.Exists(拖放文件[0]) && Path.GetExtension(拖放文件[0]) != ".lnk")
					{
						编辑框.Text = File.ReadAllText(拖放文件[0]);
					}
				}
				else
				{
					处理函数.Invoke(拖放文件);
				}
			};
		}
	}
}
