using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class FormTests
    {
        static T Control<T>(Form form, string name) where T : Control
        {
            // Controls[name] searches only the form's direct children and gives null for a name it
            // cannot find.
            return (T)form.Controls[name];
        }

        [Fact]
        public void POSTaggerFormTagsEachTokenFromTheLexicon()
        {
            // The form is built in its own program's output folder, so relative paths it opens
            // resolve there.
            Environment.CurrentDirectory = Programs.OutputFolder("004_POSTaggerTest");
            using (Form form = new POSTaggerTest.POSTaggerForm())
            {
                // PerformClick raises Click only on a button that can be selected, which needs the
                // form to be shown.
                form.Show();
                TextBox text = Control<TextBox>(form, "tb_text");
                Button button = Control<Button>(form, "btn_find_POST");
                DataGridView grid = Control<DataGridView>(form, "dgv_POSTs");
                Func<string[]> rows = () => grid.Rows.Cast<DataGridViewRow>()
                    .Select(row => row.Cells[0].Value + "/" + row.Cells[1].Value).ToArray();

                text.Text = "The quick brown fox jumps over the lazy dog.";
                button.PerformClick();
                Assert.Equal(new[] { "The/DT", "quick/JJ", "brown/JJ", "fox/NN", "jumps/VBZ", "over/IN", "the/DT",
                    "lazy/JJ", "dog/NN", "./." }, rows());

                text.Text = "Cars run";
                button.PerformClick();
                // Each click replaces the grid's rows rather than adding to them.
                Assert.Equal(new[] { "Cars/NNS", "run/VB" }, rows());

                text.Text = "";
                button.PerformClick();
                Assert.Empty(rows());
            }
        }

        [Fact]
        public void WordNETFormListsTheRelationsOfTheWordsNounSenses()
        {
            Environment.CurrentDirectory = Programs.OutputFolder("005_WordNETTest");
            using (Form form = new WordNETTest.WordNETEngineTestForm())
            {
                form.Show();
                TextBox text = Control<TextBox>(form, "tb_text");
                Button button = Control<Button>(form, "btn_search");
                Func<string, string[]> items = name => Control<ListBox>(form, name).Items.Cast<string>().ToArray();
                string[] lists = { "lb_synonym", "lb_hypernym", "lb_hyponym", "lb_merenym", "lb_others" };

                text.Text = "car";
                button.PerformClick();
                // Every listed synonym must be one of these words: all of them come from the noun
                // senses of "car".
                Assert.Superset(new HashSet<string> { "car", "auto", "automobile", "motorcar", "railcar" }, new HashSet<string>(items("lb_synonym")));
                Assert.Contains("motor vehicle", items("lb_hypernym"));
                Assert.Contains("ambulance", items("lb_hyponym"));
                Assert.Contains("air bag", items("lb_merenym"));
                Assert.Contains(items("lb_others"), item => item.StartsWith("TopicDomainMember : "));
                // Each other relation is listed as its name, " : " and a word.
                Assert.All(items("lb_others"), item => Assert.Matches(@"^[A-Za-z]+ : .+$", item));

                text.Text = "dog";
                button.PerformClick();
                Assert.Contains("canine", items("lb_hypernym"));
                // A new search clears the results of the one before.
                Assert.DoesNotContain("motor vehicle", items("lb_hypernym"));

                // An unknown word and an empty one both leave all five lists empty.
                foreach (string word in new[] { "qwxyzk", "" })
                {
                    text.Text = word;
                    button.PerformClick();
                    Assert.All(lists, list => Assert.Empty(items(list)));
                }
            }
        }
    }
}
