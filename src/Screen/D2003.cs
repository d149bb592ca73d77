/*
 * A dialog that shows the text stored under PARAM_STRING in Options.Data in a multi-line box that
 * accepts Enter and Tab. 확인 writes the edited text back to the same key and closes with OK. 취소
 * closes with Cancel and leaves the key as it was.
 */
using System;
using System.Windows.Forms;
using AlriLor.Screen.Base;

namespace AlriLor.Screen
{
    /// <summary>
    /// 텍스트 창: Options.Data[PARAM_STRING]의 글을 보여주고, 확인하면 고친 글을 같은 키에 돌려준다.
    /// </summary>
    public class D2003 : DialogScreenBase
    {
        public const string PARAM_STRING = "PARAM_STRING";

        protected TextBox tbxText;
        private Panel pnlButton;
        private Button btn확인;
        private Button btn취소;

        public D2003()
        {
            InitializeComponent();
        }

        public override string GetScreenCode()
        {
            return "2003";
        }

        public override string GetScreenName()
        {
            return "[D2003] 텍스트";
        }

        public override string GetScreenDescription()
        {
            return "텍스트를 보여주고 편집합니다.";
        }

        private void D2003_Load(object sender, EventArgs e)
        {
            // A missing key falls back to an empty string, so the box opens empty instead of
            // throwing.
            tbxText.Text = Options.Data[PARAM_STRING, string.Empty].ToString();
        }

        private void btn확인_Click(object sender, EventArgs e)
        {
            // The key is written before DialogResult is set, so a caller checking for OK reads the
            // edited text.
            Options.Data[PARAM_STRING] = tbxText.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btn취소_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.tbxText = new System.Windows.Forms.TextBox();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btn확인 = new System.Windows.Forms.Button();
            this.btn취소 = new System.Windows.Forms.Button();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbxText
            // 
            this.tbxText.AcceptsReturn = true;
            this.tbxText.AcceptsTab = true;
            this.tbxText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxText.Multiline = true;
            this.tbxText.Name = "tbxText";
            this.tbxText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxText.WordWrap = false;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btn확인);
            this.pnlButton.Controls.Add(this.btn취소);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(560, 36);
            // 
            // btn확인
            // 
            this.btn확인.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btn확인.Location = new System.Drawing.Point(392, 6);
            this.btn확인.Name = "btn확인";
            this.btn확인.Size = new System.Drawing.Size(75, 24);
            this.btn확인.Text = "확인";
            this.btn확인.Click += new System.EventHandler(this.btn확인_Click);
            // 
            // btn취소
            // 
            this.btn취소.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btn취소.Location = new System.Drawing.Point(475, 6);
            this.btn취소.Name = "btn취소";
            this.btn취소.Size = new System.Drawing.Size(75, 24);
            this.btn취소.Text = "취소";
            this.btn취소.Click += new System.EventHandler(this.btn취소_Click);
            // 
            // D2003
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 400);
            this.Controls.Add(this.tbxText);
            this.Controls.Add(this.pnlButton);
            this.Name = "D2003";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.D2003_Load);
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
