// Stand-in for Microsoft SQL Server: the TDS side. Serves one client connection: reads its packets
// (PRELOGIN, LOGIN7, SQL batch, RPC, ATTENTION), hands the requests to the Engine and writes the
// engine's results back as TDS tokens, the way Mono's System.Data.SqlClient expects them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>One client: reads TDS messages and answers them until the socket closes.</summary>
    public sealed class TdsConnection
    {
        const byte PacketSqlBatch = 0x01, PacketRpc = 0x03, PacketReply = 0x04, PacketAttention = 0x06,
            PacketLogin7 = 0x10, PacketPrelogin = 0x12;
        const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        const byte TokenDone = 0xFD, TokenDoneProc = 0xFE, TokenDoneInProc = 0xFF;
        /// <summary>Czech_CI_AS: LCID 0x0405, ignore case, kana and width, sort id 0.</summary>
        static readonly byte[] Collation = { 0x05, 0x04, 0xD0, 0x00, 0x00 };
        const string ServerName = "SQLSTANDIN";

        readonly Socket socket;
        readonly NetworkStream stream;
        readonly Engine engine;
        readonly string loginUser, loginPassword;
        readonly Session session = new Session();
        bool opened;
        int packetSize = 4096;

        public TdsConnection(Socket socket, Engine engine, string loginUser, string loginPassword)
        {
            this.socket = socket;
            stream = new NetworkStream(socket, true);
            this.engine = engine;
            this.loginUser = loginUser;
            this.loginPassword = loginPassword;
        }

        /// <summary>Serves the client until it goes away or a login fails.</summary>
        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type, status;
                    byte[] message = ReadMessage(out type, out status);
                    if (message == null) break;
                    if (!Handle(type, status, message)) break;
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine("connection: " + e); }
            finally
            {
                if (opened)
                {
                    try { engine.Close(session); }
                    catch (Exception e) { Console.Error.WriteLine("close: " + e.Message); }
                }
                try { stream.Dispose(); } catch (Exception) { }
            }
        }

        bool Handle(byte type, byte status, byte[] message)
        {
            switch (type)
            {
                case PacketPrelogin:
                    // The PRELOGIN request is not read, and the answer is fixed: version
                    // 10.0.1600, encryption not supported, MARS off. Real SQL Server reports its
                    // own build and can negotiate TLS encryption and MARS.
                    Send(PreloginReply());
                    return true;
                case PacketLogin7:
                    return Login(message);
                case PacketSqlBatch:
                case PacketRpc:
                    if (!opened) return false;
                    TokenWriter w = new TokenWriter();
                    string databaseBefore = session.Database;
                    // Only status bit 0x08 (reset connection) is acted on. Bit 0x10 (reset but
                    // keep the transaction) is ignored here, while real SQL Server honours both.
                    if ((status & 0x08) != 0)
                    {
                        try { engine.Reset(session); databaseBefore = session.Database; }
                        catch (Exception e) { WriteError(w, e); w.Done(TokenDone, DoneError, 0, 0); Send(w.ToArray()); return true; }
                    }
                    TokenWriter body = new TokenWriter();
                    try
                    {
                        if (type == PacketSqlBatch) SqlBatch(body, message);
                        else Rpc(body, message);
                    }
                    catch (Exception e)
                    {
                        body = new TokenWriter();
                        WriteError(body, e);
                        body.Done(TokenDone, DoneError, 0, 0);
                    }
                    if (!string.Equals(databaseBefore, session.Database, StringComparison.Ordinal))
                        w.EnvChangeString(1, session.Database, databaseBefore ?? "");
                    w.Append(body);
                    Send(w.ToArray());
                    return true;
                // Attention only gets a DONE with the attention bit. Each request is answered in
                // full before the next packet is read, so nothing is cancelled here, whereas real
                // SQL Server stops the request that is running.
                case PacketAttention:
                    TokenWriter a = new TokenWriter();
                    a.Done(TokenDone, DoneAttention, 0, 0);
                    Send(a.ToArray());
                    return true;
                // Any other packet type ends the connection here. That includes the transaction
                // manager request (type 0x0E), which real SQL Server accepts.
                default:
                    Console.Error.WriteLine("unsupported TDS packet type 0x" + type.ToString("X2"));
                    return false;
            }
        }

        // ---- packets ----

        byte[] ReadMessage(out byte type, out byte firstStatus)
        {
            type = 0; firstStatus = 0;
            MemoryStream payload = new MemoryStream();
            byte[] header = new byte[8];
            bool first = true;
            while (true)
            {
                if (!ReadFully(header, 8)) { if (first) return null; throw new IOException("connection closed mid-message"); }
                int length = (header[2] << 8) | header[3];
                if (length < 8) throw new IOException("bad packet length");
                byte[] data = new byte[length - 8];
                if (!ReadFully(data, data.Length)) throw new IOException("connection closed mid-packet");
                if (first) { type = header[0]; firstStatus = header[1]; first = false; }
                payload.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0) return payload.ToArray();
            }
        }

        bool ReadFully(byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0) return false;
                done += n;
            }
            return true;
        }

        /// <summary>Sends a reply message split into packets of the negotiated size.</summary>
        void Send(byte[] data)
        {
            int room = packetSize - 8;
            int offset = 0;
            byte packetId = 1;
            MemoryStream output = new MemoryStream();
            do
            {
                int n = Math.Min(room, data.Length - offset);
                bool last = offset + n >= data.Length;
                int length = n + 8;
                output.WriteByte(PacketReply);
                output.WriteByte((byte)(last ? 0x01 : 0x00));
                output.WriteByte((byte)(length >> 8));
                output.WriteByte((byte)length);
                // The SPID field of every reply is zero here. Real SQL Server puts the session's
                // process id in it.
                output.WriteByte(0); output.WriteByte(0);   // spid
                output.WriteByte(packetId++);
                output.WriteByte(0);
                output.Write(data, offset, n);
                offset += n;
            } while (offset < data.Length);
            byte[] all = output.ToArray();
            stream.Write(all, 0, all.Length);
            stream.Flush();
        }

        // ---- PRELOGIN and LOGIN7 ----

        static byte[] PreloginReply()
        {
            // option tokens: VERSION 0, ENCRYPTION 1, INSTOPT 2, THREADID 3, MARS 4
            byte[][] values =
            {
                new byte[] { 10, 0, 0x06, 0x40, 0, 0 },   // 10.0.1600.0
                new byte[] { 0x02 },                      // encryption not supported
                new byte[] { 0x00 },
                new byte[] { 0, 0, 0, 0 },
                new byte[] { 0x00 },
            };
            MemoryStream m = new MemoryStream();
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                m.WriteByte((byte)i);
                m.WriteByte((byte)(offset >> 8)); m.WriteByte((byte)offset);
                m.WriteByte((byte)(values[i].Length >> 8)); m.WriteByte((byte)values[i].Length);
                offset += values[i].Length;
            }
            m.WriteByte(0xFF);
            foreach (byte[] v in values) m.Write(v, 0, v.Length);
            return m.ToArray();
        }

        bool Login(byte[] p)
        {
            uint tdsVersion = BitConverter.ToUInt32(p, 4);
            int askedPacketSize = BitConverter.ToInt32(p, 8);
            string user = LoginString(p, 40, false);
            string password = LoginString(p, 44, true);
            string database = LoginString(p, 68, false);
            session.Login = user;

            TokenWriter w = new TokenWriter();
            try
            {
                // Only one login is checked: the user and password given to the constructor. With
                // a null user, any login passes. Real SQL Server checks the credentials against
                // its own logins; the error number 18456 and class 14 match what it reports for a
                // failed login.
                if (loginUser != null && (user != loginUser || password != loginPassword))
                    throw new SqlError(18456, "Login failed for user '" + user + "'.", 14);
                engine.Open(session, database);
            }
            catch (Exception e)
            {
                WriteError(w, e);
                w.Done(TokenDone, DoneError, 0, 0);
                Send(w.ToArray());
                return false;
            }
            opened = true;

            int newSize = askedPacketSize >= 512 && askedPacketSize <= 32767 ? askedPacketSize : 4096;
            // The old database is always given as "master" and the collation is a fixed
            // Czech_CI_AS. No INFO messages (such as 5701 for the database change) and no language
            // ENVCHANGE are sent, though real SQL Server sends both on login.
            w.EnvChangeString(1, session.Database, "master");
            w.EnvChangeBytes(7, Collation, new byte[0]);
            w.EnvChangeString(4, newSize.ToString(CultureInfo.InvariantCulture), packetSize.ToString(CultureInfo.InvariantCulture));

            // LOGINACK: interface, TDS version (high byte first), program name, program version
            TokenWriter ack = new TokenWriter();
            ack.Byte(1);
            // The LOGINACK echoes the TDS version the client asked for. Real SQL Server answers
            // with the version it agrees to, which can be lower.
            ack.Byte((byte)(tdsVersion >> 24)); ack.Byte((byte)(tdsVersion >> 16));
            ack.Byte((byte)(tdsVersion >> 8)); ack.Byte((byte)tdsVersion);
            ack.BVarChar("Microsoft SQL Server");
            ack.Byte(10); ack.Byte(0); ack.Byte(0x06); ack.Byte(0x40);
            byte[] ackBytes = ack.ToArray();
            w.Byte(0xAD); w.UShort(ackBytes.Length); w.Bytes(ackBytes);
            w.Done(TokenDone, 0, 0, 0);
            Send(w.ToArray());
            packetSize = newSize;
            return true;
        }

        static string LoginString(byte[] p, int at, bool password)
        {
            int offset = BitConverter.ToUInt16(p, at);
            int chars = BitConverter.ToUInt16(p, at + 2);
            if (chars == 0 || offset + chars * 2 > p.Length) return "";
            byte[] b = new byte[chars * 2];
            Array.Copy(p, offset, b, 0, b.Length);
            if (password)
                for (int i = 0; i < b.Length; i++)
                {
                    int x = b[i] ^ 0xA5;
                    b[i] = (byte)(((x & 0x0F) << 4) | (x >> 4));
                }
            return Encoding.Unicode.GetString(b);
        }

        // ---- requests ----

        static int SkipAllHeaders(byte[] p)
        {
            if (p.Length < 4) return 0;
            int total = BitConverter.ToInt32(p, 0);
            return total >= 4 && total <= p.Length ? total : 0;
        }

        void SqlBatch(TokenWriter w, byte[] p)
        {
            int start = SkipAllHeaders(p);
            string text = Encoding.Unicode.GetString(p, start, p.Length - start);
            List<object> items = Run(() => engine.Execute(session, text, new List<Parameter>()));
            WriteItems(w, items, TokenDone);
            w.FinishLastDone();
        }

        void Rpc(TokenWriter w, byte[] p)
        {
            TdsReader r = new TdsReader(p, SkipAllHeaders(p));
            while (true)
            {
                string name;
                int nameLength = r.UShort();
                if (nameLength == 0xFFFF)
                {
                    int procId = r.UShort();
                    // Only procedure id 10 (sp_executesql) is known; every other id ends in error
                    // 2812. Real SQL Server also accepts its other numbered system procedures,
                    // such as sp_prepare and sp_execute.
                    name = procId == 10 ? "sp_executesql" : "#" + procId;
                }
                else name = r.Chars(nameLength);
                r.UShort();   // option flags

                List<RpcParameter> parameters = new List<RpcParameter>();
                while (!r.End)
                {
                    byte next = r.Peek();
                    if (next == 0x80 || next == 0xFF || next == 0xFE) break;
                    parameters.Add(ReadParameter(r));
                }
                RunRpc(w, name, parameters);
                if (r.End) break;
                r.Byte();   // batch separator
                if (r.End) break;
            }
            w.FinishLastDone();
        }

        void RunRpc(TokenWriter w, string name, List<RpcParameter> parameters)
        {
            List<object> items;
            List<Parameter> passed = new List<Parameter>();
            if (name.StartsWith("#", StringComparison.Ordinal))
                items = new List<object> { new SqlError(2812, "Could not find stored procedure with id " + name.Substring(1) + ".", 16) };
            else if (string.Equals(name, "sp_executesql", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                string stmt = parameters.Count > 0 ? parameters[0].Parameter.Value as string : null;
                for (int i = 2; i < parameters.Count; i++) passed.Add(parameters[i].Parameter);
                if (stmt == null) items = new List<object> { new SqlError(8144, "Procedure or function sp_executesql has no statement.", 16) };
                else items = Run(() => engine.Execute(session, stmt, passed));
            }
            else
            {
                foreach (RpcParameter rp in parameters) passed.Add(rp.Parameter);
                items = Run(() => engine.ExecuteProcedure(session, name, passed));
            }

            bool failed = WriteItems(w, items, TokenDoneInProc);
            if (failed)
            {
                w.Done(TokenDoneProc, DoneMore | DoneError, 0, 0);
                return;
            }
            // The return status is always 0 here. Real SQL Server returns the value given by the
            // procedure's RETURN.
            w.Byte(0x79); w.Int(0);   // RETURNSTATUS
            for (int i = 0; i < parameters.Count; i++)
            {
                RpcParameter rp = parameters[i];
                if (!rp.Parameter.Output) continue;
                w.Byte(0xAC);
                w.UShort(i);
                w.BVarChar(rp.Parameter.Name);
                w.Byte(0x01);
                w.UInt(0);        // user type
                w.UShort(0x09);   // flags: nullable, updateable unknown
                WriteReturnTypeInfo(w, rp);
                try { WriteDeclaredValue(w, rp, rp.Parameter.Value); }
                catch (Exception e)
                {
                    Console.Error.WriteLine("output " + rp.Parameter.Name + ": " + e.Message);
                    WriteDeclaredValue(w, rp, null);
                }
            }
            w.Done(TokenDoneProc, DoneMore, 0, 0);
        }

        /// <summary>Runs an engine call; any exception becomes an error item.</summary>
        static List<object> Run(Func<List<object>> call)
        {
            try { return call() ?? new List<object>(); }
            catch (Exception e) { return new List<object> { e }; }
        }

        /// <summary>Writes result items; each ends in a DONE-type token with the "more" bit. True after an error.</summary>
        static bool WriteItems(TokenWriter w, List<object> items, byte doneToken)
        {
            foreach (object item in items)
            {
                if (item is ResultSet rs)
                {
                    WriteResultSet(w, rs);
                    w.Done(doneToken, DoneMore | DoneCount, 0xC1, rs.Rows.Count);
                }
                else if (item is RowCount rc)
                    w.Done(doneToken, DoneMore | DoneCount, 0xC3, rc.Count);
                else if (item is Exception e)
                {
                    WriteError(w, e);
                    w.Done(doneToken, DoneMore | DoneError, 0, 0);
                    return true;
                }
            }
            if (doneToken == TokenDone && items.Count == 0) w.Done(TokenDone, DoneMore, 0, 0);
            return false;
        }

        static void WriteError(TokenWriter w, Exception e)
        {
            int number = 50000;
            byte severity = 16;
            if (e is SqlError se) { number = se.Number; severity = se.Class; }
            else Console.Error.WriteLine("engine exception: " + e);
            TokenWriter t = new TokenWriter();
            t.Int(number);
            t.Byte(1);
            t.Byte(severity);
            t.USVarChar(e.Message ?? "");
            t.BVarChar(ServerName);
            t.BVarChar("");
            t.Int(1);
            byte[] b = t.ToArray();
            w.Byte(0xAA); w.UShort(b.Length); w.Bytes(b);
        }

        // ---- result sets ----

        static void WriteResultSet(TokenWriter w, ResultSet rs)
        {
            int n = rs.Columns.Count;
            ColumnType[] sent = new ColumnType[n];
            for (int c = 0; c < n; c++)
            {
                sent[c] = rs.Columns[c].Type;
                // A string column holding more than 4000 characters is sent as NTEXT here. Real
                // SQL Server sends nvarchar(max) columns as PLP values instead.
                if (sent[c] == ColumnType.NVarChar)
                    foreach (object[] row in rs.Rows)
                        if (row[c] is string s && s.Length > 4000) { sent[c] = ColumnType.NText; break; }
            }
            w.Byte(0x81);
            w.UShort(n);
            for (int c = 0; c < n; c++)
            {
                w.UInt(0);
                w.UShort(0x09);
                switch (sent[c])
                {
                    case ColumnType.Bit: w.Byte(0x68); w.Byte(1); break;
                    case ColumnType.TinyInt: w.Byte(0x26); w.Byte(1); break;
                    case ColumnType.SmallInt: w.Byte(0x26); w.Byte(2); break;
                    case ColumnType.Int: w.Byte(0x26); w.Byte(4); break;
                    case ColumnType.BigInt: w.Byte(0x26); w.Byte(8); break;
                    case ColumnType.Real: w.Byte(0x6D); w.Byte(4); break;
                    case ColumnType.Float: w.Byte(0x6D); w.Byte(8); break;
                    case ColumnType.Money: w.Byte(0x6E); w.Byte(8); break;
                    case ColumnType.DateTime: w.Byte(0x6F); w.Byte(8); break;
                    case ColumnType.NVarChar: w.Byte(0xE7); w.UShort(8000); w.Bytes(Collation); break;
                    case ColumnType.NText:
                        w.Byte(0x63); w.Int(0x7FFFFFFF); w.Bytes(Collation);
                        // The NTEXT metadata names the table as a single part, "t". Real SQL
                        // Server gives the name of the table the column comes from.
                        w.Byte(1); w.USVarChar("t");
                        break;
                }
                w.BVarChar(rs.Columns[c].Name ?? "");
            }
            foreach (object[] row in rs.Rows)
            {
                w.Byte(0xD1);
                for (int c = 0; c < n; c++) WriteColumnValue(w, sent[c], c < row.Length ? row[c] : null);
            }
        }

        static void WriteColumnValue(TokenWriter w, ColumnType type, object v)
        {
            if (v == null || v is DBNull)
            {
                if (type == ColumnType.NVarChar) w.UShort(0xFFFF);
                else w.Byte(0);
                return;
            }
            switch (type)
            {
                case ColumnType.Bit: w.Byte(1); w.Byte((byte)(Convert.ToBoolean(v) ? 1 : 0)); break;
                case ColumnType.TinyInt: w.Byte(1); w.Byte(Convert.ToByte(v)); break;
                case ColumnType.SmallInt: w.Byte(2); w.Short(Convert.ToInt16(v)); break;
                case ColumnType.Int: w.Byte(4); w.Int(Convert.ToInt32(v)); break;
                case ColumnType.BigInt: w.Byte(8); w.Long(Convert.ToInt64(v)); break;
                case ColumnType.Real: w.Byte(4); w.Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); break;
                case ColumnType.Float: w.Byte(8); w.Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); break;
                case ColumnType.Money: w.Byte(8); w.Money(Convert.ToDecimal(v)); break;
                case ColumnType.DateTime: w.Byte(8); w.DateTime(Convert.ToDateTime(v)); break;
                case ColumnType.NVarChar:
                {
                    byte[] b = Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                    w.UShort(b.Length); w.Bytes(b);
                    break;
                }
                case ColumnType.NText:
                    w.TextValue(Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture)));
                    break;
            }
        }

        // ---- RPC parameters ----

        /// <summary>A parameter as read from an RPC, with the TDS type it was declared with.</summary>
        sealed class RpcParameter
        {
            public Parameter Parameter = new Parameter();
            public byte TdsType;
            public int MaxLength;
            public byte Precision, Scale;
            public byte[] Collation;
            public bool Plp => MaxLength == 0xFFFF && (TdsType == 0xE7 || TdsType == 0xEF || TdsType == 0xA7 || TdsType == 0xAF);
        }

        static RpcParameter ReadParameter(TdsReader r)
        {
            RpcParameter rp = new RpcParameter();
            Parameter p = rp.Parameter;
            p.Name = r.Chars(r.Byte());
            p.Output = (r.Byte() & 0x01) != 0;
            byte t = r.Byte();
            rp.TdsType = t;
            switch (t)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:   // INTN BITN FLTN MONEYN DATETIMEN
                {
                    rp.MaxLength = r.Byte();
                    int len = r.Byte();
                    p.Type = NullableType(t, rp.MaxLength);
                    p.Value = len == 0 ? null : ReadFixed(r, t, len);
                    break;
                }
                case 0x30: case 0x34: case 0x38: case 0x7F: case 0x32: case 0x3B: case 0x3E: case 0x3C:
                case 0x7A: case 0x3D: case 0x3A:   // fixed-length types
                {
                    int len = FixedLength(t);
                    rp.MaxLength = len;
                    p.Type = NullableType(t, len);
                    p.Value = ReadFixed(r, t, len);
                    break;
                }
                case 0x6A: case 0x6C:   // DECIMALN NUMERICN
                {
                    rp.MaxLength = r.Byte(); rp.Precision = r.Byte(); rp.Scale = r.Byte();
                    int len = r.Byte();
                    p.Type = ColumnType.Money;
                    p.Value = len == 0 ? null : (object)ReadDecimal(r, len, rp.Scale);
                    break;
                }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF:   // BIGVARCHAR BIGCHAR NVARCHAR NCHAR
                {
                    rp.MaxLength = r.UShort();
                    rp.Collation = r.Bytes(5);
                    p.Type = ColumnType.NVarChar;
                    byte[] data;
                    if (rp.MaxLength == 0xFFFF) data = r.Plp();
                    else
                    {
                        int len = r.UShort();
                        data = len == 0xFFFF ? null : r.Bytes(len);
                    }
                    p.Value = data == null ? null : Decode(data, t == 0xE7 || t == 0xEF, rp.Collation);
                    break;
                }
                case 0x23: case 0x63:   // TEXT NTEXT
                {
                    rp.MaxLength = r.Int();
                    rp.Collation = r.Bytes(5);
                    p.Type = ColumnType.NText;
                    int len = r.Int();
                    p.Value = len == -1 ? null : Decode(r.Bytes(len), t == 0x63, rp.Collation);
                    break;
                }
                case 0x62:   // SSVARIANT
                {
                    rp.MaxLength = r.Int();
                    int total = r.Int();
                    p.Type = ColumnType.NVarChar;
                    if (total > 0) ReadVariant(r, total, p);
                    break;
                }
                default:
                    throw new SqlError(8016, "The incoming RPC parameter " + p.Name + " has an unsupported data type 0x" + t.ToString("X2") + ".", 16);
            }
            return rp;
        }

        static int FixedLength(byte t)
        {
            switch (t)
            {
                case 0x30: case 0x32: return 1;
                case 0x34: return 2;
                case 0x38: case 0x3B: case 0x7A: case 0x3A: return 4;
                default: return 8;   // 0x7F 0x3E 0x3C 0x3D
            }
        }

        static ColumnType NullableType(byte t, int len)
        {
            switch (t)
            {
                case 0x26: return len == 1 ? ColumnType.TinyInt : len == 2 ? ColumnType.SmallInt : len == 4 ? ColumnType.Int : ColumnType.BigInt;
                case 0x30: return ColumnType.TinyInt;
                case 0x34: return ColumnType.SmallInt;
                case 0x38: return ColumnType.Int;
                case 0x7F: return ColumnType.BigInt;
                case 0x68: case 0x32: return ColumnType.Bit;
                case 0x6D: return len == 4 ? ColumnType.Real : ColumnType.Float;
                case 0x3B: return ColumnType.Real;
                case 0x3E: return ColumnType.Float;
                case 0x6E: case 0x3C: case 0x7A: return ColumnType.Money;
                default: return ColumnType.DateTime;   // 0x6F 0x3D 0x3A
            }
        }

        /// <summary>Reads a value of a fixed-size type (or its nullable form) of len bytes.</summary>
        static object ReadFixed(TdsReader r, byte t, int len)
        {
            byte[] b = r.Bytes(len);
            switch (t)
            {
                case 0x26: case 0x30: case 0x34: case 0x38: case 0x7F:
                    return len == 1 ? (object)b[0] : len == 2 ? (object)BitConverter.ToInt16(b, 0) :
                        len == 4 ? (object)BitConverter.ToInt32(b, 0) : BitConverter.ToInt64(b, 0);
                case 0x68: case 0x32:
                    return b[0] != 0;
                case 0x6D: case 0x3B: case 0x3E:
                    return len == 4 ? (object)BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                case 0x6E: case 0x3C: case 0x7A:
                    if (len == 4) return BitConverter.ToInt32(b, 0) / 10000m;
                    long money = ((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4);
                    return money / 10000m;
                default:
                    if (len == 4)
                        return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                    return FromSqlDateTime(BitConverter.ToInt32(b, 0), BitConverter.ToUInt32(b, 4));
            }
        }

        static DateTime FromSqlDateTime(int days, uint ticks)
        {
            long ms = (long)(ticks / 0.3 + 0.5);
            return new DateTime(1900, 1, 1).AddDays(days).AddTicks(ms * TimeSpan.TicksPerMillisecond);
        }

        static decimal ReadDecimal(TdsReader r, int len, byte scale)
        {
            byte sign = r.Byte();
            byte[] magnitude = r.Bytes(len - 1);
            byte[] unsigned = new byte[magnitude.Length + 1];
            Array.Copy(magnitude, unsigned, magnitude.Length);
            BigInteger value = new BigInteger(unsigned);
            decimal d = (decimal)value / (decimal)BigInteger.Pow(10, scale);
            return sign == 0 ? -d : d;
        }

        static void ReadVariant(TdsReader r, int total, Parameter p)
        {
            byte baseType = r.Byte();
            int propBytes = r.Byte();
            int dataLength = total - 2 - propBytes;
            switch (baseType)
            {
                case 0x30: case 0x34: case 0x38: case 0x7F: case 0x32: case 0x3B: case 0x3E: case 0x3C:
                case 0x7A: case 0x3D: case 0x3A:
                    r.Bytes(propBytes);
                    p.Type = NullableType(baseType, dataLength);
                    p.Value = ReadFixed(r, baseType, dataLength);
                    break;
                case 0x6A: case 0x6C:
                {
                    r.Byte();   // precision
                    byte scale = r.Byte();
                    p.Type = ColumnType.Money;
                    p.Value = ReadDecimal(r, dataLength, scale);
                    break;
                }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                {
                    byte[] collation = r.Bytes(5);
                    r.UShort();   // max length
                    p.Type = ColumnType.NVarChar;
                    p.Value = Decode(r.Bytes(dataLength), baseType == 0xE7 || baseType == 0xEF, collation);
                    break;
                }
                default:
                    throw new SqlError(8016, "The incoming RPC parameter " + p.Name + " has an unsupported sql_variant base type 0x" + baseType.ToString("X2") + ".", 16);
            }
        }

        static string Decode(byte[] data, bool unicode, byte[] collation)
        {
            if (unicode) return Encoding.Unicode.GetString(data);
            return CodePage(collation).GetString(data);
        }

        static Encoding CodePage(byte[] collation)
        {
            int lcid = collation == null ? 0x0405 : (collation[0] | (collation[1] << 8) | ((collation[2] & 0x0F) << 16));
            int codePage = 1252;
            try { codePage = CultureInfo.GetCultureInfo(lcid).TextInfo.ANSICodePage; }
            catch (Exception) { if (lcid == 0x0405) codePage = 1250; }
            if (codePage <= 0) codePage = 1252;
            try { return Encoding.GetEncoding(codePage); }
            catch (Exception) { return Encoding.Latin1; }
        }

        // ---- RETURNVALUE ----

        static void WriteReturnTypeInfo(TokenWriter w, RpcParameter rp)
        {
            w.Byte(rp.TdsType);
            switch (rp.TdsType)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:
                    w.Byte((byte)rp.MaxLength); break;
                case 0x6A: case 0x6C:
                    w.Byte((byte)rp.MaxLength); w.Byte(rp.Precision); w.Byte(rp.Scale); break;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                    w.UShort(rp.MaxLength); w.Bytes(rp.Collation); break;
                case 0x23: case 0x63:
                    w.Int(rp.MaxLength); w.Bytes(rp.Collation); break;
                case 0x62:
                    w.Int(rp.MaxLength); break;
                default: break;   // fixed-length types have no more TYPE_INFO
            }
        }

        /// <summary>Writes a value in the TDS type the client declared for the parameter.</summary>
        static void WriteDeclaredValue(TokenWriter w, RpcParameter rp, object v)
        {
            if (v is DBNull) v = null;
            byte t = rp.TdsType;
            switch (t)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:
                    if (v == null) { w.Byte(0); return; }
                    w.Byte((byte)rp.MaxLength);
                    WriteFixed(w, t, rp.MaxLength, v);
                    return;
                case 0x30: case 0x34: case 0x38: case 0x7F: case 0x32: case 0x3B: case 0x3E: case 0x3C:
                case 0x7A: case 0x3D: case 0x3A:
                    WriteFixed(w, t, rp.MaxLength, v ?? 0);
                    return;
                case 0x6A: case 0x6C:
                    if (v == null) { w.Byte(0); return; }
                    w.Decimal(Convert.ToDecimal(v, CultureInfo.InvariantCulture), rp.Scale);
                    return;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                {
                    bool unicode = t == 0xE7 || t == 0xEF;
                    byte[] data = v == null ? null : Encode(Convert.ToString(v, CultureInfo.InvariantCulture), unicode, rp.Collation);
                    if (rp.Plp) { w.Plp(data); return; }
                    if (data == null) { w.UShort(0xFFFF); return; }
                    if (data.Length > rp.MaxLength) Array.Resize(ref data, rp.MaxLength);
                    w.UShort(data.Length); w.Bytes(data);
                    return;
                }
                case 0x23: case 0x63:
                    if (v == null) { w.Byte(0); return; }
                    w.TextValue(Encode(Convert.ToString(v, CultureInfo.InvariantCulture), t == 0x63, rp.Collation));
                    return;
                case 0x62:
                    w.Variant(v);
                    return;
            }
        }

        static byte[] Encode(string s, bool unicode, byte[] collation)
        {
            return unicode ? Encoding.Unicode.GetBytes(s) : CodePage(collation).GetBytes(s);
        }

        static void WriteFixed(TokenWriter w, byte t, int len, object v)
        {
            switch (t)
            {
                case 0x26: case 0x30: case 0x34: case 0x38: case 0x7F:
                    if (len == 1) w.Byte(Convert.ToByte(v));
                    else if (len == 2) w.Short(Convert.ToInt16(v));
                    else if (len == 4) w.Int(Convert.ToInt32(v));
                    else w.Long(Convert.ToInt64(v));
                    break;
                case 0x68: case 0x32:
                    w.Byte((byte)(Convert.ToBoolean(v) ? 1 : 0)); break;
                case 0x6D: case 0x3B: case 0x3E:
                    if (len == 4) w.Bytes(BitConverter.GetBytes(Convert.ToSingle(v)));
                    else w.Bytes(BitConverter.GetBytes(Convert.ToDouble(v)));
                    break;
                case 0x6E: case 0x3C: case 0x7A:
                    if (len == 4) w.Int((int)Math.Round(Convert.ToDecimal(v) * 10000m));
                    else w.Money(Convert.ToDecimal(v));
                    break;
                default:
                {
                    DateTime d = Convert.ToDateTime(v);
                    if (len == 4)
                    {
                        w.UShort((int)(d.Date - new DateTime(1900, 1, 1)).TotalDays);
                        w.UShort((int)Math.Round(d.TimeOfDay.TotalMinutes));
                    }
                    else w.DateTime(d);
                    break;
                }
            }
        }
    }

    /// <summary>Reads the little-endian fields of a request.</summary>
    sealed class TdsReader
    {
        readonly byte[] data;
        int pos;
        public TdsReader(byte[] data, int start) { this.data = data; pos = start; }
        public bool End => pos >= data.Length;
        public byte Peek() => data[pos];
        public byte Byte() { Need(1); return data[pos++]; }
        public int UShort() { Need(2); int v = BitConverter.ToUInt16(data, pos); pos += 2; return v; }
        public int Int() { Need(4); int v = BitConverter.ToInt32(data, pos); pos += 4; return v; }
        public byte[] Bytes(int n)
        {
            Need(n);
            byte[] b = new byte[n];
            Array.Copy(data, pos, b, 0, n);
            pos += n;
            return b;
        }
        public string Chars(int n) => Encoding.Unicode.GetString(Bytes(n * 2));
        /// <summary>A PLP value: 8-byte total length (all ones = null), then chunks until a zero-length one.</summary>
        public byte[] Plp()
        {
            Need(8);
            ulong total = BitConverter.ToUInt64(data, pos);
            pos += 8;
            if (total == 0xFFFFFFFFFFFFFFFF) return null;
            MemoryStream m = new MemoryStream();
            while (true)
            {
                int chunk = Int();
                if (chunk == 0) break;
                m.Write(Bytes(chunk), 0, chunk);
            }
            return m.ToArray();
        }
        void Need(int n)
        {
            if (n < 0 || pos + n > data.Length) throw new SqlError(8009, "The incoming TDS RPC request is incorrect: data ends too early.", 16);
        }
    }

    /// <summary>Builds a reply: TDS tokens in little-endian order.</summary>
    sealed class TokenWriter
    {
        readonly MemoryStream m = new MemoryStream();
        long lastDoneStatus = -1;

        public byte[] ToArray() => m.ToArray();
        public void Append(TokenWriter other)
        {
            byte[] b = other.ToArray();
            if (other.lastDoneStatus >= 0) lastDoneStatus = m.Length + other.lastDoneStatus;
            m.Write(b, 0, b.Length);
        }
        public void Byte(byte b) => m.WriteByte(b);
        public void Bytes(byte[] b) => m.Write(b, 0, b.Length);
        public void UShort(int v) { m.WriteByte((byte)v); m.WriteByte((byte)(v >> 8)); }
        public void Short(short v) => UShort(v);
        public void Int(int v) => Bytes(BitConverter.GetBytes(v));
        public void UInt(uint v) => Bytes(BitConverter.GetBytes(v));
        public void Long(long v) => Bytes(BitConverter.GetBytes(v));
        public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void USVarChar(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void Done(byte token, ushort status, ushort curCmd, long count)
        {
            Byte(token);
            lastDoneStatus = m.Length;
            UShort(status);
            UShort(curCmd);
            Long(count);
        }

        /// <summary>Clears the "more" bit of the last DONE-type token written: the reply ends there.</summary>
        public void FinishLastDone()
        {
            if (lastDoneStatus < 0) { Done(0xFD, 0, 0, 0); return; }
            byte[] b = m.GetBuffer();
            b[lastDoneStatus] = (byte)(b[lastDoneStatus] & 0xFE);
        }

        public void EnvChangeString(byte type, string newValue, string oldValue)
        {
            TokenWriter t = new TokenWriter();
            t.Byte(type); t.BVarChar(newValue ?? ""); t.BVarChar(oldValue ?? "");
            EnvChange(t);
        }

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
        {
            TokenWriter t = new TokenWriter();
            t.Byte(type);
            t.Byte((byte)newValue.Length); t.Bytes(newValue);
            t.Byte((byte)oldValue.Length); t.Bytes(oldValue);
            EnvChange(t);
        }

        void EnvChange(TokenWriter t)
        {
            byte[] b = t.ToArray();
            Byte(0xE3); UShort(b.Length); Bytes(b);
        }

        public void Money(decimal d)
        {
            long v = (long)Math.Round(d * 10000m);
            Int((int)(v >> 32));
            UInt((uint)v);
        }

        public void DateTime(DateTime d)
        {
            TimeSpan sinceBase = d - new DateTime(1900, 1, 1);
            int days = (int)Math.Floor(sinceBase.TotalDays);
            long dayTicks = d.TimeOfDay.Ticks;
            int time = (int)((double)dayTicks / TimeSpan.TicksPerMillisecond * 0.3 + 0.5);
            if (time > 24 * 60 * 60 * 300 - 1) { time = 0; days++; }
            Int(days);
            Int(time);
        }

        /// <summary>A DECIMALN value: length, sign, 16-byte magnitude at the given scale.</summary>
        public void Decimal(decimal d, byte scale)
        {
            decimal scaled = Math.Round(d * (decimal)Math.Pow(10, scale));
            BigInteger magnitude = new BigInteger(Math.Abs(scaled));
            byte[] b = magnitude.ToByteArray();
            byte[] fixedBytes = new byte[16];
            Array.Copy(b, fixedBytes, Math.Min(b.Length, 16));
            Byte(17);
            Byte((byte)(d < 0 ? 0 : 1));
            Bytes(fixedBytes);
        }

        /// <summary>A TEXT/NTEXT value: text pointer, timestamp, 4-byte length, data.</summary>
        public void TextValue(byte[] data)
        {
            Byte(16);
            Bytes(new byte[16]);
            Bytes(new byte[8]);
            Int(data.Length);
            Bytes(data);
        }

        /// <summary>A PLP value in one chunk; null is all ones.</summary>
        public void Plp(byte[] data)
        {
            if (data == null) { Long(-1); return; }
            Long(data.Length);
            if (data.Length > 0) { Int(data.Length); Bytes(data); }
            Int(0);
        }

        /// <summary>An SSVARIANT value: total length, base type, property bytes, data (length 0 = null).</summary>
        public void Variant(object v)
        {
            if (v == null) { Int(0); return; }
            TokenWriter t = new TokenWriter();
            switch (v)
            {
                case bool b: t.Byte(0x32); t.Byte(0); t.Byte((byte)(b ? 1 : 0)); break;
                case byte b: t.Byte(0x30); t.Byte(0); t.Byte(b); break;
                case short s: t.Byte(0x34); t.Byte(0); t.Short(s); break;
                case int i: t.Byte(0x38); t.Byte(0); t.Int(i); break;
                case long l: t.Byte(0x7F); t.Byte(0); t.Long(l); break;
                case float f: t.Byte(0x3B); t.Byte(0); t.Bytes(BitConverter.GetBytes(f)); break;
                case double d: t.Byte(0x3E); t.Byte(0); t.Bytes(BitConverter.GetBytes(d)); break;
                case decimal m: t.Byte(0x3C); t.Byte(0); t.Money(m); break;
                case DateTime dt: t.Byte(0x3D); t.Byte(0); t.DateTime(dt); break;
                default:
                {
                    byte[] data = Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                    if (data.Length > 8000) Array.Resize(ref data, 8000);
                    t.Byte(0xE7); t.Byte(7);
                    t.Bytes(new byte[] { 0x05, 0x04, 0xD0, 0x00, 0x00 });
                    t.UShort(8000);
                    t.Bytes(data);
                    break;
                }
            }
            byte[] body = t.ToArray();
            Int(body.Length);
            Bytes(body);
        }
    }
}
