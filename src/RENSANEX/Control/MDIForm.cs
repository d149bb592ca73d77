/*
 * Plain TabPage subtype that MDIControl and QueryMDIControl create to hold each screen.
 */
using System.Windows.Forms;

namespace AlriLor.RENSANEX.Control
{
    public class MDIForm : TabPage
    {
        public MDIForm()
        {
        }
    }
}
