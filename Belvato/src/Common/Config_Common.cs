/*
 * Holds shared enums for number positions, lottery families and lottery kinds; Program writes a
 * 彩种父类 value by its name into the updater's command line, so renaming a member changes that
 * argument.
 */
using System.Windows.Forms;


namespace Belvato.Common
{
    /// <summary>
    /// 号码位置
    /// </summary>
    public enum 号码位置
    {
        前二,
        后二,
        前三,
        中三,
        后三,
        前四,
        后四,
        五星
    }

    /// <summary>
    /// 彩种父类
    /// </summary>
    public enum 彩种父类
    {
        /// <summary>
        /// 时时彩
        /// </summary>
        时时彩,

        /// <summary>
        /// PK10
        /// </summary>
        PK10,

        /// <summary>
        /// 11选5
        /// </summary>
        十一选五
    }

    public enum 彩种类型
    {
        #region >>> 开始标记
        /// <summary>
        /// 开始标记 sets the base at 20, so 重庆时时彩 is 21 and 天津时时彩 is 22; inserting a member here
        /// renumbers every later one.
        /// </summary>
        开始标记 = 20,
        #endregion


        #region >>> 时时彩
        重庆时时彩,
        天津时时彩,
        新疆时时彩,
        奇趣腾讯分分彩,
        奇趣腾讯五分彩,
        奇趣腾讯分分彩_LF,
        奇趣腾讯五分彩_LF_占位,
        凤凰腾讯分分彩,
        凤凰腾讯五分彩_占位,
        国际腾讯分分彩,
        多彩腾讯分分彩_占位,
        奇虎分分彩,
        奇虎五分彩,
        占欢乐30秒_占位,
        欢乐分分彩_占位,
        河内分分彩,
        河内五分彩,
        老河内分分彩,
        老河内五分彩,
        谷歌分分彩,
        阿里云分分彩,
        天猫分分彩_占位,
        天猫三分彩_占位,
        奇趣QQ分分彩,


        /// <summary>
        /// Numbering continues across the blank lines: 奇趣QQ分分彩 is 44, so 谷歌五分彩 is 45.
        /// </summary>
        谷歌五分彩,
        阿里云五分彩,
        支付宝分分彩,
        极速分分彩,
        超速三分彩_占位,
        高速五分彩_占位,
        币安比特币分分彩_占位,
        火币比特币分分彩_占位,
        北京时时彩,
        奇趣QQ五分彩,
        国际腾讯五分彩,
        支付宝五分彩,
        币火比特币分分彩_占位,
        USDT分分彩,
        柚子分分彩,
        蒸汽分分彩,
        以太坊分分彩,
        TW腾讯分分彩,

        #endregion
        /// <summary>
        /// These two take fixed values at the top of the int range, apart from the running count
        /// above.
        /// </summary>
        虚位以待 = int.MaxValue - 1,
        占位排版 = int.MaxValue,
    }

    /// <summary>
    /// 一般情况下：推送类型等于彩种类型
    /// 当一份数据需要被推送到两个程序中则使用这种逻辑
    /// </summary>
    public enum 推送类型
    {
        外接计划,
    }
}
