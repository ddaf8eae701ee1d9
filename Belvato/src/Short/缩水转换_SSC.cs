using System.Collections.Generic;
using System.Text.RegularExpressions;
using Belvato.Core;

namespace Belvato.Short
{
    /// <summary>
    /// 缩水转换_SSC：号码一位一个数字，注与注之间一个空格，如 "012 013"。
    /// </summary>
    public class 缩水转换_SSC : 缩水转换
    {
        public 缩水转换_SSC(号码星级 号码星级) : base(号码星级)
        {
        }

        /// <summary>
        /// 号码正则，如三星为 \d{3}
        /// </summary>
        private string 号码正则 => 格式号码.号码正则((int)this.号码星级);

        public override int 检测注数(string 输入号码)
        {
            return 格式号码.号码注数(输入号码, this.号码正则);
        }

        public override int 转为组选()
        {
            int 号码注数 = 格式号码.转组选(this.缩水结果, out string 组选号码, this.号码正则);
            this.缩水结果 = 组选号码;
            return 号码注数;
        }

        /// <summary>
        /// 对码：每个数字加 5 取个位，如 "0719" 为 "5264"
        /// </summary>
        public override string 转为对码()
        {
            格式号码.格式化(this.缩水结果, out string 号码, (int)this.号码星级);
            this.缩水结果 = 格式号码.转对码(号码);
            return this.缩水结果;
        }

        /// <summary>
        /// 反选：组选时在全部组选号码中取反，否则在全部单式号码中取反。结果为空时不变。
        /// </summary>
        public override int 反选号码()
        {
            List<string> 结果;
            if (this.反选类型 == 反选类型.组选)
            {
                结果 = 号码生成.组选号码(this.号码星级).差集(格式号码.转组选(this.缩水结果, this.号码正则));
            }
            else
            {
                格式号码.格式化(this.缩水结果, out List<string> 号码, (int)this.号码星级);
                结果 = 号码生成.单式号码(this.号码星级).差集(号码);
            }
            if (结果.Count != 0)
            {
                this.缩水结果 = 结果.转为文本(" ");
            }
            return 结果.Count;
        }

        /// <summary>
        /// 查询号码：输入须是星级位数字（空格已去掉）；正则匹配缩水结果中完整的一注，组选时按排序后的号码。
        /// </summary>
        public override bool 查询号码(string 输入号码, out string 查询号码)
        {
            查询号码 = string.Empty;
            if (!Regex.IsMatch(输入号码, "^" + this.号码正则 + "$"))
            {
                return false;
            }
            if (this.反选类型 == 反选类型.组选)
            {
                输入号码 = 格式号码.排序号码(输入号码);
            }
            查询号码 = @"(?<!\d)" + 输入号码 + @"(?!\d)";
            return true;
        }

        public override string[] 复制前后(out string 分隔符号)
        {
            分隔符号 = " ";
            return (this.缩水结果 ?? string.Empty).空格分割();
        }
    }
}
