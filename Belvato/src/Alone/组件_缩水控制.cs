/*
 * Gives a host screen one panel for number-list reduction: two editors take a base list (大底) and a
 * discard list (垃圾), two combo boxes set a tolerance range, and a query box checks one number
 * against the result. The host first calls 匹配 to pick the conversion object held in 缩水转换, and 容错
 * to fill the tolerance lists. It supplies the reduction itself through 开始缩水事件, which runs as a
 * task and returns the result text. That result is then copied to the clipboard and passed out
 * through 缩水结果通知. The group, pair and invert buttons rewrite or copy that same stored result, and
 * each of these actions empties the two cached halves so the split-copy buttons rebuild them.
 * Every edit to either list recounts its entries and recomputes 缓存标记 from both texts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Belvato.Common;
using Belvato.Core;
using Belvato.Core.Base;
using Belvato.Short;

namespace Belvato.Alone
{
    /// <summary>
    /// ToolboxItem(false) keeps the control out of the designer toolbox, so it is only placed from
    /// code.
    /// </summary>
    [ToolboxItem(false)]
    public class 组件_缩水控制 : UserControl
    {
        /// <summary>
        /// Called on the UI side with the result text after a start run, a group or pair
        /// conversion, a non-empty invert and a clear. A null delegate is skipped.
        /// </summary>
        public Action<string> 缩水结果通知;
        /// <summary>
        /// Set to true by 分组复制_开启功能, which also shows the two split-copy buttons.
        /// </summary>
        public bool 分组复制;
        /// <summary>
        /// Overwritten by 检测变化 whenever the computed marker differs, so a value written from
        /// outside lasts only until the next edit that changes the marker.
        /// </summary>
        public string 缓存标记 { get; set; } = "MD5Flag";
        /// <summary>
        /// Cached back half of the result. The empty string means it has not been built yet (see
        /// 复制号码_生成前后).
        /// </summary>
        private string 后段号码 = string.Empty;
        /// <summary>
        /// Cached front half. 复制号码_生成前后 treats an empty front half as "rebuild both".
        /// </summary>
        private string 前段号码 = string.Empty;

        public 组件_缩水控制()
        {
            this.InitializeComponent();
            编辑框.双击清空(this.编辑框_大底号码);
            编辑框.双击清空(this.编辑框_垃圾号码);
            编辑框.双击清空(this.编辑框_中奖查询);
            // While the copy buttons are hidden, the start button takes the full 177 width of the
            // invert button.
            this.按钮_开始缩水.Width = this.按钮_反选结果.Width;
            // Hidden until 分组复制_开启功能 shows them and narrows the start button to fit.
            this.按钮_复制前段.Visible = this.按钮_复制后段.Visible = false;
        }

        private void 面板_号码_SizeChanged(object sender, EventArgs e)
        {
            // Each of the two header labels is 27 high, so 54 is subtracted before splitting. A
            // 263-high panel gives two 104-high editors.
            this.编辑框_大底号码.Height = this.编辑框_垃圾号码.Height = (this.面板_号码.Height - 54) / 2;
        }

        /// <summary>
        /// Setting this raises the editor's TextChanged, so the count label and 缓存标记 update just as
        /// they do for typed input.
        /// </summary>
        public string 大底号码
        {
            get => this.编辑框_大底号码.Text;
            set => this.编辑框_大底号码.Text = value;
        }

        public string 垃圾号码
        {
            get => this.编辑框_垃圾号码.Text;
            set => this.编辑框_垃圾号码.Text = value;
        }

        /// <summary>
        /// Written only by the minimum combo's SelectedIndexChanged. It starts at 0 once 容错 selects
        /// the first entry.
        /// </summary>
        public int 最少容错 { get; private set; }

        /// <summary>
        /// Written only by the maximum combo's SelectedIndexChanged. The start click refuses to run
        /// when it is below 最少容错.
        /// </summary>
        public int 最多容错 { get; private set; }

        /// <summary>
        /// Invoked inside the task. For a multicast delegate, the last handler's return value
        /// becomes 缩水转换.缩水结果.
        /// </summary>
        public event Func<string> 开始缩水事件;

        /// <summary>
        /// Invoked by the clear button before the stored result is dropped, so a handler can still
        /// read it.
        /// </summary>
        public event Action 清空条件事件;

        private void 发送缩水结果通知()
        {
            界面.异步更新(
                () =>
            {
                // A null result, as after clearing, is reported as an empty string.
                this.缩水结果通知?.Invoke(缩水转换.缩水结果 ?? "");
            });
        }

        /// <summary>
        /// Write-only. The text-change handlers and 功能按钮_恢复操作 set the start button back to enabled,
        /// so a true value lasts only until the next edit or finished action.
        /// </summary>
        public bool 禁止缩水
        {
            set
            {
                界面.同步更新(
                    () =>
                {
                    this.按钮_开始缩水.Enabled = !value;
                });
            }
        }

        private void 按钮_开始缩水_Click(object sender, EventArgs e)
        {
            // Both values come from combo boxes filled with the same range, so only their order
            // needs checking.
            if (this.最少容错 > this.最多容错)
            {
                MessageBox.Show("最小容错值不能大于最大容错值", "容错条件错误");
                return;
            }
            // A fresh run starts from single (单式) form, so the conversion mode is reset before it.
            缩水转换.反选类型 = Belvato.Short.反选类型.单式;
            // Disables all seven action buttons, drops the cached halves and resets the start text
            // before the task starts, so nothing can act on a half-finished result.
            this.功能按钮_禁止操作();
            // The result is stored first. The follow-up step then copies it, notifies, re-enables
            // the buttons and re-checks the query box, in that order.
            任务.执行任务(
                () =>
            {
                // Runs in the task's first delegate. The second delegate reads 缩水结果 only after
                // this assignment.
                缩水转换.缩水结果 = this.开始缩水事件();
            },
                () =>
            {
                程序.复制文本(缩水转换.缩水结果, false);
                this.发送缩水结果通知();
                this.功能按钮_恢复操作();
                // The handler ignores its arguments, so calling it directly re-tests the query
                // number against the new result.
                this.编辑框_中奖查询_TextChanged(null, null);
            }, false);
        }

        /// <summary>
        /// Converts the stored result to group (组选) form, shows the returned count, and copies and
        /// announces the new result.
        /// </summary>
        private void 按钮_转为组选_Click(object sender, EventArgs e)
        {
            if (缩水转换.缩水结果 == null)
            {
                MessageBox.Show("没有缩水结果！请先进行缩水再操作", "错误操作流程");
                return;
            }
            缩水转换.反选类型 = Belvato.Short.反选类型.组选;
            this.按钮_转为组选.Enabled = false;
            this.按钮_开始缩水.Enabled = this.按钮_反选结果.Enabled = this.按钮_清空条件.Enabled = false;
            // The other conversion button's state is saved and restored afterwards, while the
            // clicked one stays disabled. Each conversion is therefore offered once per result,
            // until 功能按钮_恢复操作 re-enables both.
            var bn对码转组选 = this.按钮_转为对码.Enabled;
            this.按钮_转为对码.Enabled = false;
            this.按钮_复制前段.Enabled = this.按钮_复制后段.Enabled = false;
            // Emptying the halves makes the copy buttons rebuild them from the converted result.
            // Resetting the colours marks both halves as not yet copied.
            this.前段号码 = this.后段号码 = string.Empty;
            this.按钮_复制前段.BackColor = SystemColors.Control;
            this.按钮_复制后段.BackColor = SystemColors.Control;
            // The returned entry count goes onto the start button. The clipboard copy below reads
            // 缩水结果 after the conversion has run.
            var 号码注数 = 缩水转换.转为组选();
            this.按钮_开始缩水.Text = $"{号码注数} 注";
            程序.复制文本(缩水转换.缩水结果, false);
            this.发送缩水结果通知();
            this.编辑框_中奖查询_TextChanged(null, null);
            this.按钮_开始缩水.Enabled = this.按钮_反选结果.Enabled = this.按钮_清空条件.Enabled = true;
            this.按钮_转为对码.Enabled = bn对码转组选;
            this.按钮_复制前段.Enabled = this.按钮_复制后段.Enabled = true;
        }

        /// <summary>
        /// Pair (对码) conversion. It follows the same disable-and-restore steps as the group
        /// conversion.
        /// </summary>
        private void 按钮_转为对码_Click(object sender, EventArgs e)
        {
            if (缩水转换.缩水结果 == null)
            {
                MessageBox.Show("没有缩水结果！请先进行缩水再操作", "错误操作流程");
                return;
            }
            缩水转换.反选类型 = Belvato.Short.反选类型.对码;
            this.按钮_转为对码.Enabled = false;
            this.按钮_开始缩水.Enabled = this.按钮_反选结果.Enabled = this.按钮_清空条件.Enabled = false;
            var bn对码转组选 = this.按钮_转为组选.Enabled;
            this.按钮_转为组选.Enabled = false;
            this.按钮_复制前段.Enabled = this.按钮_复制后段.Enabled = false;
            this.前段号码 = this.后段号码 = string.Empty;
            this.按钮_复制前段.BackColor = SystemColors.Control;
            this.按钮_复制后段.BackColor = SystemColors.Control;
            // Unlike the group path, this copies 转为对码's return value directly and leaves the start
            // button's count text unchanged.
            程序.复制文本(缩水转换.转为对码(), false);
            this.发送缩水结果通知();
            this.编辑框_中奖查询_TextChanged(null, null);
            this.按钮_开始缩水.Enabled = this.按钮_反选结果.Enabled = this.按钮_清空条件.Enabled = true;
            this.按钮_转为组选.Enabled = bn对码转组选;
            this.按钮_复制前段.Enabled = this.按钮_复制后段.Enabled = true;
        }

        /// <summary>
        /// Inverts the stored result. Unlike the two conversions, 反选类型 is left as it is, and both
        /// conversion buttons are saved and restored.
        /// </summary>
        private void 按钮_反选结果_Click(object sender, EventArgs e)
        {
            if (缩水转换.缩水结果 == null)
            {
                MessageBox.Show("没有缩水结果！请先进行缩水再操作", "错误操作流程");
                return;
            }
            this.按钮_开始缩水.Enabled = this.按钮_反选结果.Enabled = this.按钮_清空条件.Enabled = false;
            var bn对码转组选 = this.按钮_转为组选.Enabled;
            this.按钮_转为组选.Enabled = false;
            var bn单式转对码 = this.按钮_转为对码.Enabled;
            this.按钮_转为对码.Enabled = false;
            this.按钮_复制前段.Enabled = this.按钮_复制后段.Enabled = false;
            this.前段号码 = this.后段号码 = string.Empty;
            this.按钮_复制前段.BackColor = SystemColors.Control;
            this.按钮_复制后段.BackColor = SystemColors.Control;
            // A count of 0 takes the message branch below. Any other count refreshes the count
            // text, clipboard, notification and query label.
            var 号码注数 = 缩水转换.反选号码();
            // When the inverted result is empty, only the message is shown. The count text,
            // clipboard, notification and query label are left unchanged.
            if (号码注数 == 0)
            {
                MessageBox.Show("反选结果为空！请重新配置缩水条件后再操作", "本次操作无效");
            }
            else
            {
                this.按钮_开始缩水.Text = $"{号码注数} 注";
                程序.复制文本(缩水转换.缩水结果, false);
                this.发送缩水结果通知();
                this.编辑框_中奖查询_TextChanged(null, null);
            }
            this.按钮_开始缩水.Enabled = this.按钮_反选结果.Enabled = this.按钮_清空条件.Enabled = true;
            this.按钮_转为组选.Enabled = bn对码转组选;
            this.按钮_转为对码.Enabled = bn单式转对码;
            this.按钮_复制前段.Enabled = this.按钮_复制后段.Enabled = true;
        }

        /// <summary>
        /// Clears both lists and the stored result. The handler runs first, while the result still
        /// exists, and the buttons are re-enabled last.
        /// </summary>
        private void 按钮_清空条件_Click(object sender, EventArgs e)
        {
            this.功能按钮_禁止操作();
            this.清空条件事件();
            // With the result null, the conversion and invert buttons show the "no result"
            // message, and the query box returns to its idle label.
            缩水转换.缩水结果 = null;
            this.发送缩水结果通知();
            this.编辑框_中奖查询_TextChanged(null, null);
            // Emptying the editors raises their TextChanged handlers, which reset both labels to 0
            // 注, recompute 缓存标记 and re-enable the start button.
            this.编辑框_大底号码.Text = string.Empty;
            this.编辑框_垃圾号码.Text = string.Empty;
            this.功能按钮_恢复操作();
        }

        /// <summary>
        /// Disables the seven action buttons, drops the cached halves, resets both copy-button
        /// colours and restores the start button's idle text.
        /// </summary>
        private void 功能按钮_禁止操作()
        {
            this.按钮_开始缩水.Enabled = false;
            this.按钮_转为组选.Enabled = this.按钮_转为对码.Enabled = false;
            this.按钮_反选结果.Enabled = this.按钮_清空条件.Enabled = false;
            this.按钮_复制前段.Enabled = this.按钮_复制后段.Enabled = false;
            this.前段号码 = this.后段号码 = string.Empty;
            this.按钮_复制前段.BackColor = SystemColors.Control;
            this.按钮_复制后段.BackColor = SystemColors.Control;
            this.按钮_开始缩水.Text = "开始缩水";
        }

        /// <summary>
        /// Re-enables the same seven buttons, leaving the start text and the cached halves as they
        /// are.
        /// </summary>
        private void 功能按钮_恢复操作()
        {
            this.按钮_开始缩水.Enabled = true;
            this.按钮_转为组选.Enabled = this.按钮_转为对码.Enabled = true;
            this.按钮_反选结果.Enabled = this.按钮_清空条件.Enabled = true;
            this.按钮_复制前段.Enabled = this.按钮_复制后段.Enabled = true;
        }

        /// <summary>
        /// Stays null until 匹配 meets one of its three listed lottery types.
        /// </summary>
        private 缩水转换 缩水转换 { get; set; }

        public void 匹配(号码星级 号码星级, 彩种父类 缩水类型)
        {
            // Only 时时彩 gets the paste menus. An unmatched type leaves 缩水转换 as it was. The text
            // handlers call 缩水转换 for any non-blank input, so 匹配 must run before numbers are
            // entered.
            switch (缩水类型)
            {
                case 彩种父类.时时彩:
                    this.缩水转换 = new 缩水转换_SSC(号码星级);
                    按钮_大底号码_插入菜单(this.编辑框_大底号码);
                    按钮_大底号码_插入菜单(this.编辑框_垃圾号码);
                    break;

                case 彩种父类.PK10:
                    this.缩水转换 = new 缩水转换_PK10(号码星级);
                    break;

                case 彩种父类.十一选五:
                    this.缩水转换 = new 缩水转换_11X5(号码星级);
                    break;

                default:
                    break;
            }

            // Adds a separator and two paste actions to the editor's menu. Each action replaces
            // the whole editor text, which raises TextChanged and recounts.
            void 按钮_大底号码_插入菜单(RichTextBoxEX 编辑框)
            {
                编辑框.插入横线();
                编辑框.插入菜单("粘贴-复转单式", () =>
                {
                    编辑框.Text = 号码生成.直选复式_通用((int)号码星级, 程序.粘贴文本, false);
                });
                编辑框.插入菜单("粘贴-组转单式", () =>
                {
                    // The clipboard text is parsed into a list first, and that list is then
                    // expanded to single (单式) form and joined with spaces.
                    格式号码.格式化(程序.粘贴文本, out List<string> 号码列表, (int)号码星级, true);
                    编辑框.Text = 号码生成.组转单式(号码星级, 号码列表).转为文本(" ");
                });
            }
        }

        public void 容错(int 最大容错)
        {
            // The range is inclusive, giving 最大容错 + 1 entries: 2 yields 0, 1, 2. Setting
            // SelectedIndex to 0 raises SelectedIndexChanged, which sets both properties to 0.
            this.组合框_条件_最少容错.Items.Clear();
            this.组合框_条件_最多容错.Items.Clear();
            for (var i = 0; i <= 最大容错; i++)
            {
                this.组合框_条件_最少容错.Items.Add(i);
                this.组合框_条件_最多容错.Items.Add(i);
            }
            this.组合框_条件_最少容错.SelectedIndex = this.组合框_条件_最多容错.SelectedIndex = 0;
        }

        /// <summary>
        /// The start click never writes a count itself. In this class, this is the only path that
        /// sets the count text after a start run, and the update is posted asynchronously.
        /// </summary>
        public void 注数(int 号码注数)
        {
            界面.异步更新(
                () =>
            {
                this.按钮_开始缩水.Text = $"{号码注数} 注";
            });
        }

        /// <summary>
        ///  生成一个标识 算法如下：
        ///  MD5(MD5(大底) + MD5(垃圾))
        /// </summary>
        private void 检测变化(string 大底号码, string 垃圾号码)
        {
            // Both texts are trimmed, so leading and trailing whitespace never changes the marker.
            // It keeps its default value until the first edit.
            var 临时标记 = CryptoExtensions.MD5(CryptoExtensions.MD5(大底号码.Trim()) + CryptoExtensions.MD5(垃圾号码.Trim()));
            // Assigns only on a change, so repeated edits that give the same texts leave 缓存标记
            // untouched.
            if (临时标记 != this.缓存标记)
                this.缓存标记 = 临时标记;
        }

        #region 缩水号码检测

        private void 编辑框_大底号码_TextChanged(object sender, EventArgs e)
        {
            // The start button stays disabled while the count is recomputed.
            this.按钮_开始缩水.Enabled = false;
            if (this.编辑框_大底号码.Text.Trim() == string.Empty)
            {
                // Whitespace-only text is cleared. This raises TextChanged once more, and that
                // call takes this same branch with no further change.
                this.编辑框_大底号码.Text = string.Empty;
                this.标签_大底号码.Text = "大底号码： 0 注";
            }
            else
            {
                // 检测注数 receives the untrimmed text. Only the blank test trims.
                this.标签_大底号码.Text = $"大底号码： {this.缩水转换.检测注数(this.编辑框_大底号码.Text)} 注";
            }
            // The marker always covers both boxes, whichever one changed.
            this.检测变化(this.编辑框_大底号码.Text, this.编辑框_垃圾号码.Text);
            this.按钮_开始缩水.Enabled = true;
        }

        /// <summary>
        /// Mirrors the 大底 handler for the discard list, including the self-clearing of
        /// whitespace-only text.
        /// </summary>
        private void 编辑框_垃圾号码_TextChanged(object sender, EventArgs e)
        {
            this.按钮_开始缩水.Enabled = false;
            if (this.编辑框_垃圾号码.Text.Trim() == string.Empty)
            {
                // Clearing raises TextChanged again, and that call lands in this same branch.
                this.编辑框_垃圾号码.Text = string.Empty;
                this.标签_垃圾号码.Text = "垃圾号码： 0 注";
            }
            else
            {
                this.标签_垃圾号码.Text = $"垃圾号码： {this.缩水转换.检测注数(this.编辑框_垃圾号码.Text)} 注";
            }
            this.检测变化(this.编辑框_大底号码.Text, this.编辑框_垃圾号码.Text);
            this.按钮_开始缩水.Enabled = true;
        }

        #endregion 缩水号码检测

        #region 更改容错

        private void 组合框_条件_最少容错_SelectedIndexChanged(object sender, EventArgs e)
        {
            // int.Parse cannot fail on a selection, because the DropDownList style limits the text
            // to the integers added in 容错.
            this.最少容错 = int.Parse(this.组合框_条件_最少容错.Text);
        }

        /// <summary>
        /// Same as the minimum handler: the text is always one of the integers added by 容错.
        /// </summary>
        private void 组合框_条件_最多容错_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.最多容错 = int.Parse(this.组合框_条件_最多容错.Text);
        }

        #endregion 更改容错

        /// <summary>
        /// 判定号码是否包含在缩水结果中
        /// </summary>
        private void 编辑框_中奖查询_TextChanged(object sender, EventArgs e)
        {
            // Spaces are stripped before checking. Clearing the box below raises this handler
            // again, and that call lands in the same branch.
            var 查询号码 = this.编辑框_中奖查询.Text.Replace(" ", "");
            if (查询号码 == string.Empty || 缩水转换.缩水结果 == null)
            {
                this.标签_中奖查询.Text = "【中奖查询】";
                this.编辑框_中奖查询.Text = string.Empty;
                this.标签_中奖查询.ForeColor = Color.Black;
                this.标签_中奖查询.BackColor = SystemColors.Control;
                return;
            }
            // When 查询号码 accepts the number, it supplies through its out value the pattern used
            // below. When it rejects it, the label shows a blue error.
            if (!缩水转换.查询号码(查询号码, out var 匹配正则))
            {
                this.标签_中奖查询.Text = "【号码错误】";
                this.标签_中奖查询.ForeColor = Color.White;
                this.标签_中奖查询.BackColor = Color.Blue;
                return;
            }
            // The pattern from 查询号码 is matched against the whole result text, not line by line.
            if (Regex.IsMatch(缩水转换.缩水结果, 匹配正则))
            {
                this.标签_中奖查询.Text = "【恭喜中奖】";
                this.标签_中奖查询.ForeColor = Color.White;
                this.标签_中奖查询.BackColor = Color.Red;
            }
            else
            {
                this.标签_中奖查询.Text = "【没有中奖】";
                this.标签_中奖查询.ForeColor = Color.White;
                this.标签_中奖查询.BackColor = Color.Blue;
            }
        }

        #region 复制号码功能

        /// <summary>
        /// 开启两个复制按钮，可以分开复制号码
        /// </summary>
        public void 分组复制_开启功能()
        {
            // Nothing else in this class reads 分组复制. Showing the buttons and narrowing the start
            // button is what actually takes effect.
            this.分组复制 = true;
            // At 109 wide, the start button leaves room for the two 31-wide copy buttons placed at
            // 113 and 146.
            this.按钮_开始缩水.Width = 109;
            this.按钮_复制前段.Visible = this.按钮_复制后段.Visible = true;
            // The tooltips give the two single-character buttons, "前" and "后", a readable
            // description.
            var 帮助 = new ToolTip();
            帮助.SetToolTip(this.按钮_复制前段, "复制缩水结果前半部分");
            帮助.SetToolTip(this.按钮_复制后段, "复制缩水结果后半部分");
        }

        /// <summary>
        /// 将缩水结果平分为大，小两份存储到:
        /// 前段号码 = 缩水结果前半部分
        /// 后段号码 = 缩水结果后半部分
        /// </summary>
        public void 复制号码_生成前后()
        {
            // The halves are built only when 前段号码 is the empty string. Every action that changes
            // the result resets both halves to empty, so the next copy rebuilds them from the
            // current result.
            if (前段号码 != string.Empty) return;
            // 换行符 is appended after every entry in both halves.
            var 号码 = 缩水转换.复制前后(out var 换行符);
            // Entries come from 复制前后, which also supplies the line break placed after each entry.
            var 列表长度 = 号码.Length;
            // With no entries both halves stay empty, so the copy puts empty text on the clipboard
            // and the next copy tries again.
            if (列表长度 == 0) return;
            // With a single entry, the front half holds it without a trailing line break and the
            // back half stays empty.
            if (列表长度 == 1)
            {
                前段号码 = 号码[0];
                return;
            }
            // Rounds up so an odd count puts the extra entry in the front half: 5 entries give 分割
            // = 2 + 1 = 3, so the front half gets 3 and the back half gets 2. With 4 entries the
            // split is 2 and 2.
            int 分割 = 列表长度 / 2 + (列表长度 % 2 == 1 ? 1 : 0);
            StringBuilder 生成 = new StringBuilder();
            // Indexes 0 to 分割 - 1 form the front half, and the loop below takes 分割 to the end, so
            // every entry lands in exactly one half.
            for (int i = 0; i < 分割; i++)
                生成.Append(号码[i] + 换行符);
            前段号码 = 生成.ToString();
            生成 = new StringBuilder();
            for (int i = 分割; i < 号码.Length; i++)
                生成.Append(号码[i] + 换行符);
            后段号码 = 生成.ToString();
        }

        /// <summary>
        /// Either copy button builds both halves on first use, so the front and back always come
        /// from the same result.
        /// </summary>
        private void 按钮_复制前段_Click(object sender, EventArgs e)
        {
            // Disabled while the halves are built and copied, then re-enabled before it is
            // recoloured.
            this.按钮_复制前段.Enabled = false;
            this.复制号码_生成前后();
            程序.复制文本(this.前段号码, true);
            this.按钮_复制前段.Enabled = true;
            // The colour marks this half as copied. Any change to the result resets it to
            // SystemColors.Control.
            this.按钮_复制前段.BackColor = 按钮换色.杀号颜色;
        }

        /// <summary>
        /// Mirrors the front copy but sends the back half, which is empty when the result has a
        /// single entry.
        /// </summary>
        private void 按钮_复制后段_Click(object sender, EventArgs e)
        {
            this.按钮_复制后段.Enabled = false;
            this.复制号码_生成前后();
            // 后段号码 is read only after 复制号码_生成前后 has had a chance to build it.
            程序.复制文本(this.后段号码, true);
            this.按钮_复制后段.Enabled = true;
            this.按钮_复制后段.BackColor = 按钮换色.杀号颜色;
        }

        #endregion 复制号码功能

        #region 窗体设计器代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components that need disposal. The child controls
            // are released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.按钮_开始缩水 = new System.Windows.Forms.Button();
            this.按钮_清空条件 = new System.Windows.Forms.Button();
            this.按钮_转为组选 = new System.Windows.Forms.Button();
            this.标签_条件_至 = new System.Windows.Forms.Label();
            this.标签_条件_容错 = new System.Windows.Forms.Label();
            this.组合框_条件_最少容错 = new System.Windows.Forms.ComboBox();
            this.组合框_条件_最多容错 = new System.Windows.Forms.ComboBox();
            this.标签_中奖查询 = new System.Windows.Forms.Label();
            this.编辑框_中奖查询 = new System.Windows.Forms.TextBox();
            this.标签_垃圾号码 = new System.Windows.Forms.Label();
            this.标签_大底号码 = new System.Windows.Forms.Label();
            this.编辑框_大底号码 = new Belvato.Core.RichTextBoxEX();
            this.编辑框_垃圾号码 = new Belvato.Core.RichTextBoxEX();
            this.按钮_反选结果 = new System.Windows.Forms.Button();
            this.按钮_复制前段 = new System.Windows.Forms.Button();
            this.按钮_复制后段 = new System.Windows.Forms.Button();
            this.按钮_转为对码 = new System.Windows.Forms.Button();
            this.面板_操作 = new System.Windows.Forms.Panel();
            this.面板_号码 = new System.Windows.Forms.Panel();
            this.面板_操作.SuspendLayout();
            this.面板_号码.SuspendLayout();
            this.SuspendLayout();
            // 
            // 按钮_开始缩水
            // 
            this.按钮_开始缩水.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.按钮_开始缩水.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_开始缩水.ForeColor = System.Drawing.Color.Black;
            this.按钮_开始缩水.Location = new System.Drawing.Point(1, 31);
            this.按钮_开始缩水.Name = "按钮_开始缩水";
            this.按钮_开始缩水.Size = new System.Drawing.Size(110, 32);
            this.按钮_开始缩水.TabIndex = 1;
            this.按钮_开始缩水.TabStop = false;
            this.按钮_开始缩水.Text = "开始缩水";
            this.按钮_开始缩水.UseVisualStyleBackColor = false;
            this.按钮_开始缩水.Click += new System.EventHandler(this.按钮_开始缩水_Click);
            // 
            // 按钮_清空条件
            // 
            this.按钮_清空条件.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.按钮_清空条件.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_清空条件.ForeColor = System.Drawing.Color.Black;
            this.按钮_清空条件.Location = new System.Drawing.Point(1, 133);
            this.按钮_清空条件.Name = "按钮_清空条件";
            this.按钮_清空条件.Size = new System.Drawing.Size(177, 32);
            this.按钮_清空条件.TabIndex = 3;
            this.按钮_清空条件.TabStop = false;
            this.按钮_清空条件.Text = "清空条件";
            this.按钮_清空条件.UseVisualStyleBackColor = false;
            this.按钮_清空条件.Click += new System.EventHandler(this.按钮_清空条件_Click);
            // 
            // 按钮_转为组选
            // 
            this.按钮_转为组选.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(200)))), ((int)(((byte)(157)))));
            this.按钮_转为组选.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_转为组选.ForeColor = System.Drawing.Color.Black;
            this.按钮_转为组选.Location = new System.Drawing.Point(1, 65);
            this.按钮_转为组选.Name = "按钮_转为组选";
            this.按钮_转为组选.Size = new System.Drawing.Size(86, 32);
            this.按钮_转为组选.TabIndex = 2;
            this.按钮_转为组选.TabStop = false;
            this.按钮_转为组选.Text = "转组选";
            this.按钮_转为组选.UseVisualStyleBackColor = false;
            this.按钮_转为组选.Click += new System.EventHandler(this.按钮_转为组选_Click);
            // 
            // 标签_条件_至
            // 
            this.标签_条件_至.AutoSize = true;
            this.标签_条件_至.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_条件_至.Location = new System.Drawing.Point(118, 8);
            this.标签_条件_至.Name = "标签_条件_至";
            this.标签_条件_至.Size = new System.Drawing.Size(20, 17);
            this.标签_条件_至.TabIndex = 8;
            this.标签_条件_至.Text = "至";
            // 
            // 标签_条件_容错
            // 
            this.标签_条件_容错.AutoSize = true;
            this.标签_条件_容错.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_条件_容错.Location = new System.Drawing.Point(0, 8);
            this.标签_条件_容错.Name = "标签_条件_容错";
            this.标签_条件_容错.Size = new System.Drawing.Size(80, 17);
            this.标签_条件_容错.TabIndex = 6;
            this.标签_条件_容错.Text = "【条件容错】";
            this.标签_条件_容错.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // 组合框_条件_最少容错
            // 
            this.组合框_条件_最少容错.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.组合框_条件_最少容错.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.组合框_条件_最少容错.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组合框_条件_最少容错.ForeColor = System.Drawing.Color.Blue;
            this.组合框_条件_最少容错.FormattingEnabled = true;
            this.组合框_条件_最少容错.Location = new System.Drawing.Point(77, 3);
            this.组合框_条件_最少容错.Name = "组合框_条件_最少容错";
            this.组合框_条件_最少容错.Size = new System.Drawing.Size(38, 25);
            this.组合框_条件_最少容错.TabIndex = 7;
            this.组合框_条件_最少容错.SelectedIndexChanged += new System.EventHandler(this.组合框_条件_最少容错_SelectedIndexChanged);
            // 
            // 组合框_条件_最多容错
            // 
            this.组合框_条件_最多容错.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.组合框_条件_最多容错.DropDownWidth = 35;
            this.组合框_条件_最多容错.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.组合框_条件_最多容错.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.组合框_条件_最多容错.ForeColor = System.Drawing.Color.Blue;
            this.组合框_条件_最多容错.FormattingEnabled = true;
            this.组合框_条件_最多容错.Location = new System.Drawing.Point(139, 3);
            this.组合框_条件_最多容错.Name = "组合框_条件_最多容错";
            this.组合框_条件_最多容错.Size = new System.Drawing.Size(38, 25);
            this.组合框_条件_最多容错.TabIndex = 9;
            this.组合框_条件_最多容错.SelectedIndexChanged += new System.EventHandler(this.组合框_条件_最多容错_SelectedIndexChanged);
            // 
            // 标签_中奖查询
            // 
            this.标签_中奖查询.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_中奖查询.Location = new System.Drawing.Point(2, 166);
            this.标签_中奖查询.Name = "标签_中奖查询";
            this.标签_中奖查询.Size = new System.Drawing.Size(175, 18);
            this.标签_中奖查询.TabIndex = 10;
            this.标签_中奖查询.Text = "【中奖查询】";
            this.标签_中奖查询.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // 编辑框_中奖查询
            // 
            this.编辑框_中奖查询.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.编辑框_中奖查询.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.编辑框_中奖查询.ForeColor = System.Drawing.Color.Blue;
            this.编辑框_中奖查询.Location = new System.Drawing.Point(3, 187);
            this.编辑框_中奖查询.Name = "编辑框_中奖查询";
            this.编辑框_中奖查询.Size = new System.Drawing.Size(174, 26);
            this.编辑框_中奖查询.TabIndex = 11;
            this.编辑框_中奖查询.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.编辑框_中奖查询.TextChanged += new System.EventHandler(this.编辑框_中奖查询_TextChanged);
            // 
            // 标签_垃圾号码
            // 
            this.标签_垃圾号码.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.标签_垃圾号码.Dock = System.Windows.Forms.DockStyle.Top;
            this.标签_垃圾号码.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_垃圾号码.ForeColor = System.Drawing.SystemColors.ControlText;
            this.标签_垃圾号码.Location = new System.Drawing.Point(0, 130);
            this.标签_垃圾号码.Name = "标签_垃圾号码";
            this.标签_垃圾号码.Size = new System.Drawing.Size(180, 27);
            this.标签_垃圾号码.TabIndex = 43;
            this.标签_垃圾号码.Text = "垃圾号码： 0 注";
            this.标签_垃圾号码.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // 标签_大底号码
            // 
            this.标签_大底号码.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.标签_大底号码.Dock = System.Windows.Forms.DockStyle.Top;
            this.标签_大底号码.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.标签_大底号码.ForeColor = System.Drawing.SystemColors.ControlText;
            this.标签_大底号码.Location = new System.Drawing.Point(0, 0);
            this.标签_大底号码.Name = "标签_大底号码";
            this.标签_大底号码.Size = new System.Drawing.Size(180, 27);
            this.标签_大底号码.TabIndex = 42;
            this.标签_大底号码.Text = "大底号码： 0 注";
            this.标签_大底号码.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // 编辑框_大底号码
            // 
            this.编辑框_大底号码.AllowDrop = true;
            this.编辑框_大底号码.BackColor = System.Drawing.Color.White;
            this.编辑框_大底号码.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.编辑框_大底号码.Dock = System.Windows.Forms.DockStyle.Top;
            this.编辑框_大底号码.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.编辑框_大底号码.Location = new System.Drawing.Point(0, 27);
            this.编辑框_大底号码.Name = "编辑框_大底号码";
            this.编辑框_大底号码.Size = new System.Drawing.Size(180, 103);
            this.编辑框_大底号码.TabIndex = 4;
            this.编辑框_大底号码.Text = "";
            this.编辑框_大底号码.TextChanged += new System.EventHandler(this.编辑框_大底号码_TextChanged);
            // 
            // 编辑框_垃圾号码
            // 
            this.编辑框_垃圾号码.AllowDrop = true;
            this.编辑框_垃圾号码.BackColor = System.Drawing.Color.White;
            this.编辑框_垃圾号码.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.编辑框_垃圾号码.Dock = System.Windows.Forms.DockStyle.Top;
            this.编辑框_垃圾号码.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.编辑框_垃圾号码.Location = new System.Drawing.Point(0, 157);
            this.编辑框_垃圾号码.Name = "编辑框_垃圾号码";
            this.编辑框_垃圾号码.Size = new System.Drawing.Size(180, 103);
            this.编辑框_垃圾号码.TabIndex = 5;
            this.编辑框_垃圾号码.Text = "";
            this.编辑框_垃圾号码.TextChanged += new System.EventHandler(this.编辑框_垃圾号码_TextChanged);
            // 
            // 按钮_反选结果
            // 
            this.按钮_反选结果.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.按钮_反选结果.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_反选结果.ForeColor = System.Drawing.Color.Black;
            this.按钮_反选结果.Location = new System.Drawing.Point(1, 99);
            this.按钮_反选结果.Name = "按钮_反选结果";
            this.按钮_反选结果.Size = new System.Drawing.Size(177, 32);
            this.按钮_反选结果.TabIndex = 44;
            this.按钮_反选结果.TabStop = false;
            this.按钮_反选结果.Text = "反选结果";
            this.按钮_反选结果.UseVisualStyleBackColor = false;
            this.按钮_反选结果.Click += new System.EventHandler(this.按钮_反选结果_Click);
            // 
            // 按钮_复制前段
            // 
            this.按钮_复制前段.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_复制前段.ForeColor = System.Drawing.Color.Black;
            this.按钮_复制前段.Location = new System.Drawing.Point(113, 31);
            this.按钮_复制前段.Name = "按钮_复制前段";
            this.按钮_复制前段.Size = new System.Drawing.Size(31, 32);
            this.按钮_复制前段.TabIndex = 45;
            this.按钮_复制前段.TabStop = false;
            this.按钮_复制前段.Text = "前";
            this.按钮_复制前段.UseVisualStyleBackColor = false;
            this.按钮_复制前段.Click += new System.EventHandler(this.按钮_复制前段_Click);
            // 
            // 按钮_复制后段
            // 
            this.按钮_复制后段.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_复制后段.ForeColor = System.Drawing.Color.Black;
            this.按钮_复制后段.Location = new System.Drawing.Point(146, 31);
            this.按钮_复制后段.Name = "按钮_复制后段";
            this.按钮_复制后段.Size = new System.Drawing.Size(31, 32);
            this.按钮_复制后段.TabIndex = 46;
            this.按钮_复制后段.TabStop = false;
            this.按钮_复制后段.Text = "后";
            this.按钮_复制后段.UseVisualStyleBackColor = false;
            this.按钮_复制后段.Click += new System.EventHandler(this.按钮_复制后段_Click);
            // 
            // 按钮_转为对码
            // 
            this.按钮_转为对码.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(200)))), ((int)(((byte)(157)))));
            this.按钮_转为对码.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.按钮_转为对码.ForeColor = System.Drawing.Color.Black;
            this.按钮_转为对码.Location = new System.Drawing.Point(91, 65);
            this.按钮_转为对码.Name = "按钮_转为对码";
            this.按钮_转为对码.Size = new System.Drawing.Size(86, 32);
            this.按钮_转为对码.TabIndex = 47;
            this.按钮_转为对码.TabStop = false;
            this.按钮_转为对码.Text = "转对码";
            this.按钮_转为对码.UseVisualStyleBackColor = false;
            this.按钮_转为对码.Click += new System.EventHandler(this.按钮_转为对码_Click);
            // 
            // 面板_操作
            // 
            this.面板_操作.Controls.Add(this.编辑框_中奖查询);
            this.面板_操作.Controls.Add(this.标签_中奖查询);
            this.面板_操作.Controls.Add(this.按钮_清空条件);
            this.面板_操作.Controls.Add(this.按钮_反选结果);
            this.面板_操作.Controls.Add(this.按钮_转为对码);
            this.面板_操作.Controls.Add(this.按钮_转为组选);
            this.面板_操作.Controls.Add(this.按钮_复制后段);
            this.面板_操作.Controls.Add(this.按钮_复制前段);
            this.面板_操作.Controls.Add(this.按钮_开始缩水);
            this.面板_操作.Controls.Add(this.标签_条件_至);
            this.面板_操作.Controls.Add(this.组合框_条件_最多容错);
            this.面板_操作.Controls.Add(this.组合框_条件_最少容错);
            this.面板_操作.Controls.Add(this.标签_条件_容错);
            this.面板_操作.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.面板_操作.Location = new System.Drawing.Point(0, 263);
            this.面板_操作.Name = "面板_操作";
            this.面板_操作.Size = new System.Drawing.Size(180, 220);
            this.面板_操作.TabIndex = 49;
            // 
            // 面板_号码
            // 
            this.面板_号码.Controls.Add(this.编辑框_垃圾号码);
            this.面板_号码.Controls.Add(this.标签_垃圾号码);
            this.面板_号码.Controls.Add(this.编辑框_大底号码);
            this.面板_号码.Controls.Add(this.标签_大底号码);
            this.面板_号码.Dock = System.Windows.Forms.DockStyle.Fill;
            this.面板_号码.Location = new System.Drawing.Point(0, 0);
            this.面板_号码.Name = "面板_号码";
            this.面板_号码.Size = new System.Drawing.Size(180, 263);
            this.面板_号码.TabIndex = 50;
            this.面板_号码.SizeChanged += new System.EventHandler(this.面板_号码_SizeChanged);
            // 
            // 组件_缩水控制
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.面板_号码);
            this.Controls.Add(this.面板_操作);
            this.Name = "组件_缩水控制";
            this.Size = new System.Drawing.Size(180, 483);
            this.面板_操作.ResumeLayout(false);
            this.面板_操作.PerformLayout();
            this.面板_号码.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion 组件设计器生成的代码

        private System.Windows.Forms.Button 按钮_开始缩水;
        private System.Windows.Forms.Button 按钮_清空条件;
        private System.Windows.Forms.Button 按钮_转为组选;
        private System.Windows.Forms.Label 标签_条件_至;
        private System.Windows.Forms.Label 标签_条件_容错;
        private System.Windows.Forms.ComboBox 组合框_条件_最少容错;
        private System.Windows.Forms.ComboBox 组合框_条件_最多容错;
        private System.Windows.Forms.Label 标签_中奖查询;
        private System.Windows.Forms.TextBox 编辑框_中奖查询;
        private System.Windows.Forms.Label 标签_垃圾号码;
        private System.Windows.Forms.Label 标签_大底号码;
        /// <summary>
        /// RichTextBoxEX editors support the separator and menu insertion that 匹配 adds for 时时彩.
        /// </summary>
        private RichTextBoxEX 编辑框_大底号码;
        private RichTextBoxEX 编辑框_垃圾号码;
        private System.Windows.Forms.Button 按钮_反选结果;
        private System.Windows.Forms.Button 按钮_复制前段;
        private System.Windows.Forms.Button 按钮_复制后段;
        private System.Windows.Forms.Button 按钮_转为对码;
        private System.Windows.Forms.Panel 面板_操作;
        private System.Windows.Forms.Panel 面板_号码;

        #endregion 窗体设计器代码
    }
}
