/*
 * Tracks which of five digit positions (万位 to 个位) are picked. 开奖位置 and 一星选中 keep one bool per
 * digit, while 二星选中, 三星选中 and 四星选中 keep one bool per two-, three- or four-digit combination. Each
 * selector can start empty, from a property or enum name through reflection, or from a 开奖位置; in
 * the last case it sets every combination whose digits are all picked. 开奖位置 can in turn be rebuilt
 * from one combination enum value or from a (level, position) pair. The selectors report the first
 * chosen combination, the int values of all chosen ones and a count, and have select-all, clear
 * and invert methods that change the same instance and return it. Static helpers on 开奖位置 turn
 * position names, including shorthands such as 前三 and 后二, into enum ints, and turn ints back into
 * display names.
 */
using System.Collections.Generic;

namespace Belvato.Core
{
    /// <summary>
    /// 四星选中的位置
    /// </summary>
    public class 四星选中
    {
        /// <summary>
        /// 获取或设置  万千百十 选中状态
        /// </summary>
        public bool 万千百十
        { get; set;
        }

        /// <summary>
        /// 获取或设置  万千百个 选中状态
        /// </summary>
        public bool 万千百个
        { get; set;
        }

        /// <summary>
        /// 获取或设置  万千十个 选中状态
        /// </summary>
        public bool 万千十个
        { get; set;
        }

        /// <summary>
        /// 获取或设置  万百十个 选中状态
        /// </summary>
        public bool 万百十个
        { get; set;
        }

        /// <summary>
        /// 获取或设置  千百十个 选中状态
        /// </summary>
        public bool 千百十个
        { get; set;
        }

        /// <summary>
        /// 定位选中
        /// </summary>
        public 四星位置 定位选中
        {
            // Returns the first set flag in the fixed order 万千百十, 万千百个, 万千十个, 万百十个. If none of
            // those four is set, it returns 千百十个 whether or not that flag is set, so an empty
            // selection and one with only 千百十个 give the same answer. Example: with 万千百个 and 千百十个
            // both set, the result is 万千百个.
            get
            {
                if (万千百十) { return 四星位置.万千百十; }
                if (万千百个) { return 四星位置.万千百个; }
                if (万千十个) { return 四星位置.万千十个; }
                if (万百十个) { return 四星位置.万百十个; }
                return 四星位置.千百十个;
            }
        }

        /// <summary>
        /// 任选中的号码位置
        /// </summary>
        public List<int> 任选选中
        {
            get
            {
                // Capacity 5 matches the five flags. The flags are checked in the same order as
                // 定位选中, so the list holds zero to five enum ints. A new list is built on every
                // read, so editing it does not change the flags.
                List<int> 结果 = new List<int>(5);
                if (万千百十) { 结果.Add((int)四星位置.万千百十); }
                if (万千百个) { 结果.Add((int)四星位置.万千百个); }
                if (万千十个) { 结果.Add((int)四星位置.万千十个); }
                if (万百十个) { 结果.Add((int)四星位置.万百十个); }
                if (千百十个) { 结果.Add((int)四星位置.千百十个); }
                return 结果;
            }
        }

        public 四星选中() { }

        /// <summary>
        /// Sets to true the public property whose name equals the argument; every other flag keeps
        /// its default false. A name that matches no property makes GetProperty return null, so the
        /// SetValue call throws.
        /// </summary>
        public 四星选中(string 位置) : this()
        {
            GetType().GetProperty(位置).SetValue(this, true, null);
        }

        public 四星选中(四星位置 位置) : this()
        {
            // Works only because each 四星位置 member name is spelled exactly like one of the bool
            // properties, so renaming either side breaks this lookup.
            GetType().GetProperty(位置.ToString()).SetValue(this, true, null);
        }

        /// <summary>
        /// A four-digit flag is set only when all four of its digits are picked in the source.
        /// Example: 万位, 千位, 百位 and 十位 picked with 个位 not picked gives only 万千百十. All five picked
        /// sets all five flags and 选中数量 becomes 5. Three or fewer picked digits set none.
        /// </summary>
        public 四星选中(开奖位置 位置)
            : this()
        {
            //万千百十
            万千百十 = (位置.万位 && 位置.千位 && 位置.百位 && 位置.十位);

            //万千百个
            万千百个 = (位置.万位 && 位置.千位 && 位置.百位 && 位置.个位);

            //万千十个
            万千十个 = (位置.万位 && 位置.千位 && 位置.十位 && 位置.个位);

            //万百十个
            万百十个 = (位置.万位 && 位置.百位 && 位置.十位 && 位置.个位);

            //千百十个
            千百十个 = (位置.千位 && 位置.百位 && 位置.十位 && 位置.个位);
        }
        /// <summary>
        /// 获取全部位置
        /// </summary>
        /// <returns></returns>
        public List<string> 全部位置()
        {
            // Lists the member names of 四星位置 as strings. The result does not depend on which flags
            // this instance has set.
            System.Type 四星Type = typeof(四星位置);
            List<string> 位置 = new List<string>();
            foreach (var 项目 in System.Enum.GetNames(四星Type))
            {
                位置.Add(项目);
            }

            return 位置;
        }

