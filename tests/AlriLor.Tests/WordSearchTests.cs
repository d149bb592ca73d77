/*
 * Exercises the D3901 search dialog against a panel holding either a TreeView or a RichTextBox,
 * each named with one of the dialog's key constants. With builds a host form and panel on the UI
 * thread, shows the dialog over the panel, and closes both afterwards. Find types a word, clicks a
 * button, and returns the text of the message box this raises, or null if none appears. Results
 * are read from the "n/m" count label, the node back colours and the text box selection. One test
 * calls the nested searcher directly by reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlriLor.Screen;
using Xunit;

namespace AlriLor.Tests
{
    /// <summary>The word search dialog D3901 over a tree named treeView or a rich text box named tbxTextJson.</summary>
    [Collection("UI")]
    public class WordSearchTests
    {
        /// <summary>
        /// Three nodes under one root. "account" appears in the first and third, which gives the 2
        /// hits the tests expect, and "a" appears in all three. Tag is a parameter because an
        /// untagged tree is not searched.
        /// </summary>
        private static TreeView Tree(Panel panel, object tag)
        {
            var tree = new TreeView { Name = D3901.KEY_TREEVIEW, Tag = tag };
            TreeNode root = tree.Nodes.Add("root");
            root.Nodes.Add("account : 110");
            root.Nodes.Add("amount : 150000");
            root.Nodes.Add("account_name : 급여");
            panel.Controls.Add(tree);
            return tree;
        }

        /// <summary>The caller's part: a panel with its control, then the dialog over it.</summary>
        private static void With(Action<Panel> fill, Action<Panel, D3901> test)
        {
            Ui.Run(() =>
            {
                var host = new Form();
                var panel = new Panel { Dock = DockStyle.Fill };
                host.Controls.Add(panel);
                fill(panel);
                host.Show();
                // The dialog receives the panel, not the control; the control is recognised
                // through the key name given to it in fill.
                var dialog = new D3901(panel);
                dialog.Show(host);
                try
                {
                    test(panel, dialog);
                }
                finally
                {
                    dialog.Close();
                    host.Close();
                }
            });
        }

        private static string Find(D3901 dialog, string word, string button = "btn찾기")
        {
            Ui.Field<TextBox>(dialog, "tbx단어").Text = word;
            // PerformClick runs the click handler synchronously, so any message box it opens is
            // answered with OK before Find returns.
            return Ui.MessageBoxText(() => Ui.Field<Button>(dialog, button).PerformClick());
        }

        private static string Count(D3901 dialog)
        {
            return Ui.Field<Label>(dialog, "lb개수").Text;
        }

        private static Color[] Colors(TreeView tree)
        {
            // Back colours of the root's children, in the order Tree added them.
            return tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.BackColor).ToArray();
        }

        [Fact]
        public void TreeSearchCountsColoursAndWrapsBothWays()
        {
            With(panel => Tree(panel, "json"), (panel, dialog) =>
            {
                var tree = (TreeView)panel.Controls[0];

                // A first search reports the hit count and selects hit 1 of 2.
                Assert.Equal("2건의 검색결과가 있습니다.", Find(dialog, "account"));
                Assert.Equal("1/2", Count(dialog));
                // The current hit is YellowGreen, other hits are Yellow, and non-hits stay
                // Transparent.
                Assert.Equal(new[] { Color.YellowGreen, Color.Transparent, Color.Yellow }, Colors(tree));

                // Searching the same word again moves to the next hit without a message.
                Assert.Null(Find(dialog, "account"));
                Assert.Equal("2/2", Count(dialog));
                Assert.Equal(new[] { Color.Yellow, Color.Transparent, Color.YellowGreen }, Colors(tree));
                // From 2/2, one more search wraps to 1/2 and reports the wrap with a message.
                Assert.Equal("검색이 완료되었습니다.", Find(dialog, "account"));
                Assert.Equal("1/2", Count(dialog));

                // From 1/2, the previous button wraps back to 2/2.
                Assert.Equal("검색이 완료되었습니다.", Find(dialog, "account", "btn이전"));
                Assert.Equal("2/2", Count(dialog));

                // a search without hits first clears the earlier highlighting
                Assert.Equal("검색결과가 없습니다.", Find(dialog, "ACCOUNT"));
                Assert.Equal(new[] { Color.Transparent, Color.Transparent, Color.Transparent }, Colors(tree));
                // Leaves a highlight in place, so that closing has something to clear.
                Find(dialog, "amount");

                // closing clears the highlighting
                dialog.Close();
                Assert.Equal(new[] { Color.Transparent, Color.Transparent, Color.Transparent }, Colors(tree));
            });
        }

        [Fact]
        public void TextSearchCountsColoursAndWraps()
        {
            With(panel => panel.Controls.Add(new RichTextBox { Name = D3901.KEY_TEXTBOX, Text = "amount 1, amount 2, amount 3" }), (panel, dialog) =>
            {
                var text = (RichTextBox)panel.Controls[0];

                Assert.Equal("3건의 검색결과가 있습니다.", Find(dialog, "amount"));
                Assert.Equal("1/3", Count(dialog));
                // The first "amount" starts at offset 0.
                Assert.Equal(0, text.SelectionStart);
                Assert.Equal(Color.YellowGreen, text.SelectionBackColor);

                Find(dialog, "amount", "btn이전");
                Assert.Equal("3/3", Count(dialog));
                // Each "amount n, " is 10 characters long, so the hits start at 0, 10 and 20.
                // Previous from 1/3 wraps to the third hit, at 20 with length 6.
                Assert.Equal(20, text.SelectionStart);
                Assert.Equal(6, text.SelectionLength);

                // a changed text restarts the search
                text.Text = "amount only once";
                // The text now has one hit, and the count restarts at 1/1 instead of continuing
                // from 3/3.
                Assert.Equal("1건의 검색결과가 있습니다.", Find(dialog, "amount"));
                Assert.Equal("1/1", Count(dialog));

                // a search without hits, then closing, leaves no highlighting
                Assert.Equal("검색결과가 없습니다.", Find(dialog, "AMOUNT"));
                dialog.Close();
                // Selects where the old hit was, so its back colour can be read.
                text.Select(0, 6);
                Assert.Equal(Color.Transparent, text.SelectionBackColor);
            });
        }

        [Fact]
        public void TextSearchFindsEveryHitOfAWordRepeatedManyThousandTimes()
        {
            Ui.Run(() =>
            {
                // the searcher behind the dialog, without the highlighting of every hit
                var text = new RichTextBox { Name = D3901.KEY_TEXTBOX, Text = string.Concat(Enumerable.Repeat("ab ", 50000)) };
                Type searcher = typeof(D3901).GetNestedType("SearchTextBox", BindingFlags.NonPublic);
                object mode = Enum.Parse(typeof(D3901).GetNestedType("SEARCH_MODE", BindingFlags.NonPublic), "DEFAULT");
                var hits = (List<int[]>)searcher.GetMethod("SearchText", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Activator.CreateInstance(searcher, text), new object[] { text, 0, "ab", mode });
                Assert.Equal(50000, hits.Count);
                // The last hit starts at 3 × 49999 = 149997 and has length 2.
                Assert.Equal(new[] { 3 * 49999, 2 }, hits[49999]);
            });
        }

        [Fact]
        public void RegularExpressionChangedWordEmptyWordAndUntaggedTree()
        {
            With(panel => Tree(panel, null), (panel, dialog) =>
            {
                var tree = (TreeView)panel.Controls[0];

                // a tree without Tag is not searchable: no message, 0/0
                Assert.Null(Find(dialog, "account"));
                Assert.Equal("0/0", Count(dialog));

                tree.Tag = "json";
                // In regex mode, ^ anchors at the start of a node's text, so only "account_name :
                // ..." matches, which is child index 2.
                Ui.Field<RadioButton>(dialog, "rbo정규식").Checked = true;
                Assert.Equal("1건의 검색결과가 있습니다.", Find(dialog, @"^acc\w+_name"));
                Assert.Equal(Color.YellowGreen, Colors(tree)[2]);

                // a changed word starts again at its first hit
                Ui.Field<RadioButton>(dialog, "rbo기본").Checked = true;
                // Every node's text contains "a", which gives 3 hits starting at 1/3.
                Assert.Equal("3건의 검색결과가 있습니다.", Find(dialog, "a"));
                Assert.Equal("1/3", Count(dialog));
                Assert.Equal("검색결과가 없습니다.", Find(dialog, "zzz"));
                Assert.Equal("0/0", Count(dialog));

                // an empty word does nothing
                Find(dialog, "account");
                Assert.Null(Find(dialog, ""));
                Assert.Equal("1/2", Count(dialog));
            });
        }
    }
}
