namespace Belvato.Core
{
    /// <summary>
    /// Tracks the current and longest runs of hits and misses; a hit always zeroes the miss run and
    /// a miss always zeroes the hit run, so at most one current count is non-zero.
    /// </summary>
    public class 连中连挂
    {
        /// <summary>
        /// 统计中出计次
        /// </summary>
        public int 连中计次 { get; private set; }

        /// <summary>
        /// 统计连挂计次
        /// </summary>
        public int 连挂计次 { get; private set; }

        /// <summary>
        /// 连中最大次数
        /// </summary>
        public int 最大连中 { get; private set; }

        /// <summary>
        /// 连挂最大次数
        /// </summary>
        public int 最大连挂 { get; private set; }

        /// <summary>
        /// 数据重置:连中连挂计次统计
        /// </summary>
        public void 重置统计()
        {
            连中计次 = 连挂计次 = 最大连挂 = 最大连中 = 0;
        }

        /// <summary>
        /// 数据更新:连中连挂计次统计
        /// </summary>
        /// <param name="荐号中奖"></param>
        public void 更新统计(bool 荐号中奖)
        {
            if (荐号中奖)
            {
                连中计次++;
                连挂计次 = 0; // 重新计次
                // The maxima only ever grow and are cleared solely by 重置统计, so they hold the
                // longest run since the last reset.
                if (连中计次 > 最大连中) { 最大连中 = 连中计次; }
            }
            else
            {
                连挂计次++;
                连中计次 = 0; // 重新计次
                if (连挂计次 > 最大连挂) { 最大连挂 = 连挂计次; }
            }
        }
    }

    /// <summary>
    /// Counts consecutive misses after a hit. 刷新推荐 reads true right after a hit or once the miss
    /// count passes 追踪期数, and reading it zeroes the count.
    /// </summary>
    public class 挂时追期
    {
        private bool 上期中奖 { get; set; }

        /// <summary>
        /// 追踪期数设置
        /// </summary>
        public int 追踪期数 { get; set; }

        /// <summary>
        /// 是否开启功能
        /// </summary>
        public bool 开启功能 => 追踪期数 > 0;

        /// <summary>
        /// 统计追踪期数计次
        /// </summary>
        public int 已追期数 { get; private set; }

        /// <summary>
        /// 数据重置:挂时追期计次统计
        /// </summary>
        public void 重置统计()
        {
            追踪期数 = 已追期数 = 0;
            上期中奖 = false;
        }

        /// <summary>
        /// 数据更新:挂时追期计次统计
        /// </summary>
        /// <param name="荐号中奖"></param>
        public void 更新统计(bool 荐号中奖)
        {
            if (荐号中奖)
            {
                已追期数 = 0;
                上期中奖 = true;
            }
            else
            {
                // The first miss after a hit restarts the count at 1; later misses add one. With
                // 追踪期数 = 2, the misses after a hit count 1, 2, 3, and only at 3 does 刷新推荐 turn
                // true.
                已追期数 = !上期中奖 ? ++已追期数 : 1;
                上期中奖 = false;
            }
        }

        /// <summary>
        /// 刷新推荐指示:挂时追期计次统计
        /// </summary>
        public bool 刷新推荐
        {
            // This getter changes state: reading it when it returns true zeroes 已追期数, so read it
            // once per period.
            get
            {
                // 计次超过了设置，或者上期中奖
                if (上期中奖 || 已追期数 > 追踪期数)
                {
                    // 上期中奖 is not cleared here, so after a hit the getter keeps returning true
                    // until the next 更新统计 call with a miss.
                    已追期数 = 0;
                    return true;
                }
                return false;
            }
        }
    }

    /// <summary>
    /// Counts periods since the last refresh and signals when exactly 追踪期数 periods have passed.
    /// </summary>
    public class 锁号期数
    {
        /// <summary>
        /// 追踪期数设置
        /// </summary>
        public int 追踪期数 { get; set; }

        /// <summary>
        /// 是否开启功能
        /// </summary>
        public bool 开启功能 => 追踪期数 > 0;

        /// <summary>
        /// 统计追踪期数计次
        /// </summary>
        public int 已追期数 { get; private set; }

        /// <summary>
        /// 数据重置:锁号统计
        /// </summary>
        public void 重置统计()
        {
            追踪期数 = 已追期数 = 0;
        }

        /// <summary>
        /// 数据更新:锁号统计
        /// </summary>
        public void 更新统计()
        {
            已追期数++;
        }

        /// <summary>
        /// 刷新推荐指示:锁号统计
        /// </summary>
        public bool 刷新推荐
        {
            get
            {
                // 计次达到了设置
                if (已追期数 == 追踪期数)
                {
                    已追期数 = 0;
                    return true;
                }
                return false;
            }
        }
    }
}