        public 四星选中 全部选中()
        {
            // Chained assignment sets all five flags. Returning this allows chaining: for example,
            // new 四星选中().全部选中().反选选中() ends with nothing selected.
            万千百十 = 万千百个 = 万千十个 = 万百十个 = 千百十个 = true;
            return this;
        }

        public 四星选中 全部取消()
        {
            万千百十 = 万千百个 = 万千十个 = 万百十个 = 千百十个 = false;
            return this;
        }

        public 四星选中 反选选中()
        {
            // Each flag flips on its own, so set flags become clear and clear flags become set;
            // calling this twice restores the starting state.
            万千百十 = !万千百十;
            万千百个 = !万千百个;
            万千十个 = !万千十个;
            万百十个 = !万百十个;
            千百十个 = !千百十个;
            return this;
        }

        /// <summary>
        /// 获取被选中的数量
        /// </summary>
        public int 选中数量
        {
            get
            {
                // Adds one per set flag, giving 0 to 5. 存在选中 relies on this count.
                int 数量 = 0;
                数量 += 万千百十 == true ? 1 : 0;
                数量 += 万千百个 == true ? 1 : 0;
                数量 += 万千十个 == true ? 1 : 0;
                数量 += 万百十个 == true ? 1 : 0;
                数量 += 千百十个 == true ? 1 : 0;
                return 数量;
            }
        }

        /// <summary>
        /// 有被选中就返回true
        /// </summary>
        public bool 存在选中
        {
            get { return 选中数量 > 0; }
        }
    }

    /// <summary>
    /// 三星选中的位置
    /// </summary>
    public class 三星选中
    {
        /// <summary>
        /// 获取或设置  万千百 选中状态
        /// </summary>
        public bool 万千百
        { get; set;
        }

        /// <summary>
        /// 获取或设置  万千十 选中状态
        /// </summary>
        public bool 万千十
        { get; set;
        }

        /// <summary>
        /// 获取或设置  万千个 选中状态
        /// </summary>
        public bool 万千个
        { get; set;
        }

        /// <summary>
        /// 获取或设置  万百十 选中状态
        /// </summary>
        public bool 万百十
        { get; set;
        }

        /// <summary>
        /// 获取或设置  万百个 选中状态
        /// </summary>
        public bool 万百个
        { get; set;
        }

        /// <summary>
        /// 获取或设置  万十个 选中状态
        /// </summary>
        public bool 万十个
        { get; set;
        }

        /// <summary>
        /// 获取或设置  千百十 选中状态
        /// </summary>
        public bool 千百十
        { get; set;
        }

        /// <summary>
        /// 获取或设置  千百个 选中状态
        /// </summary>
        public bool 千百个
        { get; set;
        }

        /// <summary>
        /// 获取或设置  千十个 选中状态
        /// </summary>
        public bool 千十个
        { get; set;
        }

        /// <summary>
        /// 获取或设置 百十个 选中状态
        /// </summary>
        public bool 百十个
        { get; set;
        }

        /// <summary>
        /// 定位选中
        /// </summary>
        public 三星位置 定位选中
        {
            get
            {
                // Uses the same first-match ladder as the four-star class, over ten flags. If none
                // of the first nine is set, it returns 百十个 even when 百十个 is clear. Example: with
                // 万十个 and 千百个 set, the result is 万十个.
                if (万千百) { return 三星位置.万千百; }
                if (万千十) { return 三星位置.万千十; }
                if (万千个) { return 三星位置.万千个; }
                if (万百十) { return 三星位置.万百十; }
                if (万百个) { return 三星位置.万百个; }
                if (万十个) { return 三星位置.万十个; }
                if (千百十) { return 三星位置.千百十; }
                if (千百个) { return 三星位置.千百个; }
                if (千十个) { return 三星位置.千十个; }
                return 三星位置.百十个;
            }
        }

