/*
 * Checks Form1's restore. A grid row's set is written over the Sk1 data file, and a failed restore
 * shows the server's error and then a failure box. The first test drives the whole form, and the
 * second calls the private Restore method directly with a file and a set position.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace RestoreDB.Tests
{
    public class RestoreTests
    {
        [Fact]
        public void RestoreWritesTheSetChosenInTheGridOverSk1()
        {
            string file = StandIn.Backup("Sk1", "2026-11-30 22:01:10", "older set", "2026-12-01 22:00:45", "newer set");
            List<string> shown = new List<string>();

            Ui.Run(() =>
            {
                Form1 program = new Form1();
                program.Show();
                DataGridView grid = Ui.Field<DataGridView>(program, "uxBackupSets");
                // Row 1 is the older set, because the rows run newest first.
                grid.CurrentCell = grid.Rows[1].Cells["DatabaseName"];
                Ui.Field<Button>(program, "uxRestoreButton").PerformClick();
                Assert.Equal("Restore successful!", Ui.Field<TextBox>(program, "uxMessage").Text);
                program.Close();
            }, Ui.User(file, shown));

            Assert.Empty(shown);
            // The data file holds the older set's data, so the chosen row was restored, not the
            // first.
            Assert.Equal("older set\n", File.ReadAllText(Path.Combine(StandIn.DataFolder, "Sk1.mdf")));
        }

        [Fact]
        public void AFailedRestoreShowsTheServerMessageThenTheFailureBoxAndReturnsFalse()
        {
            // Restore is called without the start-up dialogs, so the connection string has to be
            // saved here first.
            StandIn.Login();
            // The data file name Other sets up the server error checked below.
            string file = StandIn.Backup("Other", "2026-11-30 22:01:10", "set of another database");
            List<string> shown = new List<string>();
            bool restored = true;

            // Every window is closed and its message kept in the order it appeared.
            Ui.Run(() => restored = (bool)Ui.Call(new Form1(), "Restore", file, 1), form => shown.Add(Ui.Close(form)));

            Assert.False(restored);
            Assert.Equal(2, shown.Count);
            Assert.Contains("Logical file 'Sk1' is not part of database 'Sk1'.", shown[0]);
            Assert.Equal("Restore FAILED.  Contact tech support.", shown[1]);
        }
    }
}
