/*
 * Marks the selected tab's title with a symbol after clearing the symbol from every tab.
 */
using System.Windows.Forms;

namespace Belvato.Core
{
	public class 选择夹
	{
		public const string 高亮符号 = "❖";

		/// <summary>
		/// 对选项夹进行设置
		/// </summary>
		public static void 高亮标题(TabControl 选择夹)
		{
			string 选项文本;
			for (int 索引 = 0; 索引 < 选择夹.TabCount; 索引++)
			{
				选项文本 = 选择夹.TabPages[索引].Text;
				if (选项文本.Contains(高亮符号))
				{
					选择夹.TabPages[索引].Text = 选项文本.Replace(高亮符号, "");
				}
			}
			// Because every title was stripped first, only one tab is marked, and repeated calls
			// never add the symbol twice.
			选项文本 = 选择夹.TabPages[选择夹.SelectedIndex].Text;
			选择夹.TabPages[选择夹.SelectedIndex].Text = 高亮符号 + 选项文本;
		}

	}
}
