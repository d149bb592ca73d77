/*
 * Screen base for global screens; it only overrides GetScreenType to report SCREEN_TYPE.GLOBAL
 * instead of NONE.
 */
namespace AlriLor.Screen.Base
{
    using System.Windows.Forms;
    using AlriLor.RENSANEX.Global;

    public class GlobalScreenBase : ScreenBase
    {
        #region Methods (1)

        public override SCREEN_TYPE GetScreenType()
        {
            return SCREEN_TYPE.GLOBAL;
        }

        #endregion Methods
    }
}
