/*
 * Provides a small find dialog that searches a tree view or a rich text box inside a caller's
 * panel for a word or a regular expression, and highlights the hits. The constructor looks up the
 * panel's child controls by name and creates a SearchControl subclass for the tree or for the text
 * box. That object keeps the last query, its hit list and the current index between clicks. On
 * each search, IsFirstSearch checks whether the control, word and mode still match the stored
 * query: if not, FirstWordSearch rebuilds the hits; if so, the form steps forward or back with
 * wrap-around. Results appear as a current/total label plus message boxes, and highlights are
 * cleared when the form closes.
 */
using AlriLor.RENSANEX.Global;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AlriLor.Screen
{
    public class D3901 : Form
    {
        #region  screen member variable

        public const String PARAM_CTL = "control";

        /// <summary>
        /// Names of the child controls looked up in the panel's Controls collection; ContainsKey
        /// and the indexer match on the child's Name, and wherever both are tested the tree key is
        /// checked before the text box key.
        /// </summary>
        public const String KEY_TREEVIEW = "treeView";
        public const String KEY_TEXTBOX = "tbxTextJson";

        #endregion
        /// <summary>
        /// Read from the radio buttons by GetSearchMode; DEFAULT is an ordinal substring search and
        /// REGULAR compiles the entered text as a Regex.
        /// </summary>
        protected enum SEARCH_MODE 
        { 
            DEFAULT,     // 단어
            REGULAR,     // 정규식
        }
        /// <summary>
        /// Panel passed by the caller; both NextWordSearch and PrevWordSearch fetch its searchable
        /// child again through GetChildControl on every call.
        /// </summary>
        protected Control ctrlPanel = null;
        /// <summary>
        /// Created once by SetSearchControl and kept for the life of the form; it holds the last
        /// query and hit list, so stepping between hits depends on it surviving between searches.
        /// It stays null if the panel has neither child name.
        /// </summary>
        private SearchControl _searchControl = null;

        public D3901()
        {
            InitializeComponent();
            CenterToParent();
        }

        /// <summary>
        /// Used with the panel whose tree view or text box is to be searched; the parameterless
        /// constructor alone creates no search control.
        /// </summary>
        public D3901(Control control) : this()
        {
            this.ctrlPanel = control;
            // Without a panel there is no search control, and every later search throws into the
            // handlers' catch blocks, which show the error.
            if (control == null) return;
            SetSearchControl(control);
        }
        private void D3901_Load(object sender, EventArgs e)
        {
        }
        private void btn찾기_Click(object sender, EventArgs e)
        {
            // Both button handlers ignore an empty search box, and any exception from the search,
            // such as a bad pattern, goes to ShowSearchError.
            try
            {
                String s단어 = GetTbx단어();
                if (String.IsNullOrEmpty(s단어)) return;
                NextWordSearch();

            }
            catch (Exception ex)
            {
                ShowSearchError(ex);
            }
        }
        private void btn이전_Click(object sender, EventArgs e)
        {
            try
            {
                String s단어 = GetTbx단어();
                if (String.IsNullOrEmpty(s단어)) return;
                PrevWordSearch();

            }
            catch (Exception ex)
            {
                ShowSearchError(ex);
            }
        }

        /// <summary>
        /// Removes the highlights left on the searched control when the dialog closes; exceptions
        /// are swallowed, so closing still succeeds when no search control was ever created.
        /// </summary>
        private void FindForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                _searchControl.InitControl();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Steps forward through the hits. A total of -1 means the control could not be searched
        /// (wrong type, a tree with no Tag, or empty text) and only resets the label, while 0 means
        /// no hits and tells the user so.
        /// </summary>
        private void NextWordSearch()
        {
            var mode = GetSearchMode();
            String word = GetTbx단어();
            if (String.IsNullOrEmpty(word)) return;
            Control curControl = GetChildControl(this.ctrlPanel);
            // A new query starts whenever the control, word or mode differs from the stored one;
            // its first hit becomes current and the label starts at 1.
            if (_searchControl.IsFirstSearch(curControl, word, mode))
            {
                //최초 찾기
                _searchControl.FirstWordSearch(curControl, word, mode, out int totalCnt);
                if (totalCnt < 0)
                {
                    this.SetLb개수(0, 0);
                }
                else if (totalCnt == 0)
                {
                    this.SetLb개수(0, 0);
                    GApplication.MessageBox("검색결과가 없습니다.");
                }
                else
                {
                    this.SetLb개수(1, totalCnt);
                    GApplication.MessageBox(totalCnt + "건의 검색결과가 있습니다.");
                }
            }
            else
            {
                //현재 라인에서 다음 라인 찾기
                _searchControl.NextWordSearch(out int curCnt, out int totalCnt);
                if (totalCnt < 0)
                {
                    this.SetLb개수(0, 0);
                }
                else if (totalCnt == 0)
                {
                    this.SetLb개수(0, 0);
                    GApplication.MessageBox("검색결과가 없습니다.");
                }
                else
                {
                    // curCnt is one-based: with 3 hits, stepping past hit 3 wraps the index to 0,
                    // curCnt becomes 1, and the completion message tells the user the search has
                    // come round to the start.
                    this.SetLb개수(curCnt, totalCnt);
                    if (curCnt == 1)
                    {
                        GApplication.MessageBox("검색이 완료되었습니다.");
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of NextWordSearch stepping backwards; a new query still starts at the first hit,
        /// not the last.
        /// </summary>
        private void PrevWordSearch()
        {
            var mode = GetSearchMode();
            string word = GetTbx단어();
            if (String.IsNullOrEmpty(word)) return;
            Control curControl = GetChildControl(this.ctrlPanel);
            if (_searchControl.IsFirstSearch(curControl, word, mode))
            {
                //최초 찾기
                _searchControl.FirstWordSearch(curControl, word, mode, out int totalCnt);
                if (totalCnt < 0)
                {
                    this.SetLb개수(0, 0);
                }
                else if (totalCnt == 0)
                {
                    this.SetLb개수(0, 0);
                    GApplication.MessageBox("검색결과가 없습니다.");
                }
                else
                {
                    this.SetLb개수(1, totalCnt);
                    GApplication.MessageBox(totalCnt + "건의 검색결과가 있습니다.");
                }
            }
            else
            {
                //현재 라인에서 이전 라인 찾기
                _searchControl.PrevWordSearch(out int curCnt, out int totalCnt);
                if (totalCnt < 0)
                {
                    this.SetLb개수(0, 0);
                }
                else if (totalCnt == 0)
                {
                    this.SetLb개수(0, 0);
                    GApplication.MessageBox("검색결과가 없습니다.");
                }
                else
                {
                    this.SetLb개수(curCnt, totalCnt);
                    // Stepping back from hit 1 of 3 wraps to index 2, curCnt 3 equals the total,
                    // and the completion message is shown.
                    if (curCnt == totalCnt)
                    {
                        GApplication.MessageBox("검색이 완료되었습니다.");
                    }
                }
            }
        }


        /// <summary>
        /// 인터페이스(추상클래스) 생성
        /// </summary>
        /// <param name="control"></param>
        public void SetSearchControl(Control control)
        {
            // The tree name wins when both children exist; if neither exists, _searchControl keeps
            // its previous value, which is null on a new form.
            if (control.Controls.ContainsKey(KEY_TREEVIEW))
            {
                //JsonTreeView일 경우
                TreeView treeView = GetJsonTreeView(control);
                this._searchControl = new SearchTreeView(treeView);
            }
            else if (control.Controls.ContainsKey(KEY_TEXTBOX))
            {
                //JsonTextBox일 경우
                RichTextBox textBox = GetJsonTextBox(control);
                this._searchControl = new SearchTextBox(textBox);
            }
        }

        /// <summary>
        /// JsonTreeView 또는 JsonTextBox 획득
        /// </summary>
        /// <param name="parentControl"></param>
        /// <returns></returns>
        public Control GetChildControl(Control parentControl)
        {
            // Returns null for a missing panel or one holding neither child; the result is handed
            // straight to the search control as the control to search.
            if (parentControl == null) return null;
            if (parentControl.Controls.ContainsKey(KEY_TREEVIEW))
            {
                //JsonTreeView일 경우
                return GetJsonTreeView(parentControl);
            }
            else if (parentControl.Controls.ContainsKey(KEY_TEXTBOX))
            {
                //JsonTextBox일 경우
                return GetJsonTextBox(parentControl);
            }
            return null;
        }

        /// <summary>
        /// 찾고자 하는 단어 획득
        /// </summary>
        /// <returns></returns>
        private string GetTbx단어()
        {
            return tbx단어.Text;
        }
        /// <summary>
        /// A search that fails, such as an invalid regular expression, resets the counter and
        /// tells the user why.
        /// </summary>
        private void ShowSearchError(Exception ex)
        {
            this.SetLb개수(0, 0);
            GApplication.MessageBoxWarning(ex.Message);
        }

        /// <summary>
        /// Shows the one-based current hit and the total as "cur/total", e.g. (2, 5) gives 2/5; (0,
        /// 0) is used for every reset.
        /// </summary>
        private void SetLb개수(int curCnt, int findCnt)
        {
            lb개수.Text = String.Format("{0}/{1}", curCnt, findCnt);
        }

        /// <summary>
        /// Any state other than the default radio button being checked counts as regular-expression
        /// mode.
        /// </summary>
        private SEARCH_MODE GetSearchMode()
        {
            if (rbo기본.Checked)
            {
                return SEARCH_MODE.DEFAULT;
            }
            else
            {
                return SEARCH_MODE.REGULAR;
            }
        }

        /// <summary>
        /// Enter in the search box steps forward and Escape closes the dialog.
        /// </summary>
        private void tbx단어_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    //다음 찾기
                    NextWordSearch();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    //화면 닫기
                    Close();
                }
            }
            catch (Exception ex)
            {
                ShowSearchError(ex);
            }
        }

        /// <summary>
        /// Form-level key handler: here Enter steps backwards rather than forwards, and Escape also
        /// closes the dialog.
        /// </summary>
        private void FindForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    //이전 찾기
                    PrevWordSearch();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    //화면 닫기
                    Close();
                }
            }
            catch (Exception ex)
            {
                ShowSearchError(ex);
            }
        }

        /// <summary>
        /// ctrPanel내의 JsonTreeView 획득
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public TreeView GetJsonTreeView(Control control)
        {
            // Returns null when the child is missing or is not a TreeView, since the as cast
            // yields null.
            if (control == null || !control.Controls.ContainsKey(KEY_TREEVIEW)) return null;
            return control.Controls[KEY_TREEVIEW] as TreeView;
        }
        /// <summary>
        /// ctrPanel내의 JsonTextBox 획득
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public RichTextBox GetJsonTextBox(Control control)
        {
            // Returns null when the child is missing or is not a RichTextBox, as with the tree
            // lookup above.
            if (control == null || !control.Controls.ContainsKey(KEY_TEXTBOX)) return null;
            return control.Controls[KEY_TEXTBOX] as RichTextBox;
        }

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 폼 디자이너에서 생성한 코드 

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbo정규식 = new System.Windows.Forms.RadioButton();
            this.rbo기본 = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lb개수 = new System.Windows.Forms.Label();
            this.tbx단어 = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn이전 = new System.Windows.Forms.Button();
            this.btn찾기 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbo정규식);
            this.panel1.Controls.Add(this.rbo기본);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.tbx단어);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(369, 74);
            this.panel1.TabIndex = 1;
            // 
            // rbo정규식
            // 
            this.rbo정규식.AutoSize = true;
            this.rbo정규식.Location = new System.Drawing.Point(65, 47);
            this.rbo정규식.Name = "rbo정규식";
            this.rbo정규식.Size = new System.Drawing.Size(59, 16);
            this.rbo정규식.TabIndex = 4;
            this.rbo정규식.TabStop = true;
            this.rbo정규식.Text = "정규식";
            this.rbo정규식.UseVisualStyleBackColor = true;
            // 
            // rbo기본
            // 
            this.rbo기본.AutoSize = true;
            this.rbo기본.Checked = true;
            this.rbo기본.Location = new System.Drawing.Point(12, 47);
            this.rbo기본.Name = "rbo기본";
            this.rbo기본.Size = new System.Drawing.Size(47, 16);
            this.rbo기본.TabIndex = 3;
            this.rbo기본.TabStop = true;
            this.rbo기본.Text = "기본";
            this.rbo기본.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lb개수);
            this.panel3.Location = new System.Drawing.Point(258, 47);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(99, 15);
            this.panel3.TabIndex = 2;
            // 
            // lb개수
            // 
            this.lb개수.AutoSize = true;
            this.lb개수.Dock = System.Windows.Forms.DockStyle.Right;
            this.lb개수.Location = new System.Drawing.Point(76, 0);
            this.lb개수.Name = "lb개수";
            this.lb개수.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lb개수.Size = new System.Drawing.Size(23, 12);
            this.lb개수.TabIndex = 1;
            this.lb개수.Text = "0/0";
            this.lb개수.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbx단어
            // 
            this.tbx단어.Font = new System.Drawing.Font("굴림", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.tbx단어.Location = new System.Drawing.Point(12, 12);
            this.tbx단어.Name = "tbx단어";
            this.tbx단어.Size = new System.Drawing.Size(345, 29);
            this.tbx단어.TabIndex = 0;
            this.tbx단어.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tbx단어_PreviewKeyDown);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btn이전);
            this.panel2.Controls.Add(this.btn찾기);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 74);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(369, 29);
            this.panel2.TabIndex = 2;
            // 
            // btn이전
            // 
            this.btn이전.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn이전.Location = new System.Drawing.Point(202, -1);
            this.btn이전.Name = "btn이전";
            this.btn이전.Size = new System.Drawing.Size(82, 26);
            this.btn이전.TabIndex = 1;
            this.btn이전.Text = "이전";
            this.btn이전.UseVisualStyleBackColor = false;
            this.btn이전.Click += new System.EventHandler(this.btn이전_Click);
            // 
            // btn찾기
            // 
            this.btn찾기.BackColor = System.Drawing.SystemColors.Info;
            this.btn찾기.Location = new System.Drawing.Point(285, -1);
            this.btn찾기.Name = "btn찾기";
            this.btn찾기.Size = new System.Drawing.Size(82, 26);
            this.btn찾기.TabIndex = 0;
            this.btn찾기.Text = "찾기";
            this.btn찾기.UseVisualStyleBackColor = false;
            this.btn찾기.Click += new System.EventHandler(this.btn찾기_Click);
            // 
            // D3901
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(369, 103);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.KeyPreview = true;
            this.MaximumSize = new System.Drawing.Size(385, 142);
            this.MinimumSize = new System.Drawing.Size(385, 142);
            this.Name = "D3901";
            this.Text = "단어검색";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FindForm_FormClosing);
            this.Load += new System.EventHandler(this.D3901_Load);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.FindForm_PreviewKeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btn이전;
        private System.Windows.Forms.Button btn찾기;
        private System.Windows.Forms.TextBox tbx단어;
        private System.Windows.Forms.Label lb개수;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rbo정규식;
        private System.Windows.Forms.RadioButton rbo기본;
        private System.ComponentModel.IContainer components = null;
        #endregion

        // 단어 검색 인터페이스(추상클래스)
        abstract class SearchControl
        {
            /// <summary>
            /// The control last searched; FirstWordSearch replaces it with the control passed in.
            /// </summary>
            protected Control control;

            public SearchControl(Control control)
            {
                this.control = control;
            }

            /// <summary>
            /// Contract shared by both subclasses: the step methods return a one-based position and
            /// the total, with -1/-1 before any search and 0/0 for an empty hit list, while
            /// FirstWordSearch reports -1, 0 or the hit count.
            /// </summary>
            public abstract void InitControl();
            public abstract bool IsFirstSearch(Control control, String s단어, SEARCH_MODE searchMode);
            public abstract void FirstWordSearch(Control control, String s단어, SEARCH_MODE searchMode, out int totalCnt);
            public abstract void NextWordSearch(out int pos, out int totalCnt);
            public abstract void PrevWordSearch(out int pos, out int totalCnt);
        }

        // 단어 검색 인터페이스 상속(트리뷰 클래스)
        private class SearchTreeView : SearchControl
        {
            /// <summary>
            /// Null until the first search on a control that passes the checks; after that it holds
            /// the tree, the query and the matched nodes in traversal order.
            /// </summary>
            protected SearchInfo _lastInfo = null;
            public SearchTreeView(TreeView treeView) : base(treeView)
            {

            }

            /// <summary>
            /// Passing index -1 makes SetBackColorSearchWord reset every node to transparent and
            /// return before marking any hit.
            /// </summary>
            public override void InitControl()
            {
                if (this._lastInfo != null && _lastInfo.searchNodeList.Count != 0)
                {
                    this.SetBackColorSearchWord(_lastInfo.treeView, _lastInfo.searchNodeList, -1);
                }
            }

            /// <summary>
            /// Compares the tree by reference, so nodes added or renamed since the last search are
            /// not picked up until the word, mode or control changes.
            /// </summary>
            public override bool IsFirstSearch(Control control, string s단어, SEARCH_MODE searchMode)
            {
                if (this._lastInfo != null
                     && this._lastInfo.treeView == control
                     && this._lastInfo.word == s단어
                   && this._lastInfo.mode == searchMode)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            public override void FirstWordSearch(Control control, string s단어, SEARCH_MODE searchMode, out int totalCnt)
            {
                // The highlighting of the previous search is cleared before its match list is
                // replaced, so none of it stays on the tree.
                InitControl();
                this.control = control;
                TreeView treeView = control as TreeView;
                // A tree without a Tag counts as having nothing to search and gives -1; the
                // earlier _lastInfo is left in place, though its highlights were already cleared.
                if (treeView == null || treeView.Tag == null)
                {
                    totalCnt = -1;
                    return;
                }
                _lastInfo = new SearchInfo(treeView, s단어, searchMode);
                // Each top-level node is searched in order and its subtree pre-order, parent
                // before children, which is the order nodes appear in the tree.
                foreach (TreeNode child in treeView.Nodes)
                {
                    _lastInfo.searchNodeList.AddRange(RecSearchTreeView(child, _lastInfo.word, searchMode));
                }
                if (_lastInfo.searchNodeList.Count == 0)
                {
                    totalCnt = 0;
                }
                else
                {
                    // The new SearchInfo's searchIndex is 0, so the first hit becomes current.
                    this.SetBackColorSearchWord(treeView, _lastInfo.searchNodeList, _lastInfo.searchIndex);
                    totalCnt = _lastInfo.searchNodeList.Count;
                }
            }

            public override void NextWordSearch(out int pos, out int totalCnt)
            {
                if (this._lastInfo == null)
                {
                    pos = -1;
                    totalCnt = -1;
                }
                else if (_lastInfo.searchNodeList.Count == 0)
                {
                    pos = 0;
                    totalCnt = 0;
                }
                else
                {
                    // Increment and wrap: with 4 hits, index 3 becomes 4, which is reset to 0 and
                    // reported as position 1.
                    _lastInfo.searchIndex++;
                    if (_lastInfo.searchIndex >= _lastInfo.searchNodeList.Count)
                    {
                        _lastInfo.searchIndex = 0;
                    }
                    this.SetBackColorSearchWord(_lastInfo.treeView, _lastInfo.searchNodeList, _lastInfo.searchIndex);
                    pos = _lastInfo.searchIndex + 1;
                    totalCnt = _lastInfo.searchNodeList.Count;
                }
            }

            public override void PrevWordSearch(out int pos, out int totalCnt)
            {
                if (this._lastInfo == null)
                {
                    pos = -1;
                    totalCnt = -1;
                }
                else if (_lastInfo.searchNodeList.Count == 0)
                {
                    pos = 0;
                    totalCnt = 0;
                }
                else
                {
                    // Decrement and wrap: index 0 becomes -1, which is reset to Count - 1 and
                    // reported as position Count.
                    _lastInfo.searchIndex--;
                    if (_lastInfo.searchIndex < 0)
                    {
                        _lastInfo.searchIndex = _lastInfo.searchNodeList.Count - 1;
                    }
                    this.SetBackColorSearchWord(_lastInfo.treeView, _lastInfo.searchNodeList, _lastInfo.searchIndex);
                    pos = _lastInfo.searchIndex + 1;
                    totalCnt = _lastInfo.searchNodeList.Count;

                }
            }

            /// <summary>
            /// SearchInfo 클래스 Definition
            /// </summary>
            protected class SearchInfo
            {
                /// <summary>
                /// The two-argument form defaults to DEFAULT mode.
                /// </summary>
                public SearchInfo(TreeView treeView, String word) : this(treeView, word, SEARCH_MODE.DEFAULT)
                {
                    
                }
                public SearchInfo(TreeView treeView, String word, SEARCH_MODE mode)
                {
                    this.treeView = treeView;
                    this.word = word;
                    this.mode = mode;
                    searchIndex = 0;
                    searchNodeList = new List<TreeNode>();  // TreeNode 리스트
                }
                public String word = null;
                public SEARCH_MODE mode;
                public TreeView treeView = null;
                // 찾은 단어 노드 리스트
                public List<TreeNode> searchNodeList;
                // 찾은 단어 리스트 인덱스
                public int searchIndex;
            }

            /// <summary>
            /// Returns the node itself if it matches, followed by the hits of each child subtree in
            /// order. DEFAULT uses string.Contains, which is ordinal and case-sensitive; REGULAR
            /// needs at least one match, so a node is added once however many times it matches. A
            /// new Regex is built for each node, and an invalid pattern throws at the first node.
            /// </summary>
            private List<TreeNode> RecSearchTreeView(TreeNode node, String sWord, SEARCH_MODE searchMode)
            {

                var searchNodeList = new List<TreeNode>();
                if (node == null) return searchNodeList;
                if (searchMode == SEARCH_MODE.DEFAULT)
                {
                    if (node.Text.Contains(sWord))
                    {
                        searchNodeList.Add(node);
                    }
                }
                else
                {
                    // 정규식의 경우 한개 라인에 여러개의 단어가 붙어 있을 수 있으므로 MatchCollection 을 이용하여 처리함
                    Regex regex = new Regex(sWord, RegexOptions.Singleline);
                    MatchCollection mc = regex.Matches(node.Text);
                    // 매치되면
                    if (mc.Count > 0)
                    {
                       searchNodeList.Add(node);
                    }
                }

                foreach (TreeNode child in node.Nodes)
                {
                    var childList = RecSearchTreeView(child, sWord, searchMode);
                    searchNodeList.AddRange(childList);
                }
                return searchNodeList;
            }

            /// <summary>
            /// 단어 찾기
            /// </summary>
            /// <param name="treeView"></param>
            private void SetBackColorSearchWord(TreeView treeView, List<TreeNode> list, int searchIndex)
            {
                // Every node in the tree is reset, not only the previous hits, so colouring from
                // any earlier search is removed.
                foreach (TreeNode node in treeView.Nodes)
                {
                    SetBackColorChildTreeNode(node, Color.Transparent);
                }
                // An out-of-range index, including the -1 used by InitControl, stops after the
                // reset.
                if (searchIndex < 0 || searchIndex >= list.Count)
                {
                    return;
                }
                foreach (TreeNode node in list)
                {
                    node.BackColor = Color.Yellow;
                }
                // 마지막 검색 단어는 다른 색으로 표시
                list[searchIndex].BackColor = Color.YellowGreen;
                // EnsureVisible expands the parent nodes and scrolls so the current hit can be
                // seen.
                list[searchIndex].EnsureVisible();

            }

            /// <summary>
            /// Recursively applies the colour to a node and its whole subtree.
            /// </summary>
            private void SetBackColorChildTreeNode(TreeNode node, Color color)
            {
                if (node == null) return;
                node.BackColor = color;
                foreach (TreeNode child in node.Nodes)
                {
                    SetBackColorChildTreeNode(child, color);
                }
            }
        }

        // 단어 검색 인터페이스 상속(텍스트박스 클래스)
        private class SearchTextBox : SearchControl
        {
            /// <summary>
            /// Holds the text snapshot, the query and the (start, length) pairs of the last search.
            /// </summary>
            protected SearchInfo _lastInfo = null;

            public SearchTextBox(RichTextBox textBox) : base(textBox)
            {
            }
            
            public override void InitControl()
            {
                if (this._lastInfo != null && _lastInfo.searchList.Count != 0)
                {
                    this.SetBackColorSearchWord(_lastInfo.textBox, _lastInfo.searchList, -1);
                }
            }

            /// <summary>
            /// Compares the box's current text with the snapshot taken at the first search, so any
            /// edit forces a fresh search even with the same word; unlike the tree version, it does
            /// not check which box is being searched.
            /// </summary>
            public override bool IsFirstSearch(Control control, string s단어, SEARCH_MODE searchMode)
            {
                if (this._lastInfo != null
                    && this._lastInfo.text == (control as RichTextBox).Text
                    && this._lastInfo.word == s단어
               && this._lastInfo.mode == searchMode)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            public override void FirstWordSearch(Control control, string s단어, SEARCH_MODE searchMode, out int totalCnt)
            {
                InitControl();
                this.control = control;
                RichTextBox textBox = control as RichTextBox;
                // A missing or empty box gives -1, which the form shows as 0/0 without a message.
                if (textBox == null || String.IsNullOrEmpty(textBox.Text))
                {
                    totalCnt = -1;
                    return;
                }
                _lastInfo = new SearchInfo(textBox, s단어, searchMode);
                // The search starts at offset 0, and each entry is {start, length}.
                _lastInfo.searchList.AddRange(SearchText(textBox, 0, _lastInfo.word,searchMode));
                if (_lastInfo.searchList.Count == 0)
                {
                    totalCnt = 0;
                }
                else
                {
                    // Index 0 is passed directly; it equals the searchIndex of the new SearchInfo.
                    this.SetBackColorSearchWord(textBox, _lastInfo.searchList, 0);
                    totalCnt = _lastInfo.searchList.Count;
                }
            }
            public override void NextWordSearch(out int pos, out int totalCnt)
            {
                if (this._lastInfo == null)
                {
                    pos = -1;
                    totalCnt = -1;
                }
                else if (_lastInfo.searchList.Count == 0)
                {
                    pos = 0;
                    totalCnt = 0;
                }
                else
                {
                    // With 2 hits, stepping forward from index 1 gives 2, which is reset to 0, so
                    // position 1 is reported.
                    _lastInfo.searchIndex++;
                    if (_lastInfo.searchIndex >= _lastInfo.searchList.Count)
                    {
                        _lastInfo.searchIndex = 0;
                    }
                    this.SetBackColorSearchWord(_lastInfo.textBox, _lastInfo.searchList, _lastInfo.searchIndex);
                    pos = _lastInfo.searchIndex + 1;
                    totalCnt = _lastInfo.searchList.Count;
                }
            }
            public override void PrevWordSearch(out int pos, out int totalCnt)
            {
                if (this._lastInfo == null)
                {
                    pos = -1;
                    totalCnt = -1;
                }
                else if (_lastInfo.searchList.Count == 0)
                {
                    pos = 0;
                    totalCnt = 0;
                }
                else
                {
                    // From index 0 with 5 hits, the index goes to -1 and is reset to 4, so
                    // position 5 is reported.
                    _lastInfo.searchIndex--;
                    if (_lastInfo.searchIndex < 0)
                    {
                        _lastInfo.searchIndex = _lastInfo.searchList.Count - 1;
                    }
                    this.SetBackColorSearchWord(_lastInfo.textBox, _lastInfo.searchList, _lastInfo.searchIndex);
                    pos = _lastInfo.searchIndex + 1;
                    totalCnt = _lastInfo.searchList.Count;

                }
            }

            /// <summary>
            /// SearchInfo 클래스 Definition
            /// </summary>
            protected class SearchInfo
            {
                public SearchInfo(RichTextBox textBox, String word) : this(textBox, word, SEARCH_MODE.DEFAULT)
                {
                }
                public SearchInfo(RichTextBox textBox, String word, SEARCH_MODE mode)
                {
                    this.textBox = textBox;
                    // Snapshot of the text at search time; IsFirstSearch compares the box against
                    // it to detect edits.
                    this.text = textBox.Text;
                    this.word = word;
                    this.mode = mode;
                    searchIndex = 0;
                    searchList = new List<int[]>();  // 첫글자 위치, 단어 길이
                }
                public String text = null;
                public String word = null;
                public SEARCH_MODE mode;
                public RichTextBox textBox = null;
                // 찾은 단어 위치 리스트
                public List<int[]> searchList;
                // 찾은 단어 리스트 인덱스
                public int searchIndex;
            }

            /// <summary>
            /// 계속 찾은 단어를 리스트에 추가
            /// </summary>
            /// <param name="textBox"></param>
            /// <param name="startIdx"></param>
            /// <param name="sWord"></param>
            /// <param name="searchMode"></param>
            /// <returns></returns>
            private List<int[]> SearchText(RichTextBox textBox, int startIdx, String sWord, SEARCH_MODE searchMode)
            {
                List<int[]> searchInfo = new List<int[]>();
                // A start past the end of the text gives an empty list.
                if (textBox.Text == null || startIdx >= textBox.Text.Length)
                {
                    
                    return searchInfo;
                }
                // Each entry the method returns is {start index, length}.
                int findIdx = -1;
                int findLen = -1;
                if (searchMode ==  SEARCH_MODE.DEFAULT)   // 기본 모드
                {
                    // Ordinal, like the Contains used for tree nodes, so a hit spans exactly the
                    // word's length.
                    findIdx = textBox.Text.IndexOf(sWord, startIdx, StringComparison.Ordinal);
                    if (findIdx == -1)
                    {
                        // 더이상 찾을 단어가 없을 경우
                        return searchInfo;
                    }
                    // In DEFAULT mode every hit has the word's length, so the length is set once
                    // here and reused by the loop below.
                    findLen = sWord.Length;
                }
                else
                {
                    // 정규식의 경우 한개 라인에 여러개의 단어가 붙어 있을 수 있으므로 MatchCollection 을 이용하여 처리함
                    Regex regex = new Regex(sWord, RegexOptions.Singleline);
                    // The regex path runs over the whole text in one pass and returns directly,
                    // ignoring startIdx. Regex matches never overlap, and an empty-width match is
                    // added with length 0. An invalid pattern throws here, and the button and key
                    // handlers show that exception's message.
                    MatchCollection mc = regex.Matches(textBox.Text);
                    // 매치되면
                    if (mc.Count > 0)
                    {
                        // Each match is added in text order; for example, the pattern \d+ on
                        // "a12b3" gives {1,2} and {4,1}.
                        foreach (Match _match in mc)
                        {
                            findIdx = _match.Index;
                            findLen = _match.Length;
                            searchInfo.Add(new int[] { findIdx, findLen });
                        }
                    }
                    return searchInfo;
                }

                // Records the first hit; the loop then resumes searching from the end of that hit.
                searchInfo.Add(new int[] { findIdx, findLen });

                // Searching resumes right after the previous hit, so DEFAULT mode finds
                // non-overlapping matches. For "aa" in "aaaa" the hits are (0,2) and (2,2), not
                // three. The later hits are found in a loop over the same text, so the stack
                // stays flat however many hits there are.
                string text = textBox.Text;
                while ((findIdx = text.IndexOf(sWord, findIdx + findLen, StringComparison.Ordinal)) != -1)
                    searchInfo.Add(new int[] { findIdx, findLen });

                return searchInfo;
            }

            /// <summary>
            /// 단어 찾기
            /// </summary>
            /// <param name="textBox"></param>
            /// <param name="list">찾는 단어 위치 리스트 (첫글자 위치, 단어 길이)</param>
            /// <param name="searchIndex">찾는 단어 리스트 인덱스</param>
            private void SetBackColorSearchWord(RichTextBox textBox, List<int[]> list, int searchIndex)
            {
                // Selecting all and painting it transparent removes every earlier highlight before
                // any new one is applied.
                textBox.SelectAll();
                textBox.SelectionBackColor = Color.Transparent;
                // The -1 from InitControl stops here, leaving the whole text selected with no
                // highlight.
                if (searchIndex < 0 || searchIndex >= list.Count)
                {
                    return;
                }
                
                // Each hit is selected in turn and painted yellow; a zero-length regex hit has no
                // characters to colour.
                foreach (int[] info in list)
                {
                    textBox.SelectionStart = info[0];
                    textBox.SelectionLength = info[1];
                    textBox.SelectionBackColor = Color.Yellow;
                }
                // The current hit is repainted in a different colour and left selected, and
                // ScrollToCaret brings it into view.
                textBox.SelectionStart = list[searchIndex][0];
                textBox.SelectionLength = list[searchIndex][1];
                textBox.SelectionBackColor = Color.YellowGreen;
                textBox.ScrollToCaret();

            }
        }
    }
}
