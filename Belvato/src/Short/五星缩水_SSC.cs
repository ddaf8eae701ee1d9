using System.Collections.Generic;
using Belvato.Core;

namespace Belvato.Short
{
    /// <summary>
    /// Builds nine filter lists over the full five-star set in the constructor. Constructing an
    /// instance therefore scans that set nine times.
    /// </summary>
    public class 五星缩水_SSC : 通用缩水_SSC
    {
        /// <summary>
        /// 二码
        /// </summary>
        private List<string> 二码 { get; }
        /// <summary>
        /// 三码
        /// </summary>
        private List<string> 三码 { get; }
        /// <summary>
        /// 四码
        /// </summary>
        private List<string> 四码 { get; }
        /// <summary>
        /// 五码
        /// </summary>
        private List<string> 五码 { get; }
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
        /// 四连
        /// </summary>
        private List<string> 四连 { get; }
        /// <summary>
        /// 五连
        /// </summary>
        private List<string> 五连 { get; }

        /// <summary>
        /// 五星缩水构造
        /// </summary>
        public 五星缩水_SSC() : base(5)
        {
            // One list per argument value, 2 to 5. The 杀 methods below mark the matching list.
            this.二码 = this.筛选号码(号码资源.五星_集合, 号码 =>
            {
                return this.计算码数(号码, 2);
            });
            this.三码 = this.筛选号码(号码资源.五星_集合, 号码 =>
            {
                return this.计算码数(号码, 3);
            });
            this.四码 = this.筛选号码(号码资源.五星_集合, 号码 =>
            {
                return this.计算码数(号码, 4);
            });
            this.五码 = this.筛选号码(号码资源.五星_集合, 号码 =>
            {
                return this.计算码数(号码, 5);
            });
            // Run-length lists use the arguments 0 and 2 to 5. These lists are separate from the 码
            // lists and may overlap with them.
            this.不连 = this.筛选号码(号码资源.五星_集合, 号码 =>
            {
                return this.计算连号(号码, 0);
            });
            this.二连 = this.筛选号码(号码资源.五星_集合, 号码 =>
            {
                return this.计算连号(号码, 2);
            });
            this.三连 = this.筛选号码(号码资源.五星_集合, 号码 =>
            {
                return this.计算连号(号码, 3);
            });
            this.四连 = this.筛选号码(号码资源.五星_集合, 号码 =>
            {
                return this.计算连号(号码, 4);
            });
            this.五连 = this.筛选号码(号码资源.五星_集合, 号码 =>
            {
                return this.计算连号(号码, 5);
            });
        }

        /// <summary>
        /// 杀豹子
        /// </summary>
        public void 杀豹子()
        {
            // Group sets come from 号码资源 and are shared. Marking only reads them.
            this.删除标记(号码资源.五星_豹子);
        }
        /// <summary>
        /// 杀组5
        /// </summary>
        public void 杀组5()
        {
            this.删除标记(号码资源.五星_组5);
        }
        /// <summary>
        /// 杀组10
        /// </summary>
        public void 杀组10()
        {
            this.删除标记(号码资源.五星_组10);
        }
        /// <summary>
        /// 杀组20
        /// </summary>
        public void 杀组20()
        {
            this.删除标记(号码资源.五星_组20);
        }
        /// <summary>
        /// 杀组30
        /// </summary>
        public void 杀组30()
        {
            this.删除标记(号码资源.五星_组30);
        }
        /// <summary>
        /// 杀组60
        /// </summary>
        public void 杀组60()
        {
            this.删除标记(号码资源.五星_组60);
        }
        /// <summary>
        /// 杀组120
        /// </summary>
        public void 杀组120()
        {
            this.删除标记(号码资源.五星_组120);
        }
        /// <summary>
        /// 杀二码
        /// </summary>
        public void 杀二码()
        {
            this.删除标记(this.二码);
        }
        /// <summary>
        /// 杀三码
        /// </summary>
        public void 杀三码()
        {
            this.删除标记(this.三码);
        }
        /// <summary>
        /// 杀四码
        /// </summary>
        public void 杀四码()
        {
            this.删除标记(this.四码);
        }
        /// <summary>
        /// 杀五码
        /// </summary>
        public void 杀五码()
        {
            this.删除标记(this.五码);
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
        /// <summary>
        /// 杀四连
        /// </summary>
        public void 杀四连()
        {
            this.删除标记(this.四连);
        }
        /// <summary>
        /// 杀五连
        /// </summary>
        public void 杀五连()
        {
            this.删除标记(this.五连);
        }
        /// <summary>
        /// 杀没牛
        /// </summary>
        public void 杀没牛()
        {
            // 五星_斗牛 is indexed by result. Index 0 is 没牛, 1 is 牛牛, and 2 to 10 are 牛一 to 牛九, so the
            // array needs at least 11 entries.
            this.删除标记(号码资源.五星_斗牛[0]);
        }
        /// <summary>
        /// 杀牛牛
        /// </summary>
        public void 杀牛牛()
        {
            this.删除标记(号码资源.五星_斗牛[1]);
        }
        /// <summary>
        /// 杀牛一
        /// </summary>
        public void 杀牛一()
        {
            this.删除标记(号码资源.五星_斗牛[2]);
        }
        /// <summary>
        /// 杀牛二
        /// </summary>
        public void 杀牛二()
        {
            this.删除标记(号码资源.五星_斗牛[3]);
        }
        /// <summary>
        /// 杀牛三
        /// </summary>
        public void 杀牛三()
        {
            this.删除标记(号码资源.五星_斗牛[4]);
        }
        /// <summary>
        /// 杀牛四
        /// </summary>
        public void 杀牛四()
        {
            this.删除标记(号码资源.五星_斗牛[5]);
        }
        /// <summary>
        /// 杀牛五
        /// </summary>
        public void 杀牛五()
        {
            this.删除标记(号码资源.五星_斗牛[6]);
        }
        /// <summary>
        /// 杀牛六
        /// </summary>
        public void 杀牛六()
        {
            this.删除标记(号码资源.五星_斗牛[7]);
        }
        /// <summary>
        /// 杀牛七
        /// </summary>
        public void 杀牛七()
        {
            this.删除标记(号码资源.五星_斗牛[8]);
        }
        /// <summary>
        /// 杀牛八
        /// </summary>
        public void 杀牛八()
        {
            this.删除标记(号码资源.五星_斗牛[9]);
        }
        /// <summary>
        /// 杀牛九
        /// </summary>
        public void 杀牛九()
        {
            this.删除标记(号码资源.五星_斗牛[10]);
        }
    }
}
