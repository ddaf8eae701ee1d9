/*
 * Owner-draws a TreeView with full-width row backgrounds, hover highlighting, drawn check boxes,
 * dotted connector lines and plus/minus boxes. A click on a parent node's row to the right of the
 * button area toggles its expansion. Mouse moves track the node under the pointer in CurrentNode
 * and repaint the old and new rows at once through CreateGraphics, passing Default or Hot into
 * OnDrawNode; OnMouseLeave repaints the last hot row. OnDrawNode picks colors from the selection
 * and hover state, then lays out check box, icon and text left to right from the node's level.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace Belvato.Core
{
    public class TreeViewEX : TreeView
    {
        public Color HoverColor { get; set; } = Color.FromArgb(216, 216, 216);
        public Color SelectedColor { get; set; } = Color.FromArgb(32, 168, 106);
        public Color SelectedForeColor { get; set; } = Color.White;
        public Color FillColor { get; set; } = Color.White;
        public Color NodesColor { get; set; } = SystemColors.Control;
        /// <summary>
        /// Node last painted in the Hot state; it is null after the pointer leaves the control.
        /// </summary>
        TreeNode CurrentNode;
        public TreeViewEX()
        {
            // OwnerDrawAll hands all row painting to OnDrawNode.
            this.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            DoubleBuffered = true;
            MouseClick += delegate (object s, MouseEventArgs e)
            {
                if (e.Button != MouseButtons.Left) return;
                TreeNode t = GetNodeAt(e.Location);
                // A click on empty space sets SelectedNode to null.
                SelectedNode = t;
                if (t == null || t.Nodes.Count == 0) return;
                // With Indent 19, a level-0 node toggles only for X above 31; clicks at or left of
                // that point are not toggled here.
                if (e.Location.X > (t.Level + 1) * Indent + 12)//不是+-按钮的点击
                {
                    if (t.IsExpanded) t.Collapse();
                    else t.Expand();
                }
            };
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            TreeNode t = GetNodeAt(e.Location);
            // Repaints only when the pointer reaches a different node.
            if (t == null || CurrentNode == t) return;
            Graphics graphics = CreateGraphics();
            // Rows are repainted across the full control width so the band matches the fills drawn
            // in OnDrawNode.
            if (CurrentNode != null) OnDrawNode(new DrawTreeNodeEventArgs(graphics, CurrentNode, new Rectangle(0, CurrentNode.Bounds.Y, Width, CurrentNode.Bounds.Height), TreeNodeStates.Default));
            CurrentNode = t;
            OnDrawNode(new DrawTreeNodeEventArgs(graphics, CurrentNode, new Rectangle(0, CurrentNode.Bounds.Y, Width, CurrentNode.Bounds.Height), TreeNodeStates.Hot));
            graphics.Dispose();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (CurrentNode != null)
            {
                Graphics graphics = CreateGraphics();
                OnDrawNode(new DrawTreeNodeEventArgs(graphics, CurrentNode, new Rectangle(0, CurrentNode.Bounds.Y, Width, CurrentNode.Bounds.Height), TreeNodeStates.Default));
                CurrentNode = null;
                graphics.Dispose();
            }
        }
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            if (e.Node == null) return;
            // A Fixed3D border is switched to FixedSingle on every paint.
            if (BorderStyle == BorderStyle.Fixed3D) BorderStyle = BorderStyle.FixedSingle;
            // A node whose bounds are all zero or negative is not laid out yet, so the default
            // drawing is used for it.
            if (e.Node == null || (e.Node.Bounds.Width <= 0 && e.Node.Bounds.Height <= 0 && e.Node.Bounds.X <= 0 && e.Node.Bounds.Y <= 0))
            { e.DrawDefault = true; return; }
            // With Indent 19 at level 1, x starts at 41. Check boxes shift text and icon by 16 to
            // 57, and a 16-pixel-wide icon then moves the text to 79 while the icon stays at 57.
            // _x + 2 keeps the unshifted 41 for the check box.
            int x = e.Node.Level * Indent + Indent + 3;
            int icon_x = x;
            Boolean use_icon = false;
            int _x = x - 2;
            SizeF size = e.Graphics.MeasureString(e.Node.Text, Font);
            if (CheckBoxes) { x += 16; icon_x += 16; }//多选框
            if (ImageList != null && ImageList.Images.Count > 0 &&
                e.Node.ImageIndex >= 0 &&
                e.Node.ImageIndex < ImageList.Images.Count)//选中图标
            { use_icon = true; x += ImageList.ImageSize.Width + 6; }
            Color fore_color = ForeColor;
            // A selected row uses HoverColor while hot and SelectedColor otherwise, with
            // SelectedForeColor for its text and check box. A hot unselected row uses HoverColor.
            // Other rows use NodesColor when they have children and FillColor when they do not.
            if (e.Node == SelectedNode)
            {
                GDIEX.FillRectangle(e.Graphics, (e.State & TreeNodeStates.Hot) != 0 ? HoverColor : SelectedColor, new Rectangle(new Point(0, e.Node.Bounds.Y), new Size(Width, e.Node.Bounds.Height)), false); 
                // Text is centered vertically within ItemHeight using the measured string height.
                GDIEX.DrawString(e.Graphics, e.Node.Text, 
                    Font, SelectedForeColor, 
                    x, e.Bounds.Y + (ItemHeight-size.Height)/2);
                fore_color = SelectedForeColor;
            }
            else if (e.Node == CurrentNode && (e.State & TreeNodeStates.Hot) != 0)
            {
                GDIEX.FillRectangle(e.Graphics, HoverColor, new Rectangle(new Point(0, e.Node.Bounds.Y), new Size(Width, e.Node.Bounds.Height)), false);
                GDIEX.DrawString(e.Graphics, e.Node.Text, Font, ForeColor, x, e.Bounds.Y + (ItemHeight - size.Height) / 2);
            }
            else
            {
                Color back_color = e.Node.Nodes.Count > 0 ? NodesColor : FillColor;
                GDIEX.FillRectangle(e.Graphics, back_color, 
                    new Rectangle(new Point(0, e.Node.Bounds.Y), 
                    new Size(Width, e.Node.Bounds.Height)), false);
                GDIEX.DrawString(e.Graphics, e.Node.Text, Font, 
                    ForeColor, x, e.Bounds.Y + (ItemHeight - size.Height) / 2);
            }
            if (use_icon)
            {
                // SelectedImageIndex is used only when it is in range and the state matches
                // TreeNodeSelected exactly. Otherwise ImageIndex is drawn, which was range-checked
                // above.
                if (TreeNodeSelected(e) && e.Node.SelectedImageIndex >= 0 && 
                    e.Node.SelectedImageIndex < ImageList.Images.Count)
                {
                    e.Graphics.DrawImage(ImageList.Images[e.Node.SelectedImageIndex],
                        icon_x, e.Bounds.Y + (e.Bounds.Height - 
                        ImageList.ImageSize.Height) / 2);
                }
                else
                {
                    e.Graphics.DrawImage(ImageList.Images[e.Node.ImageIndex], 
                        icon_x, e.Bounds.Y + (e.Bounds.Height - ImageList.ImageSize.Height) / 2);
                }
            }
            if(CheckBoxes) //复选框
            {
                if (!e.Node.Checked)
                {
                    // Unchecked nodes get an empty 12x12 box, centered vertically and raised by 1
                    // pixel.
                    using(Pen pen = new Pen(fore_color, 1))
                    e.Graphics.DrawRectangle(pen, new Rectangle(_x + 2,
                        e.Bounds.Y + (ItemHeight - 12) / 2 - 1, 12, 12));
                }
                else
                {
                    using (Pen pen = new Pen(fore_color, 2))
                    {
                        // The tick starts at box left+2, top+5, runs 3 pixels down-right, then 5
                        // up-right. With the box at (41, 10) the points are (43, 15), (46, 18) and
                        // (51, 13).
                        Point one = new Point(_x + 2 + 2, e.Bounds.Y + (ItemHeight - 12) / 2 - 1 + 5);
                        Point two = new Point(one.X + 3, one.Y + 3);
                        Point three = new Point(two.X + 5, two.Y - 5);

                        Point[] points = { one, two, three };
                        GDIEX.SetHighQuality(e.Graphics);
                        e.Graphics.DrawLines(pen, points);
                        GDIEX.SetDefaultQuality(e.Graphics);
                        GDIEX.DrawRectangle(e.Graphics, fore_color, 
                            new Rectangle(_x + 2, e.Bounds.Y + (ItemHeight - 12) / 2 - 1, 12, 12), false);
                    }
                }
            }
            // bY is the row's vertical middle less 1. x2 places the connector column 12 pixels
            // right of the level's indent; the lines and the plus/minus box share it.
            int bY = e.Bounds.Y + e.Node.Bounds.Height / 2 - 1;  //线的起始低度
            int x2 = 3 + e.Node.Level * Indent + 9;              //线的起始宽度
            if (ShowLines)
            {
                try
                {
                    Pen lPen = new Pen(LineColor) { DashStyle = DashStyle.Dot/*虚线*/ };
                    // Horizontal stub running 10 pixels right from the connector column.
                    e.Graphics.DrawLine(lPen, x2, bY, x2 + 10, bY);
                    if (e.Node.Level >= 1)
                    {
                        e.Graphics.DrawLine(lPen, x2, bY, x2, e.Bounds.Top);
                        if (e.Node.NextNode != null)
                            e.Graphics.DrawLine(lPen, x2, bY, x2, e.Node.Bounds.Bottom);
                        // For each ancestor, one Indent further left, a vertical line through this
                        // row continues that ancestor's branch when it has a later sibling.
                        for (TreeNode p = e.Node.Parent; p != null; p = p.Parent)
                        {
                            x2 -= Indent;
                            if (p.NextNode != null)
                            {
                                e.Graphics.DrawLine(lPen, x2, bY, x2, e.Node.Bounds.Top);
                                e.Graphics.DrawLine(lPen, x2, bY, x2, e.Node.Bounds.Bottom);
                            }
                        }
                    }
                    else
                    {
                        // Root nodes join upward only to a previous root and downward only to a
                        // next root.
                        if (e.Node.PrevNode != null) e.Graphics.DrawLine(lPen, x2, bY, x2, e.Node.Bounds.Top);
                        if (e.Node.NextNode != null) e.Graphics.DrawLine(lPen, x2, bY, x2, e.Node.Bounds.Bottom);
                    }
                    lPen.Dispose();
                }
                catch (Exception e1)
                {
                    // Drawing errors are written to the console, and the plus/minus box still
                    // paints.
                    Console.WriteLine(e1);
                }
            }
            #region +-按钮
            if (ShowPlusMinus && e.Node.Nodes.Count > 0)
            {
                // Recomputed because the ancestor loop moved x2 to the left.
                x2 = 3 + e.Node.Level * Indent + 9;
                Color color = Color.FromArgb(48, 48, 48);
                // An 8x8 box centered on (x2, bY) with a 4-pixel horizontal bar. The vertical bar
                // is added only when the node is collapsed, turning minus into plus.
                GDIEX.FillRectangle(e.Graphics, Color.White, new Rectangle(x2 - 4, bY - 4, 8, 8), false);
                GDIEX.DrawRectangle(e.Graphics, color, new Rectangle(x2 - 4, bY - 4, 8, 8), false);
                GDIEX.DrawLine(e.Graphics, color, x2 - 2, bY, x2 + 2, bY, false);
                if (!e.Node.IsExpanded)
                    GDIEX.DrawLine(e.Graphics, color, x2, bY - 2, x2, bY + 2, false);
            }
            #endregion
        }
        #region
        private Boolean TreeNodeSelected(DrawTreeNodeEventArgs e)
        {
            // This is an exact equality test, so a state carrying any other flag, such as
            // Selected|Hot, returns false.
            return  e.State == TreeNodeStates.Selected ||
                    e.State == TreeNodeStates.Focused ||
                    e.State == (TreeNodeStates.Focused | TreeNodeStates.Selected);
        }
        #endregion
    }
}
