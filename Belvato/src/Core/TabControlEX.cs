/*
 * Extends TabControl so tabs can be reordered by dragging one tab header onto another, with cursor
 * hints while dragging. It also adds a right-click menu and a double-click callback on the
 * selected tab's header. A left press records the drag source. Mouse moves hit-test headers
 * through 目标子夹 to choose the cursor, and the release moves the source tab to the target's index
 * and raises 拖动完成. 点击标题 gates both the menu and the double-click handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace Belvato.Core
{
    //拖动子夹 灵活设置 右击选项
    public class TabControlEX : TabControl
    {
        /// <summary>
        /// Drag source, set by a single left press. It is cleared by a double-click's second press
        /// and after every release, so moves and releases act only while a drag is in progress.
        /// </summary>
        private TabPage 选中子夹 { get; set; }
        /// <summary>左键双击子夹标题通知事件</summary>
        [System.ComponentModel.Description("左键双击子夹标题通知事件")]
        [System.ComponentModel.Browsable(false)]
        public Func<bool> 双击标题;
        /// <summary>右键点击子夹标题弹出菜单</summary>
        [System.ComponentModel.Description("右键点击子夹标题弹出菜单")]
        public ContextMenuStrip 右键菜单 { get; set; }
        /// <summary>通过移动子夹完成通知事件</summary>
        /// <param name="old_index">源子夹序号</param>
        /// <param name="new_index">目标子夹序号</param>
        [System.ComponentModel.Description("通过移动子夹完成通知事件")]
        [System.ComponentModel.Browsable(false)]
        public event Action<int, int> 拖动完成;
        public TabControlEX()
        {
            //右扣菜单
            MouseClick += delegate (object s, MouseEventArgs e)
            {
                if (!点击标题) return;
                if (e.Button != MouseButtons.Right) return;
                // The menu opens at the screen cursor, 10 pixels lower; nothing opens when 右键菜单 is
                // null.
                右键菜单?.Show(Cursor.Position.X, Cursor.Position.Y + 10);
            };
            //通知双击标题
            MouseDoubleClick += delegate (object s, MouseEventArgs e)
            {
                if (!点击标题) return;
                if (e.Button != MouseButtons.Left) return;
                if (双击标题 == null) return;
                // A true result from the callback removes the selected tab; false leaves it in
                // place.
                if (双击标题()) TabPages.Remove(SelectedTab);
            };
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The second press of a double-click clears the source so that it cannot start a drag.
            if(e.Clicks == 2)//双击删除子夹
            {
                选中子夹 = null;
                return;
            }
            if (e.Button == MouseButtons.Left) //需要左点击标题
            选中子夹 = SelectedTab;
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && TabCount > 0 && 选中子夹 != null)
            {
                TabPage target = 目标子夹(e.X, e.Y);
                TabPage origin = 选中子夹;
                if (target != null && !(target.Equals(origin)))
                {
                    int old_index = TabPages.IndexOf(origin); 　//记录原来索引
                    int new_index = TabPages.IndexOf(target);
                    TabPages.Remove(origin);
                    // Inserts at the target's index as read before the removal. Dragging A onto C
                    // in A,B,C,D gives B,C,A,D and reports (0,2); dragging D onto B gives A,D,B,C
                    // and reports (3,1).
                    TabPages.Insert(new_index, origin);
                    SelectedTab = origin;
                    拖动完成?.Invoke(old_index, new_index);
                }
            }
            选中子夹 = null;
            Cursor = Cursors.Default;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && 选中子夹 != null)
            {
                TabPage target = 目标子夹(e.X, e.Y);
                // PanWest when the target lies left of the source, PanEast when right, Default
                // over the source itself, No when off every header.
                if (target != null && TabPages.IndexOf(target) < TabPages.IndexOf(选中子夹)) Cursor = Cursors.PanWest;
                else if (target != null && TabPages.IndexOf(target) > TabPages.IndexOf(选中子夹)) Cursor = Cursors.PanEast;
                else if (target != null) Cursor = Cursors.Default;
                else Cursor = Cursors.No;
            }
            else this.Cursor = Cursors.Default;
        }
        public TabPage 目标子夹(int X, int Y)
        {
            // Hit-tests the header rectangles in client coordinates and returns the first match,
            // or null.
            for (int i = 0; i <= TabPages.Count - 1; i++)
            {
                if (GetTabRect(i).Contains(new Point(X, Y)))
                {
                    return TabPages[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 是否点击标题
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool 点击标题
        {
            get
            {
                if (SelectedIndex < 0) return false;
                // Compares the screen cursor X with the selected tab's header converted to screen
                // coordinates. Only X is checked and both bounds are exclusive; with no selected
                // tab the result is false.
                int 点击坐标 = Cursor.Position.X;
                int 子夹坐标 = this.RectangleToScreen(GetTabRect(SelectedIndex)).X;
                int 标题长度 = 子夹坐标 + GetTabRect(SelectedIndex).Width;
                return 点击坐标 > 子夹坐标 && 点击坐标 < 标题长度;
            }
        }
    }
}