        /// <summary>
        /// 任选中的号码位置
        /// </summary>
        public List<int> 任选选中
        {
            get
            {
                // Capacity 10 matches the ten flags. The entries follow the order of the checks,
                // and the list is rebuilt on every read.
                List<int> 结果 = new List<int>(10);
                if (万千百) { 结果.Add((int)三星位置.万千百); }
                if (万千十) { 结果.Add((int)三星位置.万千十); }
                if (万千个) { 结果.Add((int)三星位置.万千个); }
                if (万百十) { 结果.Add((int)三星位置.万百十); }
                if (万百个) { 结果.Add((int)三星位置.万百个); }
                if (万十个) { 结果.Add((int)三星位置.万十个); }
                if (千百十) { 结果.Add((int)三星位置.千百十); }
                if (千百个) { 结果.Add((int)三星位置.千百个); }
                if (千十个) { 结果.Add((int)三星位置.千十个); }
                if (百十个) { 结果.Add((int)三星位置.百十个); }
                return 结果;
            }
        }

        public 三星选中() { }

        public 三星选中(string 位置) : this()
        {
            // Reflection sets the property named by the string. A name that matches no property
            // makes GetProperty return null, and the call throws.
            GetType().GetProperty(位置).SetValue(this, true, null);
        }

        public 三星选中(三星位置 位置) : this()
        {
            // Depends on the 三星位置 member names matching the property names exactly.
            GetType().GetProperty(位置.ToString()).SetValue(this, true, null);
        }

        /// <summary>
        /// Each three-digit flag is the AND of its three digits. Example: picking 万位, 千位, 百位 and 十位
        /// sets 万千百, 万千十, 万百十 and 千百十, four of the ten. Picking all five sets all ten, and two or
        /// fewer set none.
        /// </summary>
        public 三星选中(开奖位置 位置)
            : this()
        {
            //万千百
            万千百 = 位置.万位 && 位置.千位 && 位置.百位;

            //万千十
            万千十 = 位置.万位 && 位置.千位 && 位置.十位;

            //万千个
            万千个 = 位置.万位 && 位置.千位 && 位置.个位;

            //万百十
            万百十 = 位置.万位 && 位置.百位 && 位置.十位;

            //万百个
            万百个 = 位置.万位 && 位置.百位 && 位置.个位;

            //万十个
            万十个 = 位置.万位 && 位置.十位 && 位置.个位;

            //千百十
            千百十 = 位置.千位 && 位置.百位 && 位置.十位;

            //千百个
            千百个 = 位置.千位 && 位置.百位 && 位置.个位;

            //千十个
            千十个 = 位置.千位 && 位置.十位 && 位置.个位;

            //百十个
            百十个 = 位置.百位 && 位置.十位 && 位置.个位;
        }

        /// <summary>
        /// 获取全部位置
        /// </summary>
        /// <returns></returns>
        public List<string> 全部位置()
        {
            // Returns the 三星位置 member names, whatever the instance state.
            System.Type 三星Type = typeof(三星位置);
            List<string> 位置 = new List<string>();
            foreach (var 项目 in System.Enum.GetNames(三星Type))
            {
                位置.Add(项目);
            }
            return 位置;
        }

        public 三星选中 全部选中()
        {
            // Sets all ten flags and returns this, so further calls can be chained.
            万千百 = 万千十 = 万千个 = 万百十 = 万百个 = 万十个 = 千百十 = 千百个 = 千十个 = 百十个 = true;
            return this;
        }

        public 三星选中 全部取消()
        {
            万千百 = 万千十 = 万千个 = 万百十 = 万百个 = 万十个 = 千百十 = 千百个 = 千十个 = 百十个 = false;
            return this;
        }

        public 三星选中 反选选中()
        {
            // Flips all ten flags independently and returns the same instance.
            万千百 = !万千百;
            万千十 = !万千十;
            万千个 = !万千个;
            万百十 = !万百十;
            万百个 = !万百个;
            万十个 = !万十个;
            千百十 = !千百十;
            千百个 = !千百个;
            千十个 = !千十个;
            百十个 = !百十个;
            return this;
        }

        /// <summary>
        /// 获取被选中的数量
        /// </summary>
        public int 选中数量
        {
            get
            {
                // Counts the set flags, giving 0 to 10.
                int 数量 = 0;
                数量 += 万千百 == true ? 1 : 0;
                数量 += 万千十 == true ? 1 : 0;
                数量 += 万千个 == true ? 1 : 0;
                数量 += 万百十 == true ? 1 : 0;
                数量 += 万百个 == true ? 1 : 0;
                数量 += 万十个 == true ? 1 : 0;
                数量 += 千百十 == true ? 1 : 0;
                数量 += 千百个 == true ? 1 : 0;
                数量 += 千十个 == true ? 1 : 0;
                数量 += 百十个 == true ? 1 : 0;
                return 数量;
            }
        }

