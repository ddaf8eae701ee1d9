/*
 * Keeps a drop-down of preset position groups and five position checkboxes (万, 千, 百, 十, 个) in
 * agreement, and records the checkbox states in _开奖位置. A checkbox change runs 同步选择_左改变右, which
 * maps the checked set to a drop-down index. A drop-down change runs 同步选择_右改变左, which sets the
 * checkboxes from the index. Each handler first unhooks every sync handler through 同步选择(false),
 * writes the other side, re-hooks, then calls 选中位置() to copy the checkboxes into _开奖位置, so its own
 * writes never trigger the opposite handler.
 */
using System;
using System.Windows.Forms;

namespace Belvato.Core
{
    public partial class 组件_开奖位置 : UserControl
    {
        /// <summary>
        /// Current selection, rewritten from the checkboxes by the private 选中位置() after every sync;
        /// outside callers reach it only through the public 开奖位置 property.
        /// </summary>
        private 开奖位置 _开奖位置 { get; set; }
        /// <summary>
        /// Each read constructs a new 开奖位置 from _开奖位置 rather than returning the backing instance
        /// itself.
        /// </summary>
        public 开奖位置 开奖位置 { get { return new 开奖位置(_开奖位置); } }

        //--------------------------------------------------------------

        public 组件_开奖位置()
        {
            InitializeComponent();
            // Index 4 and the designer's checked 百, 十 and 个 boxes describe the same group, and
            // _开奖位置 is seeded to match. All three are set before 同步选择(true), so no handler runs
            // during construction.
            _开奖位置 = new 开奖位置() { 百位 = true, 十位 = true, 个位 = true };
            组合框_开奖位置.SelectedIndex = 4;
            同步选择(开启同步: true);
        }
       
        public void 选中位置(开奖位置 开奖位置)
        {
            this.选择框_开奖位置_万位.Checked = 开奖位置.万位;
            this.选择框_开奖位置_千位.Checked = 开奖位置.千位;
            this.选择框_开奖位置_百位.Checked = 开奖位置.百位;
            this.选择框_开奖位置_十位.Checked = 开奖位置.十位;
            this.选择框_开奖位置_个位.Checked = 开奖位置.个位;
            // Assigning an unchanged Checked value raises no CheckedChanged, so this explicit call
            // brings the drop-down and _开奖位置 in line even when every box already matched.
            同步选择_左改变右(null, null);
        }
        private void 选中位置()
        {
            _开奖位置.万位 = 选择框_开奖位置_万位.Checked;
            _开奖位置.千位 = 选择框_开奖位置_千位.Checked;
            _开奖位置.百位 = 选择框_开奖位置_百位.Checked;
            _开奖位置.十位 = 选择框_开奖位置_十位.Checked;
            _开奖位置.个位 = 选择框_开奖位置_个位.Checked;
        }

        //--------------------------------------------------------------
        //组合框选中位置变化，复选框选中状态相应的变化，反之亦然

        private void 同步选择(bool 开启同步)
        {
            if (开启同步)
            {
                // Handlers are added here and removed in the else branch with fresh delegates;
                // removal works because delegates to the same method on the same instance compare
                // equal.
                this.组合框_开奖位置.SelectedIndexChanged += new EventHandler(同步选择_右改变左);
                this.选择框_开奖位置_万位.CheckedChanged += new EventHandler(同步选择_左改变右);
                this.选择框_开奖位置_千位.CheckedChanged += new EventHandler(同步选择_左改变右);
                this.选择框_开奖位置_百位.CheckedChanged += new EventHandler(同步选择_左改变右);
                this.选择框_开奖位置_十位.CheckedChanged += new EventHandler(同步选择_左改变右);
                this.选择框_开奖位置_个位.CheckedChanged += new EventHandler(同步选择_左改变右);
            }
            else
            {
                this.组合框_开奖位置.SelectedIndexChanged -= new EventHandler(同步选择_右改变左);
                this.选择框_开奖位置_万位.CheckedChanged -= new EventHandler(同步选择_左改变右);
                this.选择框_开奖位置_千位.CheckedChanged -= new EventHandler(同步选择_左改变右);
                this.选择框_开奖位置_百位.CheckedChanged -= new EventHandler(同步选择_左改变右);
                this.选择框_开奖位置_十位.CheckedChanged -= new EventHandler(同步选择_左改变右);
                this.选择框_开奖位置_个位.CheckedChanged -= new EventHandler(同步选择_左改变右);
            }
        }

