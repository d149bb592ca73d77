/*
 * Screen base for form screens: it reports SCREEN_TYPE.FORM, declines multiple instances, and
 * keeps the main window's title in step with screen activation. On activation it shows the
 * application title plus the name of the form the MDI control reports as active. On close it
 * restores the bare application title. Both handlers run the base event first and do nothing while
 * the main form is missing or disposed.
 */
namespace AlriLor.Screen.Base
{
    using System;
    using System.Windows.Forms;
    using AlriLor.RENSANEX.Global;

    public class FormScreenBase : ScreenBase
    {
        #region Fields (1)

        private bool _bIsActive = true;

        #endregion Fields

        #region Properties (1)

        public bool IsActive
        {
            get { return _bIsActive; }
            set { _bIsActive = value; }
        }

        #endregion Properties

        #region Methods (4)

        public override SCREEN_TYPE GetScreenType()
        {
            return SCREEN_TYPE.FORM;
        }

        public override bool UseMutipleInstance()//same for dialog form.
        {
            return false;       //false=use owner.
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            //--------------------------------------------------
            // 화면 표시명
            //--------------------------------------------------
            Form frmMain = GApplication.MainForm;
            // The main form may already be gone during shutdown, and setting its title would then
            // fail.
            if (frmMain == null || frmMain.IsDisposed) return;

            ScreenBase frmActive = GApplication.MDIControl.getActiveForm();
            // The main window title names the activated form screen after the application title.
            frmMain.Text = frmActive == null ? GApplication.Title : GApplication.Title + " - " + frmActive.GetScreenName();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            //--------------------------------------------------
            // 화면 표시명
            //--------------------------------------------------
            Form frmMain = GApplication.MainForm;
            if (frmMain == null || frmMain.IsDisposed) return;

            frmMain.Text = GApplication.Title;
        }

        #endregion Methods
    }
}