        /// <summary>
        /// 有被选中就返回true
        /// </summary>
        public bool 存在选中
        {
            get { return 选中数量 > 0; }
        }
    }

    /// <summary>
    /// 二星选中的位置
    /// </summary>
    public class 二星选中
    {
        /// <summary>
        /// 获取或设置  万千 选中状态
        /// </summary>
        public bool 万千
        { get; set;
        }

        /// <summary>
        /// 获取或设置  万百 选中状态
        /// </summary>
        public bool 万百
        { get; set;
        }

        /// <summary>
        /// 获取或设置  万十 选中状态
        /// </summary>
        public bool 万十
        { get; set;
        }

        /// <summary>
        /// 获取或设置  万个 选中状态
        /// </summary>
        public bool 万个
        { get; set;
        }

        /// <summary>
        /// 获取或设置  千百 选中状态
        /// </summary>
        public bool 千百
        { get; set;
        }

        /// <summary>
        /// 获取或设置  千十 选中状态
        /// </summary>
        public bool 千十
        { get; set;
        }

        /// <summary>
        /// 获取或设置  千个 选中状态
        /// </summary>
        public bool 千个
        { get; set;
        }

        /// <summary>
        /// 获取或设置 百十 选中状态
        /// </summary>
        public bool 百十
        { get; set;
        }

        /// <summary>
        /// 获取或设置 百个 选中状态
        /// </summary>
        public bool 百个
        { get; set;
        }

        /// <summary>
        /// 获取或设置 十个 选中状态
        /// </summary>
        public bool 十个
        { get; set;
        }

        /// <summary>
        /// 定位选中
        /// </summary>
        public 二星位置 定位选中
        {
            get
            {
                // Returns the first set pair in declaration order. If none of the first nine is
                // set, it returns 十个 whether or not 十个 is set.
                if (万千) { return 二星位置.万千; }
                if (万百) { return 二星位置.万百; }
                if (万十) { return 二星位置.万十; }
                if (万个) { return 二星位置.万个; }
                if (千百) { return 二星位置.千百; }
                if (千十) { return 二星位置.千十; }
                if (千个) { return 二星位置.千个; }
                if (百十) { return 二星位置.百十; }
                if (百个) { return 二星位置.百个; }
                return 二星位置.十个;
            }
        }

        /// <summary>
        /// 任选中的号码位置
        /// </summary>
        public List<int> 任选选中
        {
            get
            {
                // Holds the enum int of every set pair, 0 to 10 entries, in the order of the
                // checks below.
                List<int> 结果 = new List<int>(10);
                if (万千) { 结果.Add((int)二星位置.万千); }
                if (万百) { 结果.Add((int)二星位置.万百); }
                if (万十) { 结果.Add((int)二星位置.万十); }
                if (万个) { 结果.Add((int)二星位置.万个); }
                if (千百) { 结果.Add((int)二星位置.千百); }
                if (千十) { 结果.Add((int)二星位置.千十); }
                if (千个) { 结果.Add((int)二星位置.千个); }
                if (百十) { 结果.Add((int)二星位置.百十); }
                if (百个) { 结果.Add((int)二星位置.百个); }
                if (十个) { 结果.Add((int)二星位置.十个); }
                return 结果;
            }
        }

        public 二星选中() { }

        public 二星选中(string 位置) : this()
        {
            // A string that names no property makes GetProperty return null, so the call throws.
            GetType().GetProperty(位置).SetValue(this, true, null);
        }

        public 二星选中(二星位置 位置) : this()
        {
            // Relies on the 二星位置 member names matching the property names.
            GetType().GetProperty(位置.ToString()).SetValue(this, true, null);
        }

        /// <summary>
        /// Each pair flag is the AND of its two digits. Example: picking 万位, 百位 and 个位 sets 万百, 万个
        /// and 百个, three pairs. A single picked digit sets none.
        /// </summary>
        public 二星选中(开奖位置 位置)
            : this()
        {
            //万千
            万千 = 位置.万位 && 位置.千位;

            //万百
            万百 = 位置.万位 && 位置.百位;

            //万十
            万十 = 位置.万位 && 位置.十位;

            //万个
            万个 = 位置.万位 && 位置.个位;

            //千百
            千百 = 位置.千位 && 位置.百位;

            //千十
            千十 = 位置.千位 && 位置.十位;

            //千个
            千个 = 位置.千位 && 位置.个位;

            //百十
            百十 = 位置.百位 && 位置.十位;

            //百个
            百个 = 位置.百位 && 位置.个位;

            //十个
            十个 = 位置.十位 && 位置.个位;
        }

