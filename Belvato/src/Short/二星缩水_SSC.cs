/*
 * Precomputes five lists of two-digit strings from 号码资源.二星_集合. Two come from the inherited 计算连号
 * with 0 and 2, and three come from comparing the first character with the second. One 杀 method
 * per list passes it to the inherited 删除标记, so the filtering cost is paid once at construction.
 */
using System.Collections.Generic;
using Belvato.Core;

namespace Belvato.Short
{
    public class 二星缩水_SSC : 通用缩水_SSC
    {
        /// <summary>
        /// 不连缓存
        /// </summary>
        private List<string> 不连 { get; }
        /// <summary>
        /// 连号缓存
        /// </summary>
        private List<string> 连号 { get; }
        /// <summary>
        /// 十大于个
        /// </summary>
        private List<string> 十大于个 { get; }
        /// <summary>
        /// 十等于个
        /// </summary>
        private List<string> 十等于个 { get; }
        /// <summary>
        /// 十小于个
        /// </summary>
        private List<string> 十小于个 { get; }

        /// <summary>
        /// 二星缩水构造
        /// </summary>
        public 二星缩水_SSC() : base(2)
        {
            this.不连 = this.筛选号码(号码资源.二星_集合, 号码 =>
            {
                return this.计算连号(号码, 0); ;
            });
            this.连号 = this.筛选号码(号码资源.二星_集合, 号码 =>
            {
                return this.计算连号(号码, 2);
            });
            this.十大于个 = this.筛选号码(号码资源.二星_集合, 号码 =>
            {
                // Characters compare in digit order, so "52" goes to 十大于个, "25" to 十小于个 and "55"
                // to 十等于个. Every two-character string lands in exactly one of these three lists.
                return 号码[0] > 号码[1];
            });
            this.十等于个 = this.筛选号码(号码资源.二星_集合, 号码 =>
            {
                return 号码[0] == 号码[1];
            });
            this.十小于个 = this.筛选号码(号码资源.二星_集合, 号码 =>
            {
                return 号码[0] < 号码[1];
            });
        }

        /// <summary>
        /// 杀对子
        /// </summary>
        public void 杀对子()
        {
            // 杀对子 and 杀十等于个 pass the same cached list, so both act on pairs such as "55".
            this.删除标记(this.十等于个);
        }
        /// <summary>
        /// 杀不连
        /// </summary>
        public void 杀不连()
        {
            this.删除标记(this.不连);
        }
        /// <summary>
        /// 杀连号
        /// </summary>
        public void 杀连号()
        {
            this.删除标记(this.连号);
        }
        /// <summary>
        /// 杀十大于个
        /// </summary>
        public void 杀十大于个()
        {
            this.删除标记(this.十大于个);
        }
        /// <summary>
        /// 杀十等于个
        /// </summary>
        public void 杀十等于个()
        {
            this.删除标记(this.十等于个);
        }
        /// <summary>
        /// 杀十小于个
        /// </summary>
        public void 杀十小于个()
        {
            this.删除标记(this.十小于个);
        }
    }
}
