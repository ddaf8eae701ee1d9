using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Belvato.Core;

namespace Belvato.Short;

/// <summary>
/// 缩水转换_两位一号：每个号码两位（"01" 至 "10"/"11"），一注一行，号码之间一个空格，如 "01 05 11"。
/// PK10 和 11选5 的缩水转换共用。
/// </summary>
public abstract class 缩水转换_两位一号 : 缩水转换
{
    /// <summary>
    /// 号码个数：PK10 为 10，11选5 为 11
    /// </summary>
    protected int 号码个数 { get; }

    /// <summary>
    /// 全部单式号码，相连的两位一号，如 "010511"
    /// </summary>
    protected abstract List<string> 全部号码();

    protected 缩水转换_两位一号(号码星级 号码星级, int 号码个数) : base(号码星级)
    {
        this.号码个数 = 号码个数;
    }

    /// <summary>
    /// 把相连的号码（如 "070311"）两位一号排序，给出最小和最大的号码
    /// </summary>
    public static void 顺序排序(string 号码, out int 最小号, out int 最大号)
    {
        List<int> 号码数组 = 拆分号码(号码).Select(int.Parse).ToList();
        最小号 = 号码数组.Min();
        最大号 = 号码数组.Max();
    }

    /// <summary>
    /// 把相连的号码（如 "070311"）两位一号排序，给出最小和最大的号码文本，如 "03" 和 "11"
    /// </summary>
    public static void 顺序排序(string 号码, out string 最小号, out string 最大号)
    {
        List<string> 号码数组 = 拆分号码(号码);
        号码数组.Sort();
        最小号 = 号码数组[0];
        最大号 = 号码数组[号码数组.Count - 1];
    }

    private static List<string> 拆分号码(string 号码)
    {
        List<string> 号码数组 = new List<string>(号码.Length / 2);
        for (int i = 0; i + 1 < 号码.Length; i += 2)
        {
            号码数组.Add(号码.Substring(i, 2));
        }
        return 号码数组;
    }

    /// <summary>
    /// 一行中号码个数等于星级的注数
    /// </summary>
    public override int 检测注数(string 输入号码)
    {
        return this.号码行(输入号码).Count;
    }

    public override int 转为组选()
    {
        List<string> 组选号码 = this.号码行(this.缩水结果).Select(this.组选排序).Distinct().ToList();
        this.缩水结果 = 组选号码.转为文本("\r\n");
        return 组选号码.Count;
    }

    /// <summary>
    /// 对码：每个号码加 5，超出号码个数的从 01 重新数起（PK10 为 01-06、05-10 互为对码）
    /// </summary>
    public override string 转为对码()
    {
        this.缩水结果 = this.号码行(this.缩水结果)
            .Select(一注 => 一注.空格分割().Select(号码 => ((int.Parse(号码) + 4) % this.号码个数 + 1).ToString("00")).转为文本(" "))
            .转为文本("\r\n");
        return this.缩水结果;
    }

    /// <summary>
    /// 反选：组选时在全部组选号码中取反，否则在全部单式号码中取反。结果为空时不变。
    /// </summary>
    public override int 反选号码()
    {
        bool 组选 = this.反选类型 == 反选类型.组选;
        IEnumerable<string> 全部 = this.全部号码().Select(this.分开号码);
        if (组选)
        {
            全部 = 全部.Select(this.组选排序).Distinct();
        }
        List<string> 结果 = 全部.差集(this.号码行(this.缩水结果).Select(一注 => 组选 ? this.组选排序(一注) : 一注));
        if (结果.Count != 0)
        {
            this.缩水结果 = 结果.转为文本("\r\n");
        }
        return 结果.Count;
    }

    /// <summary>
    /// 查询号码：输入须是星级个两位号码（空格已去掉，如 "010203"），都在号码范围内且不重复；
    /// 正则匹配缩水结果中的整行，组选时按排序后的号码。
    /// </summary>
    public override bool 查询号码(string 输入号码, out string 查询号码)
    {
        查询号码 = string.Empty;
        if (!Regex.IsMatch(输入号码, @"^(\d{2}){" + (int)this.号码星级 + "}$"))
        {
            return false;
        }
        List<string> 号码数组 = 拆分号码(输入号码);
        if (号码数组.Any(号码 => int.Parse(号码) < 1 || int.Parse(号码) > this.号码个数) || 号码数组.Distinct().Count() != 号码数组.Count)
        {
            return false;
        }
        string 一注 = 号码数组.转为文本(" ");
        if (this.反选类型 == 反选类型.组选)
        {
            一注 = this.组选排序(一注);
        }
        查询号码 = "(?m)^" + 一注 + "\r?$";
        return true;
    }

    public override string[] 复制前后(out string 分隔符号)
    {
        分隔符号 = "\r\n";
        return this.号码行(this.缩水结果).ToArray();
    }

    /// <summary>
    /// 按行取出号码个数等于星级的注，格式为 "01 05 11"；回车换行和换行都算分行
    /// </summary>
    private List<string> 号码行(string 号码文本)
    {
        return (号码文本 ?? string.Empty).Split('\n')
            .Select(格式号码_换行.格式号码)
            .Where(一注 => 一注.Length == (int)this.号码星级 * 3 - 1)
            .ToList();
    }

    private string 分开号码(string 相连号码)
    {
        return 拆分号码(相连号码).转为文本(" ");
    }

    private string 组选排序(string 一注)
    {
        List<string> 号码数组 = 一注.空格分割().ToList();
        号码数组.Sort();
        return 号码数组.转为文本(" ");
    }
}
