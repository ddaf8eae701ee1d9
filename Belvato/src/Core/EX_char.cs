/*
 * Pads a character's text on the left with zeros to a given length.
 */
namespace Belvato.Core
{
	public static class EX_char
	{
		public static string 前面补零(this char 数值, int 长度)
		{
			return 数值.ToString().PadLeft(长度, '0');
		}
	}
}