        /// <summary>
        /// 获取全部位置
        /// </summary>
        /// <returns></returns>
        public List<string> 全部位置()
        {
            // Returns the 二星位置 member names, independent of the flags.
            System.Type 二星Type = typeof(二星位置);
            List<string> 位置 = new List<string>();
            foreach (var 项目 in System.Enum.GetNames(二星Type))
            {
                位置.Add(项目);
            }
            return 位置;
        }

        public 二星选中 全部选中()
        {
            // Sets all ten pair flags and returns this for chaining.
            万千 = 万百 = 万十 = 万个 = 千百 = 千十 = 千个 = 百十 = 百个 = 十个 = true;
            return this;
        }

        public 二星选中 全部取消()
        {
            万千 = 万百 = 万十 = 万个 = 千百 = 千十 = 千个 = 百十 = 百个 = 十个 = false;
            return this;
        }

        public 二星选中 反选选中()
        {
            // Inverts each of the ten flags and returns the same instance.
            万千 = !万千;
            万百 = !万百;
            万十 = !万十;
            万个 = !万个;
            千百 = !千百;
            千十 = !千十;
            千个 = !千个;
            百十 = !百十;
            百个 = !百个;
            十个 = !十个;
            return this;
        }

        /// <summary>
        /// 获取被选中的数量
        /// </summary>
        public int 选中数量
        {
            get
            {
                // Counts the set pairs, giving 0 to 10.
                int 数量 = 0;
                数量 += 万千 == true ? 1 : 0;
                数量 += 万百 == true ? 1 : 0;
                数量 += 万十 == true ? 1 : 0;
                数量 += 万个 == true ? 1 : 0;
                数量 += 千百 == true ? 1 : 0;
                数量 += 千十 == true ? 1 : 0;
                数量 += 千个 == true ? 1 : 0;
                数量 += 百十 == true ? 1 : 0;
                数量 += 百个 == true ? 1 : 0;
                数量 += 十个 == true ? 1 : 0;
                return 数量;
            }
        }

        /// <summary>
        /// 有被选中就返回true
        /// </summary>
        public bool 存在选中
        {
            get { return 选中数量 > 0; }
        }
    }

    /// <summary>
    /// 一星选中的位置
    /// </summary>
    public class 一星选中 : 开奖位置
    {
        /// <summary>
        /// 定位选中
        /// </summary>
        public 一星位置 定位选中
        {
            get
            {
                // The flags here are the inherited digit flags of 开奖位置. The first set digit wins,
                // and 个位 is returned when none of the other four is set, even if 个位 is clear too.
                if (this.万位) { return 一星位置.万位; }
                if (this.千位) { return 一星位置.千位; }
                if (this.百位) { return 一星位置.百位; }
                if (this.十位) { return 一星位置.十位; }
                return 一星位置.个位;
            }
        }

        /// <summary>
        /// 任选中的号码位置
        /// </summary>
        public List<int> 任选选中
        {
            get
            {
                // Holds the 一星位置 int of each picked digit, 0 to 5 entries.
                List<int> 结果 = new List<int>(5);

                if (万位) { 结果.Add((int)一星位置.万位); }
                if (千位) { 结果.Add((int)一星位置.千位); }
                if (百位) { 结果.Add((int)一星位置.百位); }
                if (十位) { 结果.Add((int)一星位置.十位); }
                if (个位) { 结果.Add((int)一星位置.个位); }
                return 结果;
            }
        }

        /// <summary>
        /// Runs the base parameterless constructor, so all five digits start unset. 选中数量 and 存在选中
        /// come from 开奖位置.
        /// </summary>
        public 一星选中() { }

        public 一星选中(string 位置) : this()
        {
            // GetType() is the runtime type, so the inherited 万位 to 个位 properties are found by
            // name.
            GetType().GetProperty(位置).SetValue(this, true, null);
        }

        public 一星选中(一星位置 位置) : this()
        {
            // Depends on the 一星位置 member names matching the inherited digit property names.
            GetType().GetProperty(位置.ToString()).SetValue(this, true, null);
        }

        /// <summary>
        /// A single digit is its own one-star combination, so the five flags are copied one to one.
        /// </summary>
        public 一星选中(开奖位置 位置) : this()
        {
            万位 = 位置.万位;
            千位 = 位置.千位;
            百位 = 位置.百位;
            十位 = 位置.十位;
            个位 = 位置.个位;
        }

        /// <summary>
        /// 获取全部位置
        /// </summary>
        /// <returns></returns>
        public List<string> 全部位置()
        {
            // Returns the 一星位置 member names, independent of the flags.
            System.Type 一星Type = typeof(一星位置);
            List<string> 位置 = new List<string>();
            foreach (var 项目 in System.Enum.GetNames(一星Type))
            {
                位置.Add(项目);
            }
            return 位置;
        }

