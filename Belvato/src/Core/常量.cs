using System.Drawing;

namespace Belvato.Core
{
	public static class 常量
	{
		/// <summary>
		/// 微软雅黑字体，字号以磅计
		/// </summary>
		public static Font 雅黑生成(bool 粗体, float 字号)
		{
			return new Font("微软雅黑", 字号, 粗体 ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Point, 134);
		}
	}
}
