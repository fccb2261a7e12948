// SQL Server stand-in, TDS side: answers SQL Server's wire protocol (TDS 7.4, MS-TDS) for the program's code that
// opens System.Data.SqlClient connections, without encryption and without MARS. A login checks the user and password
// the server was started with; each database (Initial Catalog) is the SQLite file <data directory>/<catalog>.db that
// Entity Framework uses too. SQL batches and RPC calls (sp_executesql with parameters) run through TSql.Translate;
// results go back as int, bigint, bit, float, decimal, datetime2, nvarchar and varbinary columns, SQLite's errors as
// SQL Server errors (SqlException). BACKUP DATABASE ... TO DISK and RESTORE DATABASE ... FROM DISK copy the database
// file to and from the file named; transactions (SqlTransaction) map to SQLite's.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>
    /// Accepts TCP connections and gives each one its own background thread and Session. The
    /// Session reads whole TDS messages, branches on the packet type and writes every reply token
    /// into a buffer that Send splits into packets after each request. A Session keeps the database
    /// name from its login and any open SQLiteTransaction between requests. Without a transaction,
    /// each request opens and disposes its own SQLite connection, so a file restored between
    /// requests is picked up. Start must be called before clients can connect.
    /// </summary>
    public sealed class TdsServer
    {
        readonly string dataDirectory, user, password;
        readonly TcpListener listener;

        public TdsServer(string dataDirectory, int port, string user, string password)
        {
            TSql.RegisterFunctions();
            this.dataDirectory = dataDirectory;
            this.user = user;
            this.password = password;
            // Bound to the loopback address only, so unlike SQL Server no other machine can
            // connect.
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() => new Session(this, client).Run()) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException)
                {
                    // stopped
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        string DatabaseFile(string catalog)
        {
            return Path.Combine(dataDirectory, catalog + ".db");
        }

        /// <summary>One client connection: its packets in, its tokens out, its SQLite connection.</summary>
        sealed class Session
        {
            const byte Batch = 1, Rpc = 3, Attention = 6, Login7 = 16, TransactionManager = 14, PreLogin = 18;
            readonly TdsServer server;
            readonly TcpClient client;
            readonly Stream stream;
            readonly MemoryStream output = new MemoryStream();
            SQLiteTransaction transaction;
            string database;

            public Session(TdsServer server, TcpClient client)
            {
                this.server = server;
                this.client = client;
                stream = client.GetStream();
            }

            public void Run()
            {
                try
                {
                    byte type;
                    byte[] message;
                    while ((message = ReadMessage(out type)) != null)
                    {
                        var r = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
                        if (type == PreLogin)
                            PreLoginResponse();
                        else if (type == Login7)
                            Login(r);
                        else if (type == Batch)
                            Execute(Text(r, SkipHeaders(r)), null, false);
                        else if (type == Rpc)
                            Call(r);
                        else if (type == TransactionManager)
                            Transaction(r);
                        else if (type == Attention)
                            Done(0x20, 0, 0, 0xFD);
                        Send();
                    }
                }
                catch (IOException)
                {
                }
                finally
                {
                    if (transaction != null)
                        transaction.Connection.Dispose();
                    client.Close();
                }
            }

            // ---- packets

            byte[] ReadMessage(out byte type)
            {
                var message = new MemoryStream();
                type = 0;
                while (true)
                {
                    byte[] header = ReadExactly(8);
                    if (header == null)
                        return null;
                    type = header[0];
                    message.Write(ReadExactly((header[2] << 8 | header[3]) - 8), 0, (header[2] << 8 | header[3]) - 8);
                    if ((header[1] & 1) != 0)
                        return message.ToArray();
                }
            }

            byte[] ReadExactly(int count)
            {
                var buffer = new byte[count];
                for (int read = 0, n; read < count; read += n)
                    if ((n = stream.Read(buffer, read, count - read)) == 0)
                        return null;
                return buffer;
            }

            void Send()
            {
                byte[] data = output.ToArray();
                output.SetLength(0);
                const int size = 4096;
                byte id = 1;
                for (int offset = 0; offset < data.Length || offset == 0; offset += size - 8)
                {
                    int length = Math.Min(size - 8, data.Length - offset);
                    bool last = offset + length >= data.Length;
                    stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 52, id++, 0 }, 0, 8);
                    stream.Write(data, offset, length);
                    if (last)
                        break;
                }
                stream.Flush();
            }

            // ---- writing tokens

            void U8(int v) { output.WriteByte((byte)v); }
            void U16(int v) { U8(v); U8(v >> 8); }
            void U32(long v) { U16((int)v); U16((int)(v >> 16)); }
            void U64(long v) { U32(v); U32(v >> 32); }
            void Bytes(byte[] b) { output.Write(b, 0, b.Length); }
            void BVarChar(string s) { U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
            void UsVarChar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

            /// <summary>A token whose body is written by body(), behind its 2-byte length.</summary>
            void Token(byte token, Action body)
            {
                U8(token);
                long at = output.Position;
                U16(0);
                body();
                long end = output.Position;
                output.Position = at;
                U16((int)(end - at - 2));
                output.Position = end;
            }

            void Done(int status, int command, long rows, byte token)
            {
                U8(token);
                U16(status);
                U16(command);
                U64(rows);
            }

            void Error(int number, byte level, string message)
            {
                Token(0xAA, () =>
                {
                    U32(number);
                    U8(1);
                    U8(level);
                    UsVarChar(message);
                    BVarChar("SqlServerStandIn");
                    BVarChar("");
                    U32(1);
                });
            }

            void EnvChange(byte type, string now, string before)
            {
                Token(0xE3, () => { U8(type); BVarChar(now); BVarChar(before); });
            }

            // Chinese_PRC_CI_AS: the collation of the strings that the server sends.
            static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };

            // ---- login

            void PreLoginResponse()
            {
                // VERSION 11.0, ENCRYPTION NOT_SUP, INSTOPT 0, THREADID (none), MARS off
                Bytes(new byte[] { 0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF,
                    11, 0, 0, 0, 0, 0, 2, 0, 0 });
            }

            void Login(BinaryReader r)
            {
                Func<int, string> field = at =>
                {
                    r.BaseStream.Position = at;
                    int offset = r.ReadUInt16(), length = r.ReadUInt16();
                    r.BaseStream.Position = offset;
                    return Encoding.Unicode.GetString(r.ReadBytes(length * 2));
                };
                string name = field(40), catalog = field(68);
                r.BaseStream.Position = 44;
                int passwordOffset = r.ReadUInt16(), passwordLength = r.ReadUInt16();
                r.BaseStream.Position = passwordOffset;
                byte[] secret = r.ReadBytes(passwordLength * 2);
                for (int i = 0; i < secret.Length; i++)
                {
                    // MS-TDS 2.2.6.4: each byte of the password is sent with its nibbles swapped, then XORed with 0xA5.
                    int b = secret[i] ^ 0xA5;
                    secret[i] = (byte)((b << 4 | b >> 4) & 0xFF);
                }
                if (name != server.user || Encoding.Unicode.GetString(secret) != server.password)
                {
                    Error(18456, 14, "Login failed for user '" + name + "'.");
                    Done(2, 0, 0, 0xFD);
                    return;
                }
                // An empty Initial Catalog is refused here, where SQL Server would put the login
                // in its default database; a catalog is taken only if its .db file already exists.
                if (catalog.Length == 0 || !File.Exists(server.DatabaseFile(catalog)))
                {
                    Error(4060, 11, "Cannot open database \"" + catalog + "\" requested by the login. The login failed.");
                    Done(2, 0, 0, 0xFD);
                    return;
                }
                database = catalog;
                EnvChange(1, catalog, "master");
                Token(0xE3, () => { U8(7); U8(Collation.Length); Bytes(Collation); U8(0); });
                EnvChange(2, "us_english", "");
                // The packet size is always given as 4096, whatever size the login asked for, and
                // Send always cuts packets at 4096 bytes; SQL Server grants the client's requested
                // size within its limits.
                EnvChange(4, "4096", "4096");
                Token(0xAD, () =>
                {
                    U8(1);
                    Bytes(new byte[] { 0x74, 0, 0, 4 });
                    BVarChar("Microsoft SQL Server");
                    Bytes(new byte[] { 11, 0, 0, 0 });
                });
                Done(0, 0, 0, 0xFD);
            }

            /// <summary>The session's database, opened for each request (the file may be replaced between them),
            /// or the connection of the transaction under way.</summary>
            SQLiteConnection Open()
            {
                var db = new SQLiteConnection("Data Source=" + server.DatabaseFile(database));
                db.Open();
                return db;
            }

            // ---- requests

            static int SkipHeaders(BinaryReader r)
            {
                r.BaseStream.Position = r.ReadUInt32();
                return (int)r.BaseStream.Position;
            }

            static string Text(BinaryReader r, int from)
            {
                r.BaseStream.Position = from;
                return Encoding.Unicode.GetString(r.ReadBytes((int)(r.BaseStream.Length - from)));
            }

            void Call(BinaryReader r)
            {
                SkipHeaders(r);
                int nameLength = r.ReadUInt16();
                string procedure = nameLength == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "") : Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
                r.ReadUInt16();
                var values = new List<KeyValuePair<string, object>>();
                while (r.BaseStream.Position < r.BaseStream.Length)
                {
                    string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                    r.ReadByte();
                    values.Add(new KeyValuePair<string, object>(name, Value(r)));
                }
                // Only sp_executesql is run; unlike SQL Server, any other procedure name, system
                // or user, is answered with error 2812 as if it did not exist.
                if (!procedure.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
                {
                    Error(2812, 16, "Could not find stored procedure '" + procedure + "'.");
                    Done(2, 0, 0, 0xFE);
                    return;
                }
                // sp_executesql @stmt, @params (the declarations), then the parameters themselves
                string sql = Convert.ToString(values[0].Value, CultureInfo.InvariantCulture);
                values.RemoveRange(0, Math.Min(2, values.Count));
                Execute(sql, values, true);
            }

            void Transaction(BinaryReader r)
            {
                SkipHeaders(r);
                int request = r.ReadUInt16();
                byte[] descriptor = BitConverter.GetBytes(1L);
                if (request == 5)
                {
                    // The isolation level carried by the begin request is not read, so the SQLite
                    // transaction opens with SQLite's default, unlike SQL Server, which applies
                    // the level asked for.
                    transaction = Open().BeginTransaction();
                    Token(0xE3, () => { U8(8); U8(8); Bytes(descriptor); U8(0); });
                }
                else if (transaction != null)
                {
                    // An ended SQLiteTransaction no longer holds its connection: it is kept here to be closed.
                    SQLiteConnection db = transaction.Connection;
                    if (request == 7)
                        transaction.Commit();
                    else
                        transaction.Rollback();
                    db.Dispose();
                    transaction = null;
                    Token(0xE3, () => { U8(request == 7 ? 9 : 10); U8(0); U8(8); Bytes(descriptor); });
                }
                Done(0, 0, 0, 0xFD);
            }

            /// <summary>Runs a batch (or an sp_executesql statement with its parameters) and writes its results.</summary>
            void Execute(string sql, List<KeyValuePair<string, object>> parameters, bool rpc)
            {
                byte done = rpc ? (byte)0xFF : (byte)0xFD;
                try
                {
                    if (!Backup(sql, parameters))
                    {
                        SQLiteConnection db = transaction != null ? transaction.Connection : Open();
                        try
                        {
                            using (var command = new SQLiteCommand(TSql.Translate(sql), db, transaction))
                            {
                                if (parameters != null)
                                    foreach (var p in parameters)
                                        command.Parameters.AddWithValue(p.Key, p.Value);
                                using (SQLiteDataReader reader = command.ExecuteReader())
                                {
                                    do
                                    {
                                        if (reader.FieldCount > 0)
                                            Done(0x11, 0xC1, Rows(reader), done);
                                    }
                                    while (reader.NextResult());
                                    if (reader.RecordsAffected >= 0)
                                        Done(0x11, 0xC3, reader.RecordsAffected, done);
                                }
                            }
                        }
                        finally
                        {
                            if (transaction == null)
                                db.Dispose();
                        }
                    }
                    if (rpc)
                    {
                        U8(0x79);
                        U32(0);
                    }
                    Done(0, 0xE0, 0, rpc ? (byte)0xFE : (byte)0xFD);
                }
                catch (Exception e)
                {
                    // What was written of the results is dropped: the client gets SQL Server's error alone.
                    output.SetLength(0);
                    // Every SQLiteException comes back as error 102 and every other exception as
                    // 3013, whatever its cause, so the number does not match the one SQL Server
                    // would raise for the same failure.
                    Error(e is SQLiteException ? 102 : 3013, 16, e.Message);
                    Done(2, 0, 0, rpc ? (byte)0xFE : (byte)0xFD);
                }
            }

            /// <summary>BACKUP DATABASE x TO DISK = 'file' and RESTORE DATABASE x FROM DISK = 'file' (or @parameter):
            /// the database file copied to, or back from, the file named.</summary>
            bool Backup(string sql, List<KeyValuePair<string, object>> parameters)
            {
                Match m = Regex.Match(sql, @"\b(BACKUP|RESTORE)\s+DATABASE\s+(\S+)\s+(TO|FROM)\s+DISK\s*=\s*(N?'([^']*)'|@\w+)", RegexOptions.IgnoreCase);
                if (!m.Success)
                    return false;
                string catalog = m.Groups[2].Value.StartsWith("@") ? database : m.Groups[2].Value.Trim('[', ']');
                string file = m.Groups[5].Success ? m.Groups[5].Value : Convert.ToString(parameters.Find(p => p.Key == m.Groups[4].Value).Value);
                bool backup = m.Groups[1].Value.Equals("BACKUP", StringComparison.OrdinalIgnoreCase);
                if (!backup && !File.Exists(file))
                    throw new IOException("Cannot open backup device '" + file + "'. Operating system error 2(The system cannot find the file specified.).");
                // The backup file is a plain copy of the SQLite database, not SQL Server's backup
                // format, so it cannot be restored by SQL Server, and a SQL Server backup cannot
                // be restored here.
                using (var source = new SQLiteConnection("Data Source=" + (backup ? server.DatabaseFile(catalog) : file)))
                using (var target = new SQLiteConnection("Data Source=" + (backup ? file : server.DatabaseFile(catalog))))
                {
                    source.Open();
                    target.Open();
                    source.BackupDatabase(target, "main", "main", -1, null, 0);
                }
                return true;
            }

            // ---- results

            enum Kind { Int, BigInt, Bit, Float, Decimal, DateTime, NVarChar, VarBinary }

            /// <summary>Writes the current result set (COLMETADATA, ROWs) and gives its row count.</summary>
            int Rows(SQLiteDataReader reader)
            {
                var rows = new List<object[]>();
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                    {
                        try
                        {
                            row[i] = reader.GetValue(i);
                        }
                        catch (Exception)
                        {
                            // a stored value that its declared type does not read (SQLite keeps any value in any column)
                            row[i] = reader.GetString(i);
                        }
                    }
                    rows.Add(row);
                }
                var kinds = new Kind[reader.FieldCount];
                var scales = new int[reader.FieldCount];
                for (int i = 0; i < kinds.Length; i++)
                    kinds[i] = KindOf(reader.GetDataTypeName(i), rows, i, out scales[i]);

                U8(0x81);
                U16(kinds.Length);
                for (int i = 0; i < kinds.Length; i++)
                {
                    U32(0);
                    U16(1);
                    switch (kinds[i])
                    {
                        case Kind.Int: U8(0x26); U8(4); break;
                        case Kind.BigInt: U8(0x26); U8(8); break;
                        case Kind.Bit: U8(0x68); U8(1); break;
                        case Kind.Float: U8(0x6D); U8(8); break;
                        // Decimal columns, money included, are always sent as decimal with
                        // precision 38, so a money column reaches the client as decimal rather
                        // than as SQL Server's money type.
                        case Kind.Decimal: U8(0x6A); U8(17); U8(38); U8(scales[i]); break;
                        case Kind.DateTime: U8(0x2A); U8(7); break;
                        // Text columns are always described as nvarchar(max), whatever length the
                        // table declares, where SQL Server reports the declared length.
                        case Kind.NVarChar: U8(0xE7); U16(0xFFFF); Bytes(Collation); break;
                        default: U8(0xA5); U16(0xFFFF); break;
                    }
                    BVarChar(reader.GetName(i));
                }
                foreach (object[] row in rows)
                {
                    U8(0xD1);
                    for (int i = 0; i < row.Length; i++)
                        WriteValue(kinds[i], scales[i], row[i]);
                }
                return rows.Count;
            }

            static Kind KindOf(string declared, List<object[]> rows, int column, out int scale)
            {
                scale = 0;
                string t = (declared ?? "").ToLowerInvariant();
                Match precision = Regex.Match(t, @"\(\s*\d+\s*,\s*(\d+)\s*\)");
                if (t.Contains("bit") || t.Contains("bool")) return Kind.Bit;
                if (t.Contains("bigint")) return Kind.BigInt;
                if (t.Contains("int")) return Fits(rows, column) ? Kind.Int : Kind.BigInt;
                if (t.Contains("float") || t.Contains("real") || t.Contains("double")) return Kind.Float;
                if (t.Contains("money")) { scale = 4; return Kind.Decimal; }
                if (t.Contains("decimal") || t.Contains("numeric")) { scale = precision.Success ? int.Parse(precision.Groups[1].Value) : 0; return Kind.Decimal; }
                if (t.Contains("date") || t.Contains("time")) return Kind.DateTime;
                if (t.Contains("char") || t.Contains("text") || t.Contains("clob")) return Kind.NVarChar;
                if (t.Contains("binary") || t.Contains("blob") || t.Contains("image")) return Kind.VarBinary;
                // An expression (count(*), max(...)): what its values are.
                object sample = rows.Find(r => !(r[column] is DBNull))?[column];
                if (sample is long || sample is int) return Fits(rows, column) ? Kind.Int : Kind.BigInt;
                if (sample is double) return Kind.Float;
                if (sample is decimal) { scale = 4; return Kind.Decimal; }
                if (sample is byte[]) return Kind.VarBinary;
                if (sample is DateTime) return Kind.DateTime;
                return sample == null ? Kind.Int : Kind.NVarChar;
            }

            static bool Fits(List<object[]> rows, int column)
            {
                return rows.TrueForAll(r => r[column] is DBNull || !(r[column] is long) || (long)r[column] >= int.MinValue && (long)r[column] <= int.MaxValue);
            }

            void WriteValue(Kind kind, int scale, object value)
            {
                bool isNull = value == null || value is DBNull;
                switch (kind)
                {
                    case Kind.Int:
                    case Kind.BigInt:
                        if (isNull) { U8(0); return; }
                        long n = value is bool ? ((bool)value ? 1 : 0) : Convert.ToInt64(value, CultureInfo.InvariantCulture);
                        U8(kind == Kind.Int ? 4 : 8);
                        if (kind == Kind.Int) U32(n); else U64(n);
                        return;
                    case Kind.Bit:
                        if (isNull) { U8(0); return; }
                        U8(1);
                        U8(value is string ? ((string)value == "1" || ((string)value).Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0) : Convert.ToBoolean(value) ? 1 : 0);
                        return;
                    case Kind.Float:
                        if (isNull) { U8(0); return; }
                        U8(8);
                        U64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(value, CultureInfo.InvariantCulture)));
                        return;
                    case Kind.Decimal:
                        if (isNull) { U8(0); return; }
                        decimal d = Math.Round(Convert.ToDecimal(value, CultureInfo.InvariantCulture), scale);
                        int[] bits = decimal.GetBits(decimal.Truncate(Math.Abs(d) * (decimal)Math.Pow(10, scale)));
                        U8(17);
                        U8(d < 0 ? 0 : 1);
                        U32(bits[0]); U32(bits[1]); U32(bits[2]); U32(0);
                        return;
                    case Kind.DateTime:
                        // datetime2(7): what SQLite holds may lie outside datetime's range (years before 1753)
                        if (isNull) { U8(0); return; }
                        DateTime t = value is DateTime ? (DateTime)value : DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                        U8(8);
                        long time = t.TimeOfDay.Ticks;
                        U32(time);
                        U8((int)(time >> 32));
                        int days = (t.Date - DateTime.MinValue).Days;
                        U16(days);
                        U8(days >> 16);
                        return;
                    default:
                        if (isNull) { U64(-1); return; }
                        byte[] data = value is byte[] ? (byte[])value : Encoding.Unicode.GetBytes(value is DateTime
                            ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)
                            : Convert.ToString(value, CultureInfo.InvariantCulture));
                        U64(data.Length);
                        if (data.Length > 0)
                        {
                            U32(data.Length);
                            Bytes(data);
                        }
                        U32(0);
                        return;
                }
            }

            // ---- RPC parameter values (TYPE_INFO, then the value)

            static object Value(BinaryReader r)
            {
                byte type = r.ReadByte();
                switch (type)
                {
                    case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                        r.ReadByte();
                        return Fixed(type, r.ReadBytes(r.ReadByte()));
                    case 0x30: return Fixed(0x26, r.ReadBytes(1));
                    case 0x32: return Fixed(0x68, r.ReadBytes(1));
                    case 0x34: return Fixed(0x26, r.ReadBytes(2));
                    case 0x38: return Fixed(0x26, r.ReadBytes(4));
                    case 0x7F: return Fixed(0x26, r.ReadBytes(8));
                    case 0x3E: return Fixed(0x6D, r.ReadBytes(8));
                    case 0x3D: return Fixed(0x6F, r.ReadBytes(8));
                    case 0x6A: case 0x6C:
                    {
                        r.ReadByte();
                        r.ReadByte();
                        int scale = r.ReadByte();
                        byte[] b = r.ReadBytes(r.ReadByte());
                        if (b.Length == 0) return DBNull.Value;
                        decimal m = 0;
                        for (int i = b.Length - 1; i >= 1; i--)
                            m = m * 256 + b[i];
                        return (b[0] == 1 ? m : -m) / (decimal)Math.Pow(10, scale);
                    }
                    case 0x2A:
                    {
                        int scale = r.ReadByte();
                        byte[] b = r.ReadBytes(r.ReadByte());
                        if (b.Length == 0) return DBNull.Value;
                        long time = 0;
                        for (int i = b.Length - 4; i >= 0; i--)
                            time = time * 256 + b[i];
                        int days = b[b.Length - 3] | b[b.Length - 2] << 8 | b[b.Length - 1] << 16;
                        return new DateTime(1, 1, 1).AddDays(days).AddTicks(time * (long)Math.Pow(10, 7 - scale));
                    }
                    case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        int max = r.ReadUInt16();
                        if (type != 0xA5 && type != 0xAD)
                            r.ReadBytes(5);
                        byte[] data;
                        if (max == 0xFFFF)
                        {
                            if (r.ReadUInt64() == ulong.MaxValue) return DBNull.Value;
                            var all = new MemoryStream();
                            for (int chunk; (chunk = r.ReadInt32()) != 0;)
                                all.Write(r.ReadBytes(chunk), 0, chunk);
                            data = all.ToArray();
                        }
                        else
                        {
                            int length = r.ReadUInt16();
                            if (length == 0xFFFF) return DBNull.Value;
                            data = r.ReadBytes(length);
                        }
                        return Decode(type, data);
                    }
                    case 0x63: case 0x23: case 0x22:
                    {
                        r.ReadInt32();
                        if (type != 0x22)
                            r.ReadBytes(5);
                        int length = r.ReadInt32();
                        return length < 0 ? DBNull.Value : Decode(type, r.ReadBytes(length));
                    }
                    default:
                        throw new IOException("TDS type 0x" + type.ToString("X2") + " is not taken by this stand-in");
                }
            }

            static object Decode(byte type, byte[] data)
            {
                if (type == 0xE7 || type == 0xEF || type == 0x63)
                    return Encoding.Unicode.GetString(data);
                // varchar data is decoded with the machine's default code page, ignoring the
                // collation bytes the client sent, where SQL Server would use that collation's
                // code page.
                if (type == 0xA7 || type == 0xAF || type == 0x23)
                    return Encoding.Default.GetString(data);
                return data;
            }

            static object Fixed(byte type, byte[] b)
            {
                if (b.Length == 0)
                    return DBNull.Value;
                switch (type)
                {
                    case 0x26: return b.Length == 1 ? b[0] : b.Length == 2 ? BitConverter.ToInt16(b, 0) : b.Length == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
                    case 0x68: return b[0] != 0;
                    case 0x6D: return b.Length == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                    case 0x6E: return b.Length == 4 ? BitConverter.ToInt32(b, 0) / 10000m : ((long)BitConverter.ToInt32(b, 0) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m;
                    case 0x24: return new Guid(b);
                    default:
                        return b.Length == 4
                            ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
                            : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(BitConverter.ToUInt32(b, 4) / 0.3);
                }
            }
        }
    }
}