        public 一星选中 全部选中()
        {
            // Sets all five inherited digit flags and returns this for chaining.
            万位 = 千位 = 百位 = 十位 = 个位 = true;
            return this;
        }

        public 一星选中 全部取消()
        {
            万位 = 千位 = 百位 = 十位 = 个位 = false;
            return this;
        }

        public 一星选中 反选选中()
        {
            // Flips each digit flag and returns the same instance.
            万位 = !万位;
            千位 = !千位;
            百位 = !百位;
            十位 = !十位;
            个位 = !个位;
            return this;
        }
    }


    /// <summary>
    /// 开奖位置选中器
    /// </summary>
    public class 开奖位置
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public 开奖位置() { }

        /// <summary>
        /// Copies the five flags. Since they are bools, later changes to either object do not
        /// affect the other.
        /// </summary>
        public 开奖位置(开奖位置 位置)
        {
            万位 = 位置.万位;
            千位 = 位置.千位;
            百位 = 位置.百位;
            十位 = 位置.十位;
            个位 = 位置.个位;
        }

        /// <summary>
        /// Sets only the digit named by the enum value. A value that matches no case leaves all
        /// five flags false.
        /// </summary>
        public 开奖位置(一星位置 位置)
        {
            switch (位置)
            {
                case 一星位置.万位: 万位 = true; break;
                case 一星位置.千位: 千位 = true; break;
                case 一星位置.百位: 百位 = true; break;
                case 一星位置.十位: 十位 = true; break;
                case 一星位置.个位: 个位 = true; break;
            }
        }

        /// <summary>
        /// Sets the two digits of the pair, the reverse of 二星选中(开奖位置) for a single pair. Example:
        /// 二星位置.千个 sets 千位 and 个位, and a 二星选中 built from that result has only 千个 set.
        /// </summary>
        public 开奖位置(二星位置 位置)
        {
            switch (位置)
            {
                case 二星位置.万千: 万位 = true; 千位 = true; break;
                case 二星位置.万百: 万位 = true; 百位 = true; break;
                case 二星位置.万十: 万位 = true; 十位 = true; break;
                case 二星位置.万个: 万位 = true; 个位 = true; break;
                case 二星位置.千百: 千位 = true; 百位 = true; break;
                case 二星位置.千十: 千位 = true; 十位 = true; break;
                case 二星位置.千个: 千位 = true; 个位 = true; break;
                case 二星位置.百十: 百位 = true; 十位 = true; break;
                case 二星位置.百个: 百位 = true; 个位 = true; break;
                case 二星位置.十个: 十位 = true; 个位 = true; break;
            }
        }

        /// <summary>
        /// Sets the three digits of the given combination. Example: 三星位置.万十个 sets 万位, 十位 and 个位.
        /// Unmatched values leave every flag false.
        /// </summary>
        public 开奖位置(三星位置 位置)
        {
            switch (位置)
            {
                case 三星位置.万千百: 万位 = true; 千位 = true; 百位 = true; break;
                case 三星位置.万千十: 万位 = true; 千位 = true; 十位 = true; break;
                case 三星位置.万千个: 万位 = true; 千位 = true; 个位 = true; break;
                case 三星位置.万百十: 万位 = true; 百位 = true; 十位 = true; break;
                case 三星位置.万百个: 万位 = true; 百位 = true; 个位 = true; break;
                case 三星位置.万十个: 万位 = true; 十位 = true; 个位 = true; break;
                case 三星位置.千百十: 千位 = true; 百位 = true; 十位 = true; break;
                case 三星位置.千百个: 千位 = true; 百位 = true; 个位 = true; break;
                case 三星位置.千十个: 千位 = true; 十位 = true; 个位 = true; break;
                case 三星位置.百十个: 百位 = true; 十位 = true; 个位 = true; break;
            }
        }

        /// <summary>
        /// Sets the four digits of the combination, so exactly one digit stays false for each
        /// listed member.
        /// </summary>
        public 开奖位置(四星位置 位置)
        {
            switch (位置)
            {
                case 四星位置.万千百十: 万位 = true; 千位 = true; 百位 = true; 十位 = true; break;
                case 四星位置.万千百个: 万位 = true; 千位 = true; 百位 = true; 个位 = true; break;
                case 四星位置.万千十个: 万位 = true; 千位 = true; 十位 = true; 个位 = true; break;
                case 四星位置.万百十个: 万位 = true; 百位 = true; 十位 = true; 个位 = true; break;
                case 四星位置.千百十个: 千位 = true; 百位 = true; 十位 = true; 个位 = true; break;
            }
        }

