/*
 * Four-position run filters for PK10. The default-pool entries are grouped once by the run length
 * that 计算连号 reports (0, 2, 3 or 4), and each 杀 method passes one group to 删除标记.
 */
using System.Collections.Generic;
using Belvato.Core;

namespace Belvato.Short;

/// <summary>
/// 四星缩水_PK10，定位、跨度、胆码、形态排除。
/// </summary>
public class 四星缩水_PK10 : 通用缩水_PK10
{
    public 四星缩水_PK10() : base(4)
    {
        不连 = 筛选号码(默认大底, 号码 => 计算连号(号码, 0));
        二连 = 筛选号码(默认大底, 号码 => 计算连号(号码, 2));
        三连 = 筛选号码(默认大底, 号码 => 计算连号(号码, 3));
        四连 = 筛选号码(默认大底, 号码 => 计算连号(号码, 4));
    }

    private List<string> 不连 { get; }

    private List<string> 二连 { get; }

    private List<string> 三连 { get; }

    private List<string> 四连 { get; }

    public void 杀不连() => 删除标记(不连);

    public void 杀二连() => 删除标记(二连);

    public void 杀三连() => 删除标记(三连);

    public void 杀四连() => 删除标记(四连);
}
