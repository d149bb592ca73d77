/*
 * Decrypts the text typed into the upper box with GCrypto.M_CRYPTO and shows the result in the
 * read-only lower box. Pressing Enter anywhere in the form triggers 복호화, because that button is
 * the AcceptButton.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using AlriLor.RENSANEX.Global;
using AlriLor.Screen.Base;

namespace AlriLor.Screen
{
    /// <summary>
    /// 복호화: 입력한 암호문을 설정의 Blowfish 키로 복호화해 보여준다.
    /// </summary>
    public class D3801 : DialogScreenBase
    {
        private Label lb암호문;
        private TextBox tbx암호문;
        private Button btn복호화;
        private Label lb복호문;
        private TextBox tbx복호문;

        public D3801()
        {
            InitializeComponent();
        }

        public override string GetScreenCode()
        {
            return "3801";
        }

        public override string GetScreenName()
        {
            return "[D3801] 복호화";
        }

        public override string GetScreenDescription()
        {
            return "암호화된 문자열을 복호화합니다.";
        }

        private void btn복호화_Click(object sender, EventArgs e)
        {
            try
            {
                // Leading and trailing whitespace is trimmed first, so pasted text with stray
                // spaces or line breaks still decrypts.
                tbx복호문.Text = GCrypto.M_CRYPTO.DecryptString(tbx암호문.Text.Trim());
            }
            catch (Exception ex)
            {
                // On any failure the output box is cleared, so no earlier result stays next to the
                // new input.
                Trace.WriteLine(ex.Message);
                tbx복호문.Text = string.Empty;
                MessageBoxStop("복호화할 수 없는 문자열입니다.");
            }
        }

        private void InitializeComponent()
        {
            this.lb암호문 = new System.Windows.Forms.Label();
            this.tbx암호문 = new System.Windows.Forms.TextBox();
            this.btn복호화 = new System.Windows.Forms.Button();
            this.lb복호문 = new System.Windows.Forms.Label();
            this.tbx복호문 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lb암호문
            // 
            this.lb암호문.Location = new System.Drawing.Point(12, 15);
            this.lb암호문.Name = "lb암호문";
            this.lb암호문.Size = new System.Drawing.Size(60, 20);
            this.lb암호문.Text = "암호문";
            // 
            // tbx암호문
            // 
            this.tbx암호문.Location = new System.Drawing.Point(78, 12);
            this.tbx암호문.Name = "tbx암호문";
            this.tbx암호문.Size = new System.Drawing.Size(250, 21);
            // 
            // btn복호화
            // 
            this.btn복호화.Location = new System.Drawing.Point(334, 11);
            this.btn복호화.Name = "btn복호화";
            this.btn복호화.Size = new System.Drawing.Size(70, 23);
            this.btn복호화.Text = "복호화";
            this.btn복호화.Click += new System.EventHandler(this.btn복호화_Click);
            // 
            // lb복호문
            // 
            this.lb복호문.Location = new System.Drawing.Point(12, 45);
            this.lb복호문.Name = "lb복호문";
            this.lb복호문.Size = new System.Drawing.Size(60, 20);
            this.lb복호문.Text = "복호문";
            // 
            // tbx복호문
            // 
            this.tbx복호문.Location = new System.Drawing.Point(78, 42);
            this.tbx복호문.Name = "tbx복호문";
            this.tbx복호문.ReadOnly = true;
            this.tbx복호문.Size = new System.Drawing.Size(326, 21);
            // 
            // D3801
            // 
            this.AcceptButton = this.btn복호화;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 78);
            this.Controls.Add(this.lb암호문);
            this.Controls.Add(this.tbx암호문);
            this.Controls.Add(this.btn복호화);
            this.Controls.Add(this.lb복호문);
            this.Controls.Add(this.tbx복호문);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "D3801";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
