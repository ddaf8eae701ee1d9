/*
 * Keeps exactly one digit-position checkbox ticked on each of four tab pages and exposes the
 * chosen position as an integer index for the current 号码星级. The constructor builds the designer
 * controls first and only then attaches the change handlers, so the designer's default ticks fire
 * no handler. Every tick change routes through 选择, which clears the rest of the group or re-ticks
 * the group's last box when nothing would stay ticked. Callers set 号码星级 before calling 隐藏子夹 or
 * either overload of 选中位置, since all three branch on it.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Belvato.Core
{
    public partial class 组件_速切面板 : UserControl
    {
        public 组件_速切面板()
        {
            InitializeComponent();
            // Must run after InitializeComponent; attaching the handlers earlier would make the
            // designer's Checked = true assignments run 选择 on half-built groups.
            唯一选中();
        }
        /// <summary>
        /// The order of each array sets the integer index that the 选中位置 getter returns, and its
        /// last element is the fallback box in 选择. Reordering one array therefore changes both.
        /// </summary>
        void 唯一选中()
        {
            var 一星位置 = new CheckBox[] { 选择框_一星_万位, 选择框_一星_千位, 选择框_一星_百位, 选择框_一星_十位, 选择框_一星_个位 };
            var 二星位置 = new CheckBox[] { 选择框_二星_万千, 选择框_二星_万百, 选择框_二星_万十, 选择框_二星_万个, 选择框_二星_千百, 选择框_二星_千十, 选择框_二星_千个, 选择框_二星_百十, 选择框_二星_百个, 选择框_二星_十个 };
            var 三星位置 = new CheckBox[] { 选择框_三星_万千百, 选择框_三星_万千十, 选择框_三星_万千个, 选择框_三星_万百十, 选择框_三星_万百个, 选择框_三星_万十个, 选择框_三星_千百十, 选择框_三星_千百个, 选择框_三星_千十个, 选择框_三星_百十个 };
            var 四星位置 = new CheckBox[] { 选择框_四星_万千百十, 选择框_四星_万千百个, 选择框_四星_万千十个, 选择框_四星_万百十个, 选择框_四星_千百十个 };

            // Each handler captures its own group array, so a change in one tab never touches
            // boxes in another.
            for (int i = 0; i < 一星位置.Length; i++)
            {
                一星位置[i].CheckedChanged += delegate (object s, EventArgs e)
                {
                    选择(((CheckBox)s), 一星位置);
                };
            }
            for (int i = 0; i < 二星位置.Length; i++)
            {
                二星位置[i].CheckedChanged += delegate (object s, EventArgs e)
                {
                    选择(((CheckBox)s), 二星位置);
                };
            }
            for (int i = 0; i < 三星位置.Length; i++)
            {
                三星位置[i].CheckedChanged += delegate (object s, EventArgs e)
                {
                    选择(((CheckBox)s), 三星位置);
                };
            }
            for (int i = 0; i < 四星位置.Length; i++)
            {
                四星位置[i].CheckedChanged += delegate (object s, EventArgs e)
                {
                    选择(((CheckBox)s), 四星位置);
                };
            }
        }
        /// <summary>
        /// Makes the group act like radio buttons. Clearing a sibling raises that sibling's
        /// CheckedChanged and re-enters this method with an unchecked box; that inner call skips
        /// the clearing branch, and its count still sees the original box ticked, so it adds
        /// nothing.
        /// </summary>
        internal static void 选择(CheckBox 选择框, CheckBox[] 位置数组)
        {
            // Only a newly ticked box clears the others; an unticked box falls through to the
            // empty check below.
            if (选择框.Checked)
            {
                foreach (var 位置 in 位置数组.Where(位置 => 位置 != 选择框))
                {
                    位置.Checked = false;
                }
            }
            // The group is counted after any clearing, so this also catches a user unticking the
            // sole ticked box.
            var 选中列表 = 位置数组.Where(位置 => 位置.Checked).ToList();
            if (选中列表.Count == 0)
            {
                // Example: in the three-star group, unticking 万千百 while it is the only tick leaves
                // zero ticked, so 百十个, the last element, is ticked. That raises its own
                // CheckedChanged, which clears the others, already clear. If the box being
                // unticked is the last element itself, it is ticked again at once.
                位置数组[位置数组.Length - 1].Checked = true;
            }
        }
        /// <summary>
        /// Not set by this class; its value decides which tab survives 隐藏子夹 and which group both
        /// 选中位置 overloads read or write.
        /// </summary>
        public 号码星级 号码星级 { get; set; }
        /// <summary>
        /// Detaches every page whose level differs from 号码星级 by clearing its Parent. The pages stay
        /// in their fields, so both 选中位置 overloads still work on hidden checkboxes. Nothing here
        /// re-attaches a page, and a level matching none of the four cases detaches all four.
        /// </summary>
        public void 隐藏子夹()
        {
            if (号码星级 != 号码星级.一星) 子夹_类型_一星.Parent = null;
            if (号码星级 != 号码星级.二星) 子夹_类型_二星.Parent = null;
            if (号码星级 != 号码星级.三星) 子夹_类型_三星.Parent = null;
            if (号码星级 != 号码星级.四星) 子夹_类型_四星.Parent = null;
        }
        /// <summary>
        /// Ticking one box here fires its handler, which clears the rest of the group, so the
        /// caller never has to untick anything.
        /// </summary>
        public void 选中位置(int 位置)
        {
            // A negative index selects the same box that the designer ticks by default and that 选择
            // falls back to: the last element of that level's array.
            if (位置 < 0)
            {
                switch (号码星级)
                {
                    case 号码星级.一星:
                        选择框_一星_个位.Checked = true;
                        break;
                    case 号码星级.二星:
                        选择框_二星_十个.Checked = true;
                        break;
                    case 号码星级.三星:
                        选择框_三星_百十个.Checked = true;
                        break;
                    case 号码星级.四星:
                        选择框_四星_千百十个.Checked = true;
                        break;
                    default:
                        break;
                }
                return;
            }
            // The index is cast to the level's position enum; a value matching no listed member
            // reaches the default case and leaves the current tick unchanged.
            switch (号码星级)
            {
                case 号码星级.一星:
                    switch ((一星位置)位置)
                    {
                        case 一星位置.万位:
                            选择框_一星_万位.Checked = true;
                            break;
                        case 一星位置.千位:
                            选择框_一星_千位.Checked = true;
                            break;
                        case 一星位置.百位:
                            选择框_一星_百位.Checked = true;
                            break;
                        case 一星位置.十位:
                            选择框_一星_十位.Checked = true;
                            break;
                        case 一星位置.个位:
                            选择框_一星_个位.Checked = true;
                            break;
                        default:
                            break;
                    }
                    break;
                case 号码星级.二星:
                    switch ((二星位置)位置)
                    {
                        case 二星位置.万千:
                            选择框_二星_万千.Checked = true;
                            break;
                        case 二星位置.万百:
                            选择框_二星_万百.Checked = true;
                            break;
                        case 二星位置.万十:
                            选择框_二星_万十.Checked = true;
                            break;
                        case 二星位置.万个:
                            选择框_二星_万个.Checked = true;
                            break;
                        case 二星位置.千百:
                            选择框_二星_千百.Checked = true;
                            break;
                        case 二星位置.千十:
                            选择框_二星_千十.Checked = true;
                            break;
                        case 二星位置.千个:
                            选择框_二星_千个.Checked = true;
                            break;
                        case 二星位置.百十:
                            选择框_二星_百十.Checked = true;
                            break;
                        case 二星位置.百个:
                            选择框_二星_百个.Checked = true;
                            break;
                        case 二星位置.十个:
                            选择框_二星_十个.Checked = true;
                            break;
                        default:
                            break;
                    }
                    break;
                case 号码星级.三星:
                    switch ((三星位置)位置)
                    {
                        case 三星位置.万千百:
                            选择框_三星_万千百.Checked = true;
                            break;
                        case 三星位置.万千十:
                            选择框_三星_万千十.Checked = true;
                            break;
                        case 三星位置.万千个:
                            选择框_三星_万千个.Checked = true;
                            break;
                        case 三星位置.万百十:
                            选择框_三星_万百十.Checked = true;
                            break;
                        case 三星位置.万百个:
                            选择框_三星_万百个.Checked = true;
                            break;
                        case 三星位置.万十个:
                            选择框_三星_万十个.Checked = true;
                            break;
                        case 三星位置.千百十:
                            选择框_三星_千百十.Checked = true;
                            break;
                        case 三星位置.千百个:
                            选择框_三星_千百个.Checked = true;
                            break;
                        case 三星位置.千十个:
                            选择框_三星_千十个.Checked = true;
                            break;
                        case 三星位置.百十个:
                            选择框_三星_百十个.Checked = true;
                            break;
                        default:
                            break;
                    }
                    break;
                case 号码星级.四星:
                    switch ((四星位置)位置)
                    {
                        case 四星位置.万千百十:
                            选择框_四星_万千百十.Checked = true;
                            break;
                        case 四星位置.万千百个:
                            选择框_四星_万千百个.Checked = true;
                            break;
                        case 四星位置.万千十个:
                            选择框_四星_万千十个.Checked = true;
                            break;
                        case 四星位置.万百十个:
                            选择框_四星_万百十个.Checked = true;
                            break;
                        case 四星位置.千百十个:
                            选择框_四星_千百十个.Checked = true;
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Scans the boxes in the same order as the arrays in 唯一选中 and returns the index of the
        /// first ticked one. Example: after the user ticks 百十 on the two-star page, the others are
        /// cleared, and this returns 7.
        /// </summary>
        public int 选中位置()
        {
            switch (号码星级)
            {
                case 号码星级.一星:
                    if (选择框_一星_万位.Checked) return 0;
                    if (选择框_一星_千位.Checked) return 1;
                    if (选择框_一星_百位.Checked) return 2;
                    if (选择框_一星_十位.Checked) return 3;
                    if (选择框_一星_个位.Checked) return 4;
                    break;
                case 号码星级.二星:
                    if (选择框_二星_万千.Checked) return 0;
                    if (选择框_二星_万百.Checked) return 1;
                    if (选择框_二星_万十.Checked) return 2;
                    if (选择框_二星_万个.Checked) return 3;
                    if (选择框_二星_千百.Checked) return 4;
                    if (选择框_二星_千十.Checked) return 5;
                    if (选择框_二星_千个.Checked) return 6;
                    if (选择框_二星_百十.Checked) return 7;
                    if (选择框_二星_百个.Checked) return 8;
                    if (选择框_二星_十个.Checked) return 9;
                    break;
                case 号码星级.三星:
                    if (选择框_三星_万千百.Checked) return 0;
                    if (选择框_三星_万千十.Checked) return 1;
                    if (选择框_三星_万千个.Checked) return 2;
                    if (选择框_三星_万百十.Checked) return 3;
                    if (选择框_三星_万百个.Checked) return 4;
                    if (选择框_三星_万十个.Checked) return 5;
                    if (选择框_三星_千百十.Checked) return 6;
                    if (选择框_三星_千百个.Checked) return 7;
                    if (选择框_三星_千十个.Checked) return 8;
                    if (选择框_三星_百十个.Checked) return 9;
                    break;
                case 号码星级.四星:
                    if (选择框_四星_万千百十.Checked) return 0;
                    if (选择框_四星_万千百个.Checked) return 1;
                    if (选择框_四星_万千十个.Checked) return 2;
                    if (选择框_四星_万百十个.Checked) return 3;
                    if (选择框_四星_千百十个.Checked) return 4;
                    break;
                // The five-star level has no page or checkboxes, so it always reports 0.
                case 号码星级.五星:
                    return 0;
            }
            // Reached for any level without a matching case, or when no box in the group is
            // ticked.
            return -1;
        }
    }
}
