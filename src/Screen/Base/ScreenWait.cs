/*
 * Shows a small, fixed-size, centred wait window with a set message while a screen opens, and lets
 * the caller close it even before it has appeared.
 */
namespace AlriLor.Screen.Base
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 화면을 여는 동안 띄우는 작은 대기 창
    /// </summary>
    public class ScreenWait : Form
    {
        public ScreenWait()
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = "잠시만 기다려 주십시오...";
            Controls.Add(label);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(220, 60);
            Text = "AlriLor";
        }

        /// <summary>
        /// The field is volatile, so a value set by another thread is seen when OnShown reads it.
        /// </summary>
        private volatile bool _bExit = false;

        /// <summary>
        /// 대기 창을 닫는다. 아직 표시되기 전이면 표시되자마자 닫는다.
        /// </summary>
        public void Exit()
        {
            // Close is only called once the handle exists; an earlier Exit leaves the flag for
            // OnShown, which closes the window as soon as it appears.
            _bExit = true;
            if (IsHandleCreated)
                Close();
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            if (_bExit)
                Close();
        }
    }
}
