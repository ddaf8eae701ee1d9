using System.Collections.Generic;
using Belvato.Core;

namespace Belvato.Short;

/// <summary>
/// 缩水转换_11X5：号码 01 至 11，一注一行。
/// </summary>
public class 缩水转换_11X5 : 缩水转换_两位一号
{
    public 缩水转换_11X5(号码星级 号码星级) : base(号码星级, 11)
    {
    }

    protected override List<string> 全部号码()
    {
        return 通用缩水_11X5.大底生成(this.号码星级);
    }
}
