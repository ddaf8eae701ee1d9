/*
 * Holds the settings that decide whether a five-digit draw number counts as a hit against a list
 * of recommended numbers. 玩法星级 selects which of the 一星选中 to 四星选中 objects is consulted, and every
 * switch answers 五星 inline. 任选玩法 chooses between two checks. In 任选 mode the hit count from
 * 号码判断.中奖次数 must lie within 中几为中_开始..中几为中_结束. In 定位 mode the extracted digits must appear in the
 * list. 复制属性导出 transfers the writable settings to another instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Belvato.Core
{
    public class 选中位置
    {
        public bool 任选玩法 { get; set; } = false;
        public 号码星级 玩法星级 { get; set; } = 号码星级.三星;

        /// <summary>
        /// Formats the inclusive hit range; the defaults 1 and 1 give "1-1".
        /// </summary>
        public string 中几为中_范围 { get { return string.Format("{0}-{1}", 中几为中_开始, 中几为中_结束); } }

        public 一星选中 一星选中 { get; set; } = new 一星选中() { 个位 = true };
        public 二星选中 二星选中 { get; set; } = new 二星选中() { 十个 = true };
        public 三星选中 三星选中 { get; set; } = new 三星选中() { 百十个 = true };
        public 四星选中 四星选中 { get; set; } = new 四星选中() { 千百十个 = true };

        /// <summary>
        /// Builds a key from the mode, the star-level name and the positions. 任选 joins 任选选中位置 with
        /// 转为文本(string.Empty), while 定位 uses the integer from 定位选中位置.
        /// </summary>
        public string 选中位置_标记 { get { return 任选玩法 ? string.Format("任选|{0}|{1}", 玩法星级, 任选选中位置.转为文本(string.Empty)) : string.Format("定位|{0}|{1}", 玩法星级, 定位选中位置); } }
        public bool 存在选中位置
        {
            get
            {
                switch (玩法星级)
                {
                    case 号码星级.一星: return 一星选中.存在选中;
                    case 号码星级.二星: return 二星选中.存在选中;
                    case 号码星级.三星: return 三星选中.存在选中;
                    case 号码星级.四星: return 四星选中.存在选中;
                    case 号码星级.五星: return true;
                    default: return false;
                }
            }
        }

        /// <summary>
        /// Get-only and assigned once in the constructor; having no setter, it is never copied by
        /// 复制属性导出.
        /// </summary>
        public Func<string, List<string>, bool> 判断是否中奖 { get; }

        public 选中位置()
        {
            // The lambda reads 任选玩法, 玩法星级 and the hit range each time it is invoked, so changes
            // made after construction take effect.
            判断是否中奖 = (号码, 推荐) => 任选玩法
                ? 任选开奖中奖(号码判断.中奖次数(任选开奖号码(号码), 推荐))
                : 推荐.Contains(定位开奖号码(号码));
        }

        #region 开奖号码

        /// <summary>
        /// Both bounds are inclusive: with 开始 2 and 结束 3, two or three hits pass, while one or four
        /// fail.
        /// </summary>
        public bool 任选开奖中奖(int 中奖次数) { return 中奖次数 >= 中几为中_开始 && 中奖次数 <= 中几为中_结束; }

        public string 定位开奖号码(string 五星号码)
        {
            switch (玩法星级)
            {
                case 号码星级.一星: return Core.号码生成.定位号码(五星号码, 一星选中.定位选中);
                case 号码星级.二星: return Core.号码生成.定位号码(五星号码, 二星选中.定位选中);
                case 号码星级.三星: return Core.号码生成.定位号码(五星号码, 三星选中.定位选中);
                case 号码星级.四星: return Core.号码生成.定位号码(五星号码, 四星选中.定位选中);
                // 五星 compares the whole number. An unknown level yields an empty string, which
                // matches only if the list contains an empty entry.
                case 号码星级.五星: return 五星号码;
                default: return string.Empty;
            }
        }

        public List<string> 任选开奖号码(string 五星号码) { return Core.号码生成.任选号码(五星号码, this); }
        #endregion

        #region 任选玩法

        public int 任选选中数量
        {
            get
            {
                switch (玩法星级)
                {
                    case 号码星级.一星: return 一星选中.选中数量;
                    case 号码星级.二星: return 二星选中.选中数量;
                    case 号码星级.三星: return 三星选中.选中数量;
                    case 号码星级.四星: return 四星选中.选中数量;
                    case 号码星级.五星: return 1;//五星除万位外其他各位无关紧要
                    default: return 0;
                }
            }
        }
        public List<int> 任选选中位置
        {
            get
            {
                switch (玩法星级)
                {
                    case 号码星级.一星: return 一星选中.任选选中;
                    case 号码星级.二星: return 二星选中.任选选中;
                    case 号码星级.三星: return 三星选中.任选选中;
                    case 号码星级.四星: return 四星选中.任选选中;
                    // 五星 gives the single position 0, consistent with the count of 1 reported by
                    // 任选选中数量.
                    case 号码星级.五星: return new List<int> { 0 };
                    default: return new List<int>();
                }
            }
        }
        /// <summary>
        /// The full-selection thresholds are 5 for 一星 and 四星 and 10 for 二星 and 三星. 任选中一为中 requires
        /// these same maxima as the range end.
        /// </summary>
        public bool 任选全部位置
        {
            get
            {
                switch (玩法星级)
                {
                    case 号码星级.一星: return 一星选中.选中数量 == 5;
                    case 号码星级.二星: return 二星选中.选中数量 == 10;
                    case 号码星级.三星: return 三星选中.选中数量 == 10;
                    case 号码星级.四星: return 四星选中.选中数量 == 5;
                    case 号码星级.五星: return true;
                    default: return false;
                }
            }
        }

        public int 中几为中_开始 { get; set; } = 1;
        public int 中几为中_结束 { get; set; } = 1;

        public bool 任选中一为中
        {
            get
            {
                switch (玩法星级)
                {
                    case 号码星级.一星: return 中几为中_开始 == 1 && 中几为中_结束 == 5;
                    case 号码星级.四星: return 中几为中_开始 == 1 && 中几为中_结束 == 5;
                    case 号码星级.二星: return 中几为中_开始 == 1 && 中几为中_结束 == 10;
                    case 号码星级.三星: return 中几为中_开始 == 1 && 中几为中_结束 == 10;
                    case 号码星级.五星: return true;
                    default: return false;
                }
            }
        }
        #endregion

        #region 定位玩法
        public int 定位选中位置
        {
            get
            {
                switch (玩法星级)
                {
                    case 号码星级.一星: return (int)一星选中.定位选中;
                    case 号码星级.二星: return (int)二星选中.定位选中;
                    case 号码星级.三星: return (int)三星选中.定位选中;
                    case 号码星级.四星: return (int)四星选中.定位选中;
                    case 号码星级.五星: return 0;
                    // -1 marks an unknown level; 五星 reports 0.
                    default: return -1;
                }
            }
        }
        #endregion

        public void 复制属性导出(选中位置 选中位置)
        {
            //获取指定对象类的所有属性
            PropertyInfo[] 属性集合 = GetType().GetProperties();

            //遍历属性集合，赋值给导出对象
            foreach (PropertyInfo 属性 in 属性集合)
            {
                // Computed get-only properties such as 中几为中_范围 and 存在选中位置 fail CanWrite and are
                // skipped. Values flow from this instance into the argument.
                if (属性.CanWrite) //可写属性 复制给 选中位置
                {
                    属性.SetValue(选中位置, 属性.GetValue(this, null), null);
                }
            }
        }
    }
}
