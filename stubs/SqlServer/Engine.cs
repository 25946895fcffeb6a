// Stand-in for Microsoft SQL Server for local runs and tests: runs T-SQL batches and stored procedures
// against a SQLite file, writing the TDS result tokens.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// Parses each batch into statements and runs control flow, variables, transactions and EXEC
    /// itself, passing each expression or query through SQLite and writing the TDS tokens a client
    /// reads. Errors travel as the SqlErr exception; RETURN, BREAK and CONTINUE unwind as ReturnSig
    /// and LoopSig, caught by the batch, procedure and WHILE code.
    /// </summary>
    class SqlErr : Exception
    {
        public int Number, Class = 16, State = 1;
        public SqlErr(int number, string msg, int cls = 16) : base(msg) { Number = number; Class = cls; }
    }
    class ReturnSig : Exception { public int Status; }
    class LoopSig : Exception { public bool Break; }

    class Var { public string Type; public object Val; }
    class Scope { public Dictionary<string, Var> V = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase); }
    class Arg { public string Name; public object Value; public bool Output, IsDefault; public string OutVar; public TdsType Type; }
    class ColMeta { public string Name; public TdsType T; public bool Ident; }
    class ProcParam { public string Name, Type; public List<Tok> Default; public bool Output; }
    class Proc { public string Name; public List<ProcParam> Params = new List<ProcParam>(); public List<Stmt> Body; }

    partial class Engine
    {
        public DbInfo Db; public SqliteConnection Conn;
        public TdsBuf W = new TdsBuf();
        public bool Rpc, NoCount, FmtOnly;
        public int Depth, TranCount, Spid;
        public long RowCount;
        public string LastError; public int LastErrorNum;
        public string BulkTable;
        public Dictionary<string, List<Col>> Temp = new Dictionary<string, List<Col>>(StringComparer.OrdinalIgnoreCase);
        static long tranIds;
        long tranId;

        public Engine(DbInfo db, int spid) { Spid = spid; if (db != null) Open(db); }

        void Open(DbInfo db)
        {
            Db = db;
            Conn = new SqliteConnection("Data Source=" + db.Path + ";Pooling=False;Default Timeout=30");
            Conn.Open();
            RegisterFunctions(Conn);
        }

        public void Close() { try { if (TranCount > 0) Sql("ROLLBACK"); } catch { } Conn.Dispose(); }

        public int Sql(string sql, Dictionary<string, object> ps = null)
        {
            using (var c = Cmd(sql, ps)) return c.ExecuteNonQuery();
        }

        SqliteCommand Cmd(string sql, Dictionary<string, object> ps)
        {
            var c = Conn.CreateCommand(); c.CommandText = sql;
            if (ps != null) foreach (var p in ps) c.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
            if (Program.Verbose) Console.Error.WriteLine("[sqlite] " + sql);
            return c;
        }

        // ---- tokens ----
        public void Done(int curCmd, long count, bool hasCount, int status = 1)
        {
            W.U8(Depth > 0 || Rpc ? 0xFF : 0xFD); W.U16(status | (hasCount ? 0x10 : 0)); W.U16(curCmd); W.U64(count);
        }

        public void SendResult(List<ColMeta> cols, List<object[]> rows)
        {
            W.U8(0x81); W.U16(cols.Count);
            // Flag 0x01 marks every column nullable whatever the table declares, where SQL Server
            // reports each column's own nullability.
            foreach (var c in cols) { W.U32(0); W.U16(0x09 | (c.Ident ? 0x10 : 0)); c.T.WriteInfo(W); W.BStr(c.Name); }
            foreach (var r in rows) { W.U8(0xD1); for (int i = 0; i < cols.Count; i++) cols[i].T.WriteValue(W, r[i]); }
            Done(0xC1, rows.Count, !NoCount);
        }

        public void EnvChange(int type, byte[] nv, byte[] ov)
        {
            var b = new TdsBuf(); b.U8(type); b.U8(nv.Length); b.Bytes(nv); b.U8(ov.Length); b.Bytes(ov); W.Token(0xE3, b);
        }

        public void EnvChange(int type, string nv, string ov) { var b = new TdsBuf(); b.U8(type); b.BStr(nv); b.BStr(ov); W.Token(0xE3, b); }

        public void Error(SqlErr e)
        {
            var b = new TdsBuf(); b.U32(e.Number); b.U8(e.State); b.U8(e.Class); b.UsStr(e.Message); b.BStr("localhost"); b.BStr(""); b.U32(1);
            W.Token(0xAA, b);
        }

        // ---- transactions ----
        public void BeginTran()
        {
            if (TranCount++ > 0) return;
            // BEGIN IMMEDIATE takes SQLite's write lock on the whole database file, so another
            // session's write waits up to the 30-second timeout while any transaction is open,
            // where SQL Server locks only what it touches.
            Sql("BEGIN IMMEDIATE");
            tranId = System.Threading.Interlocked.Increment(ref tranIds);
            EnvChange(8, BitConverter.GetBytes(tranId), new byte[0]);
        }

        public void Commit(bool all = false)
        {
            if (TranCount == 0) throw new SqlErr(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            TranCount = all ? 0 : TranCount - 1;
            if (TranCount > 0) return;
            Sql("COMMIT");
            EnvChange(9, new byte[0], BitConverter.GetBytes(tranId));
        }

        public void Rollback(bool lenient = false)
        {
            if (TranCount == 0 && !lenient) throw new SqlErr(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (TranCount > 0) Sql("ROLLBACK");
            TranCount = 0;
            EnvChange(10, new byte[0], BitConverter.GetBytes(tranId));
        }

        public void Use(string name)
        {
            var db = Program.GetDb(name);
            if (db == null) throw new SqlErr(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            if (TranCount > 0) throw new SqlErr(3906, "USE is not allowed inside a transaction in the stand-in.");
            string old = Db.Name; Conn.Dispose(); Open(db);
            EnvChange(1, db.Name, old);
        }

        // ---- batches and statements ----
        public void RunBatch(string sql, Scope sc)
        {
            var toks = TSql.Lex(sql);
            // A batch that starts with a bare procedure name runs it, as "EXEC name ..." would.
            if (toks.Count > 0 && toks[0].IsName && !TSql.IsStatementWord(toks[0].T)) toks.Insert(0, new Tok(K.Word, "EXEC"));
            var stmts = TSql.Parse(toks);
            string saved = BatchText; BatchText = sql;
            try { foreach (var s in stmts) Exec(s, sc); }
            catch (ReturnSig) { }
            finally { BatchText = saved; }
        }

        void Exec(Stmt s, Scope sc)
        {
            switch (s.Kind)
            {
                case "BLOCK": foreach (var x in s.Body) Exec(x, sc); break;
                case "IF": if (Truth(s.T, sc)) Exec(s.A, sc); else if (s.B != null) Exec(s.B, sc); break;
                case "WHILE":
                    for (int guard = 0; Truth(s.T, sc); guard++)
                    {
                        // SQL Server puts no cap on WHILE iterations; here a loop still true after
                        // about a million runs ends in error 50000.
                        if (guard > 1000000) throw new SqlErr(50000, "WHILE loop ran too long in the stand-in.");
                        try { Exec(s.A, sc); } catch (LoopSig l) { if (l.Break) break; }
                    }
                    break;
                case "TRY":
                    try { Exec(s.A, sc); }
                    catch (Exception e) when (e is SqlErr || e is SqliteException)
                    {
                        var se = Map(e); LastError = se.Message; LastErrorNum = se.Number; Exec(s.B, sc);
                    }
                    break;
                default:
                    try { Simple(s.T, sc); }
                    catch (SqliteException e) { throw Map(e); }
                    break;
            }
        }

        /// <summary>SQLite errors in SQL Server's words where a client may look at them.</summary>
        public static SqlErr Map(Exception e)
        {
            if (e is SqlErr se) return se;
            string m = e.Message;
            var q = Regex.Match(m, @"^SQLite Error \d+: '(.*)'\.?$", RegexOptions.Singleline);
            if (q.Success) m = q.Groups[1].Value;
            Match x;
            if ((x = Regex.Match(m, @"no such table: (?:\w+\.)?(.+)")).Success) return new SqlErr(208, "Invalid object name '" + x.Groups[1].Value + "'.");
            if ((x = Regex.Match(m, @"no such column: (.+)")).Success) return new SqlErr(207, "Invalid column name '" + x.Groups[1].Value + "'.");
            // Every SQLite unique failure becomes 2627 with a PRIMARY KEY wording, where SQL
            // Server gives a UNIQUE KEY wording for unique constraints, 2601 for unique indexes,
            // and names the constraint.
            if ((x = Regex.Match(m, @"UNIQUE constraint failed: (\w+)\.")).Success) return new SqlErr(2627, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key in object 'dbo." + x.Groups[1].Value + "'.", 14);
            if ((x = Regex.Match(m, @"NOT NULL constraint failed: (\w+)\.(\w+)")).Success) return new SqlErr(515, "Cannot insert the value NULL into column '" + x.Groups[2].Value + "', table '" + x.Groups[1].Value + "'; column does not allow nulls.");
            if ((x = Regex.Match(m, @"(?:table|view|index) (\S+) already exists")).Success) return new SqlErr(2714, "There is already an object named '" + x.Groups[1].Value.Trim('"') + "' in the database.");
            // SQL Server raises 102 at severity 15; this keeps the default 16.
            if (m.Contains("syntax error")) return new SqlErr(102, "Incorrect syntax: " + m);
            return new SqlErr(50000, m);
        }

        bool Truth(List<Tok> cond, Scope sc)
        {
            var e = new List<Tok> { new Tok(K.Word, "CASE"), new Tok(K.Word, "WHEN"), new Tok(K.Sym, "(") };
            e.AddRange(cond); e.AddRange(new[] { new Tok(K.Sym, ")"), new Tok(K.Word, "THEN"), new Tok(K.Num, "1"), new Tok(K.Word, "ELSE"), new Tok(K.Num, "0"), new Tok(K.Word, "END") });
            return Convert.ToInt64(Eval(e, sc)) == 1;
        }

        /// <summary>Evaluates an expression: literals and variables directly, anything else through SQLite.</summary>
        public object Eval(List<Tok> e, Scope sc)
        {
            if (e.Count == 1 && e[0].K == K.Str) return e[0].T;
            if (e.Count == 1 && e[0].K == K.Num) return Num(e[0].T);
            if (e.Count == 1 && e[0].Is("NULL")) return null;
            if (e.Count == 2 && e[0].IsSym("-") && e[1].K == K.Num) return Num("-" + e[1].T);
            if (e.Count == 1 && e[0].K == K.Var && !e[0].T.StartsWith("@@")) return Lookup(sc, e[0].T).Val;
            var vars = new List<string>();
            string sql = "SELECT " + Translate(e, sc, vars);
            using (var c = Cmd(sql, Bind(vars, sc)))
            {
                var v = c.ExecuteScalar();
                return v is DBNull ? null : v;
            }
        }

        static object Num(string s)
        {
            if (long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long l)) return l;
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        Var Lookup(Scope sc, string name)
        {
            if (sc.V.TryGetValue(name, out var v)) return v;
            throw new SqlErr(137, "Must declare the scalar variable \"" + name + "\".");
        }

        Dictionary<string, object> Bind(List<string> vars, Scope sc)
        {
            var d = new Dictionary<string, object>();
            foreach (var n in vars) d[n] = Lookup(sc, n).Val;
            return d;
        }

        /// <summary>A value in the form kept in variables and handed to SQLite: long, double, string, byte[] or null.</summary>
        public static object Norm(object v)
        {
            switch (v)
            {
                case null: case DBNull _: return null;
                case DateTime d: return Dates.Text(d);
                case bool b: return b ? 1L : 0L;
                // Decimals become double here, so money sums can pick up binary rounding that SQL
                // Server's decimal arithmetic avoids.
                case decimal m: return (double)m;
                case float f: return (double)f;
                case Guid g: return g.ToString().ToUpperInvariant();
                case byte[] _: case string _: case double _: case long _: return v;
                default: return Convert.ToInt64(v, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Converts a value to a declared T-SQL type, as assigning to a variable or parameter does.</summary>
        public static object Coerce(string type, object v)
        {
            v = Norm(v);
            if (v == null || string.IsNullOrEmpty(type) || type == "sql_variant") return v;
            // A string keeps its full length even for char(n) or varchar(n), where SQL Server
            // truncates it to n on assignment to a variable or parameter.
            if (IsCharType(type)) return v is string ? v : S(v);
            try { return ConvertTo(type, v, -1); }
            catch (FormatException e) { throw new SqlErr(245, e.Message); }
        }

        void Simple(List<Tok> t, Scope sc)
        {
            string k = t[0].K == K.Word ? t[0].U : "";
            switch (k)
            {
                case "SELECT": case "WITH": Select(t, sc); return;
                case "INSERT": case "UPDATE": case "DELETE": case "MERGE": Dml(t, sc); return;
                case "DECLARE": Declare(t, sc); return;
                case "SET": Set(t, sc); return;
                case "EXEC": case "EXECUTE": ExecStmt(t, sc); return;
                case "RETURN": throw new ReturnSig { Status = t.Count > 1 ? Convert.ToInt32(Eval(t.GetRange(1, t.Count - 1), sc)) : 0 };
                // PRINT sends no message, GOTO jumps nowhere and SAVE sets no savepoint here,
                // whereas SQL Server does each.
                case "PRINT": case "GOTO": case "SAVE": return;
                case "BREAK": case "CONTINUE": throw new LoopSig { Break = k == "BREAK" };
                case "BEGIN": BeginTran(); return;
                case "COMMIT": Commit(); return;
                case "ROLLBACK": Rollback(); return;
                case "RAISERROR": RaiseError(t, sc); return;
                case "THROW":
                    // In SQL Server a bare THROW is allowed only in a CATCH block and keeps the
                    // caught error's severity; here it runs anywhere, raising the last caught
                    // number and message at severity 16, or number 0 with an empty message if
                    // nothing was caught.
                    if (t.Count == 1) throw new SqlErr(LastErrorNum, LastError ?? "");
                    var a = TSql.SplitComma(t, 1, t.Count);
                    throw new SqlErr(Convert.ToInt32(Eval(a[0], sc)), Convert.ToString(Eval(a[1], sc)));
                case "CREATE": case "ALTER": case "DROP": case "TRUNCATE": Ddl(t, sc); return;
                case "USE": Use(t[1].T); return;
            }
            if (t.Count == 2 && t[1].IsSym(":")) return; // label
            throw new SqlErr(102, "Incorrect syntax near '" + t[0].T + "'.");
        }

        void RaiseError(List<Tok> t, Scope sc)
        {
            int e = t[1].IsSym("(") ? TSql.Match(t, 1) : t.Count;
            var a = TSql.SplitComma(t, t[1].IsSym("(") ? 2 : 1, e);
            string msg = Convert.ToString(Eval(a[0], sc), CultureInfo.InvariantCulture);
            int sev = a.Count > 1 ? Convert.ToInt32(Eval(a[1], sc)) : 16;
            // Substitution arguments start after message, severity and state; the state argument
            // is never used, so the error keeps state 1, and each specifier gets the argument's
            // plain text, ignoring the width and flags SQL Server applies.
            int n = 3;
            msg = Regex.Replace(msg, @"%[-+ 0#]*\d*[sdiuxX]", m => n < a.Count ? Convert.ToString(Eval(a[n++], sc), CultureInfo.InvariantCulture) : m.Value);
            // In SQL Server, RAISERROR with severity 11 to 18 outside TRY lets the batch go on and
            // severity 10 or lower sends an informational message; here the first aborts the batch
            // and the second sends nothing.
            if (sev > 10) throw new SqlErr(50000, msg, sev);
        }

        // ---- SELECT ----
        static readonly string[] ListEnd = { "FROM", "INTO", "WHERE", "GROUP", "HAVING", "ORDER", "UNION", "EXCEPT", "INTERSECT", "FOR", "OPTION" };

        void Select(List<Tok> t, Scope sc)
        {
            t = new List<Tok>(t);
            List<string> targets = null, hints = null;
            if (t[0].Is("SELECT"))
            {
                int i = 1;
                while (i < t.Count && (t[i].Is("DISTINCT") || t[i].Is("ALL"))) i++;
                if (i < t.Count && t[i].Is("TOP")) { i += t[i + 1].IsSym("(") ? TSql.Match(t, i + 1) - i + 1 : 2; if (i < t.Count && t[i].Is("PERCENT")) i++; }
                int end = i, d = 0;
                for (; end < t.Count; end++)
                {
                    if (t[end].IsSym("(")) d++; else if (t[end].IsSym(")")) d--;
                    else if (d == 0 && t[end].K == K.Word && ListEnd.Contains(t[end].U)) break;
                }
                var items = TSql.SplitComma(t, i, end);
                var list = new List<Tok>();
                foreach (var it in items)
                {
                    if (list.Count > 0) list.Add(new Tok(K.Sym, ",", false));
                    if (it.Count > 2 && it[1].IsSym("=") && (it[0].K == K.Var || it[0].IsName))
                    {
                        if (it[0].K == K.Var) { (targets = targets ?? new List<string>()).Add(it[0].T); list.AddRange(it.Skip(2)); }
                        else { list.AddRange(it.Skip(2)); list.Add(new Tok(K.Word, "AS")); list.Add(new Tok(K.QId, it[0].T)); }
                    }
                    else list.AddRange(it);
                }
                if (!items.Any(it => it.Count > 0 && it[it.Count - 1].IsSym("*"))) hints = items.Select(Hint).ToList();
                t.RemoveRange(i, end - i); t.InsertRange(i, list);
                end = i + list.Count;
                if (end < t.Count && t[end].Is("INTO"))
                {
                    int j = end + 1; string tbl = TSql.ReadName(t, ref j);
                    var sel = t.Take(end).Concat(t.Skip(j)).ToList();
                    var vs = new List<string>();
                    string q = "CREATE " + (tbl.StartsWith("#") ? "TEMP " : "") + "TABLE \"" + tbl + "\" AS " + Translate(sel, sc, vs);
                    // SQL Server ends SELECT INTO with a DONE token carrying the row count; here
                    // no token is written for it.
                    RowCount = Sql(q, Bind(vs, sc));
                    Db.Reload(Conn);
                    return;
                }
            }
            var vars = new List<string>();
            string sql = Translate(t, sc, vars);
            if (FmtOnly) sql = "SELECT * FROM (" + sql + ") LIMIT 0";
            List<ColMeta> cols; List<object[]> rows;
            Query(sql, Bind(vars, sc), out cols, out rows, hints);
            RowCount = rows.Count;
            if (targets != null)
            {
                if (rows.Count > 0) for (int i = 0; i < targets.Count; i++) { var v = Lookup(sc, targets[i]); v.Val = Coerce(v.Type, rows[rows.Count - 1][i]); }
                return;
            }
            SendResult(cols, rows);
        }

        /// <summary>A computed select item that uses decimal columns (and no float ones) is decimal, as in SQL Server.</summary>
        string Hint(List<Tok> item)
        {
            if (item.Count == 0 || item[0].Is("COUNT") || item[0].Is("COUNT_BIG")) return null;
            if (item[0].Is("SCOPE_IDENTITY") || item[0].Is("IDENT_CURRENT") || item[0].T.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)) return "decimal(38,0)";
            if ((item[0].Is("CAST") || item[0].Is("CONVERT")) && item.Count > 2 && item[1].IsSym("("))
            {
                int e = TSql.Match(item, 1), j = 2, rest = item.Count - 1 - e;
                if (item[0].Is("CAST")) for (int k = e - 1; k > 1; k--) if (item[k].Is("AS")) { j = k + 1; break; }
                // only when the CAST/CONVERT is the whole item (but for its alias)
                if (rest == 0 || (rest == 1 && item[e + 1].IsName) || (rest == 2 && item[e + 1].Is("AS"))) return TSql.ReadType(item, ref j);
            }
            int scale = -1;
            for (int j = 0; j < item.Count; j++)
            {
                if (!item[j].IsName || (j + 1 < item.Count && item[j + 1].IsSym("("))) continue;
                var tt = TdsType.FromSql(Db.TypeOfName(item[j].T));
                if (Db.TypeOfName(item[j].T) == null) continue;
                if (tt.Type == TdsType.FLTN) return null;
                if (tt.Type == TdsType.DECIMALN) scale = Math.Max(scale, tt.Scale);
            }
            return scale < 0 ? null : "decimal(38," + scale + ")";
        }

        public void Query(string sql, Dictionary<string, object> ps, out List<ColMeta> cols, out List<object[]> rows, List<string> hints = null)
        {
            cols = new List<ColMeta>(); rows = new List<object[]>();
            using (var c = Cmd(sql, ps))
            using (var r = c.ExecuteReader())
            {
                var schema = r.GetSchemaTable();
                while (r.Read())
                {
                    var row = new object[r.FieldCount];
                    for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                    rows.Add(row);
                }
                for (int i = 0; i < r.FieldCount; i++)
                {
                    string name = r.GetName(i);
                    var sr = schema.Rows[i];
                    string bt = sr["BaseTableName"] as string, bc = sr["BaseColumnName"] as string;
                    var col = bt != null && bc != null && Temp.TryGetValue(bt, out var tl) ? tl.FirstOrDefault(x => x.Name.Equals(bc, StringComparison.OrdinalIgnoreCase)) : Db.FindCol(bt, bc);
                    var m = new ColMeta { Name = name };
                    string decl = sr["DataTypeName"] as string ?? "";
                    if (col != null) { m.T = TdsType.FromSql(col.Type); m.Ident = col.Ident; }
                    else if (!string.IsNullOrEmpty(bt) && !new[] { "INT", "REAL", "NUM", "TEXT", "" }.Contains(decl)) m.T = TdsType.FromSql(decl);
                    else if (hints != null && hints.Count == r.FieldCount && hints[i] != null && (IsCharType(hints[i]) || rows.All(x => x[i] == null || x[i] is long || x[i] is double))) m.T = TdsType.FromSql(hints[i]);
                    else m.T = Infer(rows, i, name);
                    if (string.IsNullOrEmpty(bc) && !Regex.IsMatch(name, @"^[A-Za-z_#][\w#$]*$")) m.Name = "";
                    cols.Add(m);
                }
            }
        }

        /// <summary>The SQL Server type of a computed column, from a same-named column or from its values.</summary>
        TdsType Infer(List<object[]> rows, int i, string name)
        {
            // SQL Server types a computed column from its expression; here it comes from a
            // same-named column, or the one inside a call such as SUM(x), else from the values, so
            // with neither and no non-null values it is int.
            var fm = Regex.Match(name, @"^\w+\(\s*(?:DISTINCT\s+)?(?:""?\w+""?\.)?""?(\w+)""?\s*[,)]", RegexOptions.IgnoreCase);
            string named = Db.TypeOfName(name) ?? (fm.Success && !name.StartsWith("count", StringComparison.OrdinalIgnoreCase) ? Db.TypeOfName(fm.Groups[1].Value) : null);
            bool allLong = true, allNum = true, allDate = true, any = false, blob = false; int maxLen = 0;
            foreach (var row in rows)
            {
                var v = row[i]; if (v == null) continue;
                any = true;
                if (!(v is long)) allLong = false;
                if (!(v is long || v is double)) allNum = false;
                if (v is string s) { maxLen = Math.Max(maxLen, s.Length); if (!Regex.IsMatch(s, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d+)?$")) allDate = false; } else allDate = false;
                if (v is byte[]) blob = true;
            }
            if (named != null)
            {
                var nt = TdsType.FromSql(named);
                bool numType = nt.Type == TdsType.INTN || nt.Type == TdsType.DECIMALN || nt.Type == TdsType.FLTN || nt.Type == TdsType.BITN;
                if (!any || (numType && allNum && (allLong || nt.Type != TdsType.INTN)) || (nt.IsString && !allNum) || (nt.Type == TdsType.DATETIMN && allDate)) return nt;
            }
            if (!any) return TdsType.Of(TdsType.INTN, 4);
            if (allLong) return TdsType.Of(TdsType.INTN, rows.All(r => r[i] == null || ((long)r[i] >= int.MinValue && (long)r[i] <= int.MaxValue)) ? 4 : 8);
            if (allNum) return TdsType.Of(TdsType.FLTN, 8);
            if (allDate) return TdsType.Of(TdsType.DATETIMN, 8);
            if (blob) return TdsType.Of(TdsType.BIGVARBIN, 0xFFFF);
            return TdsType.Of(TdsType.NVARCHAR, maxLen > 4000 ? 0xFFFF : 8000);
        }

        // ---- INSERT / UPDATE / DELETE ----
        void Dml(List<Tok> t, Scope sc)
        {
            t = new List<Tok>(t);
            string k = t[0].U;
            if (k == "INSERT" && t.Count > 1 && t[1].Is("BULK")) { InsertBulk(t); return; }
            if (k == "INSERT" && !t[1].Is("INTO")) t.Insert(1, new Tok(K.Word, "INTO"));
            if (k == "DELETE" && !t[1].Is("FROM")) t.Insert(1, new Tok(K.Word, "FROM"));
            if (FmtOnly) return;
            var vars = new List<string>();
            string sql = Translate(t, sc, vars);
            int n = Sql(sql, Bind(vars, sc));
            RowCount = n;
            Done(k == "INSERT" ? 0xC3 : k == "DELETE" ? 0xC4 : 0xC5, n, !NoCount);
        }

        /// <summary>"insert bulk T ([a] Int, ...)" from SqlBulkCopy: remember the table; the rows follow in a BULK LOAD message.</summary>
        void InsertBulk(List<Tok> t)
        {
            int i = 2; BulkTable = TSql.ReadName(t, ref i);
            Done(0, 0, false);
        }

        public int BulkInsert(List<string> names, List<object[]> rows)
        {
            string sql = "INSERT INTO \"" + BulkTable + "\" (" + string.Join(",", names.Select(n => "\"" + n + "\"")) + ") VALUES (" + string.Join(",", names.Select((n, i) => "@p" + i)) + ")";
            bool own = TranCount == 0;
            if (own) Sql("BEGIN IMMEDIATE");
            try
            {
                using (var c = Cmd(sql, null))
                {
                    for (int i = 0; i < names.Count; i++) c.Parameters.Add(new SqliteParameter("@p" + i, DBNull.Value));
                    foreach (var r in rows) { for (int i = 0; i < names.Count; i++) c.Parameters[i].Value = Norm(r[i]) ?? DBNull.Value; c.ExecuteNonQuery(); }
                }
                if (own) Sql("COMMIT");
            }
            catch (Exception e) { if (own) Sql("ROLLBACK"); throw Map(e); }
            return rows.Count;
        }

        // ---- DECLARE / SET ----
        void Declare(List<Tok> t, Scope sc)
        {
            int i = 1;
            while (i < t.Count && t[i].K == K.Var)
            {
                string name = t[i++].T;
                if (i < t.Count && t[i].Is("AS")) i++;
                if (i < t.Count && (t[i].Is("TABLE") || t[i].Is("CURSOR"))) throw new SqlErr(50000, "DECLARE " + t[i].T + " is not supported by the stand-in.");
                string type = TSql.ReadType(t, ref i);
                object val = null;
                if (i < t.Count && t[i].IsSym("="))
                {
                    int j = ++i, d = 0;
                    for (; j < t.Count; j++) { if (t[j].IsSym("(")) d++; else if (t[j].IsSym(")")) d--; else if (d == 0 && t[j].IsSym(",")) break; }
                    val = Eval(t.GetRange(i, j - i), sc); i = j;
                }
                // Declaring the same variable twice in one batch replaces it here, where SQL
                // Server rejects the second DECLARE with error 134.
                sc.V[name] = new Var { Type = type, Val = Coerce(type, val) };
                if (i < t.Count && t[i].IsSym(",")) i++;
            }
        }

        void Set(List<Tok> t, Scope sc)
        {
            if (t.Count > 2 && t[1].K == K.Var)
            {
                var v = Lookup(sc, t[1].T);
                var e = t.GetRange(3, t.Count - 3);
                if (t[2].T != "=")
                {
                    var c = new List<Tok> { t[1], new Tok(K.Sym, t[2].T.Substring(0, 1)), new Tok(K.Sym, "(") };
                    c.AddRange(e); c.Add(new Tok(K.Sym, ")")); e = c;
                }
                v.Val = Coerce(v.Type, Eval(e, sc));
                return;
            }
            bool on = t.Count > 2 && t[2].Is("ON");
            if (t.Count > 1 && t[1].Is("NOCOUNT")) NoCount = on;
            else if (t.Count > 1 && t[1].Is("FMTONLY")) FmtOnly = on;
        }

        // ---- EXEC and procedures ----
        void ExecStmt(List<Tok> t, Scope sc)
        {
            int i = 1; string rcVar = null;
            if (t.Count > 2 && t[1].K == K.Var && t[2].IsSym("=")) { rcVar = t[1].T; i = 3; }
            if (t[i].IsSym("("))
            {
                string sql = Convert.ToString(Eval(t.GetRange(i + 1, TSql.Match(t, i) - i - 1), sc));
                RunBatch(sql, new Scope());
                return;
            }
            string name = TSql.ReadName(t, ref i);
            var args = new List<Arg>();
            if (i < t.Count)
                foreach (var a in TSql.SplitComma(t, i, t.Count))
                {
                    var arg = new Arg(); int s = 0, e = a.Count;
                    if (a.Count > 2 && a[0].K == K.Var && a[1].IsSym("=")) { arg.Name = a[0].T; s = 2; }
                    if (e > s + 1 && (a[e - 1].Is("OUTPUT") || a[e - 1].Is("OUT"))) { arg.Output = true; e--; }
                    var val = a.GetRange(s, e - s);
                    if (val.Count == 1 && val[0].Is("DEFAULT")) arg.IsDefault = true;
                    else { arg.Value = Eval(val, sc); if (arg.Output && val.Count == 1 && val[0].K == K.Var) arg.OutVar = val[0].T; }
                    args.Add(arg);
                }
            Depth++;
            int status;
            try { status = CallProc(name, args); } finally { Depth--; }
            foreach (var a in args) if (a.OutVar != null) { var v = Lookup(sc, a.OutVar); v.Val = Coerce(v.Type, a.Value); }
            if (rcVar != null) Lookup(sc, rcVar).Val = (long)status;
        }

        /// <summary>Runs a stored procedure (or a built-in one); output values are written back into args.</summary>
        public int CallProc(string name, List<Arg> args)
        {
            string ln = name.ToLowerInvariant();
            if (ln == "sp_executesql") return ExecuteSql(args);
            if (ln.StartsWith("sp_tablecollations")) { TableCollations(Convert.ToString(args[0].Value)); return 0; }
            var p = Db.GetProc(name, Conn);
            if (p == null) throw new SqlErr(2812, "Could not find stored procedure '" + name + "'.");
            var sc = new Scope();
            var positional = args.Where(a => a.Name == null).ToList();
            foreach (var a in args)
                if (a.Name != null && !p.Params.Any(x => x.Name.Equals(a.Name, StringComparison.OrdinalIgnoreCase)))
                    throw new SqlErr(8145, a.Name + " is not a parameter for procedure " + p.Name + ".");
            if (positional.Count > p.Params.Count) throw new SqlErr(8144, "Procedure or function " + p.Name + " has too many arguments specified.");
            var bound = new Arg[p.Params.Count];
            for (int k = 0; k < p.Params.Count; k++)
            {
                var pp = p.Params[k];
                var a = k < positional.Count ? positional[k] : args.FirstOrDefault(x => pp.Name.Equals(x.Name, StringComparison.OrdinalIgnoreCase));
                bound[k] = a;
                object v;
                if (a == null || a.IsDefault)
                {
                    if (pp.Default == null) throw new SqlErr(201, "Procedure or function '" + p.Name + "' expects parameter '" + pp.Name + "', which was not supplied.");
                    v = Eval(pp.Default, sc);
                }
                else v = a.Value;
                sc.V[pp.Name] = new Var { Type = pp.Type, Val = Coerce(pp.Type, v) };
            }
            bool noCount = NoCount; int status = 0;
            try { foreach (var s in p.Body) Exec(s, sc); }
            catch (ReturnSig r) { status = r.Status; }
            finally { NoCount = noCount; }
            for (int k = 0; k < p.Params.Count; k++)
                if (p.Params[k].Output && bound[k] != null && bound[k].Output) bound[k].Value = sc.V[p.Params[k].Name].Val;
            return status;
        }

        /// <summary>sp_executesql @stmt, @params, @p1 = v1, ...</summary>
        int ExecuteSql(List<Arg> args)
        {
            string stmt = Convert.ToString(args[0].Value);
            var sc = new Scope();
            var decl = args.Count > 1 ? TSql.Lex(Convert.ToString(args[1].Value) ?? "") : new List<Tok>();
            var outs = new List<(Arg, string)>();
            int pos = 2;
            foreach (var d in TSql.SplitComma(decl, 0, decl.Count))
            {
                if (d.Count == 0) continue;
                int j = 1; string type = TSql.ReadType(d, ref j);
                var a = args.Skip(2).FirstOrDefault(x => d[0].T.Equals(x.Name, StringComparison.OrdinalIgnoreCase)) ?? (pos < args.Count && args[pos].Name == null ? args[pos] : null);
                pos++;
                sc.V[d[0].T] = new Var { Type = type, Val = a == null ? null : Coerce(type, a.Value) };
                if (a != null && a.Output) outs.Add((a, d[0].T));
            }
            RunBatch(stmt, sc);
            foreach (var (a, n) in outs) a.Value = sc.V[n].Val;
            return 0;
        }

        /// <summary>What SqlBulkCopy asks for after "SET FMTONLY ON select * from T": one row per column, no collation names.</summary>
        void TableCollations(string table)
        {
            var tk = TSql.Lex(table); int i = 0; string name = TSql.ReadName(tk, ref i);
            var cols = new List<ColMeta> {
                new ColMeta { Name = "colid", T = TdsType.Of(TdsType.INTN, 4) }, new ColMeta { Name = "name", T = TdsType.Of(TdsType.NVARCHAR, 256) },
                new ColMeta { Name = "tds_collation_100", T = TdsType.Of(TdsType.BIGVARBIN, 5) }, new ColMeta { Name = "collation_100", T = TdsType.Of(TdsType.NVARCHAR, 256) } };
            var rows = new List<object[]>();
            if (Db.Tables.TryGetValue(name, out var tc)) for (int k = 0; k < tc.Count; k++) rows.Add(new object[] { (long)(k + 1), tc[k].Name, null, null });
            SendResult(cols, rows);
        }

        public string ObjectId(string name)
        {
            var tk = TSql.Lex(name ?? ""); int i = 0; string n = TSql.ReadName(tk, ref i);
            if (n == null) return null;
            if (Db.Tables.ContainsKey(n) || Db.GetProc(n, Conn) != null) return n;
            using (var c = Cmd("SELECT name FROM sqlite_master WHERE name = @n COLLATE NOCASE", new Dictionary<string, object> { { "@n", n } }))
                return c.ExecuteScalar() as string;
        }
    }
}
