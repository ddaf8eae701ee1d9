/*
 * Two-position filters over the PK10 default pool. The constructor splits the default entries by
 * order and by run length into four lists, and each 杀 method passes one list to the base class's
 * 删除标记.
 */
using System.Collections.Generic;
using Belvato.Core;

namespace Belvato.Short;

/// <summary>
/// 二星缩水_PK10，定位、跨度、胆码、形态排除。
/// </summary>
public class 二星缩水_PK10 :通用缩水_PK10
{
    public 二星缩水_PK10() : base(2)
    {
        上山 = 筛选号码(默认大底, 号码 =>
        {
            var (第一位, 第二位) = 取号码(号码);
            return 第一位 <= 第二位;
        });
        下山 = 筛选号码(默认大底, 号码 =>
        {
            var (第一位, 第二位) = 取号码(号码);
            // The two lists split every pair: equal or rising pairs go to 上山, strictly falling
            // ones to 下山. For example, "1002" (10, 2) is 下山.
            return 第一位 > 第二位;
        });
        不连 = 筛选号码(默认大底, 号码 => 计算连号(号码, 0));
        连号 = 筛选号码(默认大底, 号码 => 计算连号(号码, 2));
    }

    private List<string> 上山 { get; }

    private List<string> 下山 { get; }
  
    private List<string> 不连 { get; }

    private List<string> 连号 { get; }

    private (int, int) 取号码(string 一组号码)
    {
        var 第一位 = int.Parse(一组号码.Substring(0, 2));
        var 第二位 = int.Parse(一组号码.Substring(2, 2));
        return (第一位, 第二位);
    }

    public void 杀上山() => 删除标记(上山);

    public void 杀下山() => 删除标记(下山);
  
    public void 杀不连() => 删除标记(不连);
  
    public void 杀连号() => 删除标记(连号);
}
