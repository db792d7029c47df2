/*
 * Checks that Form1, given a backup file through the file dialog that Ui.User answers, lists that
 * file's backup sets, and that a file the server can't read ends the program with the server's
 * message. Each test runs the forms on Ui.Run's thread and collects the text of any other window
 * in shown, which stays empty when nothing goes wrong.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RestoreDB.Tests
{
    public class BackupSetsTests
    {
        [Fact]
        public void TheProgramListsTheSetsOfTheChosenFileNewestFirst()
        {
            // Two sets, and the later one carries 1234566 characters of data, so it should head
            // the grid and give a size in megabytes.
            string file = StandIn.Backup("Sk1", "2026-11-30 22:01:10", "older set", "2026-12-01 22:00:45", new string('x', 1234566));
            List<string> shown = new List<string>();

            Ui.Run(() =>
            {
                Form1 program = new Form1();
                program.Show();
                DataGridView grid = Ui.Field<DataGridView>(program, "uxBackupSets");
                Assert.StartsWith("Choose backup set from " + file, program.Text);
                // Position is read by name below but is not among these, so it exists as a hidden
                // column.
                Assert.Equal(new[] { "Database", "Backed Up On", "Size" }, grid.Columns.Cast<DataGridViewColumn>().Where(column => column.Visible).Select(column => column.HeaderText));
                // Position 2 is the later set, so this order means newest first.
                Assert.Equal(new[] { 2, 1 }, grid.Rows.Cast<DataGridViewRow>().Select(row => System.Convert.ToInt32(row.Cells["Position"].Value)));
                // The newer set's 1234566 characters are expected to show as 1.235 MB, rounded to
                // three places.
                Assert.Equal("1.235 MB", grid.Rows[0].Cells["BackupSizeString"].Value);
                program.Close();
            }, Ui.User(file, shown));

            Assert.Empty(shown);
        }

        [Fact]
        public void AFileThatIsNotABackupShowsTheServerMessageAndEndsTheProgram()
        {
            string file = StandIn.Backup("Sk1");
            // The file from StandIn.Backup is kept only for its path and filled with text the
            // server can't parse.
            File.WriteAllText(file, "not a backup");
            List<string> shown = new List<string>();

            // Mono reports an exception that escapes Form1_Load on the console, then closes the form.
            TextWriter output = System.Console.Out;
            StringWriter console = new StringWriter();
            System.Console.SetOut(console);
            Ui.Run(() => Application.Run(new Form1()), Ui.User(file, shown));
            System.Console.SetOut(output);

            Assert.Contains("is incorrectly formed", shown.Single());
            // Empty console output means the exception never escaped Form1_Load.
            Assert.Equal("", console.ToString());
        }
    }
}
