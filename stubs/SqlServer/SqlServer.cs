// Stand-in for SQL Server, for trying and testing RestoreDB where no SQL Server can be had. It is
// not part of the program. It listens on loopback TCP and speaks enough TDS 7.4 for
// System.Data.SqlClient: PRELOGIN (no encryption), LOGIN7 for one SQL login, SQL batches and RPC
// sp_executesql. It runs only the statements RestoreDB sends, against databases kept as NAME.mdf
// files in a data folder, and reads backups in its own plain-text format (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    public class SqlServer
    {
        // RESTORE HEADERONLY's columns in SQL Server's order. Types: S nvarchar, 1/2/4/8 an
        // integer of that many bytes, B bit, D datetime, G uniqueidentifier, Nnn numeric(nn,0).
        private const string HeaderColumns = "BackupName:S BackupDescription:S BackupType:2 ExpirationDate:D " +
            "Compressed:1 Position:2 DeviceType:1 UserName:S ServerName:S DatabaseName:S DatabaseVersion:4 " +
            "DatabaseCreationDate:D BackupSize:N20 FirstLSN:N25 LastLSN:N25 CheckpointLSN:N25 DatabaseBackupLSN:N25 " +
            "BackupStartDate:D BackupFinishDate:D SortOrder:2 CodePage:2 UnicodeLocaleId:4 UnicodeComparisonStyle:4 " +
            "CompatibilityLevel:1 SoftwareVendorId:4 SoftwareVersionMajor:4 SoftwareVersionMinor:4 SoftwareVersionBuild:4 " +
            "MachineName:S Flags:4 BindingID:G RecoveryForkID:G Collation:S FamilyGUID:G HasBulkLoggedData:B " +
            "IsSnapshot:B IsReadOnly:B IsSingleUser:B HasBackupChecksums:B IsDamaged:B BeginsLogChain:B " +
            "HasIncompleteMetaData:B IsForceOffline:B IsCopyOnly:B FirstRecoveryForkID:G ForkPointLSN:N25 " +
            "RecoveryModel:S DifferentialBaseLSN:N25 DifferentialBaseGUID:G BackupTypeDescription:S BackupSetGUID:G " +
            "CompressedBackupSize:8";
        private const string Value = @"(@\w+|N?'(?:[^']|'')*'|\d+)";
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly string _dataFolder, _user, _password;
        private readonly TcpListener _listener;
        // Databases a restore has set up: logical data name, data path, logical log name, log path.
        private readonly Dictionary<string, string[]> _restored = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Usage: SqlServer.exe DATA_FOLDER USER PASSWORD [PORT]. The port is 1433 unless given.
        /// </summary>
        public static void Main(string[] args)
        {
            SqlServer server = new SqlServer(args[0], args[1], args[2], args.Length > 3 ? int.Parse(args[3]) : 1433);
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.Port);
            server.Serve();
        }

        public SqlServer(string dataFolder, string user, string password, int port)
        {
            _dataFolder = Path.GetFullPath(dataFolder);
            _user = user;
            _password = password;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        /// <summary>
        /// Serves connections on a background thread.
        /// </summary>
        public void Start()
        {
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client = _listener.AcceptTcpClient();
                new Thread(() => Session(client)) { IsBackground = true }.Start();
            }
        }

        private void Session(TcpClient client)
        {
            string loginDatabase = null, database = null;
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte type;
                    bool reset;
                    byte[] message;
                    while ((message = Receive(stream, out type, out reset)) != null)
                    {
                        Tokens reply = new Tokens();
                        // A connection taken again from the pool starts over in its login database.
                        if (reset)
                            database = loginDatabase;
                        try
                        {
                            if (type == 0x12)
                                reply = PreLogin();
                            else if (type == 0x10)
                                database = loginDatabase = Login(message, reply);
                            else if (type == 0x01)
                                Execute(Ucs2(message, AllHeaders(message), message.Length), new Dictionary<string, object>(), ref database, reply);
                            else if (type == 0x03)
                                ExecuteRpc(message, ref database, reply);
                            if (type != 0x12)
                                reply.Done();
                        }
                        catch (Failure failure)
                        {
                            reply = new Tokens();
                            failure.Write(reply);
                            reply.Done();
                        }
                        Send(stream, reply.ToArray());
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private static byte[] Receive(Stream stream, out byte type, out bool reset)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            reset = false;
            do
            {
                if (!ReadFully(stream, header, 8))
                    return null;
                type = header[0];
                reset |= (header[1] & 0x08) != 0;
                byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadFully(stream, body, body.Length))
                    return null;
                message.Write(body, 0, body.Length);
            } while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        private static bool ReadFully(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                    return false;
            return true;
        }

        // Replies go out as tabular result packets of at most 4096 bytes, the size the login sets.
        private static void Send(Stream stream, byte[] payload)
        {
            int offset = 0;
            do
            {
                int length = Math.Min(4088, payload.Length - offset);
                bool last = offset + length == payload.Length;
                byte[] header = { 0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 51, 1, 0 };
                stream.Write(header, 0, 8);
                stream.Write(payload, offset, length);
                offset += length;
            } while (offset < payload.Length);
        }

        // Options: version, encryption not supported (so the client sends no TLS), no instance, no MARS.
        private static Tokens PreLogin()
        {
            Tokens reply = new Tokens();
            reply.Bytes(0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF);
            reply.Bytes(16, 0, 0, 0, 0, 0, 0x02, 0x00, 0x00);
            return reply;
        }

        private string Login(byte[] login, Tokens reply)
        {
            string user = LoginField(login, 40);
            byte[] password = new byte[BitConverter.ToUInt16(login, 46) * 2];
            for (int i = 0; i < password.Length; i++)
            {
                int b = login[BitConverter.ToUInt16(login, 44) + i] ^ 0xA5;
                password[i] = (byte)((b >> 4) | (b << 4));
            }
            if (!string.Equals(user, _user, StringComparison.OrdinalIgnoreCase) || Encoding.Unicode.GetString(password) != _password)
                throw new Failure(18456, 14, "Login failed for user '" + user + "'.");
            string database = LoginField(login, 68);
            if (database.Length == 0)
                database = "master";
            if (Files(database) == null)
                throw new Failure(4060, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed.");
            reply.ChangeDatabase(database, "master");
            reply.Bytes(0xE3, 8, 0, 7, 5).Bytes(Collation).Bytes(0);
            // The packet size is always set to 4096 here, whatever size the client asked for in
            // its login, whereas SQL Server grants the requested size within its limits.
            reply.EnvChange(4, "4096", "4096");
            Tokens ack = new Tokens().Bytes(1, 0x74, 0x00, 0x00, 0x04).BVarChar("SQL Server stand-in").Bytes(16, 0, 0, 0);
            reply.Bytes(0xAD).UShort(ack.Length).Bytes(ack.ToArray());
            return database;
        }

        private static string LoginField(byte[] login, int entry)
        {
            int offset = BitConverter.ToUInt16(login, entry);
            return Ucs2(login, offset, offset + BitConverter.ToUInt16(login, entry + 2) * 2);
        }

        private static string Ucs2(byte[] data, int start, int end)
        {
            return Encoding.Unicode.GetString(data, start, end - start);
        }

        // The ALL_HEADERS block that starts batches and RPCs gives its own length.
        private static int AllHeaders(byte[] message)
        {
            return BitConverter.ToInt32(message, 0);
        }

        // sp_executesql: the statement, the parameter declarations, then the values by name.
        private void ExecuteRpc(byte[] rpc, ref string database, Tokens reply)
        {
            int at = AllHeaders(rpc);
            at += BitConverter.ToUInt16(rpc, at) == 0xFFFF ? 4 : 2 + BitConverter.ToUInt16(rpc, at) * 2;
            at += 2;
            List<string> names = new List<string>();
            List<object> values = new List<object>();
            while (at < rpc.Length)
            {
                int nameLength = rpc[at] * 2;
                names.Add(Ucs2(rpc, at + 1, at + 1 + nameLength));
                at += 2 + nameLength;
                // Only nvarchar and integer parameters are read. Any other parameter type fails
                // with error 8016 in this stub, while SQL Server accepts every parameter type.
                byte type = rpc[at++];
                if (type == 0xE7)
                {
                    at += 7;
                    int length = BitConverter.ToUInt16(rpc, at);
                    values.Add(length == 0xFFFF ? null : Ucs2(rpc, at + 2, at + 2 + length));
                    at += 2 + (length == 0xFFFF ? 0 : length);
                }
                else if (type == 0x26)
                {
                    int length = rpc[at + 1];
                    values.Add(length == 0 ? null : (object)(length == 8 ? BitConverter.ToInt64(rpc, at + 2) : BitConverter.ToInt32(rpc, at + 2)));
                    at += 2 + length;
                }
                else
                    throw new Failure(8016, 16, "The incoming RPC parameter type " + type + " is not supported.");
            }
            Dictionary<string, object> arguments = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 2; i < names.Count; i++)
                arguments[names[i]] = values[i];
            Execute((string)values[0], arguments, ref database, reply);
        }

        private void Execute(string sql, Dictionary<string, object> arguments, ref string database, Tokens reply)
        {
            sql = sql.Trim().TrimEnd(';');
            Match m;
            // A batch must match one of these patterns as a whole, so a batch holding two
            // statements, or any statement other than the few handled here, gets error 102 in this
            // stub, whereas SQL Server would run it.
            if ((m = Statement(sql, @"RESTORE\s+HEADERONLY\s+FROM\s+DISK\s*=\s*" + Value)).Success)
                HeaderOnly(Resolve(m.Groups[1].Value, arguments).ToString(), reply);
            else if (Statement(sql, @"SELECT\s+PHYSICAL_NAME\s+FROM\s+sys\.database_files\s+WHERE\s+Type\s*=\s*0").Success)
                reply.Column("physical_name", "S").Row().Value("S", Files(database)[1]);
            else if ((m = Statement(sql, @"USE\s+\[?(\w+)\]?")).Success)
            {
                if (Files(m.Groups[1].Value) == null)
                    throw new Failure(911, 16, "Database '" + m.Groups[1].Value + "' does not exist. Make sure that the name is entered correctly.");
                reply.ChangeDatabase(m.Groups[1].Value, database);
                database = m.Groups[1].Value;
            }
            else if ((m = Statement(sql, @"SELECT\s+NAME\s+FROM\s+sys\.master_files\s+WHERE\s+database_id\s*=\s*db_id\s*\(\s*N?'([^']*)'\s*\)\s+AND\s+type_desc\s*=\s*'ROWS'")).Success)
            {
                string[] files = Files(m.Groups[1].Value);
                reply.Column("name", "S");
                if (files != null)
                    reply.Row().Value("S", files[0]);
            }
            else if ((m = Statement(sql, @"RESTORE\s+DATABASE\s+\[?(\w+)\]?\s+FROM\s+DISK\s*=\s*" + Value + @"\s+WITH\s+(.+)")).Success)
                RestoreDatabase(m.Groups[1].Value, Resolve(m.Groups[2].Value, arguments).ToString(), m.Groups[3].Value, arguments);
            else
                throw new Failure(102, 15, "Incorrect syntax near '" + sql.Split(' ')[0] + "'.");
        }

        private static Match Statement(string sql, string pattern)
        {
            return Regex.Match(sql, "^" + pattern + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        private static object Resolve(string value, Dictionary<string, object> arguments)
        {
            if (value.StartsWith("@"))
            {
                if (!arguments.ContainsKey(value))
                    throw new Failure(137, 15, "Must declare the scalar variable \"" + value + "\".");
                return arguments[value];
            }
            if (value.EndsWith("'"))
                return value.Substring(value.IndexOf('\'') + 1, value.Length - value.IndexOf('\'') - 2).Replace("''", "'");
            return int.Parse(value);
        }

        // A database's logical data name, data path, logical log name and log path, or null when
        // there is no such database.
        private string[] Files(string database)
        {
            lock (_restored)
            {
                if (_restored.ContainsKey(database))
                    return _restored[database];
            }
            // A database exists here only through this run's in-memory restore list or a NAME.mdf
            // file in the data folder, and master always counts. SQL Server looks databases up in
            // its own catalog instead.
            string dataFile = Path.Combine(_dataFolder, database + ".mdf");
            if (!File.Exists(dataFile) && !database.Equals("master", StringComparison.OrdinalIgnoreCase))
                return null;
            // Without a restore in this run, the logical names are made up as NAME and NAME_log
            // rather than read from the database, so they can differ from what SQL Server would
            // report.
            return new[] { database, dataFile, database + "_log", Path.Combine(_dataFolder, database + "_log.ldf") };
        }

        private static void HeaderOnly(string device, Tokens reply)
        {
            List<Dictionary<string, string>> sets;
            try
            {
                sets = ReadBackup(device);
            }
            catch (Failure failure)
            {
                throw new Failure(3013, 16, "RESTORE HEADERONLY is terminating abnormally.", failure);
            }
            string[][] columns = HeaderColumns.Split(' ').Select(c => c.Split(':')).ToArray();
            foreach (string[] column in columns)
                reply.Column(column[0], column[1]);
            foreach (Dictionary<string, string> set in sets)
            {
                reply.Row();
                foreach (string[] column in columns)
                {
                    string value;
                    set.TryGetValue(column[0], out value);
                    reply.Value(column[1], value);
                }
            }
        }

        // Each [BackupSet] line starts a set; its Column=Value lines follow, and the bytes after
        // its [Data] line, up to the next [BackupSet] line or the end of the file, are its data.
        private static List<Dictionary<string, string>> ReadBackup(string device)
        {
            if (!File.Exists(device))
                throw new Failure(3201, 16, "Cannot open backup device '" + device + "'. Operating system error 2(The system cannot find the file specified.).");
            string text = Latin1.GetString(File.ReadAllBytes(device));
            List<Dictionary<string, string>> sets = new List<Dictionary<string, string>>();
            Dictionary<string, string> set = null;
            int data = -1;
            for (int at = 0, next; at < text.Length; at = next)
            {
                next = text.IndexOf('\n', at) < 0 ? text.Length : text.IndexOf('\n', at) + 1;
                string line = text.Substring(at, next - at).Trim();
                if (line == "[BackupSet]")
                {
                    EndSet(set, text, data, at);
                    set = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    set["Position"] = (sets.Count + 1).ToString();
                    sets.Add(set);
                    data = -1;
                }
                else if (set != null && data < 0 && line == "[Data]")
                    data = next;
                else if (set != null && data < 0 && line.Contains("="))
                    set[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            }
            EndSet(set, text, data, text.Length);
            if (sets.Count == 0)
                throw new Failure(3241, 16, "The media family on device '" + device + "' is incorrectly formed. SQL Server cannot process this media family.");
            return sets;
        }

        private static void EndSet(Dictionary<string, string> set, string text, int data, int end)
        {
            if (set == null)
                return;
            set["Data"] = data < 0 ? "" : text.Substring(data, end - data);
            // BackupSize is set to the length of the set's data text, not to a size taken from a
            // real backup.
            set["BackupSize"] = set["Data"].Length.ToString();
        }

        private void RestoreDatabase(string database, string device, string options, Dictionary<string, object> arguments)
        {
            try
            {
                List<Dictionary<string, string>> sets = ReadBackup(device);
                int file = 1;
                Dictionary<string, string> moves = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                // Only FILE, MOVE and REPLACE are accepted. Any other option, such as RECOVERY or
                // STATS, fails with error 102 in this stub, while SQL Server accepts them.
                foreach (string option in options.Split(',').Select(o => o.Trim()))
                {
                    Match m;
                    if ((m = Statement(option, @"FILE\s*=\s*" + Value)).Success)
                        file = Convert.ToInt32(Resolve(m.Groups[1].Value, arguments));
                    else if ((m = Statement(option, @"MOVE\s+" + Value + @"\s+TO\s+" + Value)).Success)
                        moves[Resolve(m.Groups[1].Value, arguments).ToString()] = Resolve(m.Groups[2].Value, arguments).ToString();
                    else if (!Statement(option, "REPLACE").Success)
                        throw new Failure(102, 15, "Incorrect syntax near '" + option + "'.");
                }
                if (file < 1 || file > sets.Count)
                    throw new Failure(4038, 16, "Cannot find file ID " + file + " on device '" + device + "'.");
                Dictionary<string, string> set = sets[file - 1];
                string dataName, logName;
                set.TryGetValue("DataFile", out dataName);
                set.TryGetValue("LogFile", out logName);
                foreach (string logical in moves.Keys)
                    if (!logical.Equals(dataName, StringComparison.OrdinalIgnoreCase) && !logical.Equals(logName, StringComparison.OrdinalIgnoreCase))
                        throw new Failure(3234, 16, "Logical file '" + logical + "' is not part of database '" + database + "'. Use RESTORE FILELISTONLY to list the logical file names.");
                // REPLACE is accepted but has no effect here, so an existing database is always
                // overwritten, whereas SQL Server can refuse such a restore when REPLACE is not
                // given.
                string dataFile = moves.ContainsKey(dataName ?? "") ? moves[dataName] : Path.Combine(_dataFolder, database + ".mdf");
                string logFile = moves.ContainsKey(logName ?? "") ? moves[logName] : Path.Combine(_dataFolder, database + "_log.ldf");
                foreach (string target in new[] { dataFile, logFile })
                    if (!Directory.Exists(Path.GetDirectoryName(target)))
                        throw new Failure(5133, 16, "Directory lookup for the file \"" + target + "\" failed with the operating system error 3(The system cannot find the path specified.).");
                // The data file receives the backup set's data text and the log file is left
                // empty, where SQL Server would write real database and log pages.
                File.WriteAllBytes(dataFile, Latin1.GetBytes(set["Data"]));
                File.WriteAllBytes(logFile, new byte[0]);
                lock (_restored)
                {
                    // This list is kept only in memory, so restored paths and logical names are
                    // lost when the stub stops, unlike SQL Server, which keeps them in its
                    // catalog.
                    _restored[database] = new[] { dataName, dataFile, logName, logFile };
                }
            }
            catch (Failure failure)
            {
                throw new Failure(3013, 16, "RESTORE DATABASE is terminating abnormally.", failure);
            }
        }

        /// <summary>
        /// A SQL Server error, sent as an ERROR token after the ones it follows.
        /// </summary>
        private class Failure : Exception
        {
            private readonly int _number;
            private readonly byte _class;
            private readonly Failure _after;

            public Failure(int number, byte severity, string message, Failure after = null) : base(message)
            {
                _number = number;
                _class = severity;
                _after = after;
            }

            public void Write(Tokens reply)
            {
                if (_after != null)
                    _after.Write(reply);
                Tokens error = new Tokens().Int(_number).Bytes(1, _class).UShort(Message.Length).Ucs2(Message)
                    .BVarChar("SQLSTANDIN").BVarChar("").Int(1);
                reply.Error().UShort(error.Length).Bytes(error.ToArray());
            }
        }

        /// <summary>
        /// Builds a reply's token stream.
        /// </summary>
        private class Tokens
        {
            private readonly MemoryStream _stream = new MemoryStream();
            private long _countAt = -1;
            private int _columns, _rows;
            private bool _error;

            public int Length
            {
                get { return (int)_stream.Length; }
            }

            public byte[] ToArray()
            {
                return _stream.ToArray();
            }

            public Tokens Bytes(params byte[] bytes)
            {
                _stream.Write(bytes, 0, bytes.Length);
                return this;
            }

            public Tokens UShort(int value)
            {
                return Bytes(BitConverter.GetBytes((ushort)value));
            }

            public Tokens Int(int value)
            {
                return Bytes(BitConverter.GetBytes(value));
            }

            public Tokens Ucs2(string text)
            {
                return Bytes(Encoding.Unicode.GetBytes(text));
            }

            public Tokens BVarChar(string text)
            {
                return Bytes((byte)text.Length).Ucs2(text);
            }

            public Tokens EnvChange(byte type, string newValue, string oldValue)
            {
                Tokens change = new Tokens().Bytes(type).BVarChar(newValue).BVarChar(oldValue);
                return Bytes(0xE3).UShort(change.Length).Bytes(change.ToArray());
            }

            public Tokens ChangeDatabase(string newDatabase, string oldDatabase)
            {
                return EnvChange(1, newDatabase, oldDatabase);
            }

            // The final DONE: with the row count after a result, with the error bit after an error.
            public Tokens Done()
            {
                return Bytes(0xFD).UShort(_error ? 0x02 : _countAt < 0 ? 0 : 0x10).UShort(0).Bytes(BitConverter.GetBytes((long)_rows));
            }

            public Tokens Error()
            {
                _error = true;
                return Bytes(0xAA);
            }

            // Adds a nullable column; the first column starts the COLMETADATA token, whose count
            // is filled in as columns are added.
            public Tokens Column(string name, string type)
            {
                if (_countAt < 0)
                {
                    Bytes(0x81);
                    _countAt = _stream.Length;
                }
                long end = Math.Max(_stream.Length, _countAt + 2);
                _stream.Position = _countAt;
                UShort(++_columns);
                _stream.Position = end;
                Int(0).UShort(1);
                if (type == "S")
                    Bytes(0xE7).UShort(520).Bytes(Collation);
                else if (type == "D")
                    Bytes(0x6F, 8);
                else if (type == "G")
                    Bytes(0x24, 16);
                else if (type == "B")
                    Bytes(0x68, 1);
                else if (type[0] == 'N')
                    Bytes(0x6C, 13, byte.Parse(type.Substring(1)), 0);
                else
                    Bytes(0x26, byte.Parse(type));
                return BVarChar(name);
            }

            public Tokens Row()
            {
                _rows++;
                return Bytes(0xD1);
            }

            // A value as text, sent in the column's type; null or empty is NULL.
            public Tokens Value(string type, string value)
            {
                if (string.IsNullOrEmpty(value))
                    return type == "S" ? UShort(0xFFFF) : Bytes(0);
                if (type == "S")
                    return UShort(value.Length * 2).Ucs2(value);
                if (type == "D")
                {
                    DateTime date = DateTime.Parse(value, CultureInfo.InvariantCulture);
                    return Bytes(8).Int((date.Date - new DateTime(1900, 1, 1)).Days).Int((int)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3));
                }
                if (type == "G")
                    return Bytes(16).Bytes(Guid.Parse(value).ToByteArray());
                if (type == "B")
                    return Bytes(1, (byte)(value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0));
                if (type[0] == 'N')
                {
                    int[] bits = decimal.GetBits(decimal.Parse(value, CultureInfo.InvariantCulture));
                    return Bytes(13, (byte)(bits[3] < 0 ? 0 : 1)).Int(bits[0]).Int(bits[1]).Int(bits[2]);
                }
                byte size = byte.Parse(type);
                return Bytes(size).Bytes(BitConverter.GetBytes(long.Parse(value, CultureInfo.InvariantCulture)).Take(size).ToArray());
            }
        }
    }
}
