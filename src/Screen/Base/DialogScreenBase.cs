/*
 * Screen base for dialog screens; it differs from ScreenBase only in reporting SCREEN_TYPE.DIALOG.
 */
namespace AlriLor.Screen.Base
{
    using System.Windows.Forms;
    using AlriLor.RENSANEX.Global;

    public class DialogScreenBase : ScreenBase
    {
        #region Methods (1)

        public override SCREEN_TYPE GetScreenType()
        {
            return SCREEN_TYPE.DIALOG;
        }

        #endregion Methods
    }
}
