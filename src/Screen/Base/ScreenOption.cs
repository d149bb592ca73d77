namespace AlriLor.Screen.Base
{
    using System.Linq;
    using System.Windows.Forms;
    using AlriLor.RENSANEX.Common.Data;

    /// <summary>
    /// Settings passed to a screen when it is opened, including data for it and whether it opens
    /// modal.
    /// </summary>
    public class ScreenOption
    {
        /// <summary>
        /// Owner는 Modal일때만 지정을 합니다.
        /// </summary>
        public Form Owner = null; //--> back to parent form from dialog form.
        public ObjectDictionary Data = new ObjectDictionary(); //--> Data to dialog form.
        public bool DoModal = true; //--> do modal dialog form.
    }
}