        private void 同步选择_左改变右(object sender, EventArgs e)
        {
            // Unhooked so that setting SelectedIndex below does not run 同步选择_右改变左, which would
            // rewrite the checkboxes this method is reading.
            同步选择(false);

            //复选框选中位置变化，组合框选中状态相应的变化
            int 选中数量 = 0;
            string 选中位置 = string.Empty;

            选中数量 += 选择框_开奖位置_万位.Checked ? 1 : 0;
            选中数量 += 选择框_开奖位置_千位.Checked ? 1 : 0;
            选中数量 += 选择框_开奖位置_百位.Checked ? 1 : 0;
            选中数量 += 选择框_开奖位置_十位.Checked ? 1 : 0;
            选中数量 += 选择框_开奖位置_个位.Checked ? 1 : 0;

            // Letters are appended in the fixed order 万千百十个, so the string depends only on which
            // boxes are checked, not on the order they were clicked.
            选中位置 += 选择框_开奖位置_万位.Checked ? "万" : "";
            选中位置 += 选择框_开奖位置_千位.Checked ? "千" : "";
            选中位置 += 选择框_开奖位置_百位.Checked ? "百" : "";
            选中位置 += 选择框_开奖位置_十位.Checked ? "十" : "";
            选中位置 += 选择框_开奖位置_个位.Checked ? "个" : "";

            if (选中数量 == 2)
            {
                // Only the groups listed in the drop-down get their own index. For example, with 万
                // and 十 checked the count is 2 and the string is "万十", which matches neither "万千"
                // nor "十个", so the index is 8.
                组合框_开奖位置.SelectedIndex = 选中位置 == "万千" ? 0 : 选中位置 == "十个" ? 1 : 8;
            }
            else if (选中数量 == 3)
            {
                组合框_开奖位置.SelectedIndex = 选中位置 == "万千百" ? 2 : 选中位置 == "千百十" ? 3 : 选中位置 == "百十个" ? 4 : 8;
            }
            else if (选中数量 == 4)
            {
                组合框_开奖位置.SelectedIndex = 选中位置 == "万千百十" ? 5 : 选中位置 == "千百十个" ? 6 : 8;
            }
            else if (选中数量 == 5)
            {
                组合框_开奖位置.SelectedIndex = 7;
            }
            else
            {
                // Zero or one checked box lands here and shows index 8.
                组合框_开奖位置.SelectedIndex = 8;
            }

            同步选择(true);
            // Runs after re-hooking, so _开奖位置 reflects the final checkbox states.
            this.选中位置();
        }
        private void 同步选择_右改变左(object sender, EventArgs e)
        {
            同步选择(false);

            // Each case sets all five boxes, so no box keeps a state from the previous group.
            switch (组合框_开奖位置.SelectedIndex)
            {
                case 0: //万千
                    选择框_开奖位置_万位.Checked = true;
                    选择框_开奖位置_千位.Checked = true;
                    选择框_开奖位置_百位.Checked = false;
                    选择框_开奖位置_十位.Checked = false;
                    选择框_开奖位置_个位.Checked = false;
                    break;
                case 1: //十个
                    选择框_开奖位置_万位.Checked = false;
                    选择框_开奖位置_千位.Checked = false;
                    选择框_开奖位置_百位.Checked = false;
                    选择框_开奖位置_十位.Checked = true;
                    选择框_开奖位置_个位.Checked = true;
                    break;
                case 2: //万千百
                    选择框_开奖位置_万位.Checked = true;
                    选择框_开奖位置_千位.Checked = true;
                    选择框_开奖位置_百位.Checked = true;
                    选择框_开奖位置_十位.Checked = false;
                    选择框_开奖位置_个位.Checked = false;
                    break;
                case 3: //千百十
                    选择框_开奖位置_万位.Checked = false;
                    选择框_开奖位置_千位.Checked = true;
                    选择框_开奖位置_百位.Checked = true;
                    选择框_开奖位置_十位.Checked = true;
                    选择框_开奖位置_个位.Checked = false;
                    break;
                case 4: //百十个
                    选择框_开奖位置_万位.Checked = false;
                    选择框_开奖位置_千位.Checked = false;
                    选择框_开奖位置_百位.Checked = true;
                    选择框_开奖位置_十位.Checked = true;
                    选择框_开奖位置_个位.Checked = true;
                    break;
                case 5: //万千百十
                    选择框_开奖位置_万位.Checked = true;
                    选择框_开奖位置_千位.Checked = true;
                    选择框_开奖位置_百位.Checked = true;
                    选择框_开奖位置_十位.Checked = true;
                    选择框_开奖位置_个位.Checked = false;
                    break;
                case 6: //千百十个
                    选择框_开奖位置_万位.Checked = false;
                    选择框_开奖位置_千位.Checked = true;
                    选择框_开奖位置_百位.Checked = true;
                    选择框_开奖位置_十位.Checked = true;
                    选择框_开奖位置_个位.Checked = true;
                    break;
                case 7: //五星全选
                    选择框_开奖位置_万位.Checked = true;
                    选择框_开奖位置_千位.Checked = true;
                    选择框_开奖位置_百位.Checked = true;
                    选择框_开奖位置_十位.Checked = true;
                    选择框_开奖位置_个位.Checked = true;
                    break;
                // Index 8, and any other index including -1, clears all five boxes, so _开奖位置 ends
                // up with no position set.
                default:
                    选择框_开奖位置_万位.Checked = false;
                    选择框_开奖位置_千位.Checked = false;
                    选择框_开奖位置_百位.Checked = false;
                    选择框_开奖位置_十位.Checked = false;
                    选择框_开奖位置_个位.Checked = false;
                    break;
            }

            同步选择(true);
            this.选中位置();

        }
    }
}
