/*
 * Keeps query screens in closable tabs: Add wraps each ScreenBase in an MDIForm page, appends the
 * tab count to its title and selects it. The selection handler then marks only the selected page's
 * screen active. A tab closes by a left click on its drawn x, or from a right-click menu whose
 * items close the tab under the click or all tabs. OnMouseClick stores the click's X in checkPoint
 * for that lookup. The menu closes only pages whose first control has FormScreenBase as its direct
 * base type, and most handlers read Controls[0] of every page, so each page is expected to hold a
 * control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using AlriLor.Screen.Base;

namespace AlriLor.RENSANEX.Control
{
    public class QueryMDIControl : TabControl  
    {
        /// <summary>
        /// Client X of the last right click, used by delItem_Click to find the clicked tab; 0 until
        /// the first right click.
        /// </summary>
        private int checkPoint = 0;
        public int Count
        {
            get
            {
                return TabPages.Count;
            }
        }

        public QueryMDIControl()   
        {
            DrawItem += new DrawItemEventHandler(onDrawItem);
            MouseDown += new MouseEventHandler(onMouseDown);  
            SelectedIndexChanged += new EventHandler(onSelectedIndexChanged);
            MouseClick += new MouseEventHandler(QueryMDIControl_MouseClick);
        }

        private void QueryMDIControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.checkPoint = e.X;
                // The click X is kept for the menu handlers, and the menu opens at the cursor's
                // screen position.
                this.GetContextMenuStrip().Show(Cursor.Position.X, Cursor.Position.Y);
            }
            else
            {
                this.GetContextMenuStrip().Visible = false;
            }
        }

        private void onDrawItem(Object sender, DrawItemEventArgs e)
        {
            // The x sits 15 pixels inside the right edge, matching the hit box onMouseDown tests.
            e.Graphics.DrawString("x", e.Font, Brushes.Black, e.Bounds.Right - 15, e.Bounds.Top + 4);
            e.Graphics.DrawString(this.TabPages[e.Index].Text, e.Font, Brushes.Black, e.Bounds.Left + 5, e.Bounds.Top + 4);  
            e.DrawFocusRectangle();  
        }  

        private void onMouseDown(Object sender, MouseEventArgs e)   
        {  
            if (e.Button != MouseButtons.Left) return;

            for (int i = 0; i < TabPages.Count; i++)   
            {    
                Rectangle sbRect = this.GetTabRect(i);
                // A 9 by 13 box whose left edge is 15 pixels inside the tab's right edge, over the
                // drawn x.
                Rectangle imgRect = new Rectangle(sbRect.Right - 15, sbRect.Top, 9, 13);
                if (imgRect.Contains(e.Location))   
                {
                    if (this.TabPages[i].Controls.Count > 0)
                    {
                        // Only a direct FormScreenBase subclass is closed; the page is removed
                        // below either way.
                        if (this.TabPages[i].Controls[0].GetType().BaseType == typeof(FormScreenBase))
                        {
                            ScreenBase fsb = this.TabPages[i].Controls[0] as ScreenBase;
                            fsb.Close();
                        }    
                    }
                    this.TabPages.RemoveAt(i);
                }  
            }
        }

        private void onSelectedIndexChanged(Object sender, EventArgs e)
        {
            if (this.TabPages.Count > 0)
            {
                if (this.SelectedTab.Controls.Count > 0)
                {
                    for (int i = 0; i < this.TabPages.Count; i++)
                    {
                        // Every page's Controls[0] is read here, so each page must hold a control.
                        if (this.TabPages[i].Controls[0].GetType().BaseType == typeof(FormScreenBase))
                        {
                            FormScreenBase fsb = this.TabPages[i].Controls[0] as FormScreenBase;
                            if (i == this.SelectedIndex)
                            {
                                // Only the selected page's screen is flagged active and activated;
                                // the others are flagged inactive.
                                fsb.IsActive = true;
                                fsb.Activate();
                            }
                            else
                            {
                                fsb.IsActive = false;   
                            }
                        }
                    }
                }
            }
        }

        private ContextMenuStrip _contextMenuStrip = null;

        private ContextMenuStrip GetContextMenuStrip()
        {
            // One menu per control, so hiding it hides the one that is shown.
            if (_contextMenuStrip != null) return _contextMenuStrip;
            // Created once and cached, so later calls show or hide this same menu.
            ContextMenuStrip myContextMenuStrip = _contextMenuStrip = new ContextMenuStrip();
            ToolStripMenuItem singleItem = new ToolStripMenuItem("닫기");
            ToolStripMenuItem allItem = new ToolStripMenuItem("모두 닫기");

            myContextMenuStrip.Items.AddRange(new ToolStripItem[] { singleItem, allItem });

            singleItem.Click += new System.EventHandler(this.delItem_Click);
            allItem.Click += new System.EventHandler(this.allDelItem_Click);

            return myContextMenuStrip;
        }

        /// <summary>
        /// Each tab is taken to span from its X to the next tab's X, and the last tab, compared
        /// with itself, is chosen by the else branch when no earlier tab matched. With tabs at X 2,
        /// 80 and 160, checkPoint 100 closes tab 1 and checkPoint 200 closes tab 2.
        /// </summary>
        public void delItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.TabPages.Count; i++)
            {
                Rectangle sbRect = this.GetTabRect(i);
                Rectangle sbNextRect = this.GetTabRect(i);
                if ((i + 1) < this.TabPages.Count)
                {
                    sbNextRect = this.GetTabRect(i + 1);
                }
                if (sbRect.X <= this.checkPoint && this.checkPoint <= sbNextRect.X)
                {
                    // A page whose first control is not a direct FormScreenBase subclass stays
                    // open, yet the break still ends the search.
                    if (this.TabPages[i].Controls[0].GetType().BaseType == typeof(FormScreenBase))
                    {
                        ScreenBase fsb = this.TabPages[i].Controls[0] as ScreenBase;
                        fsb.Close();
                        this.TabPages.RemoveAt(i);
                    }
                    break;
                }
                else if (sbRect.X == sbNextRect.X)
                {
                    if (this.TabPages[i].Controls[0].GetType().BaseType == typeof(FormScreenBase))
                    {
                        ScreenBase fsb = this.TabPages[i].Controls[0] as ScreenBase;
                        fsb.Close();
                        this.TabPages.RemoveAt(i);
                    }
                    break;
                }

            }
        }

        private void allDelItem_Click(object sender, EventArgs e)
        {
            // Counts down so each RemoveAt leaves the unvisited lower indexes in place.
            for (int i = this.TabPages.Count - 1; i >= 0; i--)
            {
                if (this.TabPages[i].Controls[0].GetType().BaseType == typeof(FormScreenBase))
                {
                    ScreenBase fsb = this.TabPages[i].Controls[0] as ScreenBase;
                    fsb.Close();
                    this.TabPages.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Returns -1 for null, else 0. The title is the screen text, the tab count before adding,
        /// and eight spaces: with two tabs open, a screen titled "Query" gets "Query2".
        /// </summary>
        public int Add(ScreenBase sb)
        {
            if (sb == null) return -1;

            MDIForm tabPage = new MDIForm();
            tabPage.Text = sb.Text + this.Count.ToString() + "        ";
            tabPage.Controls.Clear();
            tabPage.Controls.Add(sb);
            this.TabPages.Add(tabPage);
            sb.Show();
            this.SelectedTab = tabPage; 
            return 0;
        }

        /// <summary>
        /// Returns null when there are no tabs, the selected page is empty, or its first control is
        /// not a direct FormScreenBase subclass.
        /// </summary>
        public ScreenBase getActiveForm()
        {
            ScreenBase sb = null;
            if (this.TabPages.Count > 0)
            {
                if (this.SelectedTab.Controls.Count > 0)
                {
                    if (this.SelectedTab.Controls[0].GetType().BaseType == typeof(FormScreenBase))
                    {
                        sb = this.SelectedTab.Controls[0] as ScreenBase;
                    }
                }
            }
            return sb;
        }   
    }
}
