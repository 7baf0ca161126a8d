// Stand-in for Microsoft SQL Server: the query engine. Each database is one SQLite file
// <dataFolder>/<name>.db; a session holds one SQLite connection. Batches are parsed and translated
// by TSql.cs and run statement by statement here (variables, IF/WHILE, transactions), results are
// typed as SQL Server types, FOR XML is built here, and the system procedures the program calls
// (sp_helpdb, xp_fixeddrives, xp_subdirs, xp_cmdshell dir, BACKUP/RESTORE) work on the data folder;
// user procedures (CREATE PROCEDURE) are kept as text in a table of their database and run as batches
// of their own, with their parameters as variables.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class Engine
    {
        readonly string folder;

        public Engine(string dataFolder)
        {
            folder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(folder);
        }

        /// <summary>What a session keeps: its connection and settings that outlive a batch.</summary>
        sealed class State
        {
            public SqliteConnection Conn;
            public bool NoCount;
            public int TranCount;
            public long RowCount;
        }

        /// <summary>A T-SQL variable of a batch.</summary>
        sealed class Var
        {
            public ColumnType Type;
            public string Decl;   // the declared type, null for a client's parameter
            public object Value;
        }

        /// <summary>A declared parameter of a user procedure.</summary>
        sealed class ProcParam
        {
            public string Name;
            public string Type;
            public List<Tok> Default;   // null: none
            public bool Output;
        }

        /// <summary>The table of each database that holds its user procedures (name → CREATE text).</summary>
        const string ProcTable = "stand_in_procedures";

        enum Flow { Next, Break, Continue, Return }

        sealed class Batch
        {
            public Session Session;
            public State State;
            public Dictionary<string, Var> Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            public List<object> Items = new List<object>();
        }

        // ---------------------------------------------------------------- databases and sessions

        string DbPath(string name) { return Path.Combine(folder, name + ".db"); }

        /// <summary>The database's name as its file is named, or null.</summary>
        string FindDb(string name)
        {
            if (string.IsNullOrEmpty(name)) name = "master";
            if (name.Equals("master", StringComparison.OrdinalIgnoreCase) && !File.Exists(DbPath("master")))
                CreateFile("master");
            foreach (string f in Directory.GetFiles(folder, "*.db"))
            {
                string n = Path.GetFileNameWithoutExtension(f);
                if (n.Equals(name, StringComparison.OrdinalIgnoreCase)) return n;
            }
            return null;
        }

        List<string> Databases()
        {
            FindDb("master");
            List<string> list = Directory.GetFiles(folder, "*.db").Select(f => Path.GetFileNameWithoutExtension(f)).ToList();
            list.Sort(StringComparer.OrdinalIgnoreCase);
            return list;
        }

        void CreateFile(string name)
        {
            using (SqliteConnection c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = DbPath(name), Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false }.ToString()))
            {
                c.Open();
                using (SqliteCommand cmd = c.CreateCommand()) { cmd.CommandText = "PRAGMA user_version = 1"; cmd.ExecuteNonQuery(); }
            }
        }

        SqliteConnection OpenConn(string db)
        {
            SqliteConnection c = new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = DbPath(db), Mode = SqliteOpenMode.ReadWrite, Pooling = false, DefaultTimeout = 30
            }.ToString());
            c.Open();
            TSql.Register(c);
            string file = ServerPath(DbPath(db));
            long pages = new FileInfo(DbPath(db)).Length / 8192;
            Exec(c, "PRAGMA busy_timeout = 30000");
            Exec(c, "PRAGMA foreign_keys = ON");
            // Only tables and views are listed, as U or V, with a fixed uid and parent_obj. SQL
            // Server's sysobjects also holds procedures, constraints, keys and other objects.
            Exec(c, "CREATE TEMP VIEW sysobjects AS SELECT rowid AS id, CAST(name AS TEXT) AS name, "
                + "CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS xtype, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS type, "
                + "1 AS uid, 0 AS parent_obj FROM main.sqlite_master WHERE type IN ('table', 'view') AND substr(name, 1, 7) <> 'sqlite_' "
                + "AND name <> '" + ProcTable + "'");
            Exec(c, "CREATE TEMP TABLE sysfiles (fileid smallint, groupid smallint, size int, name nvarchar(128), filename nvarchar(260))");
            // The log row names a file that is never created and has size 0. The data row's size
            // is the file length in 8 KB pages, so a file of 81920 bytes gives 10. SQL Server
            // lists files that exist on disk.
            Exec(c, "INSERT INTO temp.sysfiles VALUES (1, 1, " + pages + ", '" + db.Replace("'", "''") + "_Data', '" + file.Replace("'", "''") + "'), "
                + "(2, 0, 0, '" + db.Replace("'", "''") + "_Log', '" + Path.ChangeExtension(file, null).Replace("'", "''") + "_log.ldf')");
            return c;
        }

        static void Exec(SqliteConnection c, string sql)
        {
            using (SqliteCommand cmd = c.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
        }

        public void Open(Session session, string database)
        {
            string name = string.IsNullOrEmpty(database) ? "master" : database;
            string actual = FindDb(name);
            if (actual == null)
                throw new SqlError(4060, "Cannot open database \"" + name + "\" requested by the login. The login failed.", 11);
            Close(session);
            session.State = new State { Conn = OpenConn(actual) };
            session.InitialDatabase = actual;
            session.Database = actual;
        }

        public void Reset(Session session)
        {
            State st = session.State as State;
            // Only an open transaction, NOCOUNT and the row count are reset here. SQL Server's
            // connection reset also drops the session's temporary objects and restores its other
            // settings.
            if (st == null || !string.Equals(session.Database, session.InitialDatabase, StringComparison.OrdinalIgnoreCase))
            {
                Open(session, session.InitialDatabase);
                return;
            }
            if (st.TranCount > 0)
            {
                try { Exec(st.Conn, "ROLLBACK"); } catch (SqliteException) { }
            }
            st.TranCount = 0;
            st.NoCount = false;
            st.RowCount = 0;
        }

        public void Close(Session session)
        {
            State st = session.State as State;
            if (st != null && st.Conn != null) st.Conn.Dispose();
            session.State = null;
        }

        // ---------------------------------------------------------------- batches

        public List<object> Execute(Session session, string sql, IList<Parameter> parameters)
        {
            Batch b = NewBatch(session);
            if (parameters != null)
                foreach (Parameter p in parameters)
                    b.Vars[p.Name.StartsWith("@") ? p.Name : "@" + p.Name] = new Var { Type = p.Type, Value = p.Value };
            try
            {
                List<Stmt> stmts = new TSql.Parser(TSql.Tokenize(sql)).ParseAll();
                foreach (Stmt s in stmts)
                    if (Run(b, s) == Flow.Return) break;
            }
            catch (SqlError e) { b.Items.Add(e); }
            catch (SqliteException e) { b.Items.Add(MapError(e, b)); }
            if (parameters != null)
                foreach (Parameter p in parameters)
                {
                    if (!p.Output) continue;
                    Var v;
                    if (b.Vars.TryGetValue(p.Name.StartsWith("@") ? p.Name : "@" + p.Name, out v))
                    {
                        try { p.Value = ToClr(ToDb(v.Value), p.Type); } catch (SqlError) { p.Value = null; }
                    }
                }
            return b.Items;
        }

        Batch NewBatch(Session session)
        {
            if (!(session.State is State)) Open(session, session.Database ?? session.InitialDatabase);
            return new Batch { Session = session, State = (State)session.State };
        }

        public List<object> ExecuteProcedure(Session session, string name, IList<Parameter> parameters)
        {
            Batch b = NewBatch(session);
            try { CallProcedure(b, name, parameters ?? new List<Parameter>()); }
            catch (SqlError e) { b.Items.Add(e); }
            catch (SqliteException e) { b.Items.Add(MapError(e, b)); }
            return b.Items;
        }

        public void RunScript(string db, string scriptText)
        {
            if (FindDb(db) == null) CreateFile(db);
            Session s = new Session { Login = "sa" };
            Open(s, db);
            try
            {
                foreach (string batch in Regex.Split(scriptText, @"^[ \t]*GO[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (batch.Trim().Length == 0) continue;
                    foreach (object item in Execute(s, batch, new List<Parameter>()))
                        if (item is SqlError) throw (SqlError)item;
                }
            }
            finally { Close(s); }
        }

        Flow Run(Batch b, Stmt s)
        {
            if (s is BlockStmt)
            {
                foreach (Stmt x in ((BlockStmt)s).Body)
                {
                    Flow f = Run(b, x);
                    if (f != Flow.Next) return f;
                }
                return Flow.Next;
            }
            if (s is IfStmt)
            {
                IfStmt i = (IfStmt)s;
                if (EvalBool(b, i.Cond)) return Run(b, i.Then);
                return i.Else != null ? Run(b, i.Else) : Flow.Next;
            }
            if (s is WhileStmt)
            {
                WhileStmt w = (WhileStmt)s;
                while (EvalBool(b, w.Cond))
                {
                    Flow f = Run(b, w.Body);
                    if (f == Flow.Break) break;
                    if (f == Flow.Return) return f;
                }
                return Flow.Next;
            }
            if (s is DeclareStmt)
            {
                foreach (Tuple<string, string, List<Tok>> d in ((DeclareStmt)s).Vars)
                {
                    // An unknown type name becomes NVarChar, and declaring a name a second time
                    // replaces the variable. SQL Server raises an error in both cases.
                    ColumnType t = TypeOf(d.Item2) ?? ColumnType.NVarChar;
                    Var v = new Var { Type = t, Decl = d.Item2 };
                    b.Vars[d.Item1] = v;
                    if (d.Item3 != null) v.Value = ToClr(Eval(b, d.Item3), t);
                }
                return Flow.Next;
            }
            if (s is SetVarStmt)
            {
                SetVarStmt sv = (SetVarStmt)s;
                Var v = GetVar(b, sv.Name);
                List<Tok> expr = sv.Expr;
                if (sv.Op != "=")
                {
                    expr = new List<Tok> { new Tok(TokKind.Var, sv.Name), new Tok(TokKind.Op, sv.Op.Substring(0, 1)), new Tok(TokKind.Op, "(") };
                    expr.AddRange(sv.Expr);
                    expr.Add(new Tok(TokKind.Op, ")"));
                }
                v.Value = ToClr(Eval(b, expr), v.Type);
                b.State.RowCount = 1;
                return Flow.Next;
            }
            return RunSimple(b, (SimpleStmt)s);
        }

        Var GetVar(Batch b, string name)
        {
            Var v;
            if (!b.Vars.TryGetValue(name, out v)) throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".", 15);
            return v;
        }

        TSql.Ctx NewCtx(Batch b)
        {
            return new TSql.Ctx
            {
                RowCount = b.State.RowCount, TranCount = b.State.TranCount,
                VarDecl = name => { Var v; return b.Vars.TryGetValue(name, out v) ? v.Decl : null; },
                ColumnDecl = (table, column) => Columns(b, table).FirstOrDefault(c => c.Key.Equals(column, StringComparison.OrdinalIgnoreCase)).Value
            };
        }

        /// <summary>The columns of a table with their declared types.</summary>
        static List<KeyValuePair<string, string>> Columns(Batch b, string table)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            using (SqliteCommand cmd = b.State.Conn.CreateCommand())
            {
                cmd.CommandText = "SELECT name, type FROM pragma_table_info($t)";
                cmd.Parameters.AddWithValue("$t", table);
                using (SqliteDataReader r = cmd.ExecuteReader())
                    while (r.Read()) list.Add(new KeyValuePair<string, string>(r.GetString(0), r.GetString(1)));
            }
            return list;
        }

        /// <summary>
        /// SQL Server keeps a money value with four decimals and a decimal one at its scale: the
        /// table's triggers round what an INSERT or UPDATE writes into such columns.
        /// </summary>
        void ScaleTriggers(Batch b, string table)
        {
            List<string> names = new List<string>(), sets = new List<string>();
            foreach (KeyValuePair<string, string> c in Columns(b, table))
            {
                int? scale = TSql.DeclScale(c.Value, true);
                if (scale == null) continue;
                names.Add(TSql.Emit(new Tok(TokKind.Quoted, c.Key)));
                sets.Add(names[names.Count - 1] + " = round(" + names[names.Count - 1] + ", " + scale + ")");
            }
            string t = TSql.Emit(new Tok(TokKind.Quoted, table)), name = "stand_in_scale_" + table.Replace("\"", "");
            Exec(b.State.Conn, "DROP TRIGGER IF EXISTS \"" + name + "_i\"");
            Exec(b.State.Conn, "DROP TRIGGER IF EXISTS \"" + name + "_u\"");
            if (sets.Count == 0) return;
            string body = " BEGIN UPDATE " + t + " SET " + string.Join(", ", sets) + " WHERE rowid = new.rowid; END";
            Exec(b.State.Conn, "CREATE TRIGGER \"" + name + "_i\" AFTER INSERT ON " + t + body);
            Exec(b.State.Conn, "CREATE TRIGGER \"" + name + "_u\" AFTER UPDATE OF " + string.Join(", ", names) + " ON " + t + body);
        }

        SqliteCommand Command(Batch b, string sql, TSql.Ctx ctx)
        {
            SqliteCommand cmd = b.State.Conn.CreateCommand();
            cmd.CommandText = sql;
            foreach (string name in ctx.Vars)
                cmd.Parameters.AddWithValue(name.ToLowerInvariant(), ToDb(GetVar(b, name).Value) ?? DBNull.Value);
            return cmd;
        }

        object Eval(Batch b, List<Tok> expr)
        {
            TSql.Ctx ctx = NewCtx(b);
            string sql = "SELECT " + TSql.Translate(expr, ctx);
            using (SqliteCommand cmd = Command(b, sql, ctx))
            {
                object r = Guard(b, () => cmd.ExecuteScalar());
                return r is DBNull ? null : r;
            }
        }

        bool EvalBool(Batch b, List<Tok> cond)
        {
            TSql.Ctx ctx = NewCtx(b);
            string sql = "SELECT CASE WHEN " + TSql.Translate(cond, ctx) + " THEN 1 ELSE 0 END";
            using (SqliteCommand cmd = Command(b, sql, ctx))
                return Convert.ToInt64(Guard(b, () => cmd.ExecuteScalar()), CultureInfo.InvariantCulture) == 1;
        }

        T Guard<T>(Batch b, Func<T> f)
        {
            TSql.LastFunctionError = null;
            try { return f(); }
            catch (SqliteException e) { throw MapError(e, b); }
        }

        int NonQuery(Batch b, List<Tok> toks, bool count)
        {
            TSql.Ctx ctx = NewCtx(b);
            string sql = TSql.Translate(toks, ctx);
            return NonQuery(b, sql, ctx, count);
        }

        int NonQuery(Batch b, string sql, TSql.Ctx ctx, bool count)
        {
            using (SqliteCommand cmd = Command(b, sql, ctx))
            {
                int n = Guard(b, () => cmd.ExecuteNonQuery());
                if (count)
                {
                    b.State.RowCount = n;
                    if (!b.State.NoCount) b.Items.Add(new RowCount(n));
                }
                return n;
            }
        }

        Flow RunSimple(Batch b, SimpleStmt s)
        {
            List<Tok> t = s.Toks;
            Tok second = t.Count > 1 ? t[1] : null;
            switch (s.Kind)
            {
                case "SELECT":
                case "WITH":
                    RunSelect(b, t);
                    return Flow.Next;
                case "INSERT":
                    if (second != null && !second.Is("INTO")) t.Insert(1, new Tok(TokKind.Word, "INTO"));
                    NonQuery(b, t, true);
                    return Flow.Next;
                case "UPDATE":
                    NonQuery(b, t, true);
                    return Flow.Next;
                case "DELETE":
                    if (second != null && !second.Is("FROM")) t.Insert(1, new Tok(TokKind.Word, "FROM"));
                    NonQuery(b, t, true);
                    return Flow.Next;
                case "TRUNCATE":
                    {
                        // Rows are deleted, but the IDENTITY counter in sqlite_sequence is kept.
                        // SQL Server's TRUNCATE TABLE resets identity to its seed.
                        List<Tok> d = new List<Tok> { new Tok(TokKind.Word, "DELETE"), new Tok(TokKind.Word, "FROM") };
                        d.AddRange(t.Skip(2));
                        NonQuery(b, d, false);
                        return Flow.Next;
                    }
                case "CREATE": RunCreate(b, t); return Flow.Next;
                case "ALTER": RunAlter(b, t); return Flow.Next;
                case "DROP":
                    if (second != null && second.Is("INDEX"))
                    {
                        List<Tok> x = TSql.StripSchemas(t);
                        int on = x.FindIndex(k => k.Is("ON"));
                        if (on > 0) x = x.GetRange(0, on);
                        else if (x.Count >= 5 && x[3].IsOp(".")) x.RemoveRange(2, 2);
                        NonQuery(b, x, false);
                        return Flow.Next;
                    }
                    if (second != null && second.Is("DATABASE")) throw new SqlError(3701, "DROP DATABASE is not supported by the stand-in.");
                    NonQuery(b, t, false);
                    return Flow.Next;
                case "USE":
                    {
                        if (second == null) throw new SqlError(102, "Incorrect syntax near 'USE'.", 15);
                        string actual = FindDb(second.Text);
                        if (actual == null)
                            throw new SqlError(911, "Database '" + second.Text + "' does not exist. Make sure that the name is entered correctly.");
                        if (!actual.Equals(b.Session.Database, StringComparison.Ordinal))
                        {
                            // Switching databases opens a new connection, which drops any open
                            // transaction and sets the transaction count to 0. In SQL Server, USE
                            // keeps the transaction open across databases.
                            SqliteConnection c = OpenConn(actual);
                            b.State.Conn.Dispose();
                            b.State.Conn = c;
                            b.State.TranCount = 0;
                            b.Session.Database = actual;
                        }
                        return Flow.Next;
                    }
                case "EXEC": RunExec(b, t); return Flow.Next;
                case "BEGINTRAN":
                    if (b.State.TranCount == 0) Guard(b, () => { Exec(b.State.Conn, "BEGIN"); return 0; });
                    b.State.TranCount++;
                    return Flow.Next;
                case "COMMIT":
                    if (b.State.TranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    if (b.State.TranCount == 1) Guard(b, () => { Exec(b.State.Conn, "COMMIT"); return 0; });
                    b.State.TranCount--;
                    return Flow.Next;
                case "ROLLBACK":
                    if (b.State.TranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    Guard(b, () => { Exec(b.State.Conn, "ROLLBACK"); return 0; });
                    b.State.TranCount = 0;
                    return Flow.Next;
                case "RAISERROR": RunRaiserror(b, t); return Flow.Next;
                // Any value after RETURN is ignored. SQL Server hands it to the caller as the
                // procedure's return status.
                case "RETURN": return Flow.Return;
                case "BREAK": return Flow.Break;
                case "CONTINUE": return Flow.Continue;
                // The message is dropped. SQL Server sends PRINT text to the client as an
                // informational message.
                case "PRINT": return Flow.Next;
                case "RECONFIGURE": return Flow.Next;
                case "SETOPTION":
                    // Only NOCOUNT has an effect. Every other SET option is accepted and ignored,
                    // while SQL Server applies them.
                    if (second.Is("NOCOUNT")) b.State.NoCount = t.Count > 2 && t[2].Is("ON");
                    return Flow.Next;
                case "BACKUP": RunBackup(b, t); return Flow.Next;
                case "RESTORE": RunRestore(b, t); return Flow.Next;
            }
            throw new SqlError(102, "Incorrect syntax near '" + t[0].Text + "'.", 15);
        }

        // ---------------------------------------------------------------- SELECT

        void RunSelect(Batch b, List<Tok> t)
        {
            // FOR XML RAW|AUTO at the end
            string xmlMode = null, xmlName = null, xmlRoot = null;
            int depth = 0;
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) depth++;
                else if (t[i].IsOp(")")) depth--;
                else if (depth == 0 && t[i].Is("FOR") && i + 2 < t.Count && t[i + 1].Is("XML"))
                {
                    xmlMode = t[i + 2].Upper;
                    for (int k = i + 3; k < t.Count; k++)
                    {
                        if (t[k].Kind == TokKind.String && k > 1 && t[k - 1].IsOp("("))
                        {
                            if (t[k - 2].Is("ROOT")) xmlRoot = t[k].Text;
                            else if (t[k - 2].Is("RAW")) xmlName = t[k].Text;
                        }
                        if (t[k].Is("ROOT") && !(k + 1 < t.Count && t[k + 1].IsOp("("))) xmlRoot = "root";
                    }
                    t = t.GetRange(0, i);
                    break;
                }
            }
            // SELECT @v = expr, ... (assignments) and SELECT alias = expr (T-SQL's alias form)
            List<string> assign = new List<string>();
            if (t[0].Is("SELECT"))
            {
                int start = 1;
                if (start < t.Count && (t[start].Is("DISTINCT") || t[start].Is("ALL"))) start++;
                if (start < t.Count && t[start].Is("TOP")) start += 2;
                if (start < t.Count && t[start].Is("PERCENT")) start++;
                List<Tok> n = t.GetRange(0, Math.Min(start, t.Count));
                depth = 0;
                string alias = null;
                bool itemStart = true;
                for (int i = start; i <= t.Count; i++)
                {
                    Tok x = i < t.Count ? t[i] : null;
                    bool end = x == null || (depth == 0 && (x.IsOp(",") || x.Is("FROM") || x.Is("WHERE") || x.Is("GROUP") || x.Is("ORDER")
                        || x.Is("HAVING") || x.Is("UNION") || x.Is("INTO") || x.Is("EXCEPT") || x.Is("INTERSECT")));
                    if (end && alias != null) { n.Add(new Tok(TokKind.Word, "AS")); n.Add(new Tok(TokKind.Quoted, alias)); alias = null; }
                    if (x == null) break;
                    if (end && !x.IsOp(",")) { n.AddRange(t.Skip(i)); break; }
                    if (depth == 0 && itemStart && i + 1 < t.Count && t[i + 1].IsOp("="))
                    {
                        if (x.Kind == TokKind.Var && !x.Text.StartsWith("@@")) { assign.Add(x.Text); i++; itemStart = false; continue; }
                        if (x.Kind == TokKind.Quoted || x.Kind == TokKind.String || (x.Kind == TokKind.Word && !x.Is("CASE"))) { alias = x.Text; i++; itemStart = false; continue; }
                    }
                    itemStart = x.IsOp(",") && depth == 0;
                    if (x.IsOp("(")) depth++;
                    else if (x.IsOp(")")) depth--;
                    n.Add(x);
                }
                t = n;
            }
            TSql.Ctx ctx = NewCtx(b);
            string sql = TSql.Translate(t, ctx);
            List<string> baseTables;
            ResultSet rs = Query(b, sql, ctx, xmlMode == "AUTO", out baseTables);
            b.State.RowCount = rs.Rows.Count;
            if (assign.Count > 0)
            {
                foreach (object[] row in rs.Rows)
                    for (int k = 0; k < assign.Count && k < row.Length; k++)
                    {
                        Var v = GetVar(b, assign[k]);
                        v.Value = ToClr(ToDb(row[k]), v.Type);
                    }
                if (!b.State.NoCount) b.Items.Add(new RowCount(rs.Rows.Count));
                return;
            }
            if (xmlMode == "RAW" || xmlMode == "AUTO")
            {
                ResultSet x = new ResultSet();
                x.Columns.Add(new Column("XML_F52E2B61-18A1-11d1-B105-00805F49916B", ColumnType.NText));
                if (rs.Rows.Count > 0)
                {
                    string xml = xmlMode == "RAW" ? XmlRaw(rs, xmlName ?? "row") : XmlAuto(rs, baseTables, Aliases(t));
                    if (xmlRoot != null) xml = "<" + xmlRoot + ">" + xml + "</" + xmlRoot + ">";
                    x.Rows.Add(new object[] { xml });
                }
                b.Items.Add(x);
                return;
            }
            if (xmlMode != null) throw new SqlError(50000, "FOR XML " + xmlMode + " is not supported by the stand-in.");
            b.Items.Add(rs);
        }

        ResultSet Query(Batch b, string sql, TSql.Ctx ctx, bool wantTables, out List<string> baseTables)
        {
            baseTables = null;
            using (SqliteCommand cmd = Command(b, sql, ctx))
            {
                TSql.LastFunctionError = null;
                try
                {
                    using (SqliteDataReader r = cmd.ExecuteReader())
                    {
                        int n = r.FieldCount;
                        ResultSet rs = new ResultSet();
                        string[] decl = new string[n];
                        for (int i = 0; i < n; i++) decl[i] = r.GetDataTypeName(i);
                        if (wantTables)
                        {
                            baseTables = new List<string>();
                            System.Data.DataTable schema = r.GetSchemaTable();
                            for (int i = 0; i < n; i++)
                            {
                                object bt = schema.Rows[i]["BaseTableName"];
                                baseTables.Add(bt is string ? (string)bt : null);
                            }
                        }
                        List<object[]> raw = new List<object[]>();
                        while (r.Read())
                        {
                            object[] row = new object[n];
                            for (int i = 0; i < n; i++) { object v = r.GetValue(i); row[i] = v is DBNull ? null : v; }
                            raw.Add(row);
                        }
                        for (int i = 0; i < n; i++)
                        {
                            // an expression without an alias has no name in SQL Server
                            string name = r.GetName(i);
                            // Any name holding one of these characters, or starting with a digit,
                            // is blanked, so an alias such as [a.b] or [Price (CZK)] is lost. SQL
                            // Server keeps every alias given.
                            if (Regex.IsMatch(name, @"[()'+\-*/,=<>|.@]") || Regex.IsMatch(name, @"^[0-9]")) name = "";
                            rs.Columns.Add(new Column(name, TypeOf(decl[i]) ?? TypeFromValues(raw, i)));
                        }
                        foreach (object[] row in raw)
                        {
                            object[] typed = new object[n];
                            for (int i = 0; i < n; i++) typed[i] = ToClr(row[i], rs.Columns[i].Type);
                            rs.Rows.Add(typed);
                        }
                        return rs;
                    }
                }
                catch (SqliteException e) { throw MapError(e, b); }
            }
        }

        /// <summary>SQL Server type of a declared type name, or null when it must come from the values.</summary>
        static ColumnType? TypeOf(string decl)
        {
            if (string.IsNullOrEmpty(decl)) return null;
            if (decl == "INTEGER" || decl == "REAL" || decl == "TEXT" || decl == "BLOB" || decl == "NUMERIC") return null;
            string d = decl.ToLowerInvariant();
            int p = d.IndexOf('(');
            if (p >= 0) d = d.Substring(0, p);
            switch (d.Trim())
            {
                case "int": case "integer": return ColumnType.Int;
                case "smallint": return ColumnType.SmallInt;
                case "tinyint": return ColumnType.TinyInt;
                case "bigint": return ColumnType.BigInt;
                case "bit": return ColumnType.Bit;
                case "real": return ColumnType.Real;
                case "float": case "double": return ColumnType.Float;
                // A decimal or numeric column is sent as money with four decimals. SQL Server
                // sends decimal with its declared precision and scale.
                case "money": case "smallmoney": case "decimal": case "numeric": return ColumnType.Money;
                case "datetime": case "smalldatetime": case "date": case "datetime2": return ColumnType.DateTime;
                // time and uniqueidentifier are sent as text, and date and datetime2 are sent as
                // datetime. SQL Server sends each as its own type.
                case "char": case "varchar": case "nchar": case "nvarchar": case "sysname": case "uniqueidentifier": case "time": return ColumnType.NVarChar;
                case "text": case "ntext": return ColumnType.NText;
            }
            return null;
        }

        static ColumnType TypeFromValues(List<object[]> rows, int i)
        {
            bool any = false, big = false, real = false, text = false, dates = true;
            foreach (object[] row in rows)
            {
                object v = row[i];
                if (v == null) continue;
                any = true;
                if (v is long) { long l = (long)v; if (l < int.MinValue || l > int.MaxValue) big = true; dates = false; }
                else if (v is double) { real = true; dates = false; }
                else { text = true; if (!(v is string) || !TSql.IsStoredDate((string)v)) dates = false; }
            }
            if (!any) return ColumnType.NVarChar;
            // A computed column whose values all look like stored dates is sent as datetime. SQL
            // Server types a column by its expression, so a string stays a string.
            if (text) return dates ? ColumnType.DateTime : ColumnType.NVarChar;
            if (real) return ColumnType.Float;
            return big ? ColumnType.BigInt : ColumnType.Int;
        }

        // ---------------------------------------------------------------- values

        /// <summary>A CLR value as SQLite stores it.</summary>
        static object ToDb(object v)
        {
            if (v == null || v is DBNull) return null;
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is DateTime) return TSql.FormatDate((DateTime)v);
            if (v is decimal) return (double)(decimal)v;
            if (v is float) return (double)(float)v;
            if (v is byte || v is short || v is int) return Convert.ToInt64(v, CultureInfo.InvariantCulture);
            return v;
        }

        /// <summary>A SQLite value as the CLR type of a SQL Server column type.</summary>
        static object ToClr(object v, ColumnType t)
        {
            if (v == null || v is DBNull) return null;
            try
            {
                switch (t)
                {
                    case ColumnType.Bit:
                        if (v is string)
                        {
                            string s = ((string)v).Trim();
                            if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return true;
                            if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return false;
                        }
                        return Convert.ToDouble(v, CultureInfo.InvariantCulture) != 0;
                    // Out-of-range values wrap around, so 300 as tinyint gives 44 and -1 gives
                    // 255. SQL Server raises arithmetic overflow (8115) for these conversions.
                    case ColumnType.TinyInt: return unchecked((byte)Whole(v));
                    case ColumnType.SmallInt: return unchecked((short)Whole(v));
                    case ColumnType.Int: return unchecked((int)Whole(v));
                    case ColumnType.BigInt: return Whole(v);
                    case ColumnType.Real: return Convert.ToSingle(v, CultureInfo.InvariantCulture);
                    case ColumnType.Float: return Convert.ToDouble(v, CultureInfo.InvariantCulture);
                    case ColumnType.Money: return Math.Round(Convert.ToDecimal(v, CultureInfo.InvariantCulture), 4, MidpointRounding.AwayFromZero);
                    case ColumnType.DateTime:
                        {
                            DateTime d;
                            if (TSql.TryDate(v, out d)) return d;
                            throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
                        }
                    default:
                        if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
                        if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
                        if (v is bool) return (bool)v ? "1" : "0";
                        if (v is DateTime) return ((DateTime)v).ToString("MMM dd yyyy h:mmtt", CultureInfo.InvariantCulture);
                        return Convert.ToString(v, CultureInfo.InvariantCulture);
                }
            }
            catch (FormatException)
            {
                throw new SqlError(245, "Conversion failed when converting the value '" + v + "' to data type " + t.ToString().ToLowerInvariant() + ".");
            }
            catch (OverflowException)
            {
                throw new SqlError(8115, "Arithmetic overflow error converting expression to data type " + t.ToString().ToLowerInvariant() + ".");
            }
        }

        static long Whole(object v)
        {
            if (v is long) return (long)v;
            if (v is double) return (long)Math.Truncate((double)v);
            if (v is bool) return (bool)v ? 1 : 0;
            string s = Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
            long l;
            if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l;
            return (long)Math.Truncate(double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture));
        }

        SqlError MapError(SqliteException e, Batch b)
        {
            SqlError fe = TSql.LastFunctionError;
            TSql.LastFunctionError = null;
            if (fe != null && e.Message.Contains(fe.Message)) return fe;
            string m = e.Message;
            Match q = Regex.Match(m, @"^SQLite Error \d+: '(.*)'\.?$", RegexOptions.Singleline);
            if (q.Success) m = q.Groups[1].Value;
            Match x;
            if ((x = Regex.Match(m, @"^no such table: (?:\w+\.)?(.*)$")).Success)
                return new SqlError(208, "Invalid object name '" + x.Groups[1].Value + "'.");
            if ((x = Regex.Match(m, @"^no such column: (?:.*\.)?(.*)$")).Success)
                return new SqlError(207, "Invalid column name '" + x.Groups[1].Value + "'.");
            if ((x = Regex.Match(m, "^near \"(.*)\": syntax error$", RegexOptions.Singleline)).Success)
                return new SqlError(102, "Incorrect syntax near '" + x.Groups[1].Value + "'.", 15);
            if (m.StartsWith("incomplete input") || m.Contains("syntax error"))
                return new SqlError(102, "Incorrect syntax near the end of the batch.", 15);
            if ((x = Regex.Match(m, @"^UNIQUE constraint failed: (\w+)\.(.*)$")).Success)
                return new SqlError(2627, "Violation of PRIMARY KEY or UNIQUE KEY constraint on column '" + x.Groups[2].Value
                    + "'. Cannot insert duplicate key in object 'dbo." + x.Groups[1].Value + "'.", 14);
            if ((x = Regex.Match(m, @"^NOT NULL constraint failed: (\w+)\.(.*)$")).Success)
                return new SqlError(515, "Cannot insert the value NULL into column '" + x.Groups[2].Value + "', table '" + b.Session.Database
                    + ".dbo." + x.Groups[1].Value + "'; column does not allow nulls. INSERT fails.");
            if (m.StartsWith("FOREIGN KEY constraint failed"))
                return new SqlError(547, "The statement conflicted with a FOREIGN KEY constraint.");
            if ((x = Regex.Match(m, @"^(?:table|view|index) (.*) already exists$")).Success)
                return new SqlError(2714, "There is already an object named '" + x.Groups[1].Value.Trim('"') + "' in the database.");
            if ((x = Regex.Match(m, @"^no such (?:view|index): (.*)$")).Success)
                return new SqlError(3701, "Cannot drop the object '" + x.Groups[1].Value + "', because it does not exist or you do not have permission.", 11);
            if (m.Contains("divide by zero") || m.Contains("division by zero"))
                return new SqlError(8134, "Divide by zero error encountered.");
            // Other SQLite messages come back under number 50000 with SQLite's own text. SQL
            // Server reports its own message and number and keeps 50000 for user messages.
            return new SqlError(50000, m);
        }

        // ---------------------------------------------------------------- DDL

        void RunCreate(Batch b, List<Tok> t)
        {
            Tok what = t.Count > 1 ? t[1] : null;
            if (what == null) throw new SqlError(102, "Incorrect syntax near 'CREATE'.", 15);
            if (what.Is("DATABASE"))
            {
                if (t.Count < 3) throw new SqlError(102, "Incorrect syntax near 'DATABASE'.", 15);
                string name = t[2].Text;
                if (FindDb(name) != null) throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
                CreateFile(name);
                return;
            }
            if (what.Is("TABLE"))
            {
                TSql.Ctx ctx = NewCtx(b);
                string table;
                long seed;
                string sql = TSql.CreateTable(t, ctx, out table, out seed);
                NonQuery(b, sql, ctx, false);
                ScaleTriggers(b, table);
                if (seed != 1)
                    NonQuery(b, "INSERT INTO sqlite_sequence (name, seq) VALUES ('" + table.Replace("'", "''") + "', " + (seed - 1) + ")", NewCtx(b), false);
                return;
            }
            if (what.Is("VIEW"))
            {
                NonQuery(b, t, false);
                return;
            }
            if (what.Is("PROCEDURE") || what.Is("PROC"))
            {
                CreateProcedure(b, t);
                return;
            }
            int idx = t.FindIndex(x => x.Is("INDEX"));
            if (idx > 0 && idx <= 3)
            {
                // CLUSTERED and NONCLUSTERED are dropped, and the statement is cut after the
                // column list. This drops INCLUDE, a filter WHERE and WITH options, all of which
                // SQL Server applies.
                List<Tok> x = new List<Tok>();
                for (int i = 0; i < t.Count; i++)
                {
                    if (t[i].Is("CLUSTERED") || t[i].Is("NONCLUSTERED")) continue;
                    x.Add(t[i]);
                    if (t[i].IsOp(")") && x.Any(k => k.Is("ON")))
                    {
                        int depth = x.Count(k => k.IsOp("(")) - x.Count(k => k.IsOp(")"));
                        if (depth == 0) break;
                    }
                }
                NonQuery(b, x, false);
                return;
            }
            throw new SqlError(50000, "CREATE " + what.Text.ToUpperInvariant() + " is not supported by the stand-in.");
        }

        void RunAlter(Batch b, List<Tok> t)
        {
            if (t.Count > 1 && t[1].Is("DATABASE"))
            {
                if (t.Count < 3 || FindDb(t[2].Text) == null)
                    throw new SqlError(5011, "User does not have permission to alter database '" + (t.Count > 2 ? t[2].Text : "")
                        + "', the database does not exist, or the database is not in a state that allows access checks.", 14);
                // If the database exists, the statement is accepted with no effect. SQL Server
                // applies options such as SINGLE_USER.
                return;   // SET SINGLE_USER / MULTI_USER WITH ROLLBACK IMMEDIATE etc.: accepted
            }
            if (t.Count < 4 || !t[1].Is("TABLE")) throw new SqlError(50000, "This ALTER statement is not supported by the stand-in.");
            List<Tok> s = TSql.StripSchemas(t);
            Tok table = s[2];
            int k = 3;
            if (s[k].Is("WITH")) k += 2;           // WITH CHECK / NOCHECK
            if (s[k].Is("ADD"))
            {
                foreach (List<Tok> def in TSql.SplitTop(s.GetRange(k + 1, s.Count - k - 1)))
                {
                    if (def.Count == 0) continue;
                    // Constraints added by ALTER TABLE are skipped and never checked. SQL Server
                    // adds and enforces them.
                    if (def[0].Is("CONSTRAINT") || def[0].Is("PRIMARY") || def[0].Is("UNIQUE") || def[0].Is("FOREIGN") || def[0].Is("CHECK")) continue;
                    TSql.Ctx ctx = NewCtx(b);
                    long seed;
                    string col = TSql.ColumnDef(def, ctx, out seed);
                    NonQuery(b, "ALTER TABLE " + TSql.Emit(table) + " ADD COLUMN " + col, ctx, false);
                }
                ScaleTriggers(b, table.Text);
                return;
            }
            if (s[k].Is("DROP") && k + 1 < s.Count && s[k + 1].Is("COLUMN"))
            {
                NonQuery(b, s, false);
                return;
            }
            // ALTER COLUMN, DROP CONSTRAINT, CHECK/NOCHECK CONSTRAINT: SQLite's columns are loosely typed; accepted
        }

        void RunRaiserror(Batch b, List<Tok> t)
        {
            int open = t.FindIndex(x => x.IsOp("("));
            List<Tok> inner = open >= 0 ? t.GetRange(open + 1, t.Count - open - 2) : t.GetRange(1, t.Count - 1);
            List<List<Tok>> args = TSql.SplitTop(inner);
            object msg = Eval(b, args[0]);
            long severity = args.Count > 1 ? Convert.ToInt64(Eval(b, args[1]), CultureInfo.InvariantCulture) : 16;
            string text = Convert.ToString(msg, CultureInfo.InvariantCulture);
            int a = 3;
            text = Regex.Replace(text, "%[-+ 0#]*\\d*[sdiuxX]", m => a < args.Count ? Convert.ToString(Eval(b, args[a++]), CultureInfo.InvariantCulture) : m.Value);
            // A severity of 10 or less gives nothing, and a higher one ends the batch. SQL Server
            // sends a low-severity message as information, and with severity 11 to 18 outside TRY
            // it goes on with the next statement.
            if (severity <= 10) return;
            throw new SqlError(50000, text, (byte)Math.Min(severity, 25));
        }

        // ---------------------------------------------------------------- FOR XML

        static string XmlValue(object v)
        {
            if (v is DateTime)
            {
                DateTime d = (DateTime)v;
                string s = d.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                if (d.Millisecond != 0) s += "." + d.ToString("fff", CultureInfo.InvariantCulture).TrimEnd('0');
                return s;
            }
            if (v is bool) return (bool)v ? "1" : "0";
            if (v is decimal) return ((decimal)v).ToString("0.0000", CultureInfo.InvariantCulture);
            if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
            if (v is float) return ((float)v).ToString("R", CultureInfo.InvariantCulture);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        static string Escape(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                switch (c)
                {
                    case '&': sb.Append("&amp;"); break;
                    case '<': sb.Append("&lt;"); break;
                    case '>': sb.Append("&gt;"); break;
                    case '"': sb.Append("&quot;"); break;
                    case '\r': sb.Append("&#x0D;"); break;
                    case '\n': sb.Append("&#x0A;"); break;
                    case '\t': sb.Append("&#x09;"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        static void Attrs(StringBuilder sb, ResultSet rs, object[] row, List<int> cols)
        {
            foreach (int i in cols)
            {
                if (row[i] == null || string.IsNullOrEmpty(rs.Columns[i].Name)) continue;
                sb.Append(' ').Append(XmlConvert.EncodeLocalName(rs.Columns[i].Name)).Append("=\"").Append(Escape(XmlValue(row[i]))).Append('"');
            }
        }

        static string XmlRaw(ResultSet rs, string name)
        {
            StringBuilder sb = new StringBuilder();
            List<int> all = Enumerable.Range(0, rs.Columns.Count).ToList();
            string el = XmlConvert.EncodeLocalName(name);
            foreach (object[] row in rs.Rows)
            {
                sb.Append('<').Append(el);
                Attrs(sb, rs, row, all);
                sb.Append("/>");
            }
            return sb.ToString();
        }

        /// <summary>table name (lower case) → the alias the query gives it (or the name as written).</summary>
        static Dictionary<string, string> Aliases(List<Tok> query)
        {
            Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            List<Tok> t = TSql.StripSchemas(query);
            int depth = 0;
            bool inFrom = false;
            for (int i = 0; i < t.Count; i++)
            {
                Tok x = t[i];
                if (x.IsOp("(")) { depth++; continue; }
                if (x.IsOp(")")) { depth--; continue; }
                if (depth != 0) continue;
                if (x.Is("FROM")) inFrom = true;
                else if (x.Is("WHERE") || x.Is("GROUP") || x.Is("ORDER") || x.Is("HAVING") || x.Is("UNION")) inFrom = false;
                if (!inFrom || !(x.Is("FROM") || x.Is("JOIN") || x.IsOp(","))) continue;
                if (i + 1 >= t.Count || t[i + 1].Name == null) continue;
                string table = t[i + 1].Text;
                string alias = table;
                int j = i + 2;
                if (j < t.Count && t[j].Is("AS")) j++;
                if (j < t.Count && (t[j].Kind == TokKind.Quoted || (t[j].Kind == TokKind.Word && !IsClauseWord(t[j])))) alias = t[j].Text;
                if (!map.ContainsKey(table)) map[table] = alias;
            }
            return map;
        }

        static bool IsClauseWord(Tok x)
        {
            return Regex.IsMatch(x.Text, "^(WHERE|GROUP|ORDER|HAVING|UNION|INNER|LEFT|RIGHT|FULL|CROSS|OUTER|JOIN|ON|WITH|FOR|OPTION|EXCEPT|INTERSECT)$", RegexOptions.IgnoreCase);
        }

        sealed class XEl
        {
            public string Name;
            public string Key;
            public string Attrs;
            public List<XEl> Kids = new List<XEl>();
            public void Write(StringBuilder sb)
            {
                sb.Append('<').Append(Name).Append(Attrs);
                if (Kids.Count == 0) { sb.Append("/>"); return; }
                sb.Append('>');
                foreach (XEl k in Kids) k.Write(sb);
                sb.Append("</").Append(Name).Append('>');
            }
        }

        static string XmlAuto(ResultSet rs, List<string> baseTables, Dictionary<string, string> aliases)
        {
            // element of each column: its table's alias; expressions go with the column before them
            List<string> levelNames = new List<string>();
            List<List<int>> levelCols = new List<List<int>>();
            string current = null;
            List<int> pending = new List<int>();
            for (int i = 0; i < rs.Columns.Count; i++)
            {
                string bt = baseTables != null ? baseTables[i] : null;
                string el = null;
                if (!string.IsNullOrEmpty(bt)) { string a; el = aliases.TryGetValue(bt, out a) ? a : bt; }
                if (el == null) el = current;
                if (el == null) { pending.Add(i); continue; }
                current = el;
                int lv = levelNames.FindIndex(n => n.Equals(el, StringComparison.OrdinalIgnoreCase));
                if (lv < 0) { levelNames.Add(el); levelCols.Add(new List<int>()); lv = levelNames.Count - 1; }
                if (pending.Count > 0) { levelCols[lv].AddRange(pending); pending.Clear(); }
                levelCols[lv].Add(i);
            }
            if (levelNames.Count == 0)
            {
                string only = aliases.Count > 0 ? aliases.Values.First() : "row";
                levelNames.Add(only);
                levelCols.Add(pending);
            }
            List<XEl> roots = new List<XEl>();
            List<XEl> open = new List<XEl>();
            foreach (object[] row in rs.Rows)
            {
                bool reuse = true;
                for (int lv = 0; lv < levelNames.Count; lv++)
                {
                    StringBuilder a = new StringBuilder();
                    Attrs(a, rs, row, levelCols[lv]);
                    string key = string.Join("\u0001", levelCols[lv].Select(c => row[c] == null ? "\u0002" : XmlValue(row[c])));
                    if (reuse && lv < levelNames.Count - 1 && lv < open.Count && open[lv].Key == key) continue;
                    reuse = false;
                    if (open.Count > lv) open.RemoveRange(lv, open.Count - lv);
                    XEl e = new XEl { Name = XmlConvert.EncodeLocalName(levelNames[lv]), Key = key, Attrs = a.ToString() };
                    if (lv == 0) roots.Add(e); else open[lv - 1].Kids.Add(e);
                    open.Add(e);
                }
            }
            StringBuilder sb = new StringBuilder();
            foreach (XEl e in roots) e.Write(sb);
            return sb.ToString();
        }

        // ---------------------------------------------------------------- procedures

        void RunExec(Batch b, List<Tok> t)
        {
            List<Tok> s = TSql.StripSchemas(t);
            if (s.Count < 2) throw new SqlError(102, "Incorrect syntax near 'EXEC'.", 15);
            int k = 1;
            string name = s[k].Text;
            k++;
            while (k + 1 < s.Count && s[k].IsOp(".")) { name += "." + s[k + 1].Text; k += 2; }
            List<Parameter> ps = new List<Parameter>();
            List<Tuple<Var, Parameter>> outs = new List<Tuple<Var, Parameter>>();
            if (k < s.Count)
                foreach (List<Tok> arg in TSql.SplitTop(s.GetRange(k, s.Count - k)))
                {
                    if (arg.Count == 0) continue;
                    Parameter p = new Parameter();
                    List<Tok> val = arg;
                    if (arg.Count > 2 && arg[0].Kind == TokKind.Var && arg[1].IsOp("=")) { p.Name = arg[0].Text; val = arg.GetRange(2, arg.Count - 2); }
                    if (val.Count > 1 && (val[val.Count - 1].Is("OUTPUT") || val[val.Count - 1].Is("OUT")))
                    {
                        val = val.GetRange(0, val.Count - 1);
                        p.Output = true;
                    }
                    object v = Eval(b, val);
                    p.Value = v is string && TSql.IsStoredDate((string)v) ? ToClr(v, ColumnType.DateTime) : v is long ? (object)(long)v : v;
                    p.Type = v is long ? ColumnType.BigInt : v is double ? ColumnType.Float : ColumnType.NVarChar;
                    if (p.Output && val.Count == 1 && val[0].Kind == TokKind.Var) outs.Add(Tuple.Create(GetVar(b, val[0].Text), p));
                    ps.Add(p);
                }
            CallProcedure(b, name, ps);
            foreach (Tuple<Var, Parameter> o in outs) o.Item1.Value = ToClr(ToDb(o.Item2.Value), o.Item1.Type);
        }

        /// <summary>A procedure argument by its name, else by its position.</summary>
        static string Arg(IList<Parameter> ps, int i, string name)
        {
            foreach (Parameter p in ps)
                if (p.Name != null && p.Name.TrimStart('@').Equals(name, StringComparison.OrdinalIgnoreCase))
                    return p.Value == null ? null : Convert.ToString(p.Value, CultureInfo.InvariantCulture);
            if (i < ps.Count && ps[i].Value != null) return Convert.ToString(ps[i].Value, CultureInfo.InvariantCulture);
            return null;
        }

        void CallProcedure(Batch b, string fullName, IList<Parameter> ps)
        {
            string[] parts = fullName.Split('.');
            string name = parts[parts.Length - 1].Trim('[', ']').ToLowerInvariant();
            switch (name)
            {
                case "sp_helpdb": b.Items.Add(HelpDb(Arg(ps, 0, "dbname"))); return;
                case "xp_fixeddrives": b.Items.Add(FixedDrives()); return;
                case "xp_subdirs": b.Items.Add(Subdirs(Arg(ps, 0, "parent") ?? "")); return;
                case "xp_cmdshell": b.Items.Add(CmdShell(Arg(ps, 0, "command") ?? "")); return;
                // Nothing happens, with or without arguments. SQL Server lists or changes
                // configuration options.
                case "sp_configure": return;
            }
            string text = ProcedureText(b, parts[parts.Length - 1].Trim('[', ']'));
            if (text != null)
            {
                RunProcedure(b, text, ps);
                return;
            }
            throw new SqlError(2812, "Could not find stored procedure '" + fullName + "'.");
        }

        /// <summary>A scalar of a statement with one argument $name (null for no row or NULL).</summary>
        object Scalar(Batch b, string sql, string name)
        {
            using (SqliteCommand cmd = b.State.Conn.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("$name", name);
                object r = Guard(b, () => cmd.ExecuteScalar());
                return r is DBNull ? null : r;
            }
        }

        /// <summary>The CREATE PROCEDURE text of a user procedure of the current database, or null.</summary>
        string ProcedureText(Batch b, string name)
        {
            if (Scalar(b, "SELECT 1 FROM sqlite_master WHERE type = 'table' AND name = $name", ProcTable) == null) return null;
            return (string)Scalar(b, "SELECT definition FROM " + ProcTable + " WHERE name = $name", name);
        }

        /// <summary>CREATE PROC[EDURE] name [(] @p type[(n[,m])] [= default] [OUTPUT|OUT], ... [)] AS body:
        /// the declared parameters, the name and where the body starts.</summary>
        static List<ProcParam> ParseProcedure(List<Tok> t, out string name, out int body)
        {
            int k = 2;
            Func<SqlError> near = () => new SqlError(102, "Incorrect syntax near '" + (k < t.Count ? t[k].Text : t[t.Count - 1].Text) + "'.", 15);
            if (k >= t.Count || t[k].Name == null) throw near();
            name = t[k++].Text;
            while (k + 1 < t.Count && t[k].IsOp(".") && t[k + 1].Name != null) { name = t[k + 1].Text; k += 2; }
            bool paren = k < t.Count && t[k].IsOp("(");
            if (paren) k++;
            List<ProcParam> ps = new List<ProcParam>();
            while (k < t.Count && t[k].Kind == TokKind.Var)
            {
                ProcParam p = new ProcParam { Name = t[k++].Text };
                if (k >= t.Count || t[k].Name == null) throw near();
                p.Type = t[k++].Text;
                if (k < t.Count && t[k].IsOp("(")) { while (k < t.Count && !t[k].IsOp(")")) k++; k++; }
                if (k < t.Count && t[k].IsOp("="))
                {
                    k++;
                    p.Default = new List<Tok>();
                    if (k < t.Count && t[k].IsOp("-")) p.Default.Add(t[k++]);
                    if (k < t.Count && (t[k].Kind == TokKind.Number || t[k].Kind == TokKind.String || t[k].Is("NULL"))) p.Default.Add(t[k++]);
                    else throw near();
                }
                if (k < t.Count && (t[k].Is("OUTPUT") || t[k].Is("OUT"))) { p.Output = true; k++; }
                ps.Add(p);
                if (k < t.Count && t[k].IsOp(",")) k++;
                else break;
            }
            if (paren)
            {
                if (k >= t.Count || !t[k].IsOp(")")) throw near();
                k++;
            }
            if (k >= t.Count || !t[k].Is("AS")) throw near();
            body = k + 1;
            return ps;
        }

        void CreateProcedure(Batch b, List<Tok> t)
        {
            string name;
            int body;
            ParseProcedure(t, out name, out body);
            if (ProcedureText(b, name) != null
                || Scalar(b, "SELECT 1 FROM sqlite_master WHERE type IN ('table', 'view') AND name = $name COLLATE NOCASE", name) != null)
                throw new SqlError(2714, "There is already an object named '" + name + "' in the database.");
            Scalar(b, "CREATE TABLE IF NOT EXISTS " + ProcTable + " (name TEXT PRIMARY KEY COLLATE NOCASE, definition TEXT NOT NULL)", name);
            // the tokens again as text (variables keep their case, for the messages)
            string text = string.Join(" ", t.Select(x => x.Kind == TokKind.Var ? x.Text : TSql.Emit(x)));
            using (SqliteCommand cmd = b.State.Conn.CreateCommand())
            {
                cmd.CommandText = "INSERT INTO " + ProcTable + " (name, definition) VALUES ($name, $text)";
                cmd.Parameters.AddWithValue("$name", name);
                cmd.Parameters.AddWithValue("$text", text);
                Guard(b, () => cmd.ExecuteNonQuery());
            }
        }

        /// <summary>Runs a user procedure's body with its parameters as the variables of a batch of its own;
        /// arguments go by name, the others take their defaults.</summary>
        void RunProcedure(Batch b, string text, IList<Parameter> ps)
        {
            List<Tok> t = TSql.Tokenize(text);
            string name;
            int body;
            List<ProcParam> decl = ParseProcedure(t, out name, out body);
            Parameter[] given = new Parameter[decl.Count];
            for (int i = 0; i < ps.Count; i++)
            {
                Parameter p = ps[i];
                string pn = "@" + (p.Name ?? "").TrimStart('@');
                int at = decl.FindIndex(d => d.Name.Equals(pn, StringComparison.OrdinalIgnoreCase));
                // An argument given by position has no name, so it lands here as '@' and fails.
                // SQL Server accepts positional arguments for user procedures.
                if (at < 0) throw new SqlError(8145, pn + " is not a parameter for procedure " + name + ".");
                given[at] = p;
            }
            Batch pb = new Batch { Session = b.Session, State = b.State, Items = b.Items };
            for (int i = 0; i < decl.Count; i++)
            {
                ColumnType type = TypeOf(decl[i].Type) ?? ColumnType.NVarChar;
                object v;
                if (given[i] != null) v = ToDb(given[i].Value);
                else if (decl[i].Default != null) v = Eval(pb, decl[i].Default);
                else throw new SqlError(201, "Procedure or function '" + name + "' expects parameter '" + decl[i].Name + "', which was not supplied.");
                pb.Vars[decl[i].Name] = new Var { Type = type, Decl = decl[i].Type, Value = ToClr(v, type) };
            }
            // SET options set in the body last until its end
            bool noCount = b.State.NoCount;
            try
            {
                foreach (Stmt s in new TSql.Parser(t.GetRange(body, t.Count - body)).ParseAll())
                    if (Run(pb, s) == Flow.Return) break;
            }
            finally { b.State.NoCount = noCount; }
            for (int i = 0; i < decl.Count; i++)
            {
                // An OUTPUT argument for a parameter not declared OUTPUT is silently left as it
                // is. SQL Server rejects such a call with an error.
                if (given[i] == null || !given[i].Output || !decl[i].Output) continue;
                try { given[i].Value = ToClr(ToDb(pb.Vars[decl[i].Name].Value), given[i].Type); } catch (SqlError) { given[i].Value = null; }
            }
        }

        ResultSet HelpDb(string only)
        {
            ResultSet rs = new ResultSet();
            rs.Columns.Add(new Column("name", ColumnType.NVarChar));
            rs.Columns.Add(new Column("db_size", ColumnType.NVarChar));
            rs.Columns.Add(new Column("owner", ColumnType.NVarChar));
            rs.Columns.Add(new Column("dbid", ColumnType.SmallInt));
            rs.Columns.Add(new Column("created", ColumnType.NVarChar));
            rs.Columns.Add(new Column("status", ColumnType.NVarChar));
            rs.Columns.Add(new Column("compatibility_level", ColumnType.TinyInt));
            List<string> dbs = Databases();
            // dbid: master is 1, the others by creation time from 5 on (as user databases are)
            List<string> byAge = dbs.Where(d => !d.Equals("master", StringComparison.OrdinalIgnoreCase))
                .OrderBy(d => File.GetCreationTimeUtc(DbPath(d))).ThenBy(d => d, StringComparer.OrdinalIgnoreCase).ToList();
            if (only != null && !dbs.Any(d => d.Equals(only, StringComparison.OrdinalIgnoreCase)))
                throw new SqlError(15010, "The database '" + only + "' does not exist. Supply a valid database name. To see available databases, use sys.databases.");
            foreach (string d in dbs)
            {
                if (only != null && !d.Equals(only, StringComparison.OrdinalIgnoreCase)) continue;
                FileInfo fi = new FileInfo(DbPath(d));
                short id = d.Equals("master", StringComparison.OrdinalIgnoreCase) ? (short)1 : (short)(5 + byAge.IndexOf(d));
                // Every row has owner sa, the same fixed status text and compatibility level 150.
                // Only master and the files in the data folder are listed, while SQL Server also
                // lists its other system databases and reports each database's own values.
                rs.Rows.Add(new object[] {
                    d,
                    (fi.Length / 1048576.0).ToString("0.00", CultureInfo.InvariantCulture).PadLeft(10) + " MB",
                    "sa",
                    id,
                    fi.CreationTime.ToString("MMM dd yyyy", CultureInfo.InvariantCulture),
                    "Status=ONLINE, Updateability=READ_WRITE, UserAccess=MULTI_USER, Recovery=SIMPLE, Version=904, Collation=Czech_CI_AS, SQLSortOrder=0",
                    (byte)150 });
            }
            return rs;
        }

        /// <summary>The server's C:\a\b is &lt;dataFolder&gt;/a/b.</summary>
        string MapPath(string server)
        {
            string s = (server ?? "").Trim();
            Match m = Regex.Match(s, @"^[A-Za-z]:[\\/]?(.*)$");
            if (m.Success) s = m.Groups[1].Value;
            s = s.Replace('\\', '/').Trim('/');
            return s.Length == 0 ? folder : Path.Combine(folder, s);
        }

        string ServerPath(string local)
        {
            string rel = Path.GetRelativePath(folder, Path.GetFullPath(local));
            return "C:\\" + (rel == "." ? "" : rel.Replace('/', '\\'));
        }

        ResultSet FixedDrives()
        {
            ResultSet rs = new ResultSet();
            rs.Columns.Add(new Column("drive", ColumnType.NVarChar));
            rs.Columns.Add(new Column("MB free", ColumnType.Int));
            long free = 0;
            int best = -1;
            foreach (DriveInfo d in DriveInfo.GetDrives())
            {
                try
                {
                    string root = d.RootDirectory.FullName;
                    if (!folder.StartsWith(root, StringComparison.Ordinal) || root.Length <= best || !d.IsReady) continue;
                    best = root.Length;
                    free = d.AvailableFreeSpace;
                }
                catch (Exception) { }
            }
            // One row, drive C, is reported, with the free space of the drive holding the data
            // folder. SQL Server lists every fixed drive under its own letter.
            rs.Rows.Add(new object[] { "C", (int)Math.Min(int.MaxValue, free / 1048576) });
            return rs;
        }

        ResultSet Subdirs(string parent)
        {
            ResultSet rs = new ResultSet();
            rs.Columns.Add(new Column("subdirectory", ColumnType.NVarChar));
            string dir = MapPath(parent);
            if (Directory.Exists(dir))
                foreach (string d in Directory.GetDirectories(dir).OrderBy(x => x, StringComparer.OrdinalIgnoreCase))
                    rs.Rows.Add(new object[] { Path.GetFileName(d) });
            return rs;
        }

        ResultSet CmdShell(string command)
        {
            ResultSet rs = new ResultSet();
            rs.Columns.Add(new Column("output", ColumnType.NVarChar));
            Match m = Regex.Match(command, "^\\s*dir\\s+(?:\"([^\"]*)\"|(\\S+))(.*)$", RegexOptions.IgnoreCase);
            if (!m.Success)
            {
                rs.Rows.Add(new object[] { "'" + command.Trim().Split(' ')[0] + "' is not recognized as an internal or external command," });
                rs.Rows.Add(new object[] { "operable program or batch file." });
            }
            else
            {
                string dir = MapPath(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
                string opts = m.Groups[3].Value.ToLowerInvariant();
                List<string> names = new List<string>();
                if (Directory.Exists(dir))
                {
                    // Bare names of files and folders are sorted together, and only /a-d is
                    // honoured. cmd's dir prints headers, dates, sizes and totals unless /b is
                    // given, and xp_cmdshell runs any command, not only dir.
                    names.AddRange(Directory.GetFiles(dir).Select(f => Path.GetFileName(f)));
                    if (!opts.Contains("/a-d")) names.AddRange(Directory.GetDirectories(dir).Select(f => Path.GetFileName(f)));
                }
                names.Sort(StringComparer.OrdinalIgnoreCase);
                if (names.Count == 0) rs.Rows.Add(new object[] { "File Not Found" });
                foreach (string n in names) rs.Rows.Add(new object[] { n });
            }
            rs.Rows.Add(new object[] { null });
            return rs;
        }

        /// <summary>DATABASE name ... DISK = 'path' of BACKUP/RESTORE: the name (or the variable holding it) and the evaluated path.</summary>
        void DiskClause(Batch b, List<Tok> t, out string db, out string path)
        {
            if (t.Count < 3 || !t[1].Is("DATABASE")) throw new SqlError(50000, "Only BACKUP/RESTORE DATABASE is supported by the stand-in.");
            db = t[2].Text.StartsWith("@") ? Convert.ToString(Eval(b, new List<Tok> { t[2] }), CultureInfo.InvariantCulture) : t[2].Text;
            int disk = t.FindIndex(x => x.Is("DISK"));
            if (disk < 0 || disk + 2 >= t.Count || !t[disk + 1].IsOp("=")) throw new SqlError(102, "Incorrect syntax near '" + t[0].Text + "'.", 15);
            path = Convert.ToString(Eval(b, new List<Tok> { t[disk + 2] }), CultureInfo.InvariantCulture);
        }

        void RunBackup(Batch b, List<Tok> t)
        {
            string db, path;
            DiskClause(b, t, out db, out path);
            string actual = FindDb(db);
            if (actual == null) throw new SqlError(911, "Database '" + db + "' does not exist. Make sure that the name is entered correctly.");
            string dest = MapPath(path);
            Directory.CreateDirectory(Path.GetDirectoryName(dest));
            // An existing file is replaced whether or not WITH INIT is given. SQL Server appends a
            // new backup set to the file unless INIT or FORMAT is given.
            if (File.Exists(dest)) File.Delete(dest);
            using (SqliteConnection src = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = DbPath(actual), Mode = SqliteOpenMode.ReadOnly, Pooling = false, DefaultTimeout = 30 }.ToString()))
            using (SqliteConnection dst = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = dest, Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false }.ToString()))
            {
                src.Open();
                dst.Open();
                src.BackupDatabase(dst);
            }
        }

        void RunRestore(Batch b, List<Tok> t)
        {
            string db, path;
            DiskClause(b, t, out db, out path);
            string source = MapPath(path);
            if (!File.Exists(source))
                throw new SqlError(3201, "Cannot open backup device '" + path + "'. Operating system error 2(The system cannot find the file specified.).");
            // Options such as MOVE, REPLACE or NORECOVERY are ignored, and the copy overwrites the
            // database file or creates it. SQL Server applies those options.
            string actual = FindDb(db) ?? db;
            SqliteConnection.ClearAllPools();
            using (SqliteConnection src = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = source, Mode = SqliteOpenMode.ReadOnly, Pooling = false }.ToString()))
            using (SqliteConnection dst = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = DbPath(actual), Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false, DefaultTimeout = 30 }.ToString()))
            {
                src.Open();
                dst.Open();
                src.BackupDatabase(dst);
            }
        }
    }
}
