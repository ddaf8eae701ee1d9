/*
 * Declares one enum whose three members count from 0 in the order listed.
 */
using System.Windows.Forms;

namespace Belvato.Short
{
    public enum 反选类型
    {
        单式,
        组选,
        对码
    }
}
