using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Netzplan.Tests
{
    public class NetzplanTests
    {
        /// <summary>
        /// E is given three times with one Zielvorgang each. Loading merges these into one task
        /// with predecessors C, D and F.
        /// </summary>
        private static readonly string[] vorgaenge =
        {
            "<Vorgang Name=\"A\" Dauer=\"3\" />",
            "<Vorgang Name=\"B\" Dauer=\"2\"><Zielvorgang Name=\"A\" /></Vorgang>",
            "<Vorgang Name=\"C\" Dauer=\"6\"><Zielvorgang Name=\"A\" /></Vorgang>",
            "<Vorgang Name=\"D\" Dauer=\"1\"><Zielvorgang Name=\"B\" /></Vorgang>",
            "<Vorgang Name=\"F\" Dauer=\"2\"><Zielvorgang Name=\"A\" /></Vorgang>",
            "<Vorgang Name=\"E\" Dauer=\"2\"><Zielvorgang Name=\"C\" /></Vorgang>",
            "<Vorgang Name=\"E\" Dauer=\"2\"><Zielvorgang Name=\"D\" /></Vorgang>",
            "<Vorgang Name=\"E\" Dauer=\"2\"><Zielvorgang Name=\"F\" /></Vorgang>",
        };

        private static NetzPlanMain open(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<Netzplan>" + string.Concat(lines) + "</Netzplan>");
            var main = new NetzPlanMain();
            main.openPlan(path);
            File.Delete(path);
            return main;
        }

        private static T find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void openPlanLoadsLinksAndListsTheTasks()
        {
            var main = open(vorgaenge);
            // Keys keep the order in which a name first appears.
            Assert.Equal(new[] { "A", "B", "C", "D", "F", "E" }, main.allNodes.Keys);
            Assert.Equal("B C F ", main.allNodes["A"].getChildren());
            Assert.Equal("C D F ", main.allNodes["E"].getParents());
            var listBox = find<ListBox>(main, "vorgangListBox");
            Assert.Equal(main.allNodes.Values.Select(node => node.ToString()),
                listBox.Items.Cast<object>().Select(item => listBox.GetItemText(item)));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void scheduleHasTheTextbookValuesInEitherFileOrder(bool reversed)
        {
            // Reversing the file must not change any value. Row fields are name, Dauer, FAZ, FEZ,
            // SAZ, SEZ, GP, FP, FRP, UP. For F: 3 + 2 = 5, SEZ 9 from E, so SAZ 7 and GP 7 - 3 =
            // 4.
            var main = open(reversed ? vorgaenge.Reverse().ToArray() : vorgaenge);
            var expected = new[]
            {
                "A 3 0 3 0 3 0 0 0 0",
                "B 2 3 5 6 8 3 0 3 0",
                "C 6 3 9 3 9 0 0 0 0",
                "D 1 5 6 8 9 3 3 0 0",
                "F 2 3 5 7 9 4 4 4 4",
                "E 2 9 11 9 11 0 0 0 0",
            };
            foreach (string row in expected)
            {
                Node n = main.allNodes[row.Split(' ')[0]];
                Assert.Equal(row, string.Join(" ", n.name, n.duration, n.fruehStart, n.fruehEnd, n.spaetStart, n.spaetEnd,
                    n.gesamtPuffer, n.freierPuffer, n.freierRPuffer, n.unabhaengPuffer));
            }
        }

        [Fact]
        public void aTaskWithoutDauerLastsZero()
        {
            var main = open("<Vorgang Name=\"A\" Dauer=\"3\" />", "<Vorgang Name=\"B\"><Zielvorgang Name=\"A\" /></Vorgang>");
            // Without Dauer, B lasts 0, so it starts and ends at 3. The last field, its successor
            // list, is empty.
            Assert.Equal("B;0;3;3;3;3;A ;", main.allNodes["B"].ToString());
        }

        [Fact]
        public void planWindowShowsOneBoxPerTaskAndEnablesTheMainWindowWhenClosed()
        {
            var main = open(vorgaenge);
            // PerformClick raises Click only on a button that can be selected, so the form must be
            // shown.
            main.Show();
            find<Button>(main, "anzeigenButton").PerformClick();
            Assert.False(main.Enabled);
            var visual = Application.OpenForms.OfType<NetzPlanVisual>().Single();

            Assert.Equal(6, visual.allVisualNodes.Count);
            // Boxes follow allNodes order, four per row on a 280 by 150 grid, so E is at (280,
            // 150).
            Assert.Equal(new[] { 0, 280, 560, 840, 0, 280 }, visual.allVisualNodes.Select(box => box.Location.X));
            Assert.Equal(new[] { 0, 0, 0, 0, 150, 150 }, visual.allVisualNodes.Select(box => box.Location.Y));
            var b = visual.allVisualNodes[1];
            // Each box must fit its grid cell with a gap to spare.
            Assert.True(b.Width <= 270 && b.Height <= 140);
            Assert.Equal("B", b.Text);
            Assert.Equal("Dauer: 2", find<Label>(b, "dauerLabel").Text);
            Assert.Equal("FAZ: 3   FEZ: 5   SAZ: 6   SEZ: 8", find<Label>(b, "zeitenLabel").Text);
            Assert.Equal("GP: 3   FP: 0   FRP: 3   UP: 0", find<Label>(b, "pufferLabel").Text);
            Assert.Equal("Vorgänger: A ", find<Label>(b, "vorgaengerLabel").Text);
            Assert.Equal("Nachfolger: D ", find<Label>(b, "nachfolgerLabel").Text);

            // Closing the plan window must re-enable the main window.
            visual.Close();
            Assert.True(main.Enabled);
            main.Close();
        }
    }
}
