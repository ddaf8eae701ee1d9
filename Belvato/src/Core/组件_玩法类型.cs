/*
 * Builds a tab per star level, one to five, and keeps the check boxes on each tab in step with the
 * 选中位置 object held in the field 位置, which is the state the rest of the class reads and writes.
 * Callers push state in through 加载配置 or 显示星级, which copy flags and range text into the controls,
 * and pull it back through the 选中位置 property or 保存设置, which rebuild flags from the boxes and
 * normalise the 中几为中 range. CheckedChanged handlers wired in the constructor enforce the selection
 * rules. With 任选 off, checking a box clears the others on its tab; with it on, several boxes may
 * stay checked; and a level is never left with no box checked. Each change then raises the two
 * public events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Belvato.Core {
    /// <summary>
    /// 玩法类型
    /// </summary>
    [ToolboxItem(true)]
    public partial class 组件_玩法类型 : UserControl {
        /// <summary>
        /// 选中开奖位置改变事件
        /// </summary>
        public event Action<bool> 选中改变_开奖位置 = (选中) => { };
        /// <summary>
        /// 是否固定任选
        /// </summary>
        public bool 固定任选 { get; set; }
        /// <summary>
        /// 选中对象
        /// </summary>
        private 选中位置 位置 = new 选中位置();

        /// <summary>
        /// 选中位置_一星
        /// </summary>
        private string 选中位置_一星 { get; set; } = "个位";

        /// <summary>
        /// 选中位置_二星
        /// </summary>
        private string 选中位置_二星 { get; set; } = "十个";

        /// <summary>
        /// 选中位置_三星
        /// </summary>
        private string 选中位置_三星 { get; set; } = "百十个";

        /// <summary>
        /// 选中位置_四星
        /// </summary>
        private string 选中位置_四星 { get; set; } = "千百十个";

        /// <summary>
        /// 任选改变事件
        /// </summary>
        public event Action<bool> 选中改变_任选切换 = (任选) => { };

        /// <summary>
        /// 实例化
        /// </summary>
        public 组件_玩法类型() {
            // Handlers are attached only after the designer has created the controls and set their
            // initial Checked values, so those defaults raise no events.
            InitializeComponent();

            绑定事件_任选切换();

            // Each position handler reads its level's 任选 box when it runs, so the mode that box
            // shows at that moment decides whether checking a position clears the others.
            绑定事件_选中位置();

            // The five-star box can never stay unchecked: unchecking it rechecks it at once, which
            // raises CheckedChanged a second time and then changes nothing more.
            选择框_五星.CheckedChanged += (s, e) => {
                选择框_五星.Checked = true;
            };

            // The tab index is taken as the enum's numeric value minus one; this matches the
            // intended tab only while all five pages are still present in designer order.
            选择夹_类型.SelectedIndex = (int)位置.玩法星级 - 1;
            选择夹.高亮标题(选择夹_类型);
            选择夹_类型.SelectedIndexChanged += (s, e) => {
                选择夹.高亮标题(选择夹_类型);
                string 标题 = 选择夹_类型.SelectedTab.Text;
                // The level is parsed from the last four characters of the tab title, e.g. " 三星 "
                // out of "❖ 三星 ". The padding spaces keep the level name inside those four
                // characters, so changing a title's padding changes what reaches Enum.Parse here.
                位置.玩法星级 = (号码星级)Enum.Parse(typeof(号码星级), 标题.Substring(标题.Length - 4));
            };
        }

        /// <summary>
        /// 隐藏任选
        /// </summary>
        public bool 隐藏任选 {
            set {
                // Write-only, and hides or shows all four 任选 panels together. The handlers still
                // read the 任选 boxes while they are hidden.
                面板_二星任选.Visible = 面板_三星任选.Visible = 面板_四星任选.Visible = 面板_一星任选.Visible = !value;
            }
        }

        /// <summary>
        /// 显示支持星级
        /// </summary>
        /// <param name="支持星级">支持星级</param>
        /// <param name="号码星级">号码星级</param>
        /// <param name="号码位置">号码位置</param>
        public void 显示星级(List<int> 支持星级, 号码星级 号码星级, string 号码位置) {
            // Only the requested level's selection is replaced, decoded from the 号码位置 text by
            // 开奖位置; a five-star request changes no selection. The null 任选 passed below means only
            // this level's 任选 controls are refreshed from 位置.
            位置.玩法星级 = 号码星级;
            switch (号码星级) {
                case 号码星级.一星: 位置.一星选中 = new 一星选中(开奖位置.转为一星(号码位置)); break;
                case 号码星级.二星: 位置.二星选中 = new 二星选中(开奖位置.转为二星(号码位置)); break;
                case 号码星级.三星: 位置.三星选中 = new 三星选中(开奖位置.转为三星(号码位置)); break;
                case 号码星级.四星: 位置.四星选中 = new 四星选中(开奖位置.转为四星(号码位置)); break;
            }
            显示星级(支持星级, 号码星级, 位置, null);
        }

        /// <summary>
        /// 显示支持星级
        /// </summary>
        /// <param name="支持星级">支持星级</param>
        /// <param name="号码星级">号码星级</param>
        /// <param name="位置">选中位置</param>
        /// <param name="任选">任选</param>
        public void 显示星级(List<int> 支持星级, 号码星级 号码星级, 选中位置 位置, List<KeyValuePair<bool, string>> 任选) {
            加载配置(位置, 任选);
            // Removed pages cannot come back through this control, which is why the selection
            // below is found by title rather than by enum value.
            if (!支持星级.Contains(1)) { 选择夹_类型.TabPages.Remove(子夹_类型_一星); }
            if (!支持星级.Contains(2)) { 选择夹_类型.TabPages.Remove(子夹_类型_二星); }
            if (!支持星级.Contains(3)) { 选择夹_类型.TabPages.Remove(子夹_类型_三星); }
            if (!支持星级.Contains(4)) { 选择夹_类型.TabPages.Remove(子夹_类型_四星); }
            if (!支持星级.Contains(5)) { 选择夹_类型.TabPages.Remove(子夹_类型_五星); }
            // Falls back to the first remaining tab when no title contains the level name, for
            // example when the level is missing from 支持星级.
            int 选中 = 0;
            string 标题 = 号码星级.ToString();
            for (int i = 0; i < 选择夹_类型.TabPages.Count; i++) {
                if (选择夹_类型.TabPages[i].Text.Contains(标题)) {
                    选中 = i;
                    break;
                }
            }
            选择夹_类型.SelectedIndex = 选中;
            选择夹.高亮标题(选择夹_类型);
        }


        /// <summary>
        /// 独显星级
        /// </summary>
        /// <param name="号码星级">号码星级</param>
        public void 独显星级(号码星级 号码星级) {
            // The level is recorded first; removing the other four pages leaves at most this one,
            // so index 0 selects it.
            位置.玩法星级 = 号码星级;
            if (号码星级 != 号码星级.一星) { 选择夹_类型.TabPages.Remove(子夹_类型_一星); }
            if (号码星级 != 号码星级.二星) { 选择夹_类型.TabPages.Remove(子夹_类型_二星); }
            if (号码星级 != 号码星级.三星) { 选择夹_类型.TabPages.Remove(子夹_类型_三星); }
            if (号码星级 != 号码星级.四星) { 选择夹_类型.TabPages.Remove(子夹_类型_四星); }
            if (号码星级 != 号码星级.五星) { 选择夹_类型.TabPages.Remove(子夹_类型_五星); }
            选择夹_类型.SelectedIndex = 0;
            选择夹.高亮标题(选择夹_类型);
        }

        /// <summary>
        /// 加载配置
        /// </summary>
        /// <param name="配置">配置数据</param>
        public void 加载配置(配置_选中位置 配置) {
            选中位置 位置 = new 选中位置();
            // The list order, one star to four stars, is the index order the other overload reads.
            List<KeyValuePair<bool, string>> 任选 = new List<KeyValuePair<bool, string>>() {
                new KeyValuePair<bool, string>(配置.一星_任选玩法_开启, 配置.一星_任选玩法_中几为中),
                new KeyValuePair<bool, string>(配置.二星_任选玩法_开启, 配置.二星_任选玩法_中几为中),
                new KeyValuePair<bool, string>(配置.三星_任选玩法_开启, 配置.三星_任选玩法_中几为中),
                new KeyValuePair<bool, string>(配置.四星_任选玩法_开启, 配置.四星_任选玩法_中几为中)
            };
            位置.玩法星级 = 配置.玩法星级;
            位置.一星选中 = 配置.一星选中;
            位置.二星选中 = 配置.二星选中;
            位置.三星选中 = 配置.三星选中;
            位置.四星选中 = 配置.四星选中;
            // A non-null list makes the other overload refresh all four levels' 任选 controls, not
            // only the current one.
            加载配置(位置, 任选);
        }

        /// <summary>
        /// 加载配置
        /// </summary>
        /// <param name="位置">选中位置</param>
        /// <param name="任选">任选</param>
        public void 加载配置(选中位置 位置, List<KeyValuePair<bool, string>> 任选 = null) {
            // From here on, the passed object is the state that the 选中位置 getter updates and
            // returns.
            this.位置 = 位置;
            if (任选 == null) {
                // Without a list, only the current level's 任选 box, range text and position boxes
                // are set from 位置; the other levels keep whatever their controls already show.
                switch (位置.玩法星级) {
                    // The 任选 box is set before the positions, because the position handlers read
                    // it. With it off, each true flag checked in turn clears the others, so the
                    // last true flag in the listed order wins. If every flag is false, clearing
                    // the last checked box leaves none, and the handler rechecks the final box in
                    // its array.
                    case 号码星级.一星: 选择框_一星_任选玩法.Checked = 标签_一星_中几为中.Enabled = 编辑框_一星_中几为中.Enabled = 位置.任选玩法; 编辑框_一星_中几为中.Text = 位置.中几为中_范围; 加载选中_一星(); break;
                    case 号码星级.二星: 选择框_二星_任选玩法.Checked = 标签_二星_中几为中.Enabled = 编辑框_二星_中几为中.Enabled = 位置.任选玩法; 编辑框_二星_中几为中.Text = 位置.中几为中_范围; 加载选中_二星(); break;
                    case 号码星级.三星: 选择框_三星_任选玩法.Checked = 标签_三星_中几为中.Enabled = 编辑框_三星_中几为中.Enabled = 位置.任选玩法; 编辑框_三星_中几为中.Text = 位置.中几为中_范围; 加载选中_三星(); break;
                    case 号码星级.四星: 选择框_四星_任选玩法.Checked = 标签_四星_中几为中.Enabled = 编辑框_四星_中几为中.Enabled = 位置.任选玩法; 编辑框_四星_中几为中.Text = 位置.中几为中_范围; 加载选中_四星(); break;
                }
            } else {
                // Indexes 0 to 3 are one to four stars; a list with fewer than four entries throws
                // here.
                选择框_一星_任选玩法.Checked = 标签_一星_中几为中.Enabled = 编辑框_一星_中几为中.Enabled = 任选[0].Key; 编辑框_一星_中几为中.Text = 任选[0].Value; 加载选中_一星();
                选择框_二星_任选玩法.Checked = 标签_二星_中几为中.Enabled = 编辑框_二星_中几为中.Enabled = 任选[1].Key; 编辑框_二星_中几为中.Text = 任选[1].Value; 加载选中_二星();
                选择框_三星_任选玩法.Checked = 标签_三星_中几为中.Enabled = 编辑框_三星_中几为中.Enabled = 任选[2].Key; 编辑框_三星_中几为中.Text = 任选[2].Value; 加载选中_三星();
                选择框_四星_任选玩法.Checked = 标签_四星_中几为中.Enabled = 编辑框_四星_中几为中.Enabled = 任选[3].Key; 编辑框_四星_中几为中.Text = 任选[3].Value; 加载选中_四星();
            }
            // Parses and clamps the current level's range text into 位置 and rewrites the box in
            // normalised form.
            获取设置_任选选中();
            // Changing the index raises SelectedIndexChanged, which parses the level back out of
            // the tab title.
            选择夹_类型.SelectedIndex = (int)位置.玩法星级 - 1;
            选择夹.高亮标题(选择夹_类型);
        }

        /// <summary>
        /// 选中位置
        /// </summary>
        public 选中位置 选中位置 {
            get {
                // Only the current level's flags are rebuilt from the boxes; the other levels keep
                // what was last loaded.
                switch (位置.玩法星级) {
                    case 号码星级.一星: 位置.一星选中 = 获取设置_一星选中(); break;
                    case 号码星级.二星: 位置.二星选中 = 获取设置_二星选中(); break;
                    case 号码星级.三星: 位置.三星选中 = 获取设置_三星选中(); break;
                    case 号码星级.四星: 位置.四星选中 = 获取设置_四星选中(); break;
                }
                // Also refreshes the 任选 flag and the clamped range, and rewrites the range box
                // text.
                获取设置_任选选中();
                return 位置;
            }
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        /// <param name="配置">配置数据</param>
        public void 保存设置(配置_选中位置 配置) {
            // All four 任选 pairs are taken straight from the controls, in one-to-four-star order.
            List<KeyValuePair<bool, string>> 任选 = new List<KeyValuePair<bool, string>>() {
                new KeyValuePair<bool, string>(选择框_一星_任选玩法.Checked, 编辑框_一星_中几为中.Text),
                new KeyValuePair<bool, string>(选择框_二星_任选玩法.Checked, 编辑框_二星_中几为中.Text),
                new KeyValuePair<bool, string>(选择框_三星_任选玩法.Checked, 编辑框_三星_中几为中.Text),
                new KeyValuePair<bool, string>(选择框_四星_任选玩法.Checked, 编辑框_四星_中几为中.Text)
            };
            // Unlike the getter, this reads every level's flags from the boxes; only the level
            // itself comes from the stored state.
            选中位置 位置 = new 选中位置 {
                玩法星级 = this.位置.玩法星级,
                一星选中 = 获取设置_一星选中(),
                二星选中 = 获取设置_二星选中(),
                三星选中 = 获取设置_三星选中(),
                四星选中 = 获取设置_四星选中()
            };
            // Updates the stored 任选 flag and range for the current level and normalises its range
            // box. The local object built above is what gets written to 配置.
            获取设置_任选选中();
            
            配置.一星_任选玩法_开启 = 任选[0].Key; 配置.一星_任选玩法_中几为中 = 任选[0].Value;
            配置.二星_任选玩法_开启 = 任选[1].Key; 配置.二星_任选玩法_中几为中 = 任选[1].Value;
            配置.三星_任选玩法_开启 = 任选[2].Key; 配置.三星_任选玩法_中几为中 = 任选[2].Value;
            配置.四星_任选玩法_开启 = 任选[3].Key; 配置.四星_任选玩法_中几为中 = 任选[3].Value;
            配置.玩法星级 = 位置.玩法星级;
            配置.一星选中 = 位置.一星选中;
            配置.二星选中 = 位置.二星选中;
            配置.三星选中 = 位置.三星选中;
            配置.四星选中 = 位置.四星选中;
        }

        /// <summary>
        /// 选中改变时事件
        /// </summary>
        private void 绑定事件_选中位置() {
            // Boxes are listed from 万 toward 个. The last entry is the fallback, checked whenever a
            // level would otherwise be left with nothing selected.
            CheckBox[] 一星位置 = new CheckBox[] { 选择框_一星_万位, 选择框_一星_千位, 选择框_一星_百位, 选择框_一星_十位, 选择框_一星_个位 };
            for (int i = 0; i < 一星位置.Length; i++) {
                一星位置[i].CheckedChanged += (s, e) => {
                    bool 任选玩法 = 选择框_一星_任选玩法.Checked;
                    // The result replaces the tracked string, e.g. "十位", or with 任选 on, "千位,个位".
                    选中位置_一星 = 绑定事件_选中位置((CheckBox)s, 一星位置, 2, 任选玩法, 选中位置_一星);
                    // Raised for every change, including the unchecks the handler itself causes,
                    // so subscribers may see several events for one click.
                    选中改变_开奖位置(((CheckBox)s).Checked);
                };
            }
            CheckBox[] 二星位置 = new CheckBox[] { 选择框_二星_万千, 选择框_二星_万百, 选择框_二星_万十, 选择框_二星_万个, 选择框_二星_千百, 选择框_二星_千十, 选择框_二星_千个, 选择框_二星_百十, 选择框_二星_百个, 选择框_二星_十个 };
            for (int i = 0; i < 二星位置.Length; i++) {
                二星位置[i].CheckedChanged += (s, e) => {
                    bool 任选玩法 = 选择框_二星_任选玩法.Checked;
                    选中位置_二星 = 绑定事件_选中位置((CheckBox)s, 二星位置, 2, 任选玩法, 选中位置_二星);
                    选中改变_开奖位置(((CheckBox)s).Checked);
                };
            }
            CheckBox[] 三星位置 = new CheckBox[] { 选择框_三星_万千百, 选择框_三星_万千十, 选择框_三星_万千个, 选择框_三星_万百十, 选择框_三星_万百个, 选择框_三星_万十个, 选择框_三星_千百十, 选择框_三星_千百个, 选择框_三星_千十个, 选择框_三星_百十个 };
            for (int i = 0; i < 三星位置.Length; i++) {
                三星位置[i].CheckedChanged += (s, e) => {
                    bool 任选玩法 = 选择框_三星_任选玩法.Checked;
                    // Three-star names end in three position characters, e.g. "千百十" from
                    // 选择框_三星_千百十, hence length 3; four stars uses 4.
                    选中位置_三星 = 绑定事件_选中位置((CheckBox)s, 三星位置, 3, 任选玩法, 选中位置_三星);
                    选中改变_开奖位置(((CheckBox)s).Checked);
                };
            }
            CheckBox[] 四星位置 = new CheckBox[] { 选择框_四星_万千百十, 选择框_四星_万千百个, 选择框_四星_万千十个, 选择框_四星_万百十个, 选择框_四星_千百十个 };
            for (int i = 0; i < 四星位置.Length; i++) {
                四星位置[i].CheckedChanged += (s, e) => {
                    bool 任选玩法 = 选择框_四星_任选玩法.Checked;
                    选中位置_四星 = 绑定事件_选中位置((CheckBox)s, 四星位置, 4, 任选玩法, 选中位置_四星);
                    选中改变_开奖位置(((CheckBox)s).Checked);
                };
            }
        }

        /// <summary>
        /// 绑定事件_选中位置
        /// </summary>
        /// <param name="选择框">选择框</param>
        /// <param name="位置数组">位置数组</param>
        /// <param name="名称长度">名称长度</param>
        /// <param name="任选玩法">任选玩法</param>
        /// <param name="选中位置">选中位置</param>
        /// <returns>返回选中位置</returns>
        private string 绑定事件_选中位置(CheckBox 选择框, CheckBox[] 位置数组, int 名称长度, bool 任选玩法, string 选中位置) {
            // The sender's change has already been applied when this count is taken.
            int 选中长度 = 位置数组.Where(位置 => { return 位置.Checked; }).ToList().Count;
            if (选中长度 == 0) {
                // Nothing is left checked, so the fallback is rechecked. That nested
                // CheckedChanged runs this method again before the suffix is returned here.
                位置数组[位置数组.Length - 1].Checked = true;
                // Example: 选择框_一星_个位 with length 2 yields "个位".
                return 选中位置 = 位置数组[位置数组.Length - 1].Name.Substring(位置数组[位置数组.Length - 1].Name.Length - 名称长度, 名称长度);
            } else if (任选玩法) {
                // Multi mode rebuilds the whole list in array order, e.g. 万千 and 十个 checked gives
                // "万千,十个". At least one box is checked on this branch, so there is always a
                // trailing comma to cut.
                选中位置 = String.Empty;
                for (int i = 0; i < 位置数组.Length; i++) {
                    选中位置 += 位置数组[i].Checked ? 位置数组[i].Name.Substring(位置数组[i].Name.Length - 名称长度, 名称长度) + "," : String.Empty;
                }
                选中位置 = 选中位置.Substring(0, 选中位置.Length - 1);
            } else {
                // Single mode acts only when the sender became checked: its suffix becomes the
                // selection and every other box is cleared. Each clear re-enters this method, but
                // with the sender still checked it does nothing. An uncheck that leaves other
                // boxes checked keeps the previous string.
                if (选择框.Checked) {
                    选中位置 = 选择框.Name.Substring(选择框.Name.Length - 名称长度, 名称长度);
                    foreach (CheckBox 位置 in 位置数组.Where(位置 => { return 位置.Name != 选择框.Name; })) {
                        位置.Checked = false;
                    }
                }
            }
            return 选中位置;
        }

        #region 设置函数
        /// <summary>
        /// Every assignment that changes a box runs the position handler, so the mode rules and
        /// line order decide which boxes end up checked.
        /// </summary>
        private void 加载选中_一星() {
            选择框_一星_万位.Checked = 位置.一星选中.万位;
            选择框_一星_千位.Checked = 位置.一星选中.千位;
            选择框_一星_百位.Checked = 位置.一星选中.百位;
            选择框_一星_十位.Checked = 位置.一星选中.十位;
            选择框_一星_个位.Checked = 位置.一星选中.个位;
        }

        private void 加载选中_二星() {
            选择框_二星_万千.Checked = 位置.二星选中.万千;
            选择框_二星_万百.Checked = 位置.二星选中.万百;
            选择框_二星_万十.Checked = 位置.二星选中.万十;
            选择框_二星_万个.Checked = 位置.二星选中.万个;
            选择框_二星_千百.Checked = 位置.二星选中.千百;
            选择框_二星_千十.Checked = 位置.二星选中.千十;
            选择框_二星_千个.Checked = 位置.二星选中.千个;
            选择框_二星_百十.Checked = 位置.二星选中.百十;
            选择框_二星_百个.Checked = 位置.二星选中.百个;
            选择框_二星_十个.Checked = 位置.二星选中.十个;
        }

        private void 加载选中_三星() {
            选择框_三星_万千百.Checked = 位置.三星选中.万千百;
            选择框_三星_万千十.Checked = 位置.三星选中.万千十;
            选择框_三星_万千个.Checked = 位置.三星选中.万千个;
            选择框_三星_万百十.Checked = 位置.三星选中.万百十;
            选择框_三星_万百个.Checked = 位置.三星选中.万百个;
            选择框_三星_万十个.Checked = 位置.三星选中.万十个;
            选择框_三星_千百十.Checked = 位置.三星选中.千百十;
            选择框_三星_千百个.Checked = 位置.三星选中.千百个;
            选择框_三星_千十个.Checked = 位置.三星选中.千十个;
            选择框_三星_百十个.Checked = 位置.三星选中.百十个;
        }

        private void 加载选中_四星() {
            选择框_四星_万千百十.Checked = 位置.四星选中.万千百十;
            选择框_四星_万千百个.Checked = 位置.四星选中.万千百个;
            选择框_四星_万千十个.Checked = 位置.四星选中.万千十个;
            选择框_四星_万百十个.Checked = 位置.四星选中.万百十个;
            选择框_四星_千百十个.Checked = 位置.四星选中.千百十个;
        }

        /// <summary>
        /// Builds a new flag set from the boxes' current state; the four readers leave the stored
        /// state untouched.
        /// </summary>
        private 一星选中 获取设置_一星选中() {
            return new 一星选中 {
                万位 = 选择框_一星_万位.Checked,
                千位 = 选择框_一星_千位.Checked,
                百位 = 选择框_一星_百位.Checked,
                十位 = 选择框_一星_十位.Checked,
                个位 = 选择框_一星_个位.Checked
            };
        }

        private 二星选中 获取设置_二星选中() {
            return new 二星选中 {
                万千 = 选择框_二星_万千.Checked,
                万百 = 选择框_二星_万百.Checked,
                万十 = 选择框_二星_万十.Checked,
                万个 = 选择框_二星_万个.Checked,
                千百 = 选择框_二星_千百.Checked,
                千十 = 选择框_二星_千十.Checked,
                千个 = 选择框_二星_千个.Checked,
                百十 = 选择框_二星_百十.Checked,
                百个 = 选择框_二星_百个.Checked,
                十个 = 选择框_二星_十个.Checked
            };
        }

        private 三星选中 获取设置_三星选中() {
            return new 三星选中 {
                万千百 = 选择框_三星_万千百.Checked,
                万千十 = 选择框_三星_万千十.Checked,
                万千个 = 选择框_三星_万千个.Checked,
                万百十 = 选择框_三星_万百十.Checked,
                万百个 = 选择框_三星_万百个.Checked,
                万十个 = 选择框_三星_万十个.Checked,
                千百十 = 选择框_三星_千百十.Checked,
                千百个 = 选择框_三星_千百个.Checked,
                千十个 = 选择框_三星_千十个.Checked,
                百十个 = 选择框_三星_百十个.Checked
            };
        }

        private 四星选中 获取设置_四星选中() {
            return new 四星选中 {
                万千百十 = 选择框_四星_万千百十.Checked,
                万千百个 = 选择框_四星_万千百个.Checked,
                万千十个 = 选择框_四星_万千十个.Checked,
                万百十个 = 选择框_四星_万百十个.Checked,
                千百十个 = 选择框_四星_千百十个.Checked
            };
        }

        /// <summary>
        /// Copies the current level's 任选 flag into 位置 and normalises its range against that level's
        /// limits: 1-5 for one and four stars, 1-10 for two and three.
        /// </summary>
        private void 获取设置_任选选中() {
            switch (位置.玩法星级) {
                case 号码星级.一星: 位置.任选玩法 = 选择框_一星_任选玩法.Checked; 获取设置_中几为中(编辑框_一星_中几为中, "1-5"); break;
                case 号码星级.二星: 位置.任选玩法 = 选择框_二星_任选玩法.Checked; 获取设置_中几为中(编辑框_二星_中几为中, "1-10"); break;
                case 号码星级.三星: 位置.任选玩法 = 选择框_三星_任选玩法.Checked; 获取设置_中几为中(编辑框_三星_中几为中, "1-10"); break;
                case 号码星级.四星: 位置.任选玩法 = 选择框_四星_任选玩法.Checked; 获取设置_中几为中(编辑框_四星_中几为中, "1-5"); break;
                // Five stars has no 任选 controls, so it is forced off with a fixed range of 1 to 1.
                case 号码星级.五星: 位置.任选玩法 = false; 位置.中几为中_开始 = 位置.中几为中_结束 = 1; break;
            }
        }

        /// <summary>
        /// Turns the box text into a start and end within the limits in 默认的值, stores them in 位置 and
        /// writes the tidied text back.
        /// </summary>
        private void 获取设置_中几为中(TextBox 编辑框, string 默认的值) {
            string 文本 = 编辑框.Text.Trim();
            int 选择开始, 选择结束;
            try {
                // Example with limits "1-5": "8-3" is swapped to 3-8, then the end is capped at 5,
                // giving "3-5".
                if (文本.Contains("-")) {
                    string[] 数值 = 横线分割(文本);
                    选择开始 = int.Parse(数值[0]);
                    选择结束 = int.Parse(数值[1]);
                    if (选择开始 > 选择结束) { int 临时 = 选择开始; 选择开始 = 选择结束; 选择结束 = 临时; }
                } else { 选择开始 = 选择结束 = int.Parse(文本); }

                string[] 默认数值 = 横线分割(默认的值);
                int 最小数值 = int.Parse(默认数值[0]);
                if (选择开始 < 最小数值) { 选择开始 = 最小数值; }
                int 最大数值 = int.Parse(默认数值[1]);
                if (选择结束 > 最大数值) { 选择结束 = 最大数值; }
                if (选择开始 > 最大数值) { 选择开始 = 最大数值; }

            } catch {
                // Any parse failure falls back to the full limits. That includes non-numeric text
                // and "-3", which splits into one part, so reading a second part throws.
                string[] 默认数值 = 横线分割(默认的值);
                选择开始 = int.Parse(默认数值[0]);
                选择结束 = int.Parse(默认数值[1]);
            }
            位置.中几为中_开始 = 选择开始;
            位置.中几为中_结束 = 选择结束;
            // Equal ends are written as one number, so the box shows "5" rather than "5-5".
            编辑框.Text = 选择开始 == 选择结束 ? String.Format("{0}", 选择开始) : String.Format("{0}-{1}", 选择开始, 选择结束);
        }

        private string[] 横线分割(string 文本) {
            // Empty parts are dropped, so "3-" and "-3" both give a single element.
            return 文本.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
        }
        #endregion

        /// <summary>
        /// 绑定事件_任选切换
        /// </summary>
        private void 绑定事件_任选切换() {
            选择框_一星_任选玩法.CheckedChanged += (s, e) => {
                // With 固定任选 set, an uncheck is undone at once. The recheck runs this handler again
                // as checked, and that nested run enables the range controls and raises the event,
                // so the outer run just returns.
                if (固定任选 && !选择框_一星_任选玩法.Checked) {
                    选择框_一星_任选玩法.Checked = true;
                    return;
                }
                // The range label and box are enabled only while 任选 is on.
                bool 选中; 标签_一星_中几为中.Enabled = 编辑框_一星_中几为中.Enabled = 选中 = 选择框_一星_任选玩法.Checked;
                // Turning 任选 off with several positions selected, shown by a comma in the tracked
                // string, resets the level to its fallback position. If the clears empty the
                // level, the position handler rechecks the fallback before the assignment below.
                if (!选中 && 选中位置_一星.Contains(",")) {
                    选择框_一星_万位.Checked = false;
                    选择框_一星_千位.Checked = false;
                    选择框_一星_百位.Checked = false;
                    选择框_一星_十位.Checked = false;
                    选择框_一星_个位.Checked = true;
                    // When the fallback box was among those checked, the clears never empty the
                    // level and the tracked string would keep its comma list, so it is set
                    // explicitly here.
                    选中位置_一星 = 一星位置.个位.ToString();
                }
                // Raised after any reset, so subscribers see the final positions.
                选中改变_任选切换(选中);
            };
            选择框_二星_任选玩法.CheckedChanged += (s, e) => {
                if (固定任选 && !选择框_二星_任选玩法.Checked) {
                    选择框_二星_任选玩法.Checked = true;
                    return;
                }
                bool 选中; 标签_二星_中几为中.Enabled = 编辑框_二星_中几为中.Enabled = 选中 = 选择框_二星_任选玩法.Checked;
                // Same reset as one star, falling back to 十个.
                if (!选中 && 选中位置_二星.Contains(",")) {
                    选择框_二星_万千.Checked = false;
                    选择框_二星_万百.Checked = false;
                    选择框_二星_万十.Checked = false;
                    选择框_二星_万个.Checked = false;
                    选择框_二星_千百.Checked = false;
                    选择框_二星_千十.Checked = false;
                    选择框_二星_千个.Checked = false;
                    选择框_二星_百十.Checked = false;
                    选择框_二星_百个.Checked = false;
                    选择框_二星_十个.Checked = true;
                    选中位置_二星 = 二星位置.十个.ToString();
                }
                选中改变_任选切换(选中);
            };
            选择框_三星_任选玩法.CheckedChanged += (s, e) => {
                if (固定任选 && !选择框_三星_任选玩法.Checked) {
                    选择框_三星_任选玩法.Checked = true;
                    return;
                }
                bool 选中; 标签_三星_中几为中.Enabled = 编辑框_三星_中几为中.Enabled = 选中 = 选择框_三星_任选玩法.Checked;
                // Same reset, falling back to 百十个.
                if (!选中 && 选中位置_三星.Contains(",")) {
                    选择框_三星_万千百.Checked = false;
                    选择框_三星_万千十.Checked = false;
                    选择框_三星_万千个.Checked = false;
                    选择框_三星_万百十.Checked = false;
                    选择框_三星_万百个.Checked = false;
                    选择框_三星_万十个.Checked = false;
                    选择框_三星_千百十.Checked = false;
                    选择框_三星_千百个.Checked = false;
                    选择框_三星_千十个.Checked = false;
                    选择框_三星_百十个.Checked = true;
                    选中位置_三星 = 三星位置.百十个.ToString();
                }
                选中改变_任选切换(选中);
            };
            选择框_四星_任选玩法.CheckedChanged += (s, e) => {
                if (固定任选 && !选择框_四星_任选玩法.Checked) {
                    选择框_四星_任选玩法.Checked = true;
                    return;
                }
                bool 选中; 标签_四星_中几为中.Enabled = 编辑框_四星_中几为中.Enabled = 选中 = 选择框_四星_任选玩法.Checked;
                // Same reset, falling back to 千百十个.
                if (!选中 && 选中位置_四星.Contains(",")) {
                    选择框_四星_万千百十.Checked = false;
                    选择框_四星_万千百个.Checked = false;
                    选择框_四星_万千十个.Checked = false;
                    选择框_四星_万百十个.Checked = false;
                    选择框_四星_千百十个.Checked = true;
                    选中位置_四星 = 四星位置.千百十个.ToString();
                }
                选中改变_任选切换(选中);
            };
        }
    }
}
