/*
 * Lets the user pick a minimum and a maximum from two drop-down lists that both offer 0 to 容错范围.
 * Setting 容错范围 refills both lists, and the properties read the chosen values back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace Belvato.Core
{
    [ToolboxItem(false)]
    public partial class 组件_容错范围 : UserControl
    {
        int _容错范围;
        public 组件_容错范围()
        {
            InitializeComponent();
        }
        public int 容错范围
        {
            get { return _容错范围; }
            set
            {
                // Fills both lists with 0..value and selects 0. Earlier items are
                // cleared first.
                _容错范围 = value;
                Object[] 选项 = new Object[_容错范围 + 1];
                for (int i = 0; i <= _容错范围; i++) 选项[i] = i;
                组合框_最少容错.Items.Clear();
                组合框_最多容错.Items.Clear();
                组合框_最少容错.Items.AddRange(选项);
                组合框_最多容错.Items.AddRange(选项);
                组合框_最少容错.SelectedIndex = 组合框_最多容错.SelectedIndex = 0;
            }
        }
        [Browsable(false)]
        public int 最少容错 { get { return int.Parse(this.Invoke(new Func<String>(() => { return 组合框_最少容错.Text; })).ToString()); } }
        [Browsable(false)]
        public int 最多容错 { get { return int.Parse(this.Invoke(new Func<String>(() => { return 组合框_最多容错.Text; })).ToString()); } }
        /// <summary>
        /// Index equals the value while the lists hold only 0..容错范围.
        /// </summary>
        public int 最少选中 { get { return 组合框_最少容错.SelectedIndex; } }
        public int 最多选中 { get { return 组合框_最多容错.SelectedIndex; } }
        /// <summary>
        /// Both arguments are list indexes, which equal the values while the lists hold 0..容错范围. An
        /// index outside the list makes ComboBox throw.
        /// </summary>
        public void 设置选中(int 最少容错, int 最多容错)
        {
            组合框_最少容错.SelectedIndex = 最少容错;
            组合框_最多容错.SelectedIndex = 最多容错;
        }
    }
}
