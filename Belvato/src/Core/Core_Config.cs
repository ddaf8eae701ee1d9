/*
 * Declares enums for choosing two to five digit positions, a star level, a five-element attribute
 * and cache keys; none sets explicit values, so each member counts from 0 in the order listed.
 */
namespace Belvato.Core
{
    /// <summary>
    /// Ten members, one for each way to choose three of the five positions, listed left to right.
    /// </summary>
    public enum 三星位置
    {
        万千百,
        万千十,
        万千个,
        万百十,
        万百个,
        万十个,
        千百十,
        千百个,
        千十个,
        百十个
    }

    public enum 四星位置
    {
        万千百十,
        万千百个,
        万千十个,
        万百十个,
        千百十个
    }

    public enum 二星位置
    {
        万千,
        万百,
        万十,
        万个,
        千百,
        千十,
        千个,
        百十,
        百个,
        十个
    }

    public enum 一星位置
    {
        万位,
        千位,
        百位,
        十位,
        个位
    }

    /// <summary>
    /// 号码的星级判定
    /// </summary>
    public enum 号码星级
    {
        /// <summary>
        /// 未知星级
        /// </summary>
        未知,

        /// <summary>
        /// 未知 takes 0, so 一星 through 五星 are 1 through 5.
        /// </summary>
        一星,

        二星,

        三星,

        四星,

        五星
    }

    /// <summary>
    /// 五行属性
    /// </summary>
    public enum 五行属性
    {
        /// <summary>
        /// 无
        /// </summary>
        假,

        金,

        木,

        水,

        火,

        土
    }

    public enum 缓存标记
    {
        通用_配置,

        三星_集合,

        四星_集合,

        五星_集合,

        三星_字典,

        四星_字典,

        五星_字典,

        三星_豹子,

        三星_组3,

        三星_组6,

        四星_豹子,

        四星_组4,

        四星_组6,

        四星_组12,

        四星_组24,

        五星_豹子,

        五星_组5,

        五星_组10,

        五星_组20,

        五星_组30,

        五星_组60,

        五星_组120,

        五星_斗牛
    }
}
