using System.Collections.Generic;
using Belvato.Core;

namespace Belvato.Short;

/// <summary>
/// 缩水转换_PK10：号码 01 至 10，一注一行。
/// </summary>
public class 缩水转换_PK10 : 缩水转换_两位一号
{
    public 缩水转换_PK10(号码星级 号码星级) : base(号码星级, 10)
    {
    }

    protected override List<string> 全部号码()
    {
        return 通用缩水_PK10.大底生成(this.号码星级);
    }
}
