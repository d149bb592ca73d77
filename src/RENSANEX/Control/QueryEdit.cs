/*
 * Adds table-name completion to a RichTextBox: each text change takes the word before the caret
 * and matches it, ignoring case, as a prefix of a table column chosen by SelDB. Matches are listed
 * in a ListBox shown below the word. While the list is open, KeyDown moves its selection, and
 * Enter, semicolon or a double-click replace the word with the chosen name. The flag bSkipAutoWord
 * ties TextChanged, KeyDown and KeyPress together: it suppresses the list for the edit an
 * insertion causes and swallows the key press that accepted it. WndProc also tracks resizes and
 * measures line height when painting.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AlriLor.RENSANEX.Control
{
    /// <summary>
    /// 테이블명 자동완성 쿼리 에디터
    /// </summary>
    public class QueryEdit : RichTextBox
    {
        /// <summary>
        /// Table list used when SelDB is "MS"; viewAutoWord reads its TABLE_NAME column.
        /// </summary>
        public DataTable MSTableName
        {
            get { return _dtMSTables; }
            set { _dtMSTables = value; }
        }

        /// <summary>
        /// Table list used when SelDB is "SQL"; viewAutoWord reads its NAME column.
        /// </summary>
        public DataTable SQLTableName
        {
            get { return _dtSQLTables; }
            set { _dtSQLTables = value; }
        }

        /// <summary>
        /// Table list used when SelDB is "PG"; viewAutoWord reads its tablename column.
        /// </summary>
        public DataTable PGTableName
        {
            get { return _dtPGTables; }
            set { _dtPGTables = value; }
        }

        /// <summary>
        /// Any value other than "MS", "SQL" or "PG" yields no completions, and null throws when
        /// viewAutoWord calls Equals on it.
        /// </summary>
        public string SelDB
        {
            get { return _sSelDb; }
            set { _sSelDb = value; }
        }

        /// <summary>
        /// Graphics for this window, recreated on each WM_SIZE after the previous one is disposed.
        /// </summary>
        Graphics g = null;
        SolidBrush textBrush = null;
        SolidBrush marginBrush = null;
        Pen dotPen = null;
        Pen solidPen = null;

        const int EC_LEFTMARGIN = 0x1;
        const int EM_SETMARGINS = 211;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        private DataTable _dtMSTables = null;
        private DataTable _dtSQLTables = null;
        private DataTable _dtPGTables = null;

        private String _sSelDb = "MS";      //MS SQL, SQL : SQL, PG : PostgreSQL

        /// <summary>
        /// Completion list, created on the first viewAutoWord call and hosted as a child control of
        /// this editor.
        /// </summary>
        ListBox cboAuto = null;

        private const Int32 WM_SIZE = 0x0005;
        private const Int32 WM_PAINT = 0x000F;

        private const Int32 EM_GETFIRSTVISIBLELINE = 0x00CE;
        private const Int32 EM_GETLINECOUNT = 0x00BA; // returns the number of lines in a multiline edit control.

        private const Int32 EM_GETLINE = 0x00C4; // gets a line from an edit control.
        private const Int32 EM_LINELENGTH = 0x00C1; // returns the length of a line in a multiline edit control.

        private const Int32 EM_POSFROMCHAR = 0x00D6; // returns the client coordinates of a specified character in an edit control.

        /// <summary>
        /// Receives the client coordinates of a character from EM_POSFROMCHAR.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class POINT
        {
            public Int32 x;
            public Int32 y;
        }

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, POINT wParam, Int32 lParam);
        

        /// <summary>
        /// One-shot flag: the next viewAutoWord call hides the list and returns, or the next
        /// KeyPress is swallowed, whichever comes first, and either one clears it.
        /// </summary>
        Boolean bSkipAutoWord = false;

        public QueryEdit()
            : base()
        {
            textBrush = new SolidBrush(Color.Black);
            marginBrush = new SolidBrush(Color.White);
            dotPen = new Pen(new SolidBrush(Color.LightSeaGreen));
            solidPen = new Pen(new SolidBrush(Color.Indigo));
            dotPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            solidPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            this.TextChanged += new EventHandler(onTextChanged);
            this.KeyDown += new KeyEventHandler(QueryEdit_KeyDown);
            this.KeyPress += new KeyPressEventHandler(QueryEdit_KeyPress);
        }

        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, so the control has already handled the message before
            // sizing and painting are examined here.
            base.WndProc(ref m);

            switch (m.Msg)
            {
                case WM_SIZE:
                    if (g != null) g.Dispose();
                    g = System.Drawing.Graphics.FromHwnd(this.Handle);
                    break;
                case WM_PAINT:
                    int lineNo = SendMessage(Handle, EM_GETFIRSTVISIBLELINE, 0, 0);
                    int totalLine = SendMessage(this.Handle, EM_GETLINECOUNT, 0, 0);

                    if (totalLine > 0)
                    {
                        // EM_LINELENGTH with index 0 gives the length of the line holding
                        // character 0; one past it is the first character of the second line, so a
                        // first line "select *" of 8 characters gives lastLineNo 9.
                        int totalLineLen = SendMessage(this.Handle, EM_LINELENGTH, 0, 0);
                        int lastLineNo = totalLineLen + 1;

                        POINT lastPt = new POINT();
                        POINT startPt = new POINT();

                        // lParam carries the character index and the POINT receives that
                        // character's client coordinates.
                        SendMessage(Handle, EM_POSFROMCHAR, lastPt, lastLineNo);
                        SendMessage(Handle, EM_POSFROMCHAR, startPt, 0);

                        Point start = new Point(lastPt.x, lastPt.y);
                        Point end = new Point(startPt.x, startPt.y);

                        // The vertical gap between the second line's first character and character
                        // 0 is one line's height; with a single line both positions coincide and
                        // it is 0.
                        int lineHeight = start.Y - end.Y;
                        // Lines per page: a 300-pixel client area with 15-pixel lines gives 20,
                        // and a zero line height gives 1 instead of dividing by zero.
                        int pageLine = lineHeight == 0 ? 1 : (this.ClientRectangle.Height / lineHeight);
                    }

                    break;
            }

        }

        private void onTextChanged(Object sender, EventArgs e)
        {
            // Every edit reruns the lookup, including edits made by the completion itself;
            // bSkipAutoWord suppresses those.
            viewAutoWord();
        }

        /**
         * 입력된 단어의 시작부분(Leftside)의 Index를 구한다. 
         * 단어의 시작부분은 space, 줄 끝이다
         */
        public int getWordStartIdx()
        {
            // Scans left from the character before the caret until a space, period or newline and
            // returns the index after it, or 0 when none is found. In "select * from emp" with the
            // caret at 17, the scan stops at the space at 13 and returns 14; tabs are not
            // separators.
            int iStartIdx = this.SelectionStart - 1;

            for (; iStartIdx >= 0; iStartIdx--)
            {
                String tmp = this.Text.Substring(iStartIdx, 1);
                if (tmp.Equals(" ") || tmp.Equals(".") || tmp.Equals("\n")) break;
            }

            return iStartIdx + 1;
        }

        /**
         * 테이블 목록 사이에 일치하는 단어가 있으면 화면에 표시한다.
         */
        private void viewAutoWord()
        {
            // Created once and added as a child, so its Location uses the editor's client
            // coordinates, the same ones GetPositionFromCharIndex returns.
            if (cboAuto == null)
            {
                cboAuto = new ListBox();
                cboAuto.BorderStyle = BorderStyle.FixedSingle;
                cboAuto.Size = new Size(200, 72);
                cboAuto.DoubleClick += new EventHandler(cboAuto_DoubleClick);

                this.Controls.Add(cboAuto);
            }

            // Hidden first so every early return below leaves no stale list showing.
            cboAuto.Visible = false;
            if (bSkipAutoWord)
            {
                // This call comes from a completion's own edit, so the flag is consumed and
                // nothing is looked up.
                bSkipAutoWord = false;
                return;
            }

            string tableFieldName = "TABLE_NAME";
            DataTable tableName = null;
            if (this.SelDB.Equals("MS"))
            {
                tableName = _dtMSTables;
                tableFieldName = "TABLE_NAME";
            }
            else if (this.SelDB.Equals("SQL"))
            {
                tableName = _dtSQLTables;
                tableFieldName = "NAME";
            }
            else if (this.SelDB.Equals("PG"))       // Posgresql
            {
                tableName = _dtPGTables;
                tableFieldName = "tablename";
            }           
            
            // No table list for the chosen database means no completion.
            if (tableName == null) return;

            cboAuto.Items.Clear();

            /**
             * SQL문에서 검출할 Key워드 시작부분을 알아낸다
             */
            int iStartIdx = this.getWordStartIdx();
            if (iStartIdx < 0) return;

            /**
             * SQL문에서 검출할 Key워드를 추출한다
             */
            string tmpKeyWord = this.Text.Substring(iStartIdx, this.SelectionStart - iStartIdx);

            // An empty word, such as right after a space or period, shows nothing.
            if (String.IsNullOrEmpty(tmpKeyWord)) return;

            // Key워드로 시작하는 Table을 리스트 컨트롤에 넣는다
            foreach (DataRow row in tableName.Rows)
            {
                String sTable = row[tableFieldName].ToString();

                // Prefix test ignoring case: "em" matches "EMP" and "Employee" but not "TEMP".
                if (sTable.ToUpper().IndexOf(tmpKeyWord.ToUpper()) == 0)
                {
                    cboAuto.Items.Add(sTable);
                }
            }

            if (cboAuto.Items.Count <= 0) return;
            if (cboAuto.Items.Count == 1)
            {
                // A single match that already equals the typed word is complete, so no list
                // appears.
                if (tmpKeyWord.ToUpper() == cboAuto.Items[0].ToString().ToUpper()) return;
            }

            // 첫항목을 선택한다
            cboAuto.SelectedIndex = 0;

            /// 리스트 컨테이너의 위치를 지정한다.
            Point pt = this.GetPositionFromCharIndex(iStartIdx);
            // Placed 15 pixels below the top of the word's first character so the list opens under
            // the word.
            cboAuto.Location = new Point(pt.X, pt.Y + 15);

            // 리스트의 크기는 10개까지는 다 나오게 하고 10개 이후로는 최대 10개까지만 표시되게 처리
            if (cboAuto.Items.Count > 10)
            {
                cboAuto.Size = new Size(200, 122);
            }
            else
            {
                // 12 pixels per item plus 12: three matches give a height of 48.
                cboAuto.Size = new Size(200, 12 + (cboAuto.Items.Count * 12));
            }

            cboAuto.Visible = true;
        }

        private void cboAuto_DoubleClick(object sender, EventArgs e)
        {
            // Nothing selected means nothing to insert.
            if (cboAuto.SelectedIndex < 0) return;

            // Set before replacing so the TextChanged this raises hides the list instead of
            // reopening it.
            bSkipAutoWord = true;

            int iStartIdx = this.getWordStartIdx();
            int iLen = this.SelectionStart - iStartIdx;
            // Selecting from the word start to the caret makes SelectedText replace exactly the
            // typed prefix with the full name.
            this.Select(iStartIdx, iLen);
            this.SelectedText = cboAuto.SelectedItem.ToString();
        }

        /**
         * 키보드를 통한 Selection Table에서의 동작 구현
         */
        private void QueryEdit_KeyDown(Object sender, KeyEventArgs e)
        {
            // Ctrl+Space forces a lookup; setting the flag afterward makes the next KeyPress be
            // swallowed, so the chord inserts nothing.
            if (e.Control && e.KeyCode == Keys.Space)
            {
                viewAutoWord();
                bSkipAutoWord = true;
            }
            else
            {
                if (cboAuto != null)
                {
                    if (cboAuto.Visible)
                    {
                        // Keys count as handled by default while the list is open; the final else
                        // clears this for keys the list does not use.
                        e.Handled = true;

                        if (e.KeyCode == Keys.Up)
                        {
                            int itemIndex = cboAuto.SelectedIndex;
                            if (itemIndex > 0)
                            {
                                cboAuto.SelectedIndex = itemIndex - 1;
                            }
                        }
                        else if (e.KeyCode == Keys.PageUp)
                        {
                            int itemIndex = cboAuto.SelectedIndex;
                            // Moves five up, clamped at 0: index 7 goes to 2, index 4 to 0.
                            if (itemIndex < 6)
                                cboAuto.SelectedIndex = 0;
                            else
                                cboAuto.SelectedIndex = itemIndex - 5;
                        }
                        else if (e.KeyCode == Keys.Down)
                        {
                            int itemIndex = cboAuto.SelectedIndex;
                            if (cboAuto.Items.Count > itemIndex + 1)
                            {
                                cboAuto.SelectedIndex = itemIndex + 1;
                            }
                        }
                        else if (e.KeyCode == Keys.PageDown)
                        {
                            int itemIndex = cboAuto.SelectedIndex;
                            // Moves five down, clamped at the last item: with 8 items, index 4
                            // goes to 7 and index 1 to 6.
                            if (itemIndex + 5 >= cboAuto.Items.Count)
                                cboAuto.SelectedIndex = cboAuto.Items.Count - 1;
                            else
                                cboAuto.SelectedIndex = itemIndex + 5;
                        }
                        else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.OemSemicolon)
                        {
                            if (cboAuto.SelectedIndex >= 0)
                            {
                                // Set before the edit so the TextChanged it raises hides the list
                                // and returns instead of searching again.
                                bSkipAutoWord = true;

                                int iStartIdx = this.getWordStartIdx();
                                int iLen = this.SelectionStart - iStartIdx;
                                this.Select(iStartIdx, iLen);
                                this.SelectedText = cboAuto.SelectedItem.ToString();
                                // TextChanged has cleared the flag; set again, KeyPress skips
                                // the Enter that accepted the choice.
                                bSkipAutoWord = e.KeyCode == Keys.Enter;
                            }
                        }
                        else if (e.KeyCode == Keys.Escape)
                        {
                            // Escape only hides the list and leaves the text unchanged.
                            cboAuto.Visible = false;
                        }
                        else
                        {
                            // Other keys reach the editor normally, and any that change the text
                            // start a new lookup through TextChanged.
                            e.Handled = false;
                        }
                    }
                }
            }
        }

        /**
         * 키보드를 통한 Selection Table에서의 동작 구현
         */
        private void QueryEdit_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // Swallows one key press after an Enter accept or Ctrl+Space, then clears the flag so
            // later keys pass.
            if (bSkipAutoWord)
            {
                e.Handled = true;
                bSkipAutoWord = false;
                return;
            }
            
        }
    }
}
