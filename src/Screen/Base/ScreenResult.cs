namespace AlriLor.Screen.Base
{
    using System.Linq;
    using System.Windows.Forms;
    using AlriLor.RENSANEX.Common.Data;

    /// <summary>
    /// What a screen hands back to the screen that opened it when it closes.
    /// </summary>
    public class ScreenResult
    {
        public DialogResult DialogResult = DialogResult.None; //-->dialog result
        public string ScreenName = "[NONE]"; //--> back to parent form from dialog form.
        public ScreenBase ScreenBase = null; //--> back to parent form from dialog form.
        public ObjectDictionary Data = new ObjectDictionary(); //--> back to paret form from dialog form.
    }
}
