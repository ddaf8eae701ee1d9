/*
 * Three-position shape filters over the PK10 default pool. The constructor sorts the default
 * entries into seven lists, by ordering pattern or by run length, and each 杀 method hands one
 * stored list to the base class's 删除标记. The base constructor fills 默认大底 before this body runs. The
 * lists are built from it only once, so a later pool passed to 初始化值 does not rebuild them.
 */
using System.Collections.Generic;
using Belvato.Core;

namespace Belvato.Short;

/// <summary>
/// 三星缩水_PK10，定位、跨度、胆码、形态排除。
/// </summary>
public class 三星缩水_PK10 : 通用缩水_PK10
{
    public 三星缩水_PK10() : base(3)
    {
        上山 = 筛选号码(默认大底, 号码 =>
        {
            var (第一位, 第二位, 第三位) = 取号码(号码);
            return 第一位 == 第二位 && 第二位 == 第三位 ? false : 第一位 <= 第二位 && 第二位 <= 第三位;
        });
        下山 = 筛选号码(默认大底, 号码 =>
        {
            var (第一位, 第二位, 第三位) = 取号码(号码);
            return 第一位 == 第二位 && 第二位 == 第三位 ? false : 第一位 >= 第二位 && 第二位 >= 第三位;
        });
        凸型 = 筛选号码(默认大底, 号码 =>
        {
            var (第一位, 第二位, 第三位) = 取号码(号码);
            // The middle number must be strictly above both ends. For example, "070904" (7, 9, 4)
            // is 凸型, while "070907" is not 凹型 either.
            return 第一位 < 第二位 && 第三位 < 第二位;
        });
        凹型 = 筛选号码(默认大底, 号码 =>
        {
            var (第一位, 第二位, 第三位) = 取号码(号码);
            return 第一位 > 第二位 && 第三位 > 第二位;
        });
        不连 = 筛选号码(默认大底, 号码 => 计算连号(号码, 0));
        二连 = 筛选号码(默认大底, 号码 => 计算连号(号码, 2));
        三连 = 筛选号码(默认大底, 号码 => 计算连号(号码, 3));
    }

    private List<string> 上山 { get; }

    private List<string> 下山 { get; }

    private List<string> 凸型 { get; }

    private List<string> 凹型 { get; }

    private List<string> 不连 { get; }

    private List<string> 二连 { get; }

    private List<string> 三连 { get; }

    /// <summary>
    /// Reads three two-digit numbers at fixed offsets 0, 2 and 4. Each entry is therefore the three
    /// numbers written together, such as "100305" for (10, 3, 5).
    /// </summary>
    private (int, int, int) 取号码(string 一组号码)
    {
        var 第一位 = int.Parse(一组号码.Substring(0, 2));
        var 第二位 = int.Parse(一组号码.Substring(2, 2));
        var 第三位 = int.Parse(一组号码.Substring(4, 2));
        return (第一位, 第二位, 第三位);
    }

    public void 杀上山() => 删除标记(上山);

    public void 杀下山() => 删除标记(下山);

    public void 杀凸型() => 删除标记(凸型);

    public void 杀凹型() => 删除标记(凹型);

    public void 杀不连() => 删除标记(不连);

    public void 杀二连() => 删除标记(二连);

    public void 杀三连() => 删除标记(三连);
}
