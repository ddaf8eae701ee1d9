/*
 * Five-position run filters for PK10. The constructor groups the default-pool entries by the run
 * length that 计算连号 reports (0, or 2 through 5), and each 杀 method passes the matching group to the
 * base class's 删除标记.
 */
using System.Collections.Generic;
using Belvato.Core;

namespace Belvato.Short;

/// <summary>
/// 五星缩水_PK10，定位、跨度、胆码、形态排除。
/// </summary>
public class 五星缩水_PK10 : 通用缩水_PK10
{
    public 五星缩水_PK10() : base(5)
    {
        不连 = 筛选号码(默认大底, 号码 => 计算连号(号码, 0));
        二连 = 筛选号码(默认大底, 号码 => 计算连号(号码, 2));
        三连 = 筛选号码(默认大底, 号码 => 计算连号(号码, 3));
        四连 = 筛选号码(默认大底, 号码 => 计算连号(号码, 4));
        五连 = 筛选号码(默认大底, 号码 => 计算连号(号码, 5));
    }

    private List<string> 不连 { get; }

    private List<string> 二连 { get; }

    private List<string> 三连 { get; }

    private List<string> 四连 { get; }

    private List<string> 五连 { get; }

    public void 杀不连() => 删除标记(不连);

    public void 杀二连() => 删除标记(二连);

    public void 杀三连() => 删除标记(三连);

    public void 杀四连() => 删除标记(四连);

    public void 杀五连() => 删除标记(五连);
}