        /// <summary>
        /// Passes the enum's underlying int to the int overload, so that overload's switch decides
        /// which case applies.
        /// </summary>
        public 开奖位置(号码星级 号码星级, int 号码位置) : this((int)号码星级, 号码位置) { }

        /// <summary>
        /// Starts with all five digits picked and replaces that only when the level is 1 to 4,
        /// casting the position to that level's enum. Any other level, such as 5, keeps all five
        /// digits. Example: level 3 with the int of 三星位置.千百个 gives 千位, 百位 and 个位.
        /// </summary>
        public 开奖位置(int 号码星级, int 号码位置)
        {
            var 位置 = new 开奖位置(true, true, true, true, true);
            switch (号码星级)
            {
                case 1: 位置 = new 开奖位置((一星位置)号码位置); break;
                case 2: 位置 = new 开奖位置((二星位置)号码位置); break;
                case 3: 位置 = new 开奖位置((三星位置)号码位置); break;
                case 4: 位置 = new 开奖位置((四星位置)号码位置); break;
            }

            // A constructor cannot replace this, so the chosen temporary's flags are copied in
            // field by field.
            万位 = 位置.万位;
            千位 = 位置.千位;
            百位 = 位置.百位;
            十位 = 位置.十位;
            个位 = 位置.个位;
        }

        /// <summary>
        /// Sets each digit directly from the matching argument.
        /// </summary>
        public 开奖位置(bool 万位, bool 千位, bool 百位, bool 十位, bool 个位)
        {
            this.万位 = 万位;
            this.千位 = 千位;
            this.百位 = 百位;
            this.十位 = 十位;
            this.个位 = 个位;
        }

        /// <summary>
        /// 获取或设置 万位 选中状态
        /// </summary>
        public bool 万位
        { get; set;
        }

        /// <summary>
        /// 获取或设置 千位 选中状态
        /// </summary>
        public bool 千位
        { get; set;
        }

        /// <summary>
        /// 获取或设置 百位 选中状态
        /// </summary>
        public bool 百位
        { get; set;
        }

        /// <summary>
        /// 获取或设置 十位 选中状态
        /// </summary>
        public bool 十位
        { get; set;
        }

        /// <summary>
        /// 获取或设置 个位 选中状态
        /// </summary>
        public bool 个位
        { get; set;
        }

        /// <summary>
        /// 获取被选中的数量
        /// </summary>
        public int 选中数量
        {
            get
            {
                // Counts the picked digits, giving 0 to 5. The derived 一星选中 uses this count as
                // well.
                int 数量 = 0;
                数量 += 万位 == true ? 1 : 0;
                数量 += 千位 == true ? 1 : 0;
                数量 += 百位 == true ? 1 : 0;
                数量 += 十位 == true ? 1 : 0;
                数量 += 个位 == true ? 1 : 0;
                return 数量;
            }
        }

        /// <summary>
        /// 有被选中就返回true
        /// </summary>
        public bool 存在选中
        {
            get { return 选中数量 > 0; }
        }

        public static 一星位置 转为一星(string 开奖位置)
        {
            // Enum.Parse is case-sensitive and throws on text that is neither a member name nor a
            // number. The one-star level has no shorthand.
            return (一星位置)System.Enum.Parse(typeof(一星位置), 开奖位置);
        }

        public static 二星位置 转为二星(string 开奖位置)
        {
            // Checks the shorthands before parsing: 前二 maps to 万千 and 后二 to 十个. Any other text
            // must be a 二星位置 member name, or Enum.Parse throws.
            switch (开奖位置)
            {
                case "前二":
                    return 二星位置.万千;

                case "后二":
                    return 二星位置.十个;

                default: return (二星位置)System.Enum.Parse(typeof(二星位置), 开奖位置);
            }
        }

        public static 三星位置 转为三星(string 开奖位置)
        {
            // 前三, 中三 and 后三 map to 万千百, 千百十 and 百十个. Anything else goes through Enum.Parse.
            switch (开奖位置)
            {
                case "前三":
                    return 三星位置.万千百;

                case "中三":
                    return 三星位置.千百十;

                case "后三":
                    return 三星位置.百十个;

                default: return (三星位置)System.Enum.Parse(typeof(三星位置), 开奖位置);
            }
        }

        public static 四星位置 转为四星(string 开奖位置)
        {
            // 前四 maps to 万千百十 and 后四 to 千百十个. Other text is parsed as a 四星位置 name.
            switch (开奖位置)
            {
                case "前四":
                    return 四星位置.万千百十;

                case "后四":
                    return 四星位置.千百十个;

                default: return (四星位置)System.Enum.Parse(typeof(四星位置), 开奖位置);
            }
        }

