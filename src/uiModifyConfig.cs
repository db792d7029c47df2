/*
 * Confirms the SQL Server connection settings before Form1 runs any query. Load prefills server,
 * user and password from the first three lines of the ini file when it exists. Verify builds a
 * connection string for the Sk1 catalog and hands it to ConfigSettings.WriteSetting under the key
 * Form1.GetConnectionString reads. It then writes the three values back to the ini file and closes
 * with Cancelled false, while Cancel closes with Cancelled true. The caller reads Cancelled after
 * ShowDialog returns.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;

namespace RestoreDB
{
    public partial class uiModifyConfig : Form
    {
        /// <summary>
        /// Stays false unless Cancel is pressed, and Form1 exits when it is true.
        /// </summary>
        private bool _cancelled;

        public bool Cancelled
        {
            get { return _cancelled; }
            set { _cancelled = value; }
        }

        public uiModifyConfig()
        {
            InitializeComponent();
        }

        private void uiModifyConfig_Load(object sender, EventArgs e)
        {
            string thisServerName = "";
            string thisUserID = "";
            string thisPassword = "";
            string fileName = @"C:\Sk1\serverinfo.ini";
            // See if a serverinfo.ini file exists and get prepopulated information if it does
            if (File.Exists(fileName))
            {
                StreamReader reader = null;
                try
                {
                    reader = new System.IO.StreamReader(fileName);
                    string line = "";
                    int i = 0;
                    while (reader.Peek() >= 0)
                    {
                        // Trimming keeps stray spaces out of the values that later go into the
                        // connection string.
                        line = reader.ReadLine().Trim();
                        switch (i)
                        {
                            case 0:
                                thisServerName = line;
                                break;
                            case 1:
                                thisUserID = line;
                                break;
                            case 2:
                                thisPassword = line;
                                break;
                            default:
                                break;
                        }
                        i++;
                    }
                    // An empty or missing third line is replaced by a built-in password before the
                    // fields are prefilled.
                    if (string.IsNullOrEmpty(thisPassword))
                        thisPassword = "<default-password>";
                }
                catch (Exception ex)
                {
                    // On a read error the message is shown, and the fields keep whatever lines
                    // were read before it.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    // Close the file
                    if (reader != null)
                        reader.Close();
                }
            }

            // Get the version.
            string assemblyLocation = System.Reflection.Assembly.GetAssembly(this.GetType()).Location;
            System.Reflection.AssemblyName assembly = System.Reflection.AssemblyName.GetAssemblyName(assemblyLocation);
            string version = assembly.Version.ToString();
            version = version.Substring(0, version.Length - 2);

            this.Text = "Verify configuration settings" +
                "                                               v " + version;
            uxServerName.Text = thisServerName;
            uxUserID.Text = thisUserID;
            uxPassword.Text = thisPassword;
        }

        private void uxServerName_Validated(object sender, EventArgs e)
        {
            // Runs when focus leaves the box, e.g. host/sqlexpress becomes HOST\SQLEXPRESS, the
            // backslash form that a named instance uses.
            uxServerName.Text = uxServerName.Text.Replace("/", "\\");
            uxServerName.Text = uxServerName.Text.ToUpper();
        }
        private void uxServerName_KeyDown(object sender, KeyEventArgs e)
        {
            // Shared by the server and password boxes: Enter moves to the next control as Tab
            // would, and SuppressKeyPress stops the key reaching the text box.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                SendKeys.Send("{TAB}");
            }
        }
        private void uxModifyButton_Click(object sender, EventArgs e)
        {
            string thisServerName = uxServerName.Text;
            string thisUserID = uxUserID.Text;
            string thisPassword = uxPassword.Text;
            
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = thisServerName;
            builder.InitialCatalog = "Sk1";
            // An explicit user ID and password make this a SQL Server authentication login.
            builder.UserInstance = false;
            builder.UserID = thisUserID;
            builder.Password = thisPassword;
            string connectionString = builder.ConnectionString;
            ConfigSettings.WriteSetting("connectionString", connectionString);

            string[] lines = { thisServerName, thisUserID, thisPassword };
            // Overwrites the ini file with the three values so the next run prefills them.
            File.WriteAllLines(@"C:\Sk1\serverinfo.ini", lines);
            BeepRecordSaved();
            _cancelled = false;
            Close();
        }

        private void uxQuitButton_Click(object sender, EventArgs e)
        {
            // Close on a modal form only ends the dialog after this handler returns, so the flag
            // set afterwards is still seen by the caller.
            Close();
            _cancelled = true;
        }

        /// <summary>
        /// Same rising two-tone chirp as in Form1, played once the settings are saved.
        /// </summary>
        private void BeepRecordSaved()
        {
            Console.Beep(592, 50);
            Console.Beep(790, 80);
        }
        
        private void BeepWarning()
        {
            Console.Beep(170, 150);
            Console.Beep(120, 150);
        }
    }
}
