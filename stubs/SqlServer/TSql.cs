// Stand-in for Microsoft SQL Server: the T-SQL side of the query engine. It splits a batch into
// tokens and statements (procedural T-SQL included), rewrites T-SQL expressions and DDL into
// SQLite's dialect, and holds the T-SQL functions that are registered on every SQLite connection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public enum TokKind { Word, Quoted, Var, Number, String, Op, Raw }

    /// <summary>One token of T-SQL. Quoted holds the bare identifier, String the unescaped text.</summary>
    public sealed class Tok
    {
        public TokKind Kind;
        public string Text;
        public Tok(TokKind kind, string text) { Kind = kind; Text = text; }
        public bool Is(string word) { return Kind == TokKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
        public bool IsOp(string op) { return Kind == TokKind.Op && Text == op; }
        public string Upper { get { return Kind == TokKind.Word ? Text.ToUpperInvariant() : null; } }
        /// <summary>The identifier it names (Word or Quoted), else null.</summary>
        public string Name { get { return Kind == TokKind.Word || Kind == TokKind.Quoted ? Text : null; } }
        public override string ToString() { return TSql.Emit(this); }
    }

    // Statements of a batch as the executor runs them.
    public abstract class Stmt { }
    public sealed class BlockStmt : Stmt { public List<Stmt> Body = new List<Stmt>(); }
    public sealed class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then; public Stmt Else; }
    public sealed class WhileStmt : Stmt { public List<Tok> Cond; public Stmt Body; }
    public sealed class DeclareStmt : Stmt { public List<Tuple<string, string, List<Tok>>> Vars = new List<Tuple<string, string, List<Tok>>>(); }
    public sealed class SetVarStmt : Stmt { public string Name; public string Op; public List<Tok> Expr; }
    public sealed class SimpleStmt : Stmt { public string Kind; public List<Tok> Toks; }

    public static class TSql
    {
        static readonly HashSet<string> StatementWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "SET", "IF", "ELSE", "WHILE", "BEGIN", "END", "RETURN",
            "PRINT", "CREATE", "ALTER", "DROP", "USE", "EXEC", "EXECUTE", "COMMIT", "ROLLBACK", "RAISERROR", "TRUNCATE",
            "BACKUP", "RESTORE", "RECONFIGURE", "BREAK", "CONTINUE" };

        // ---------------------------------------------------------------- tokens

        public static List<Tok> Tokenize(string sql)
        {
            List<Tok> list = new List<Tok>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int depth = 0;
                    while (i < n)
                    {
                        if (i + 1 < n && sql[i] == '/' && sql[i + 1] == '*') { depth++; i += 2; }
                        else if (i + 1 < n && sql[i] == '*' && sql[i + 1] == '/') { depth--; i += 2; if (depth == 0) break; }
                        else i++;
                    }
                    continue;
                }
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    StringBuilder sb = new StringBuilder();
                    i++;
                    while (i < n)
                    {
                        if (sql[i] == '\'') { if (i + 1 < n && sql[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        sb.Append(sql[i++]);
                    }
                    list.Add(new Tok(TokKind.String, sb.ToString()));
                    continue;
                }
                // Double quotes always delimit identifiers here, as under QUOTED_IDENTIFIER ON;
                // SQL Server reads them as string literals when QUOTED_IDENTIFIER is OFF.
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    StringBuilder sb = new StringBuilder();
                    i++;
                    while (i < n)
                    {
                        if (sql[i] == close) { if (i + 1 < n && sql[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
                        sb.Append(sql[i++]);
                    }
                    list.Add(new Tok(TokKind.Quoted, sb.ToString()));
                    continue;
                }
                if (c == '@')
                {
                    int s = i; i++;
                    if (i < n && sql[i] == '@') i++;
                    while (i < n && IsWordChar(sql[i])) i++;
                    list.Add(new Tok(TokKind.Var, sql.Substring(s, i - s)));
                    continue;
                }
                // Binary literals are not lexed as one token: 0x1A becomes the Number "0" followed
                // by the Word "x1A", whereas SQL Server reads it as a varbinary constant.
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    int s = i;
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || ((sql[i + 1] == '-' || sql[i + 1] == '+') && i + 2 < n && char.IsDigit(sql[i + 2]))))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(sql[i])) i++;
                    }
                    list.Add(new Tok(TokKind.Number, sql.Substring(s, i - s)));
                    continue;
                }
                if (IsWordChar(c) || c == '#')
                {
                    int s = i; i++;
                    while (i < n && (IsWordChar(sql[i]) || sql[i] == '#')) i++;
                    list.Add(new Tok(TokKind.Word, sql.Substring(s, i - s)));
                    continue;
                }
                string two = i + 1 < n ? sql.Substring(i, 2) : null;
                if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "||" || two == "!<" || two == "!>"
                    || two == "+=" || two == "-=" || two == "*=" || two == "/=")
                {
                    list.Add(new Tok(TokKind.Op, two)); i += 2; continue;
                }
                list.Add(new Tok(TokKind.Op, c.ToString()));
                i++;
            }
            return list;
        }

        static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '$'; }

        public static string Emit(Tok t)
        {
            switch (t.Kind)
            {
                case TokKind.Quoted: return "\"" + t.Text.Replace("\"", "\"\"") + "\"";
                case TokKind.String: return "'" + t.Text.Replace("'", "''") + "'";
                case TokKind.Var: return t.Text.StartsWith("@@") ? t.Text : t.Text.ToLowerInvariant();
                default: return t.Text;
            }
        }

        public static string Join(List<Tok> toks, int from = 0, int to = -1)
        {
            if (to < 0) to = toks.Count;
            StringBuilder sb = new StringBuilder();
            for (int i = from; i < to; i++) { if (sb.Length > 0) sb.Append(' '); sb.Append(Emit(toks[i])); }
            return sb.ToString();
        }

        // ---------------------------------------------------------------- statements

        public sealed class Parser
        {
            readonly List<Tok> t;
            int p;
            public Parser(List<Tok> toks) { t = toks; }
            Tok Peek(int k = 0) { return p + k < t.Count ? t[p + k] : null; }

            public List<Stmt> ParseAll()
            {
                List<Stmt> list = new List<Stmt>();
                while (true)
                {
                    while (Peek() != null && Peek().IsOp(";")) p++;
                    if (Peek() == null) break;
                    int before = p;
                    Stmt s = ParseStatement();
                    if (s != null) list.Add(s);
                    if (p == before) throw Syntax(Peek());
                }
                return list;
            }

            static SqlError Syntax(Tok at)
            {
                return new SqlError(102, "Incorrect syntax near '" + (at == null ? "" : at.Kind == TokKind.String ? at.Text : at.Kind == TokKind.Quoted ? at.Text : at.Text) + "'.", 15);
            }

            Stmt ParseStatement()
            {
                while (Peek() != null && Peek().IsOp(";")) p++;
                Tok a = Peek();
                if (a == null) throw Syntax(null);
                string w = a.Upper;
                if (w == "BEGIN")
                {
                    Tok b = Peek(1);
                    if (b != null && (b.Is("TRAN") || b.Is("TRANSACTION")))
                    {
                        p += 2;
                        if (Peek() != null && (Peek().Kind == TokKind.Quoted || (Peek().Kind == TokKind.Word && !StatementWords.Contains(Peek().Text)))) p++;
                        return new SimpleStmt { Kind = "BEGINTRAN", Toks = new List<Tok>() };
                    }
                    p++;
                    BlockStmt block = new BlockStmt();
                    while (true)
                    {
                        while (Peek() != null && Peek().IsOp(";")) p++;
                        if (Peek() == null) throw Syntax(null);
                        if (Peek().Is("END")) { p++; break; }
                        block.Body.Add(ParseStatement());
                    }
                    return block;
                }
                if (w == "IF")
                {
                    p++;
                    IfStmt s = new IfStmt { Cond = CollectExpr() };
                    s.Then = ParseStatement();
                    while (Peek() != null && Peek().IsOp(";")) p++;
                    if (Peek() != null && Peek().Is("ELSE")) { p++; s.Else = ParseStatement(); }
                    return s;
                }
                if (w == "WHILE")
                {
                    p++;
                    WhileStmt s = new WhileStmt { Cond = CollectExpr() };
                    s.Body = ParseStatement();
                    return s;
                }
                if (w == "DECLARE")
                {
                    p++;
                    DeclareStmt d = new DeclareStmt();
                    while (true)
                    {
                        Tok v = Peek();
                        if (v == null || v.Kind != TokKind.Var) throw Syntax(v);
                        p++;
                        if (Peek() != null && Peek().Is("AS")) p++;
                        StringBuilder type = new StringBuilder();
                        if (Peek() != null && Peek().Name != null) { type.Append(Peek().Text); p++; }
                        if (Peek() != null && Peek().IsOp("("))
                        {
                            while (Peek() != null && !Peek().IsOp(")")) p++;
                            p++;
                        }
                        List<Tok> init = null;
                        if (Peek() != null && Peek().IsOp("=")) { p++; init = CollectExpr(true); }
                        d.Vars.Add(Tuple.Create(v.Text, type.ToString(), init));
                        if (Peek() != null && Peek().IsOp(",")) { p++; continue; }
                        break;
                    }
                    return d;
                }
                if (w == "SET" && Peek(1) != null && Peek(1).Kind == TokKind.Var)
                {
                    Tok v = Peek(1);
                    p += 2;
                    Tok op = Peek();
                    if (op == null || !(op.IsOp("=") || op.IsOp("+=") || op.IsOp("-=") || op.IsOp("*=") || op.IsOp("/="))) throw Syntax(op);
                    p++;
                    return new SetVarStmt { Name = v.Text, Op = op.Text, Expr = CollectExpr() };
                }
                if (w == "ELSE" || w == "END") throw Syntax(a);
                if (w == "CREATE" && Peek(1) != null && (Peek(1).Is("VIEW") || Peek(1).Is("PROCEDURE") || Peek(1).Is("PROC") || Peek(1).Is("TRIGGER") || Peek(1).Is("FUNCTION")))
                {
                    List<Tok> rest = t.GetRange(p, t.Count - p);
                    p = t.Count;
                    return new SimpleStmt { Kind = "CREATE", Toks = rest };
                }
                return CollectSimple();
            }

            /// <summary>An expression or condition: up to the next statement keyword at depth 0.</summary>
            List<Tok> CollectExpr(bool stopAtComma = false)
            {
                List<Tok> r = new List<Tok>();
                int depth = 0, cases = 0;
                while (Peek() != null)
                {
                    Tok x = Peek();
                    if (depth == 0 && cases == 0)
                    {
                        if (x.IsOp(";") || x.IsOp(")") || (stopAtComma && x.IsOp(","))) break;
                        if (x.Kind == TokKind.Word && StatementWords.Contains(x.Text) && !x.Is("END")) break;
                        if (x.Is("END")) break;
                    }
                    if (x.IsOp("(")) depth++;
                    else if (x.IsOp(")")) depth--;
                    else if (x.Is("CASE")) cases++;
                    else if (x.Is("END") && cases > 0) cases--;
                    r.Add(x); p++;
                }
                if (r.Count == 0) throw Syntax(Peek());
                return r;
            }

            Stmt CollectSimple()
            {
                Tok first = Peek();
                string kind = first.Kind == TokKind.Word ? first.Upper : "";
                if (kind == "EXECUTE") kind = "EXEC";
                if (p == 0 && (first.Kind == TokKind.Quoted || (first.Kind == TokKind.Word && !StatementWords.Contains(first.Text) && !first.Is("WITH"))))
                {
                    // a batch may start with a procedure name and no EXEC
                    t.Insert(0, new Tok(TokKind.Word, "EXEC"));
                    first = Peek();
                    kind = "EXEC";
                }
                List<Tok> r = new List<Tok> { first };
                p++;
                int depth = 0, cases = 0;
                bool seenSet = false, seenSelect = kind == "SELECT", seenValues = false;
                while (Peek() != null)
                {
                    Tok x = Peek();
                    if (depth == 0 && cases == 0)
                    {
                        if (x.IsOp(";")) { p++; break; }
                        if (x.Kind == TokKind.Word && StatementWords.Contains(x.Text))
                        {
                            string u = x.Upper;
                            Tok prev = r[r.Count - 1];
                            bool go = false;
                            if (u == "SELECT")
                                go = prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT")
                                     || (kind == "INSERT" && !seenSelect && !seenValues);
                            else if (u == "SET") go = (kind == "UPDATE" && !seenSet) || kind == "ALTER";
                            else if (u == "DROP") go = kind == "ALTER";
                            else if (u == "DELETE" || u == "UPDATE") go = prev.Is("ON");
                            else if (u == "IF") go = prev.Is("TABLE") || prev.Is("VIEW") || prev.Is("INDEX");
                            else if (u == "ROLLBACK") go = prev.Is("WITH");
                            else if (u == "END") go = false;
                            if (!go) break;
                            if (u == "SELECT") seenSelect = true;
                            if (u == "SET") seenSet = true;
                        }
                        if (x.Is("VALUES")) seenValues = true;
                    }
                    if (x.IsOp("(")) depth++;
                    else if (x.IsOp(")")) { depth--; if (depth < 0) break; }
                    else if (x.Is("CASE")) cases++;
                    else if (x.Is("END") && cases > 0) cases--;
                    r.Add(x); p++;
                }
                if (kind == "SET" && r.Count > 1 && r[1].Kind == TokKind.Word) kind = "SETOPTION";
                return new SimpleStmt { Kind = kind, Toks = r };
            }
        }

        // ---------------------------------------------------------------- expression rewriting

        sealed class Node
        {
            public Tok Tok;            // a token, or null for a group
            public List<Node> Kids;    // a ( ) group (parens not included) or a CASE ... END group (words included)
            public bool IsCase;
        }

        /// <summary>Removes database and dbo schema prefixes: db.dbo.t, db..t, dbo.t → t.</summary>
        public static List<Tok> StripSchemas(List<Tok> toks)
        {
            List<Tok> r = new List<Tok>();
            for (int i = 0; i < toks.Count; i++)
            {
                Tok a = toks[i];
                if (a.Name != null && i + 2 < toks.Count && toks[i + 1].IsOp(".") && (r.Count == 0 || !r[r.Count - 1].IsOp(".")))
                {
                    Tok b = toks[i + 2];
                    if (b.IsOp(".") && i + 3 < toks.Count && toks[i + 3].Name != null) { i += 2; continue; }      // db..t
                    if (b.Name != null && i + 4 < toks.Count && toks[i + 3].IsOp(".") && toks[i + 4].Name != null
                        && string.Equals(b.Text, "dbo", StringComparison.OrdinalIgnoreCase)) { i += 3; continue; } // db.dbo.t
                    if (string.Equals(a.Text, "dbo", StringComparison.OrdinalIgnoreCase) && b.Name != null) { i += 1; continue; } // dbo.t
                }
                r.Add(a);
            }
            return r;
        }

        static List<Node> BuildTree(List<Tok> toks, ref int i, bool inParen, bool inCase)
        {
            List<Node> level = new List<Node>();
            while (i < toks.Count)
            {
                Tok x = toks[i];
                if (x.IsOp("("))
                {
                    i++;
                    List<Node> kids = BuildTree(toks, ref i, true, false);
                    level.Add(new Node { Kids = kids });
                    continue;
                }
                if (x.IsOp(")"))
                {
                    if (inParen) { i++; return level; }
                    if (inCase) return level;
                    throw new SqlError(102, "Incorrect syntax near ')'.", 15);
                }
                if (x.Is("CASE"))
                {
                    i++;
                    List<Node> kids = new List<Node> { new Node { Tok = x } };
                    kids.AddRange(BuildTree(toks, ref i, false, true));
                    if (i < toks.Count && toks[i].Is("END")) { kids.Add(new Node { Tok = toks[i] }); i++; }
                    level.Add(new Node { Kids = kids, IsCase = true });
                    continue;
                }
                if (x.Is("END") && inCase) return level;
                level.Add(new Node { Tok = x });
                i++;
            }
            return level;
        }

        static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "IN", "IS", "LIKE", "BETWEEN", "ESCAPE", "AS", "ON", "JOIN", "INNER",
            "LEFT", "RIGHT", "OUTER", "CROSS", "FULL", "GROUP", "ORDER", "BY", "HAVING", "UNION", "ALL", "DISTINCT", "CASE",
            "WHEN", "THEN", "ELSE", "END", "EXISTS", "INTO", "VALUES", "SET", "UPDATE", "DELETE", "INSERT", "ASC", "DESC",
            "LIMIT", "OFFSET", "TOP", "COLLATE", "DEFAULT", "PRIMARY", "KEY", "REFERENCES", "CONSTRAINT", "UNIQUE", "CHECK",
            "FOREIGN", "EXCEPT", "INTERSECT", "CREATE", "TABLE", "VIEW", "INDEX", "DROP", "ALTER", "ADD", "COLUMN", "WITH",
            "USING", "OVER", "PARTITION", "AUTOINCREMENT", "PERCENT", "TIES", "IF", "RETURN", "PRINT" };

        static readonly HashSet<string> NeverFunction = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "IN", "EXISTS", "AS", "VALUES", "ON", "AND", "OR", "NOT", "WHERE", "THEN", "WHEN", "ELSE", "SELECT", "FROM", "JOIN",
            "INTO", "TOP", "OVER", "IS", "LIKE", "BETWEEN", "UNION", "ALL", "DISTINCT", "BY", "HAVING", "KEY", "TABLE", "VIEW",
            "INDEX", "CHECK", "UNIQUE", "REFERENCES", "DEFAULT", "SET", "USING", "RETURN", "PRINT", "IF", "WITH", "EXCEPT",
            "INTERSECT", "ADD" };

        static readonly HashSet<string> DateFuncs = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "DATEPART", "DATENAME", "DATEADD", "DATEDIFF" };

        enum Cat { Operand, PlusMinus, Op, Boundary }

        /// <summary>Context of one translation: the variables it reads and the values of @@ functions.</summary>
        public sealed class Ctx
        {
            public HashSet<string> Vars = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            public long RowCount;
            public int TranCount;
            public Func<string, string> VarDecl;               // a variable's declared type
            public Func<string, string, string> ColumnDecl;    // a column's declared type (table, column)
            public Dictionary<string, string> Tables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);   // alias → table
        }

        /// <summary>Translates a T-SQL statement or expression (tokens) into SQLite's dialect.</summary>
        public static string Translate(List<Tok> toks, Ctx ctx)
        {
            List<Tok> s = StripSchemas(toks);
            ctx.Tables = TableNames(s);
            int i = 0;
            List<Node> tree = BuildTree(s, ref i, false, false);
            return RenderLevel(tree, ctx, false);
        }

        static string RenderLevel(List<Node> level, Ctx ctx, bool inCase)
        {
            List<KeyValuePair<string, Cat>> items = new List<KeyValuePair<string, Cat>>();
            string limit = null;
            for (int i = 0; i < level.Count; i++)
            {
                Node nd = level[i];
                if (nd.Tok == null)
                {
                    if (nd.IsCase)
                    {
                        items.Add(new KeyValuePair<string, Cat>(RenderLevel(nd.Kids, ctx, true), Cat.Operand));
                    }
                    else
                    {
                        items.Add(new KeyValuePair<string, Cat>("(" + RenderLevel(nd.Kids, ctx, false) + ")", Cat.Operand));
                    }
                    continue;
                }
                Tok t = nd.Tok;
                Node next = i + 1 < level.Count ? level[i + 1] : null;
                bool nextIsGroup = next != null && next.Tok == null && !next.IsCase;
                if (t.Kind == TokKind.Var)
                {
                    string u = t.Text.ToUpperInvariant();
                    // @@IDENTITY and SCOPE_IDENTITY() both become last_insert_rowid(). In SQL
                    // Server, @@IDENTITY also reflects identity values made by triggers, and
                    // SCOPE_IDENTITY is NULL when the scope inserted no identity value.
                    if (u == "@@IDENTITY") items.Add(Op("last_insert_rowid()"));
                    else if (u == "@@ROWCOUNT") items.Add(Op(ctx.RowCount.ToString(CultureInfo.InvariantCulture)));
                    else if (u == "@@ERROR") items.Add(Op("0"));
                    else if (u == "@@TRANCOUNT") items.Add(Op(ctx.TranCount.ToString(CultureInfo.InvariantCulture)));
                    else if (u == "@@VERSION") items.Add(Op("'Microsoft SQL Server stand-in over SQLite'"));
                    else if (u.StartsWith("@@")) throw new SqlError(137, "Must declare the scalar variable \"" + t.Text + "\".", 15);
                    else { ctx.Vars.Add(t.Text); items.Add(Op(Emit(t))); }
                    continue;
                }
                if (t.Kind == TokKind.Word)
                {
                    string u = t.Upper;
                    if (u == "SELECT")
                    {
                        items.Add(new KeyValuePair<string, Cat>("SELECT", Cat.Boundary));
                        int j = i + 1;
                        if (j < level.Count && level[j].Tok != null && (level[j].Tok.Is("DISTINCT") || level[j].Tok.Is("ALL")))
                        {
                            items.Add(new KeyValuePair<string, Cat>(level[j].Tok.Text, Cat.Boundary));
                            j++;
                        }
                        if (j < level.Count && level[j].Tok != null && level[j].Tok.Is("TOP") && j + 1 < level.Count)
                        {
                            Node arg = level[j + 1];
                            limit = arg.Tok != null ? Emit(arg.Tok) : "(" + RenderLevel(arg.Kids, ctx, false) + ")";
                            if (arg.Tok != null && arg.Tok.Kind == TokKind.Var) ctx.Vars.Add(arg.Tok.Text);
                            j += 2;
                            // TOP n PERCENT drops the limit entirely, so every row is returned.
                            // SQL Server returns only that percentage of the rows.
                            if (j < level.Count && level[j].Tok != null && level[j].Tok.Is("PERCENT")) { j++; limit = null; }
                        }
                        i = j - 1;
                        continue;
                    }
                    if (u == "CURRENT_TIMESTAMP") { items.Add(Op("getdate()")); continue; }
                    // Table hints such as WITH (NOLOCK) are removed without any effect on locking,
                    // unlike SQL Server, which applies them.
                    if (u == "WITH" && nextIsGroup && IsTableHint(next.Kids)) { i++; continue; }
                    if (nextIsGroup && !NeverFunction.Contains(u))
                    {
                        items.Add(Op(RenderCall(t, next.Kids, ctx)));
                        i++;
                        continue;
                    }
                    if (Keywords.Contains(u)) { items.Add(new KeyValuePair<string, Cat>(t.Text, Cat.Boundary)); continue; }
                    items.Add(Op(t.Text));
                    continue;
                }
                if (t.Kind == TokKind.Quoted || t.Kind == TokKind.Number || t.Kind == TokKind.String || t.Kind == TokKind.Raw)
                {
                    items.Add(Op(Emit(t)));
                    continue;
                }
                // operators
                string o = t.Text;
                if (o == "+" || o == "-") items.Add(new KeyValuePair<string, Cat>(o, Cat.PlusMinus));
                else if (o == "*" || o == "/" || o == "%" || o == "~" || o == "." || o == "||") items.Add(new KeyValuePair<string, Cat>(o, Cat.Op));
                else items.Add(new KeyValuePair<string, Cat>(o, Cat.Boundary));
            }
            string text = Chains(items);
            if (limit != null) text += " LIMIT " + limit;
            return text;
        }

        static KeyValuePair<string, Cat> Op(string s) { return new KeyValuePair<string, Cat>(s, Cat.Operand); }

        static bool IsTableHint(List<Node> kids)
        {
            foreach (Node k in kids)
                if (k.Tok == null || !(k.Tok.IsOp(",") || k.Tok.Kind == TokKind.Word)) return false;
            foreach (Node k in kids)
                if (k.Tok.Kind == TokKind.Word && !Regex.IsMatch(k.Tok.Text, "^(NOLOCK|ROWLOCK|UPDLOCK|HOLDLOCK|TABLOCK|TABLOCKX|READUNCOMMITTED|READCOMMITTED|PAGLOCK|XLOCK|READPAST|SERIALIZABLE|REPEATABLEREAD)$", RegexOptions.IgnoreCase)) return false;
            return true;
        }

        /// <summary>
        /// T-SQL '+' and '-' become tsql_add/tsql_sub calls, which decide at run time: two strings
        /// concatenate, a date and a number add days, anything else is arithmetic.
        /// </summary>
        static string Chains(List<KeyValuePair<string, Cat>> items)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < items.Count)
            {
                if (items[i].Value == Cat.Boundary) { Append(sb, items[i].Key); i++; continue; }
                // a segment: until a boundary or two operands in a row
                int s = i;
                int e = i + 1;
                while (e < items.Count && items[e].Value != Cat.Boundary && !(items[e].Value == Cat.Operand && items[e - 1].Value == Cat.Operand)) e++;
                // split into terms at binary + and -
                List<string> terms = new List<string>();
                List<string> ops = new List<string>();
                List<KeyValuePair<string, Cat>> term = new List<KeyValuePair<string, Cat>>();
                for (int k = s; k < e; k++)
                {
                    bool binary = items[k].Value == Cat.PlusMinus && k > s && items[k - 1].Value == Cat.Operand;
                    if (binary) { terms.Add(Factors(term)); ops.Add(items[k].Key); term.Clear(); }
                    else term.Add(items[k]);
                }
                terms.Add(Factors(term));
                string acc = terms[0];
                for (int k = 0; k < ops.Count; k++)
                    acc = (ops[k] == "+" ? "tsql_add(" : "tsql_sub(") + acc + ", " + terms[k + 1] + ")";
                Append(sb, acc);
                i = e;
            }
            return sb.ToString();
        }

        /// <summary>A term of * / %: T-SQL '/' becomes tsql_div, which raises divide by zero.</summary>
        static string Factors(List<KeyValuePair<string, Cat>> items)
        {
            StringBuilder acc = new StringBuilder();
            bool div = false;
            for (int k = 0; k < items.Count; k++)
            {
                bool binary = k > 0 && items[k - 1].Value == Cat.Operand && items[k].Value == Cat.Op && (items[k].Key == "*" || items[k].Key == "/" || items[k].Key == "%");
                if (binary && items[k].Key == "/")
                {
                    StringBuilder right = new StringBuilder();
                    int j = k + 1;
                    // the right operand: unary signs, then an operand with its . parts
                    while (j < items.Count && items[j].Value != Cat.Operand) { Append(right, items[j].Key); j++; }
                    if (j < items.Count) { Append(right, items[j].Key); j++; }
                    while (j + 1 < items.Count && items[j].Key == "." && items[j + 1].Value == Cat.Operand) { right.Append('.').Append(items[j + 1].Key); j += 2; }
                    string left = acc.ToString();
                    acc.Clear();
                    acc.Append("tsql_div(").Append(left).Append(", ").Append(right).Append(')');
                    k = j - 1;
                    div = true;
                    continue;
                }
                if (div && binary)
                {
                    // keep left associativity after a division
                    string left = acc.ToString();
                    acc.Clear();
                    acc.Append('(').Append(left).Append(')');
                }
                Append(acc, items[k].Key);
            }
            return acc.ToString();
        }

        static void Append(StringBuilder sb, string s)
        {
            if (sb.Length > 0 && s.Length > 0) sb.Append(' ');
            sb.Append(s);
        }

        static List<List<Node>> SplitArgs(List<Node> kids)
        {
            List<List<Node>> args = new List<List<Node>> { new List<Node>() };
            foreach (Node k in kids)
            {
                if (k.Tok != null && k.Tok.IsOp(",")) args.Add(new List<Node>());
                else args[args.Count - 1].Add(k);
            }
            if (args.Count == 1 && args[0].Count == 0) args.Clear();
            return args;
        }

        static string TypeText(List<Node> nodes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Node n in nodes)
            {
                if (n.Tok != null) sb.Append(n.Tok.Text);
                else
                {
                    sb.Append('(');
                    foreach (Node k in n.Kids) if (k.Tok != null) sb.Append(k.Tok.Text);
                    sb.Append(')');
                }
            }
            return sb.ToString().ToLowerInvariant();
        }

        static string RenderCall(Tok name, List<Node> kids, Ctx ctx)
        {
            string u = name.Upper;
            List<List<Node>> args = SplitArgs(kids);
            if (u == "CAST" && args.Count == 1)
            {
                List<Node> a = args[0];
                int asAt = a.FindLastIndex(n => n.Tok != null && n.Tok.Is("AS"));
                if (asAt > 0)
                {
                    string type = TypeText(a.GetRange(asAt + 1, a.Count - asAt - 1));
                    return "tsql_convert('" + type + "', " + RenderLevel(a.GetRange(0, asAt), ctx, false) + ", 0" + Decimals(type, a.GetRange(0, asAt), ctx) + ")";
                }
            }
            if (u == "CONVERT" && args.Count >= 2)
            {
                string type = TypeText(args[0]);
                return "tsql_convert('" + type + "', " + RenderLevel(args[1], ctx, false) + ", " + (args.Count > 2 ? RenderLevel(args[2], ctx, false) : "0")
                    + Decimals(type, args[1], ctx) + ")";
            }
            if (u == "SCOPE_IDENTITY" && args.Count == 0) return "last_insert_rowid()";
            // OBJECT_ID gives the SQLite rowid of a table or view and ignores a second, type
            // argument. Procedures, functions and triggers are not found, whereas SQL Server
            // returns an id for any schema object.
            if (u == "OBJECT_ID" && args.Count >= 1)
                return "(SELECT rowid FROM sqlite_master WHERE type IN ('table','view') AND name = tsql_objname(" + RenderLevel(args[0], ctx, false) + ") COLLATE NOCASE)";
            // Only the IsUserTable and IsView properties are answered, and every other property
            // gives 0. SQL Server supports many more OBJECTPROPERTY names.
            if (u == "OBJECTPROPERTY" && args.Count == 2)
                return "(SELECT CASE WHEN lower(" + RenderLevel(args[1], ctx, false) + ") = 'isusertable' THEN type = 'table' WHEN lower(" + RenderLevel(args[1], ctx, false)
                    + ") = 'isview' THEN type = 'view' ELSE 0 END FROM sqlite_master WHERE rowid = " + RenderLevel(args[0], ctx, false) + ")";
            if (u == "IDENT_CURRENT" && args.Count == 1)
                return "(SELECT seq FROM sqlite_sequence WHERE name = tsql_objname(" + RenderLevel(args[0], ctx, false) + ") COLLATE NOCASE)";
            List<string> parts = new List<string>();
            for (int k = 0; k < args.Count; k++)
            {
                if (k == 0 && DateFuncs.Contains(u) && args[k].Count == 1 && args[k][0].Tok != null && args[k][0].Tok.Kind == TokKind.Word)
                    parts.Add("'" + args[k][0].Tok.Text.ToLowerInvariant() + "'");
                else parts.Add(RenderLevel(args[k], ctx, false));
            }
            string fname = name.Kind == TokKind.Quoted ? Emit(name) : name.Text;
            if (u == "ISNULL" || u == "LEFT" || u == "RIGHT") fname = "tsql_" + name.Text.ToLowerInvariant();   // keywords in SQLite
            if (u == "COUNT" && kids.Count == 1 && kids[0].Tok != null && kids[0].Tok.IsOp("*")) return fname + "(*)";
            return fname + "(" + string.Join(", ", parts) + ")";
        }

        /// <summary>
        /// For a conversion into text: ", n" when the value is money (n = 2) or decimal (n = its scale),
        /// whose text SQL Server writes with n decimals; else nothing.
        /// </summary>
        static string Decimals(string type, List<Node> value, Ctx ctx)
        {
            int par = type.IndexOf('(');
            if (!TextTypes.Contains(par < 0 ? type : type.Substring(0, par))) return "";
            int? n = DeclScale(ValueDecl(value, ctx), false);
            return n == null ? "" : ", " + n;
        }

        /// <summary>
        /// The declared type of a variable, a column, a CAST or CONVERT, or of the first argument of
        /// ROUND, ISNULL, ABS, SUM, MIN or MAX over one of them; null for anything else.
        /// </summary>
        static string ValueDecl(List<Node> e, Ctx ctx)
        {
            if (e.Count == 1 && e[0].Tok == null && !e[0].IsCase) return ValueDecl(e[0].Kids, ctx);
            if (e.Count == 1 && e[0].Tok != null && e[0].Tok.Kind == TokKind.Var) return ctx.VarDecl == null ? null : ctx.VarDecl(e[0].Tok.Text);
            if (e.Count == 2 && e[0].Tok != null && e[0].Tok.Kind == TokKind.Word && e[1].Tok == null && !e[1].IsCase)
            {
                List<List<Node>> args = SplitArgs(e[1].Kids);
                if (args.Count == 0) return null;
                switch (e[0].Tok.Upper)
                {
                    case "CAST":
                        int asAt = args[0].FindLastIndex(n => n.Tok != null && n.Tok.Is("AS"));
                        return asAt > 0 ? TypeText(args[0].GetRange(asAt + 1, args[0].Count - asAt - 1)) : null;
                    case "CONVERT": return TypeText(args[0]);
                    case "ROUND": case "ISNULL": case "ABS": case "SUM": case "MIN": case "MAX": return ValueDecl(args[0], ctx);
                }
                return null;
            }
            if (ctx.ColumnDecl == null) return null;
            if (e.Count == 3 && e[0].Tok != null && e[0].Tok.Name != null && e[1].Tok != null && e[1].Tok.IsOp(".") && e[2].Tok != null && e[2].Tok.Name != null)
            {
                string table;
                return ctx.ColumnDecl(ctx.Tables.TryGetValue(e[0].Tok.Name, out table) ? table : e[0].Tok.Name, e[2].Tok.Name);
            }
            if (e.Count == 1 && e[0].Tok != null && e[0].Tok.Name != null)
                foreach (string table in new HashSet<string>(ctx.Tables.Values, StringComparer.OrdinalIgnoreCase))
                {
                    string decl = ctx.ColumnDecl(table, e[0].Tok.Name);
                    if (decl != null) return decl;
                }
            return null;
        }

        /// <summary>
        /// The decimals of a money or decimal type: as stored (money 4, decimal its scale) or as
        /// converted into text (money 2); null for other types.
        /// </summary>
        public static int? DeclScale(string decl, bool stored)
        {
            if (decl == null) return null;
            string d = decl.Replace(" ", "").ToLowerInvariant();
            if (d == "money" || d == "smallmoney") return stored ? 4 : 2;
            if (!d.StartsWith("decimal") && !d.StartsWith("numeric")) return null;
            int comma = d.IndexOf(',');
            return comma < 0 ? 0 : int.Parse(d.Substring(comma + 1).TrimEnd(')'), CultureInfo.InvariantCulture);
        }

        /// <summary>The tables a statement names after FROM, JOIN, a comma of a FROM list, UPDATE or INTO, by their aliases and names.</summary>
        static Dictionary<string, string> TableNames(List<Tok> t)
        {
            Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            HashSet<int> from = new HashSet<int>();
            int depth = 0;
            for (int i = 0; i < t.Count; i++)
            {
                Tok x = t[i];
                if (x.IsOp("(")) { depth++; continue; }
                if (x.IsOp(")")) { from.Remove(depth--); continue; }
                if (x.Is("FROM")) from.Add(depth);
                else if (x.Is("WHERE") || x.Is("GROUP") || x.Is("ORDER") || x.Is("HAVING") || x.Is("UNION") || x.Is("ON")) from.Remove(depth);
                bool names = x.Is("FROM") || x.Is("JOIN") || x.Is("UPDATE") || x.Is("INTO") || (x.IsOp(",") && from.Contains(depth));
                if (!names || i + 1 >= t.Count || t[i + 1].Name == null) continue;
                string table = t[i + 1].Text;
                map[table] = table;
                int j = i + 2;
                if (j < t.Count && t[j].Is("AS")) j++;
                if (j < t.Count && (t[j].Kind == TokKind.Quoted || (t[j].Kind == TokKind.Word && !Keywords.Contains(t[j].Text)))) map[t[j].Text] = table;
            }
            return map;
        }

        // ---------------------------------------------------------------- DDL

        static readonly HashSet<string> TextTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "char", "varchar", "nchar", "nvarchar", "text", "ntext", "sysname", "uniqueidentifier" };

        /// <summary>CREATE TABLE name ( defs ) [ON x] → SQLite's CREATE TABLE, plus the identity seed if not 1.</summary>
        public static string CreateTable(List<Tok> toks, Ctx ctx, out string tableName, out long seed)
        {
            seed = 1;
            List<Tok> s = StripSchemas(toks);
            int open = s.FindIndex(x => x.IsOp("("));
            if (open < 0) throw new SqlError(102, "Incorrect syntax near 'TABLE'.", 15);
            tableName = s[open - 1].Text;
            int depth = 0, close = -1;
            for (int k = open; k < s.Count; k++)
            {
                if (s[k].IsOp("(")) depth++;
                else if (s[k].IsOp(")")) { depth--; if (depth == 0) { close = k; break; } }
            }
            if (close < 0) throw new SqlError(102, "Incorrect syntax near '('.", 15);
            List<List<Tok>> defs = SplitTop(s.GetRange(open + 1, close - open - 1));
            string identity = null;
            List<string> outDefs = new List<string>();
            foreach (List<Tok> d in defs)
            {
                if (d.Count == 0) continue;
                if (d[0].Is("CONSTRAINT") || d[0].Is("PRIMARY") || d[0].Is("UNIQUE") || d[0].Is("FOREIGN") || d[0].Is("CHECK")) continue;
                long sd;
                string col = ColumnDef(d, ctx, out sd);
                if (sd != long.MinValue) { identity = d[0].Text; seed = sd; }
                outDefs.Add(col);
            }
            foreach (List<Tok> d in defs)
            {
                if (d.Count == 0) continue;
                if (!(d[0].Is("CONSTRAINT") || d[0].Is("PRIMARY") || d[0].Is("UNIQUE") || d[0].Is("FOREIGN") || d[0].Is("CHECK"))) continue;
                List<Tok> c = CleanConstraint(d);
                int pk = c.FindIndex(x => x.Is("PRIMARY"));
                if (pk >= 0 && identity != null)
                {
                    List<string> cols = new List<string>();
                    int g = c.FindIndex(pk, x => x.IsOp("("));
                    for (int k = g + 1; k < c.Count && !c[k].IsOp(")"); k++) if (c[k].Name != null && !c[k].Is("ASC") && !c[k].Is("DESC")) cols.Add(c[k].Text);
                    // When the table has an identity column, a table-level PRIMARY KEY on other
                    // columns is rewritten as UNIQUE, because the identity column itself becomes
                    // SQLite's primary key. In SQL Server, the declared key stays the primary key.
                    if (cols.Count == 1 && string.Equals(cols[0], identity, StringComparison.OrdinalIgnoreCase)) continue;
                    int at = c.FindIndex(x => x.Is("PRIMARY"));
                    c[at] = new Tok(TokKind.Word, "UNIQUE");
                    c.RemoveAt(at + 1);
                }
                outDefs.Add(Translate(c, ctx));
            }
            return "CREATE TABLE " + Emit(s[open - 1]) + " (" + string.Join(", ", outDefs) + ")";
        }

        static List<Tok> CleanConstraint(List<Tok> d)
        {
            List<Tok> c = new List<Tok>();
            for (int k = 0; k < d.Count; k++)
            {
                Tok x = d[k];
                if (x.Is("CLUSTERED") || x.Is("NONCLUSTERED")) continue;
                if (x.Is("WITH") && k + 1 < d.Count && d[k + 1].IsOp("(")) { k = SkipGroup(d, k + 1); continue; }
                if (x.Is("WITH") && k + 1 < d.Count && (d[k + 1].Is("CHECK") || d[k + 1].Is("NOCHECK"))) { k++; continue; }
                if (x.Is("ON") && k + 1 < d.Count && !(d[k + 1].Is("DELETE") || d[k + 1].Is("UPDATE"))) { k++; continue; }
                if (x.Is("NOT") && k + 2 < d.Count && d[k + 1].Is("FOR") && d[k + 2].Is("REPLICATION")) { k += 2; continue; }
                c.Add(x);
            }
            return c;
        }

        static int SkipGroup(List<Tok> d, int openAt)
        {
            int depth = 0;
            for (int k = openAt; k < d.Count; k++)
            {
                if (d[k].IsOp("(")) depth++;
                else if (d[k].IsOp(")")) { depth--; if (depth == 0) return k; }
            }
            return d.Count - 1;
        }

        public static List<List<Tok>> SplitTop(List<Tok> toks)
        {
            List<List<Tok>> r = new List<List<Tok>> { new List<Tok>() };
            int depth = 0;
            foreach (Tok x in toks)
            {
                if (x.IsOp("(")) depth++;
                else if (x.IsOp(")")) depth--;
                if (depth == 0 && x.IsOp(",")) { r.Add(new List<Tok>()); continue; }
                r[r.Count - 1].Add(x);
            }
            return r;
        }

        /// <summary>One column definition. seed is long.MinValue unless the column is an IDENTITY.</summary>
        public static string ColumnDef(List<Tok> d, Ctx ctx, out long seed)
        {
            seed = long.MinValue;
            int k = 1;
            string type = "";
            if (k < d.Count && d[k].Name != null && !d[k].Is("IDENTITY") && !d[k].Is("NOT") && !d[k].Is("NULL")) { type = d[k].Text.ToLowerInvariant(); k++; }
            string size = "";
            if (k < d.Count && d[k].IsOp("("))
            {
                int e = SkipGroup(d, k);
                string inner = Join(d, k + 1, e);
                if (!inner.Equals("max", StringComparison.OrdinalIgnoreCase)) size = "(" + inner.Replace(" ", "") + ")";
                k = e + 1;
            }
            List<Tok> rest = new List<Tok>();
            bool identity = false;
            for (; k < d.Count; k++)
            {
                Tok x = d[k];
                if (x.Is("IDENTITY"))
                {
                    identity = true;
                    seed = 1;
                    if (k + 1 < d.Count && d[k + 1].IsOp("("))
                    {
                        int e = SkipGroup(d, k + 1);
                        // Only the seed of IDENTITY(seed, increment) is read, so the increment is
                        // ignored and values step by 1. SQL Server honours the increment.
                        if (k + 2 < e && d[k + 2].Kind == TokKind.Number) seed = long.Parse(d[k + 2].Text, CultureInfo.InvariantCulture);
                        k = e;
                    }
                    continue;
                }
                // COLLATE clauses are dropped. Every text column gets NOCASE instead of the
                // collation SQL Server would use.
                if (x.Is("COLLATE")) { k++; continue; }
                if (x.Is("CLUSTERED") || x.Is("NONCLUSTERED") || x.Is("ROWGUIDCOL")) continue;
                if (x.Is("NOT") && k + 2 < d.Count && d[k + 1].Is("FOR") && d[k + 2].Is("REPLICATION")) { k += 2; continue; }
                if (x.Is("WITH") && k + 1 < d.Count && d[k + 1].IsOp("(")) { k = SkipGroup(d, k + 1); continue; }
                if (x.Is("ON") && k + 1 < d.Count && !(d[k + 1].Is("DELETE") || d[k + 1].Is("UPDATE"))) { k++; continue; }
                rest.Add(x);
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(Emit(d[0])).Append(' ');
            if (identity)
            {
                for (int j = 0; j < rest.Count; j++)
                    if (rest[j].Is("PRIMARY") && j + 1 < rest.Count && rest[j + 1].Is("KEY")) { rest.RemoveRange(j, 2); break; }
                // An identity column always becomes INTEGER PRIMARY KEY AUTOINCREMENT, whatever
                // its declared type. In SQL Server, an identity column keeps its type and need not
                // be the primary key.
                sb.Append("INTEGER PRIMARY KEY AUTOINCREMENT");
            }
            else
            {
                sb.Append(type).Append(size);
                if (TextTypes.Contains(type)) sb.Append(" COLLATE NOCASE");
            }
            if (rest.Count > 0) sb.Append(' ').Append(Translate(rest, ctx));
            return sb.ToString();
        }

        // ---------------------------------------------------------------- values

        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly Regex StoredDate = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d\d\d$");
        public static bool IsStoredDate(string s) { return s != null && StoredDate.IsMatch(s); }
        public static string FormatDate(DateTime d) { return d.ToString(DateFormat, CultureInfo.InvariantCulture); }

        static readonly string[] DateFormats = {
            "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss.ff", "yyyy-MM-dd HH:mm:ss.f", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
            "yyyy-MM-ddTHH:mm:ss.fff", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm",
            "d.M.yyyy", "d.M.yyyy H:mm", "d.M.yyyy H:mm:ss", "d.M.yyyy HH:mm:ss.fff", "d. M. yyyy", "d. M. yyyy H:mm:ss", "d. M. yyyy H:mm",
            "M/d/yyyy", "M/d/yyyy H:mm", "M/d/yyyy H:mm:ss", "M/d/yyyy h:mm:ss tt", "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss",
            "MMM d yyyy h:mmtt", "MMM d yyyy", "HH:mm:ss", "HH:mm" };

        public static bool TryDate(object v, out DateTime d)
        {
            d = default(DateTime);
            if (v == null || v is DBNull) return false;
            if (v is DateTime) { d = (DateTime)v; return true; }
            if (v is long || v is double || v is int)
            {
                d = new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v, CultureInfo.InvariantCulture));
                return true;
            }
            string s = Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
            if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d))
            {
                if (d.Year == 1 && d.Month == 1 && d.Day == 1) d = new DateTime(1900, 1, 1) + d.TimeOfDay;
                return true;
            }
            return false;
        }

        static DateTime ToDate(object v)
        {
            DateTime d;
            if (TryDate(v, out d)) return d;
            throw Fail(241, "Conversion failed when converting date and/or time from character string.");
        }

        static bool IsNum(object v) { return v is long || v is double; }

        static object Num(object v)
        {
            if (v is long || v is double) return v;
            string s = Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
            long l;
            if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l;
            double f;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
            // The message always names nvarchar and int, whatever the real source and target types
            // are. SQL Server names the actual types.
            throw Fail(245, "Conversion failed when converting the nvarchar value '" + s + "' to data type int.");
        }

        static string Str(object v)
        {
            if (v is double) return ((double)v).ToString("0.##############", CultureInfo.InvariantCulture);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        static object Arith(object a, object b, bool add)
        {
            if (a == null || b == null) return null;
            if (a is string && b is string)
            {
                if (add) return (string)a + (string)b;
            }
            // A date-looking string plus or minus a number shifts it by days: '2020-01-01
            // 00:00:00.000' + 1 gives the next day. SQL Server would instead try to convert the
            // varchar to int and fail.
            if (a is string && IsNum(b) && IsStoredDate((string)a) || a is string && IsNum(b) && TryDate(a, out DateTime _) && ((string)a).Contains("-"))
            {
                double days = Convert.ToDouble(b, CultureInfo.InvariantCulture);
                return FormatDate(ToDate(a).AddDays(add ? days : -days));
            }
            if (!add && a is string && b is string && IsStoredDate((string)a) && IsStoredDate((string)b))
                return (ToDate(a) - ToDate(b)).TotalDays;
            object x = Num(a), y = Num(b);
            if (x is long && y is long) return add ? (long)x + (long)y : (long)x - (long)y;
            double dx = Convert.ToDouble(x, CultureInfo.InvariantCulture), dy = Convert.ToDouble(y, CultureInfo.InvariantCulture);
            return add ? dx + dy : dx - dy;
        }

        /// <summary>CONVERT/CAST to a T-SQL type; returns the value in its SQLite storage form.</summary>
        public static object ConvertTo(string type, object v, long style, long decimals = -1)
        {
            if (v == null) return null;
            string baseType = type;
            int len = -1;
            int par = type.IndexOf('(');
            if (par >= 0)
            {
                baseType = type.Substring(0, par);
                string inner = type.Substring(par + 1).TrimEnd(')');
                if (!inner.Contains(",") && !inner.Equals("max", StringComparison.OrdinalIgnoreCase)) int.TryParse(inner, out len);
            }
            switch (baseType)
            {
                // Integer types are not range-checked, so CAST(300 AS tinyint) gives 300 here. SQL
                // Server raises an arithmetic overflow error.
                case "int": case "integer": case "smallint": case "tinyint": case "bigint":
                    {
                        if (v is double) return (long)Math.Truncate((double)v);
                        if (v is string && IsStoredDate((string)v)) return (long)Math.Floor((ToDate(v) - new DateTime(1900, 1, 1)).TotalDays + 0.5);
                        object n = Num(v);
                        return n is double ? (object)(long)Math.Truncate((double)n) : n;
                    }
                // Decimal and numeric values are held as doubles, rounded to the scale, with the
                // precision ignored. SQL Server keeps them exact, up to 38 digits, and raises an
                // overflow error when a value exceeds the precision.
                case "float": case "real": case "money": case "smallmoney": case "decimal": case "numeric":
                    {
                        object n = Num(v);
                        double dv = Convert.ToDouble(n, CultureInfo.InvariantCulture);
                        if (baseType == "money" || baseType == "smallmoney") dv = Math.Round(dv, 4, MidpointRounding.AwayFromZero);
                        if (baseType == "decimal" || baseType == "numeric")
                        {
                            int comma = type.IndexOf(',');
                            int scale = comma > 0 ? int.Parse(type.Substring(comma + 1).TrimEnd(')').Trim(), CultureInfo.InvariantCulture) : 0;
                            dv = Math.Round(dv, scale, MidpointRounding.AwayFromZero);
                            if (scale == 0) return (long)dv;
                        }
                        return dv;
                    }
                case "bit":
                    {
                        if (v is string)
                        {
                            string s = ((string)v).Trim();
                            if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L;
                            if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0L;
                        }
                        return Convert.ToDouble(Num(v), CultureInfo.InvariantCulture) != 0 ? 1L : 0L;
                    }
                case "datetime": case "smalldatetime": case "datetime2": case "date": case "time":
                    {
                        DateTime d;
                        string s = v as string;
                        // Only styles 104 and 112 steer the parsing. Any other style falls to
                        // TryDate's fixed list, so with style 103 the string '31/12/2020' fails,
                        // because M/d/yyyy reads the month first; SQL Server accepts it.
                        if (s != null && style == 104 && DateTime.TryParseExact(s.Trim(), new[] { "d.M.yyyy", "d.M.yyyy H:mm:ss", "d.M.yyyy H:mm" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) { }
                        else if (s != null && style == 112 && DateTime.TryParseExact(s.Trim(), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) { }
                        else d = ToDate(v);
                        if (baseType == "date") d = d.Date;
                        if (baseType == "smalldatetime") d = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0).AddMinutes(d.Second >= 30 ? 1 : 0);
                        // Milliseconds are kept exactly, and time is stored with a date as well.
                        // SQL Server's datetime rounds to steps of 1/300 second, and its time type
                        // holds no date part.
                        return FormatDate(d);
                    }
                default:
                    {
                        string s;
                        if (v is string && IsStoredDate((string)v))
                        {
                            DateTime d = ToDate(v);
                            switch (style)
                            {
                                case 104: s = d.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture); break;
                                case 108: s = d.ToString("HH:mm:ss", CultureInfo.InvariantCulture); break;
                                case 112: s = d.ToString("yyyyMMdd", CultureInfo.InvariantCulture); break;
                                case 120: s = d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); break;
                                case 121: s = d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture); break;
                                case 103: s = d.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture); break;
                                case 101: s = d.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture); break;
                                case 126: s = d.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture); break;
                                default:
                                    s = d.ToString("MMM", CultureInfo.InvariantCulture) + " " + d.Day.ToString(CultureInfo.InvariantCulture).PadLeft(2) + " " + d.Year
                                        + " " + (d.Hour % 12 == 0 ? 12 : d.Hour % 12).ToString(CultureInfo.InvariantCulture).PadLeft(2) + ":" + d.ToString("mm", CultureInfo.InvariantCulture) + (d.Hour < 12 ? "AM" : "PM");
                                    break;
                            }
                        }
                        else s = decimals >= 0 ? Convert.ToDouble(Num(v), CultureInfo.InvariantCulture).ToString("F" + decimals, CultureInfo.InvariantCulture) : Str(v);
                        if (baseType != "text" && baseType != "ntext")
                        {
                            if (len < 0 && par < 0) len = 30;
                            // Strings longer than the length are cut, but char(n) and nchar(n) are
                            // not padded with spaces as they are in SQL Server.
                            if (len >= 0 && s.Length > len) s = s.Substring(0, len);
                        }
                        return s;
                    }
            }
        }

        static readonly string[] EnglishMonths = CultureInfo.InvariantCulture.DateTimeFormat.MonthNames;

        static string Part(string p)
        {
            switch (p.ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "dy": case "y": case "dayofyear": return "dayofyear";
                case "dd": case "d": case "day": return "day";
                case "wk": case "ww": case "week": return "week";
                case "dw": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                case "ms": case "millisecond": return "millisecond";
            }
            throw Fail(155, "'" + p + "' is not a recognized datepart option.", 15);
        }

        static long DatePart(string part, DateTime d)
        {
            switch (Part(part))
            {
                case "year": return d.Year;
                case "quarter": return (d.Month - 1) / 3 + 1;
                case "month": return d.Month;
                case "dayofyear": return d.DayOfYear;
                case "day": return d.Day;
                case "week": return (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1;
                // The first day of the week is fixed at Sunday = 1, which is SQL Server's result
                // under its default DATEFIRST of 7.
                case "weekday": return (int)d.DayOfWeek + 1;
                case "hour": return d.Hour;
                case "minute": return d.Minute;
                case "second": return d.Second;
                default: return d.Millisecond;
            }
        }

        static long DateDiff(string part, DateTime a, DateTime b)
        {
            switch (Part(part))
            {
                case "year": return b.Year - a.Year;
                case "quarter": return (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3;
                case "month": return (b.Year - a.Year) * 12 + b.Month - a.Month;
                case "day": case "dayofyear": case "weekday": return (long)(b.Date - a.Date).TotalDays;
                case "week": return (long)Math.Floor((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7);
                case "hour": return (long)Math.Floor((Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)).TotalHours);
                case "minute": return (long)Math.Round((Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)).TotalMinutes);
                case "second": return (long)Math.Round((Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)).TotalSeconds);
                default: return (long)Math.Round((b - a).TotalMilliseconds);
            }
        }

        static DateTime Trunc(DateTime d, long ticks) { return new DateTime(d.Ticks - d.Ticks % ticks); }

        static DateTime DateAdd(string part, long n, DateTime d)
        {
            switch (Part(part))
            {
                case "year": return d.AddYears((int)n);
                case "quarter": return d.AddMonths((int)n * 3);
                case "month": return d.AddMonths((int)n);
                case "week": return d.AddDays(7 * n);
                case "hour": return d.AddHours(n);
                case "minute": return d.AddMinutes(n);
                case "second": return d.AddSeconds(n);
                case "millisecond": return d.AddMilliseconds(n);
                default: return d.AddDays(n);
            }
        }

        static readonly Dictionary<string, Regex> LikeCache = new Dictionary<string, Regex>();

        /// <summary>T-SQL LIKE: % _ [set] [^set], case-insensitive as the default collation.</summary>
        static bool Like(string pattern, string value, string escape)
        {
            string key = pattern + "\u0001" + escape;
            Regex re;
            lock (LikeCache)
            {
                if (!LikeCache.TryGetValue(key, out re))
                {
                    StringBuilder sb = new StringBuilder("^");
                    for (int i = 0; i < pattern.Length; i++)
                    {
                        char c = pattern[i];
                        if (escape != null && escape.Length == 1 && c == escape[0] && i + 1 < pattern.Length) { sb.Append(Regex.Escape(pattern[++i].ToString())); continue; }
                        if (c == '%') sb.Append(".*");
                        else if (c == '_') sb.Append('.');
                        else if (c == '[')
                        {
                            int e = pattern.IndexOf(']', i + 1);
                            if (e < 0) { sb.Append("\\["); continue; }
                            string set = pattern.Substring(i + 1, e - i - 1);
                            bool neg = set.StartsWith("^");
                            if (neg) set = set.Substring(1);
                            sb.Append('[').Append(neg ? "^" : "").Append(set.Replace("\\", "\\\\").Replace("[", "\\[")).Append(']');
                            i = e;
                        }
                        else sb.Append(Regex.Escape(c.ToString()));
                    }
                    sb.Append('$');
                    re = new Regex(sb.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
                    if (LikeCache.Count > 1000) LikeCache.Clear();
                    LikeCache[key] = re;
                }
            }
            return re.IsMatch(value);
        }

        /// <summary>The last error a T-SQL function raised on this thread (SQLite only passes its message on).</summary>
        [ThreadStatic] public static SqlError LastFunctionError;

        static SqlError Fail(int number, string message, byte severity = 16)
        {
            LastFunctionError = new SqlError(number, message, severity);
            return LastFunctionError;
        }

        static object V(object o) { return o is DBNull ? null : o; }

        /// <summary>Registers the T-SQL functions on a connection (SQLite calls them by these names).</summary>
        public static void Register(SqliteConnection c)
        {
            c.CreateFunction("tsql_add", (object a, object b) => Arith(V(a), V(b), true), false);
            c.CreateFunction("tsql_sub", (object a, object b) => Arith(V(a), V(b), false), false);
            c.CreateFunction("tsql_div", (object a, object b) =>
            {
                a = V(a); b = V(b);
                if (a == null || b == null) return null;
                object x = Num(a), y = Num(b);
                if (Convert.ToDouble(y, CultureInfo.InvariantCulture) == 0) throw Fail(8134, "Divide by zero error encountered.");
                if (x is long && y is long) return (object)((long)x / (long)y);
                return (object)(Convert.ToDouble(x, CultureInfo.InvariantCulture) / Convert.ToDouble(y, CultureInfo.InvariantCulture));
            }, false);
            c.CreateFunction("tsql_convert", (string t, object v) => ConvertTo(t, V(v), 0), true);
            c.CreateFunction("tsql_convert", (string t, object v, object st) => ConvertTo(t, V(v), V(st) == null ? 0 : Convert.ToInt64(st, CultureInfo.InvariantCulture)), true);
            c.CreateFunction("tsql_convert", (string t, object v, object st, long n) => ConvertTo(t, V(v), V(st) == null ? 0 : Convert.ToInt64(st, CultureInfo.InvariantCulture), n), true);
            c.CreateFunction("tsql_objname", (string n) =>
            {
                if (n == null) return null;
                string[] parts = n.Split('.');
                return parts[parts.Length - 1].Trim().TrimStart('[').TrimEnd(']');
            }, true);
            c.CreateFunction("getdate", () => FormatDate(DateTime.Now), false);
            // The result is the first non-null value as it is. SQL Server casts ISNULL's result to
            // the type of the first argument, which can truncate the second.
            c.CreateFunction("tsql_isnull", (object a, object b) => V(a) ?? V(b), true);
            c.CreateFunction("len", (object a) => V(a) == null ? null : (object)(long)Str(a).TrimEnd(' ').Length, true);
            c.CreateFunction("datalength", (object a) =>
            {
                a = V(a);
                if (a == null) return null;
                // Every string counts 2 bytes per character, as nvarchar, and every integer counts
                // 4. SQL Server gives 1 byte per character for varchar and 8 for bigint.
                if (a is string) return IsStoredDate((string)a) ? 8L : (object)(long)(((string)a).Length * 2);
                if (a is long) return 4L;
                if (a is byte[]) return (long)((byte[])a).Length;
                return 8L;
            }, true);
            c.CreateFunction("substring", (object a, long start, long length) =>
            {
                if (V(a) == null) return null;
                string s = Str(a);
                long from = start - 1, to = start - 1 + length;
                if (from < 0) from = 0;
                if (to > s.Length) to = s.Length;
                // A negative length gives an empty string here, whereas SQL Server raises "Invalid
                // length parameter". LEFT and RIGHT with a negative count likewise give an empty
                // string instead of an error.
                return to <= from ? "" : s.Substring((int)from, (int)(to - from));
            }, true);
            Func<object, object, long, object> charindex = (f, s, start) =>
            {
                if (V(f) == null || V(s) == null) return null;
                string hay = Str(s);
                int from = (int)Math.Max(0, start - 1);
                if (from > hay.Length) return 0L;
                // An empty search string returns the start position here, because IndexOf("")
                // matches at once, so CHARINDEX('', 'abc') gives 1. SQL Server returns 0.
                return (long)(hay.IndexOf(Str(f), from, StringComparison.OrdinalIgnoreCase) + 1);
            };
            c.CreateFunction("charindex", (object f, object s) => charindex(f, s, 1), true);
            c.CreateFunction("charindex", charindex, true);
            c.CreateFunction("tsql_left", (object a, long n) => V(a) == null ? null : Str(a).Substring(0, (int)Math.Min(Math.Max(n, 0), Str(a).Length)), true);
            c.CreateFunction("tsql_right", (object a, long n) => { if (V(a) == null) return null; string s = Str(a); int k = (int)Math.Min(Math.Max(n, 0), s.Length); return s.Substring(s.Length - k); }, true);
            c.CreateFunction("upper", (object a) => V(a) == null ? null : Str(a).ToUpperInvariant(), true);
            c.CreateFunction("lower", (object a) => V(a) == null ? null : Str(a).ToLowerInvariant(), true);
            c.CreateFunction("replace", (object a, object f, object r) =>
            {
                if (V(a) == null || V(f) == null || V(r) == null) return null;
                string s = Str(a), find = Str(f);
                if (find.Length == 0) return s;
                return Regex.Replace(s, Regex.Escape(find), Str(r).Replace("$", "$$"), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            }, true);
            c.CreateFunction("round", (object a, long n) =>
            {
                a = V(a);
                if (a == null) return null;
                object x = Num(a);
                if (x is long)
                {
                    if (n >= 0) return x;
                    double f = Math.Pow(10, -n);
                    return (long)(Math.Round((long)x / f, MidpointRounding.AwayFromZero) * f);
                }
                double d = (double)x;
                if (n >= 0) return Math.Round(d, (int)Math.Min(n, 15), MidpointRounding.AwayFromZero);
                double p = Math.Pow(10, -n);
                return Math.Round(d / p, MidpointRounding.AwayFromZero) * p;
            }, true);
            c.CreateFunction("round", (object a, long n, long trunc) =>
            {
                a = V(a);
                if (a == null) return null;
                double d = Convert.ToDouble(Num(a), CultureInfo.InvariantCulture), p = Math.Pow(10, n);
                double r = trunc != 0 ? Math.Truncate(d * p) / p : Math.Round(d * p, MidpointRounding.AwayFromZero) / p;
                return a is long ? (object)(long)r : r;
            }, true);
            c.CreateFunction("floor", (object a) => { a = V(a); if (a == null) return null; object x = Num(a); return x is long ? x : Math.Floor((double)x); }, true);
            c.CreateFunction("ceiling", (object a) => { a = V(a); if (a == null) return null; object x = Num(a); return x is long ? x : Math.Ceiling((double)x); }, true);
            c.CreateFunction("year", (object a) => V(a) == null ? null : (object)(long)ToDate(a).Year, true);
            c.CreateFunction("month", (object a) => V(a) == null ? null : (object)(long)ToDate(a).Month, true);
            c.CreateFunction("day", (object a) => V(a) == null ? null : (object)(long)ToDate(a).Day, true);
            c.CreateFunction("datepart", (string p, object a) => V(a) == null ? null : (object)DatePart(p, ToDate(a)), true);
            c.CreateFunction("datename", (string p, object a) =>
            {
                if (V(a) == null) return null;
                DateTime d = ToDate(a);
                string part = Part(p);
                if (part == "month") return EnglishMonths[d.Month - 1];
                if (part == "weekday") return d.DayOfWeek.ToString();
                return DatePart(p, d).ToString(CultureInfo.InvariantCulture);
            }, true);
            c.CreateFunction("dateadd", (string p, object n, object a) =>
                V(a) == null || V(n) == null ? null : FormatDate(DateAdd(p, Convert.ToInt64(Num(n), CultureInfo.InvariantCulture), ToDate(a))), true);
            c.CreateFunction("datediff", (string p, object a, object b) =>
                V(a) == null || V(b) == null ? null : (object)DateDiff(p, ToDate(a), ToDate(b)), true);
            c.CreateFunction("like", (string pat, string val) => pat == null || val == null ? null : (object)(Like(pat, val, null) ? 1L : 0L), true);
            c.CreateFunction("like", (string pat, string val, string esc) => pat == null || val == null ? null : (object)(Like(pat, val, esc) ? 1L : 0L), true);
            c.CreateFunction("space", (long n) => new string(' ', (int)Math.Max(0, n)), true);
            // Math.Round rounds halves to even, so STR(2.5) gives '2' where SQL Server gives '3'.
            // Results longer than 10 characters are returned whole instead of as asterisks, and
            // only the one-argument form is registered.
            c.CreateFunction("str", (object a) => V(a) == null ? null : Math.Round(Convert.ToDouble(Num(a), CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture).PadLeft(10), true);
        }
    }
}
