/*
 * Prepares filters over the four-digit numbers in 号码资源.四星_集合. The constructor runs the inherited
 * 筛选号码 seven times, once per count passed to 计算码数 (2–4) and to 计算连号 (0 and 2–4), and keeps each
 * result. The 杀 methods then pass either one of these cached lists or a 豹子 or 组 collection from
 * 号码资源 to the inherited 删除标记. Building the lists happens once per instance, so a 杀 call only hands
 * over a ready list.
 */
using System.Collections.Generic;
using Belvato.Core;

namespace Belvato.Short
{
    public class 四星缩水_SSC : 通用缩水_SSC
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
        /// 四星缩水构造
        /// </summary>
        public 四星缩水_SSC() : base(4)
        {
            // Every cached list is drawn from the same 号码资源.四星_集合 input; only the predicate and
            // its count argument differ between the seven calls.
            this.二码 = this.筛选号码(号码资源.四星_集合, 号码 =>
            {
                return this.计算码数(号码, 2);
            });
            this.三码 = this.筛选号码(号码资源.四星_集合, 号码 =>
            {
                return this.计算码数(号码, 3);
            });
            this.四码 = this.筛选号码(号码资源.四星_集合, 号码 =>
            {
                return this.计算码数(号码, 4);
            });
            // 计算连号 with 0 feeds 不连, and the counts 2–4 feed 二连 through 四连, in the same way that
            // 计算码数 counts 2–4 feed 二码 through 四码.
            this.不连 = this.筛选号码(号码资源.四星_集合, 号码 =>
            {
                return this.计算连号(号码, 0);
            });
            this.二连 = this.筛选号码(号码资源.四星_集合, 号码 =>
            {
                return this.计算连号(号码, 2);
            });
            this.三连 = this.筛选号码(号码资源.四星_集合, 号码 =>
            {
                return this.计算连号(号码, 3);
            });
            this.四连 = this.筛选号码(号码资源.四星_集合, 号码 =>
            {
                return this.计算连号(号码, 4);
            });
        }

        /// <summary>
        /// 杀豹子
        /// </summary>
        public void 杀豹子()
        {
            // The 豹子 and 组 kills pass 号码资源 collections directly rather than per-instance lists, so
            // these five methods need no constructor work.
            this.删除标记(号码资源.四星_豹子);
        }
        /// <summary>
        /// 杀组4
        /// </summary>
        public void 杀组4()
        {
            this.删除标记(号码资源.四星_组4);
        }
        /// <summary>
        /// 杀组6
        /// </summary>
        public void 杀组6()
        {
            this.删除标记(号码资源.四星_组6);
        }
        /// <summary>
        /// 杀组12
        /// </summary>
        public void 杀组12()
        {
            this.删除标记(号码资源.四星_组12);
        }
        /// <summary>
        /// 杀组24
        /// </summary>
        public void 杀组24()
        {
            this.删除标记(号码资源.四星_组24);
        }
        /// <summary>
        /// 杀二码
        /// </summary>
        public void 杀二码()
        {
            // The code-count and run kills from here on pass the lists built in the constructor.
            // Calling one of them twice passes the same list twice.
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
    }
}
