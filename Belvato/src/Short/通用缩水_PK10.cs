/*
 * Shared PK10 pool logic for the star-level filters, built over the ten numbers 01 to 10. 初始化值
 * chooses a custom or default pool for each cache tag. The 杀 and 留 methods turn number sets or
 * bounds into calls to the base class's 杀二形态 and 删除标记.
 */
using System.Collections.Generic;
using System.Linq;
using Belvato.Core;

namespace Belvato.Short;

/// <summary>
/// 通用缩水_PK10，定位、跨度、胆码、形态排除。
/// </summary>
public class 通用缩水_PK10 : 通用缩水_两位一号
{
    public static List<string> 大底生成(号码星级 号码星级)
    {
        return new List<string>() { "01", "02", "03", "04", "05", "06", "07", "08", "09", "10" }
            .排队组合((int)号码星级).ToList();
    }

    public static int 大底数量(号码星级 号码星级)
    {
        return 10.排队数量((int)号码星级);
    }

    public 通用缩水_PK10(int 号码星级) : base(号码星级)
    {
        默认大底 = 大底生成((号码星级)号码星级);
    }

    public override void 初始化值(string 缓存标记, string 大底号码, string 垃圾号码)
    {
        // When the cache tag repeats, the pool and junk arguments are ignored and only the
        // parameterless 初始化值 overload runs.
        if (this.缓存标记 == 缓存标记)
        {
            初始化值();
            return;
        }

        this.缓存标记 = 缓存标记;
        // Blank or whitespace text falls back to 默认大底. Junk removal then acts on whichever pool
        // was set.
        if (!string.IsNullOrWhiteSpace(大底号码))
        {
            设置大底(大底号码, true);
        }
        else
        {
            设置大底(默认大底, false);
        }

        if (!string.IsNullOrWhiteSpace(垃圾号码))
        {
            删除垃圾(垃圾号码, true);
        }
    }

    /// <summary>
    /// 判断号码的最长相连数是否等于相连次数。
    /// </summary>
    protected bool 计算连号(string 号码, int 相连次数)
    {
        return 计算连号(号码, 1, 10) == 相连次数;
    }

    public void 杀大小(List<string> 杀的大小, string 保留次数)
    {
        // Big is fixed at 06 to 10, half of the ten numbers. There is no 六上为大 switch as there is
        // in 通用缩水_11X5.
        杀二形态(杀的大小, new[] { "06", "07", "08", "09", "10" }, "大", "小", 保留次数);
    }

    public void 杀奇偶(List<string> 杀的奇偶, string 保留次数)
    {
        杀二形态(杀的奇偶, new[] { "01", "03", "05", "07", "09" }, "奇", "偶", 保留次数);
    }

    public void 杀质合(List<string> 杀的质合, string 保留次数)
    {
        杀二形态(杀的质合, new[] { "01", "02", "03", "05", "07" }, "质", "合", 保留次数);
    }

    public void 留范围(string 最小号, string 最大号)
    {
        if (最小号 == string.Empty && 最大号 == string.Empty)
        {
            return;
        }
        if (最小号 == string.Empty)
        {
            // An empty bound becomes the full ten-number list, so only the other bound filters.
            最小号 = "01 02 03 04 05 06 07 08 09 10";
        }
        if (最大号 == string.Empty)
        {
            最大号 = "01 02 03 04 05 06 07 08 09 10";
        }
        删除标记((string 号码) =>
        {
            缩水转换_两位一号.顺序排序(号码, out string 值1, out string 值2);
            // The bounds are matched as substrings of space-separated text. For example, 最大号 "08
            // 09 10" keeps entries whose 值2 is one of those three numbers.
            return !最小号.Contains(值1) || !最大号.Contains(值2);
        });
    }
}
