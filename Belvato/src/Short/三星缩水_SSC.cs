/*
 * Builds, once per instance, lists of three-digit strings from 号码资源.三星_集合 that have a given shape:
 * strictly rising, strictly falling, peak, valley, or a result from the inherited 计算连号 with 0, 2
 * or 3. It uses the inherited 筛选号码 to build them. Each 杀 method then hands one of these lists, or
 * a shared 号码资源 collection, to the inherited 删除标记, so callers choose which shapes to target.
 */
using System.Collections.Generic;
using Belvato.Core;

namespace Belvato.Short
{
    public class 三星缩水_SSC : 通用缩水_SSC
    {
        /// <summary>
        /// 上山
        /// </summary>
        private List<string> 上山 { get; }
        /// <summary>
        /// 下山
        /// </summary>
        private List<string> 下山 { get; }
        /// <summary>
        /// 凸型
        /// </summary>
        private List<string> 凸型 { get; }
        /// <summary>
        /// 凹型
        /// </summary>
        private List<string> 凹型 { get; }
        /// <summary>
        /// 不连
        /// </summary>
        private List<string> 不连 { get; }
        /// <summary>
        /// 二连
        /// </summary>
        private List<string> 二连 { get; }
        /// <summary>
        /// 三连
        /// </summary>
        private List<string> 三连 { get; }

        /// <summary>
        /// 三星缩水构造
        /// </summary>
        public 三星缩水_SSC() : base(3)
        {
            // Rejecting equal neighbours first makes the <= tests below strict: "135" passes,
            // while "113" and "133" fail. Only the first three characters are read, and int.Parse
            // throws on a non-digit character.
            this.上山 = this.筛选号码(号码资源.三星_集合, 号码 =>
            {
                int 号码万 = int.Parse(号码[0].ToString());
                int 号码千 = int.Parse(号码[1].ToString());
                int 号码百 = int.Parse(号码[2].ToString());
                if (号码万 == 号码千 || 号码千 == 号码百) { return false; }
                return 号码万 <= 号码千 && 号码千 <= 号码百;
            });
            // Mirror of 上山 with the same equality guard, so only strictly falling numbers such as
            // "531" are kept and "553" fails.
            this.下山 = this.筛选号码(号码资源.三星_集合, 号码 =>
            {
                int 号码万 = int.Parse(号码[0].ToString());
                int 号码千 = int.Parse(号码[1].ToString());
                int 号码百 = int.Parse(号码[2].ToString());
                if (号码万 == 号码千 || 号码千 == 号码百) { return false; }
                return 号码万 >= 号码千 && 号码千 >= 号码百;
            });
            // Digit characters compare in the same order as their values, so no parsing is needed.
            // "152" is kept because '1' and '2' are both below '5'; equal neighbours, as in "155",
            // fail.
            this.凸型 = this.筛选号码(号码资源.三星_集合, 号码 =>
            {
                return 号码[0] < 号码[1] && 号码[2] < 号码[1];
            });
            // The middle digit must be strictly below both ends, e.g. "514"; "504" is kept, "554"
            // is not.
            this.凹型 = this.筛选号码(号码资源.三星_集合, 号码 =>
            {
                return 号码[0] > 号码[1] && 号码[2] > 号码[1];
            });
            this.不连 = this.筛选号码(号码资源.三星_集合, 号码 =>
            {
                return this.计算连号(号码, 0);
            });
            this.二连 = this.筛选号码(号码资源.三星_集合, 号码 =>
            {
                return this.计算连号(号码, 2);
            });
            this.三连 = this.筛选号码(号码资源.三星_集合, 号码 =>
            {
                return this.计算连号(号码, 3);
            });
        }

        /// <summary>
        /// 杀豹子
        /// </summary>
        public void 杀豹子()
        {
            // Unlike the other seven 杀 methods, the 豹子 and 组 kills pass collections shared from
            // 号码资源, not lists cached by this instance's constructor.
            this.删除标记(号码资源.三星_豹子);
        }
        /// <summary>
        /// 杀组3
        /// </summary>
        public void 杀组3()
        {
            this.删除标记(号码资源.三星_组3);
        }
        /// <summary>
        /// 杀组6
        /// </summary>
        public void 杀组6()
        {
            this.删除标记(号码资源.三星_组6);
        }
        /// <summary>
        /// 杀上山
        /// </summary>
        public void 杀上山()
        {
            this.删除标记(this.上山);
        }
        /// <summary>
        /// 杀下山
        /// </summary>
        public void 杀下山()
        {
            this.删除标记(this.下山);
        }
        /// <summary>
        /// 杀凸数
        /// </summary>
        public void 杀凸型()
        {
            this.删除标记(this.凸型);
        }
        /// <summary>
        /// 杀凹数
        /// </summary>
        public void 杀凹型()
        {
            this.删除标记(this.凹型);
        }
        /// <summary>
        /// 杀不连
        /// </summary>
        public void 杀不连()
        {
            this.删除标记(this.不连);
        }
        /// <summary>
        /// 杀二连
        /// </summary>
        public void 杀二连()
        {
            this.删除标记(this.二连);
        }
        /// <summary>
        /// 杀三连
        /// </summary>
        public void 杀三连()
        {
            this.删除标记(this.三连);
        }
    }
}
