/*
 * Checks the settings dialog uiModifyConfig: it reads server, user and password from
 * serverinfo.ini, writes the edited values back, and saves the connection string that
 * Form1.GetConnectionString returns. A second test checks that its quit button ends the program.
 * The first test calls the dialog's private handlers through reflection instead of showing it.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RestoreDB.Tests
{
    public class ConnectionSettingsTests
    {
        // The path the program names; under Mono on Linux, a file of that name in the working
        // directory.
        private const string ServerInfo = @"C:\Sk1\serverinfo.ini";

        public ConnectionSettingsTests()
        {
            // xUnit builds a new instance for each test, so every test runs with the data folder
            // as its working directory, where the settings file is written.
            Environment.CurrentDirectory = StandIn.DataFolder;
        }

        [Fact]
        public void VerifySavesTheSettingsThatGetConnectionStringReturns()
        {
            // Padded lines check that the dialog trims each value, and the empty third line checks
            // the fallback to a default password.
            File.WriteAllLines(ServerInfo, new[] { "  server1/sql ", " sa ", "" });
            uiModifyConfig dialog = new uiModifyConfig();
            Ui.Call(dialog, "uiModifyConfig_Load", dialog, EventArgs.Empty);
            Assert.Equal("server1/sql", Ui.Field<TextBox>(dialog, "uxServerName").Text);
            Assert.Equal("sa", Ui.Field<TextBox>(dialog, "uxUserID").Text);
            // An empty password line gives the program's default password.
            Assert.NotEqual("", Ui.Field<TextBox>(dialog, "uxPassword").Text);
            // The password box masks what it holds.
            Assert.NotEqual('\0', Ui.Field<TextBox>(dialog, "uxPassword").PasswordChar);

            // Leaving the server name box normalises it.
            typeof(Control).GetMethod("OnValidated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Ui.Field<TextBox>(dialog, "uxServerName"), new object[] { EventArgs.Empty });
            // Setting a known password lets the saved connection string and file be checked
            // against it.
            Ui.Field<TextBox>(dialog, "uxPassword").Text = "pw";
            Ui.Call(dialog, "uxModifyButton_Click", dialog, EventArgs.Empty);

            Assert.False(dialog.Cancelled);
            SqlConnectionStringBuilder saved = new SqlConnectionStringBuilder(Form1.GetConnectionString());
            // The server entered as server1/sql comes back upper-cased with a backslash, and the
            // catalog is Sk1 though no line of the file named it.
            Assert.Equal(new[] { @"SERVER1\SQL", "Sk1", "sa", "pw" }, new[] { saved.DataSource, saved.InitialCatalog, saved.UserID, saved.Password });
            // The file gets the normalised values, one per line, in the order they were read.
            Assert.Equal(new[] { @"SERVER1\SQL", "sa", "pw" }, File.ReadAllLines(ServerInfo));
        }

        [Fact]
        public void CancelInTheSettingsDialogEndsTheProgram()
        {
            string opened = null;
            Ui.Run(() => Application.Run(new Form1()), form =>
            {
                // Every window other than Form1 and the dialog is recorded, so opened stays null
                // only if quitting ends the program before a file dialog or message box appears.
                if (form is uiModifyConfig)
                    Ui.Field<Button>(form, "uxQuitButton").PerformClick();
                else if (!(form is Form1))
                    opened = form.GetType().Name + ": " + Ui.Close(form);
            });
            Assert.Null(opened);
        }
    }
}