        /// <summary>
        /// 名称(汉字) 转 位置(数字)
        /// </summary>
        /// <param name="号码星级"></param>
        /// <param name="开奖位置"></param>
        /// <returns></returns>
        /// <remarks>二星,三星,四星支持简化字: 前二 后二  前三 中三 后三  前四 后四 ，转换后按普通位置处理</remarks>
        public static int 转为位置(int 号码星级, string 开奖位置)
        {
            // Casts the int to 号码星级 and delegates, so a level outside the four handled cases ends
            // in the default branch and returns 0.
            return 转为位置((Belvato.Core.号码星级)号码星级, 开奖位置);
        }

        /// <summary>
        /// 名称(汉字) 转 位置(数字)
        /// </summary>
        /// <param name="号码星级"></param>
        /// <param name="开奖位置"></param>
        /// <returns></returns>
        /// <remarks>二星,三星,四星支持简化字: 前二 后二  前三 中三 后三  前四 后四 ，转换后按普通位置处理</remarks>
        public static int 转为位置(号码星级 号码星级, string 开奖位置)
        {
            // Sends the name to the parser for its level and returns the parsed member's int.
            // Example: (三星, "中三") and (三星, "千百十") both return the int of 三星位置.千百十. Any other
            // level, 五星 included, returns 0 without reading the name.
            switch (号码星级)
            {
                case Belvato.Core.号码星级.一星: return (int)转为一星(开奖位置);
                case Belvato.Core.号码星级.二星: return (int)转为二星(开奖位置);
                case Belvato.Core.号码星级.三星: return (int)转为三星(开奖位置);
                case Belvato.Core.号码星级.四星: return (int)转为四星(开奖位置);
                default: return 0;
            }
        }

        /// <summary>
        /// 名称(汉字) 转 位置(数字)
        /// </summary>
        /// <param name="号码星级"></param>
        /// <param name="开奖位置"></param>
        /// <returns></returns>
        public static List<int> 转为位置(号码星级 号码星级, IEnumerable<string> 开奖位置)
        {
            // Each name goes through the single-name overload. A name that fails to parse throws,
            // and no list is returned.
            var 全部位置 = new List<int>();
            开奖位置.ForEach(位置 => { 全部位置.Add(转为位置(号码星级, 位置)); });
            return 全部位置;
        }

        /// <summary>
        /// 获取附加说明的友好名称
        /// </summary>
        /// <param name="号码星级"></param>
        /// <param name="开奖位置"></param>
        /// <returns></returns>
        public static string 友好名称(号码星级 号码星级, int 开奖位置)
        {
            // Stays 未知 when the level matches none of the cases below.
            string 名称 = "未知";

            switch (号码星级)
            {
                // The one-star level has no shorthand, so Format prints the enum member name.
                case Belvato.Core.号码星级.一星: 名称 = string.Format("{0}", (一星位置)开奖位置); break;

                case Belvato.Core.号码星级.二星:
                    // 万千 and 十个 get the shorthands 前二 and 后二, and other pairs use the member name.
                    // For defined members, passing the result back to 转为二星 gives the same member.
                    var 二星 = (二星位置)开奖位置;
                    switch (二星)
                    {
                        case 二星位置.万千: 名称 = "前二"; break;
                        case 二星位置.十个: 名称 = "后二"; break;
                        default: 名称 = 二星.ToString(); break;
                    }
                    break;

                case Belvato.Core.号码星级.三星:
                    // 万千百, 千百十 and 百十个 become 前三, 中三 and 后三, the inverse of the shorthands 转为三星
                    // accepts.
                    var 三星 = (三星位置)开奖位置;
                    switch (三星)
                    {
                        case 三星位置.万千百: 名称 = "前三"; break;
                        case 三星位置.千百十: 名称 = "中三"; break;
                        case 三星位置.百十个: 名称 = "后三"; break;
                        default: 名称 = 三星.ToString(); break;
                    }
                    break;

                case Belvato.Core.号码星级.四星:
                    // 万千百十 and 千百十个 become 前四 and 后四, and the rest use the member name.
                    var 四星 = (四星位置)开奖位置;
                    switch (四星)
                    {
                        case 四星位置.万千百十: 名称 = "前四"; break;
                        case 四星位置.千百十个: 名称 = "后四"; break;
                        default: 名称 = 四星.ToString(); break;
                    }
                    break;

                // The five-star level gets a fixed label whatever position is passed.
                case Belvato.Core.号码星级.五星: 名称 = "五星"; break;
            }

            return 名称;
        }
    }
}
