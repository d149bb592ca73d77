using System;
using System.Windows.Forms;
using AlriLor.Screen;

namespace WordSearch
{
    /// <summary>
    /// Does the caller's part for D3901: a panel holding a tree named "treeView" (searchable when its
    /// Tag is set) or a rich text box named "tbxTextJson", then the dialog shown over it.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var form = new Form { Text = "D3901 예제", Width = 500, Height = 400 };
            var panel = new Panel { Dock = DockStyle.Fill };
            if (args.Length > 0 && args[0] == "text")
            {
                panel.Controls.Add(new RichTextBox
                {
                    Name = D3901.KEY_TEXTBOX,
                    Dock = DockStyle.Fill,
                    Text = "{\n  \"account\": \"110-222-333\",\n  \"amount\": 150000,\n  \"account_name\": \"급여계좌\"\n}",
                });
            }
            else
            {
                var tree = new TreeView { Name = D3901.KEY_TREEVIEW, Dock = DockStyle.Fill, Tag = "json" };
                TreeNode root = tree.Nodes.Add("root");
                root.Nodes.Add("account : 110-222-333");
                root.Nodes.Add("amount : 150000");
                root.Nodes.Add("account_name : 급여계좌");
                tree.ExpandAll();
                panel.Controls.Add(tree);
            }
            form.Controls.Add(panel);
            form.Shown += (s, e) =>
            {
                var dialog = new D3901(panel) { StartPosition = FormStartPosition.Manual };
                dialog.Location = new System.Drawing.Point(form.Right, form.Top);
                dialog.Show(form);
            };
            Application.Run(form);
        }
    }
}
