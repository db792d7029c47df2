/*
 * Lets the user pick a SQL Server backup file, lists the backup sets it holds, and restores the
 * chosen set over the Sk1 database. Form1_Load runs the connection dialog first, then the file
 * picker, then GetBackupSets. GetBackupSets runs RESTORE HEADERONLY and returns a view, newest
 * first, that the grid binds to. The chosen path stays in _thisLocation for the Restore button.
 * That button's handler reads the selected row's Position and passes both values to Restore.
 * Restore and GetBackupSets each open their own connection from the appSettings connection string,
 * which the dialog's Verify handler hands to ConfigSettings under the same key.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;

namespace RestoreDB
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Full path of the chosen backup file. Form1_Load sets it and the Restore button handler
        /// reads it, so a restore relies on Load having run to the end.
        /// </summary>
        private string _thisLocation;

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Shown modally so the connection settings are confirmed before any query runs.
            // Cancelled is read only after ShowDialog returns.
            uiModifyConfig uiModifyConfig = new uiModifyConfig();
            uiModifyConfig.ShowDialog();
            if (uiModifyConfig.Cancelled == true)
            {
                // Application.Exit only asks the message loop to close, so the return that follows
                // is needed to stop the rest of Load from running.
                Application.Exit();
                return;
            }
            _thisLocation = @"C:\Sk1";
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "bak files (*.bak)|*.bak";
            DialogResult result = openFileDialog.ShowDialog();
            // Closing the picker without choosing a file also returns Cancel, and nothing is
            // loaded then.
            if (result == DialogResult.Cancel)
            {
                Application.Exit();
                return;
            }
            _thisLocation = openFileDialog.FileName;

            string assemblyLocation = System.Reflection.Assembly.GetAssembly(this.GetType()).Location;
            System.Reflection.AssemblyName assembly = System.Reflection.AssemblyName.GetAssemblyName(assemblyLocation);
            string version = assembly.Version.ToString();
            version = version.Substring(0, version.Length - 2);
            this.Text = "Choose backup set from " + _thisLocation + "                         v " + version;
            DataView dv;
            // The server, not this machine, opens the path given to RESTORE HEADERONLY, so the
            // file must be reachable from the server's side.
            dv = GetBackupSets(_thisLocation);
            // Fill the column BackupSizeString with the BackupSize converted to megabytes
            foreach (DataRowView r in dv)
            {
                // BackupSize is in bytes and is divided by 10^6, not 2^20, e.g. 123456789 bytes
                // gives 123.457 MB. Writing through the DataRowView sets the underlying DataTable
                // row.
                r["BackupSizeString"] =  ((Convert.ToDecimal(r["BackupSize"])/1000000).ToString("F3") + " MB");
            }
            // Binding creates one grid column per DataTable column, named after it, and the
            // lookups below rely on those names.
            uxBackupSets.DataSource = dv;
            // When the header query fails, the view has no rows and no backup columns. This exit
            // must come before the column lookups below, which would fail on the missing names.
            // The view is counted, as the grid's rows include its new-row placeholder.
            if (dv.Count == 0)
            {
                Application.Exit();
                return;
            }
            // Hide the set of columns that are of limited interest
            uxBackupSets.Columns["BackupName"].Visible = false;
            uxBackupSets.Columns["BackupDescription"].Visible = false;
            uxBackupSets.Columns["BackupType"].Visible = false;
            uxBackupSets.Columns["ExpirationDate"].Visible = false;
            uxBackupSets.Columns["Compressed"].Visible = false;
            uxBackupSets.Columns["Position"].Visible = false;
            uxBackupSets.Columns["DeviceType"].Visible = false;
            uxBackupSets.Columns["UserName"].Visible = false;
            uxBackupSets.Columns["ServerName"].Visible = false;
            // Of the columns set here, only DatabaseName, BackupFinishDate and BackupSizeString
            // are made visible. BackupSize is styled but stays hidden, with the formatted string
            // shown in its place.
            uxBackupSets.Columns["DatabaseName"].Visible = true;
            uxBackupSets.Columns["DatabaseName"].Width = 65;
            uxBackupSets.Columns["DatabaseName"].HeaderText = "Database";
            uxBackupSets.Columns["DatabaseVersion"].Visible = false;
            uxBackupSets.Columns["DatabaseCreationDate"].Visible = false;
            uxBackupSets.Columns["BackupSize"].Visible = false;
            uxBackupSets.Columns["BackupSize"].Width = 100;
            uxBackupSets.Columns["BackupSize"].HeaderText = "Size";
            uxBackupSets.Columns["BackupSize"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            uxBackupSets.Columns["BackupSize"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            uxBackupSets.Columns["FirstLSN"].Visible = false;
            uxBackupSets.Columns["LastLSN"].Visible = false;
            uxBackupSets.Columns["CheckpointLSN"].Visible = false;
            uxBackupSets.Columns["DatabaseBackupLSN"].Visible = false;
            uxBackupSets.Columns["BackupStartDate"].Visible = false;
            uxBackupSets.Columns["BackupFinishDate"].Visible = true;
            uxBackupSets.Columns["BackupFinishDate"].Width = 155;
            // Format g is the current culture's general date with short time.
            uxBackupSets.Columns["BackupFinishDate"].DefaultCellStyle.Format = "g";
            uxBackupSets.Columns["BackupFinishDate"].HeaderText = "Backed Up On";
            uxBackupSets.Columns["SortOrder"].Visible = false;
            uxBackupSets.Columns["CodePage"].Visible = false;
            uxBackupSets.Columns["UnicodeLocaleId"].Visible = false;
            uxBackupSets.Columns["UnicodeComparisonStyle"].Visible = false;
            uxBackupSets.Columns["CompatibilityLevel"].Visible = false;
            uxBackupSets.Columns["SoftwareVendorId"].Visible = false;
            uxBackupSets.Columns["SoftwareVersionMajor"].Visible = false;
            uxBackupSets.Columns["SoftwareVersionMinor"].Visible = false;
            uxBackupSets.Columns["SoftwareVersionBuild"].Visible = false;
            uxBackupSets.Columns["MachineName"].Visible = false;
            uxBackupSets.Columns["Flags"].Visible = false;
            uxBackupSets.Columns["BindingID"].Visible = false;
            uxBackupSets.Columns["RecoveryForkID"].Visible = false;
            uxBackupSets.Columns["Collation"].Visible = false;
            uxBackupSets.Columns["FamilyGUID"].Visible = false;
            uxBackupSets.Columns["HasBulkLoggedData"].Visible = false;
            uxBackupSets.Columns["IsSnapshot"].Visible = false;
            uxBackupSets.Columns["IsReadOnly"].Visible = false;
            uxBackupSets.Columns["IsSingleUser"].Visible = false;
            uxBackupSets.Columns["HasBackupChecksums"].Visible = false;
            uxBackupSets.Columns["IsDamaged"].Visible = false;
            uxBackupSets.Columns["BeginsLogChain"].Visible = false;
            uxBackupSets.Columns["HasIncompleteMetaData"].Visible = false;
            uxBackupSets.Columns["IsForceOffline"].Visible = false;
            uxBackupSets.Columns["IsCopyOnly"].Visible = false;
            uxBackupSets.Columns["FirstRecoveryForkID"].Visible = false;
            uxBackupSets.Columns["ForkPointLSN"].Visible = false;
            uxBackupSets.Columns["RecoveryModel"].Visible = false;
            uxBackupSets.Columns["DifferentialBaseLSN"].Visible = false;
            uxBackupSets.Columns["DifferentialBaseGUID"].Visible = false;
            uxBackupSets.Columns["BackupTypeDescription"].Visible = false;
            uxBackupSets.Columns["BackupSetGUID"].Visible = false;
            uxBackupSets.Columns["CompressedBackupSize"].Visible = false;
            // Right alignment keeps the three-decimal size strings lined up under a right-aligned
            // header.
            uxBackupSets.Columns["BackupSizeString"].Visible = true;
            uxBackupSets.Columns["BackupSizeString"].Width = 100;
            uxBackupSets.Columns["BackupSizeString"].HeaderText = "Size";
            uxBackupSets.Columns["BackupSizeString"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            uxBackupSets.Columns["BackupSizeString"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            uxBackupSets.RowHeadersVisible = false;
            // Dropping the new-row placeholder keeps grid rows one to one with rows of the view.
            uxBackupSets.AllowUserToAddRows = false;
            uxBackupSets.CellBorderStyle = DataGridViewCellBorderStyle.None;
            uxBackupSets.AlternatingRowsDefaultCellStyle.BackColor=Color.WhiteSmoke;
            // Gives the grid focus so the arrow keys move the selection right away.
            uxBackupSets.Select();
        }

        /// <summary>
        /// Reads the key that uiModifyConfig's Verify handler passes to
        /// ConfigSettings.WriteSetting. AppSettings returns null when the key is absent.
        /// </summary>
        public static string GetConnectionString()
        {
            return ConfigurationManager.AppSettings["connectionString"];
        }

        /// <summary>
        /// Rising two-tone chirp, each call giving frequency in hertz and duration in milliseconds,
        /// played after a successful save or restore.
        /// </summary>
        private void BeepRecordSaved()
        {
            Console.Beep(592, 50);
            Console.Beep(790, 80);
        }

        /// <summary>
        /// Two low, falling tones used on failure. Console.Beep blocks until each tone ends.
        /// </summary>
        private void BeepWarning()
        {
            Console.Beep(170, 150);
            Console.Beep(120, 150);
        }

        private void uxNoButton_Click(object sender, EventArgs e)
        {
            Close();
            Application.Exit();
        }

        /// <summary>
        /// Restores backup set number fileNum from fileName over Sk1 and returns false when any
        /// step throws. Errors are shown to the user here, so callers only branch on the result.
        /// </summary>
        private bool Restore(string fileName, int fileNum)
        {
            bool succeeded = true;
            SqlConnection sqlConnection1 = new SqlConnection(GetConnectionString());
            // This section gets the location of the data file and the logical name of the data file
            // of the Sk1 database, then restores the backup set with the data and log files moved
            // to that location.
            try
            {
                sqlConnection1.Open();
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                cmd.Connection = sqlConnection1;
                cmd.CommandType = CommandType.Text;
                // Type 0 is the rows (data) file of the connection's current database, and its
                // folder is reused for the restored files.
                cmd.CommandText = "SELECT PHYSICAL_NAME FROM sys.database_files WHERE Type =0";
                string dataFile = (string)cmd.ExecuteScalar();
                // A path containing \master.mdf is renamed, e.g. D:\Data\master.mdf becomes
                // D:\Data\Sk1.mdf with log D:\Data\Sk1.ldf. Any other path is kept and the log
                // path only swaps the extension.
                dataFile = dataFile.Replace(@"\master.mdf", @"\Sk1.mdf");
                string logFile = System.IO.Path.ChangeExtension(dataFile, "ldf");
                // Moving the session to master keeps it out of Sk1, since SQL Server will not
                // restore a database the session is using.
                cmd.CommandText = "Use Master";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT NAME FROM sys.master_files WHERE database_id = db_id('Sk1') AND type_desc = 'ROWS'";
                // Logical name of Sk1's current data file, which the MOVE clause needs.
                // ExecuteScalar returns null when the server has no Sk1 rows file.
                string internalDataFileName = (string)cmd.ExecuteScalar();
                string databaseName = @"Sk1";
                // Only the database name is joined into the text, while paths, logical names and
                // the set number go in as parameters. REPLACE lets the restore overwrite an
                // existing Sk1, and the log's logical name is fixed as Sk1_Log.
                cmd.CommandText = "RESTORE DATABASE " + databaseName +
                  " FROM DISK = @fileName WITH FILE = @fileNum,  MOVE @internalDataFileName TO @dataFile, MOVE 'Sk1_Log' TO @logFile, REPLACE";
                cmd.Parameters.AddWithValue("@fileName", fileName);
                cmd.Parameters.AddWithValue("@fileNum", fileNum);
                cmd.Parameters.AddWithValue("@internalDataFileName", internalDataFileName ?? string.Empty);
                cmd.Parameters.AddWithValue("@dataFile", dataFile);
                cmd.Parameters.AddWithValue("@logFile", logFile);
                // Re-map the locations of the data and log files and restore the data.
                cmd.ExecuteNonQuery();
            }
            catch (Exception error)
            {
                // Shows the raw server error first, then the generic notice in a modal box.
                MessageBox.Show(error.Message);
                BeepWarning();
                uiOkBox uiOkBox = new uiOkBox("Restore FAILED.  Contact tech support.");
                uiOkBox.ShowDialog();
                succeeded = false;
            }
            // Need to make sure we close the connection even if exception is thrown.
            finally
            {
                sqlConnection1.Close();
            }
            return succeeded;
        }

        private void uxCloseButton_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        // These lines retrieve the set of backup sets, and the associated parameters.
        private System.Data.DataView GetBackupSets(string thisLocation)
        {
            // On a failed query the error is shown and the table ends up with no rows and only the
            // added size column.
            DataTable dt = new DataTable();
            string sql = "RESTORE HEADERONLY FROM DISK = @thisLocation";
            SqlConnection conn = new SqlConnection(GetConnectionString());
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@thisLocation", thisLocation);
                SqlDataReader reader = cmd.ExecuteReader();
                // DataTable.Load builds the columns from the reader's schema, one row per backup
                // set in the file.
                dt.Load(reader);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
            // Add a column for a human-readable version of the size            
            dt.Columns.Add("BackupSizeString",typeof(string));    
            DataView dv = dt.DefaultView;
            // Sorting on a missing column would throw, so the sort is set only when the header
            // query supplied BackupFinishDate. The newest set comes first.
            if (dt.Columns.Contains("BackupFinishDate"))
                dv.Sort = "BackupFinishDate DESC";
            return dv;
        }

        private void uxOKButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void uxRestoreButton_Click(object sender, EventArgs e)
        {
            // Index into the sorted grid. Reading Position from that same grid row keeps the file
            // number paired with the row the user sees.
            int thisRow = uxBackupSets.CurrentCell.RowIndex;
            string fileName = _thisLocation;
            // Position is the set's number within the backup file and becomes the WITH FILE value.
            int fileNum = Convert.ToInt32(uxBackupSets.Rows[thisRow].Cells["Position"].Value);

            // Restore runs on the UI thread and blocks the message loop, so the wait box gets no
            // further paints until it returns.
            uiProcessing uiPleaseWait = new uiProcessing("Restoring data from '" + fileName + "'");
            uiPleaseWait.Show();
            // Need the next two lines to repaint the box after an update.
            uiPleaseWait.Invalidate();
            uiPleaseWait.Update();
            try
            {
                // On false, Restore has already reported the error, so the wait box closes and the
                // application exits.
                if (Restore(fileName, fileNum))
                {
                    BeepRecordSaved();
                    uiPleaseWait.Close();
                    uxCloseButton.Visible = true;
                    uxMessage.Visible = true;
                    uxMessage.Text = null;
                    uxMessage.Text = "Restore successful!";
                }
                else
                {
                    uiPleaseWait.Close();
                    Application.Exit();
                }
            }
            catch
            {
                // Restore catches its own errors, so this catch covers exceptions from the
                // surrounding steps, such as the beeps or control updates.
                BeepWarning();
                uiPleaseWait.Close();
                uxMessage.Visible = true;
                uxMessage.Text = null;
                uxMessage.Text = "Restore FAILED.  Contact tech support.";
            }
        }
    }
}
