using Belvato.Core;

namespace Belvato.Short
{
    /// <summary>
    /// Base for converting a result set. Each subclass works on the star level passed to the
    /// constructor.
    /// </summary>
    public abstract class 缩水转换
    {
        /// <summary>
        /// 号码星级
        /// </summary>
        protected 号码星级 号码星级 { get; set; }
        /// <summary>
        /// 反选类型
        /// </summary>
        public 反选类型 反选类型 { get; set; }

        /// <summary>
        /// 缩水结果
        /// </summary>
        public string 缩水结果 { get; set; }

        /// <summary>
        /// 缩水转换构造
        /// </summary>
        /// <param name="号码星级">号码星级</param>
        public 缩水转换(号码星级 号码星级)
        {
            // Set only here. 反选类型 and 缩水结果 are public and set by callers before the conversion
            // methods run.
            this.号码星级 = 号码星级;
        }

        /// <summary>
        /// 转组选
        /// </summary>
        /// <returns>转换后的注数</returns>
        public abstract int 转为组选();

        /// <summary>
        /// 转对码
        /// </summary>
        /// <returns>转换后剩余的码数</returns>
        public abstract string 转为对码();

        /// <summary>
        /// 反选号码
        /// </summary>
        /// <returns>反选后号码注数</returns>
        public abstract int 反选号码();

        /// <summary>
        /// 检测号码注数
        /// </summary>
        public abstract int 检测注数(string 输入号码);

        /// <summary>
        /// 查询号码注数
        /// </summary>
        /// <param name="输入号码">输入查询的号码</param>
        /// <param name="查询号码">输入的号码在结果集中所有的号码</param>
        /// <returns>查询后结果集满足条件的注数</returns>
        public abstract bool 查询号码(string 输入号码, out string 查询号码);

        /// <summary>
        /// 复制前后
        /// </summary>
        /// <param name="分隔符号">分隔符号</param>
        public abstract string[] 复制前后(out string 分隔符号);
    }
}
