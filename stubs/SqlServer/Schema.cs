// Stand-in for Microsoft SQL Server for local runs and tests: CREATE/ALTER/DROP of tables, procedures, views and
// indexes, and the per-database catalogue (declared column types, procedure texts) kept inside the SQLite file.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// Turns T-SQL CREATE, ALTER, DROP and TRUNCATE statements into SQLite statements. It keeps the
    /// declared column types and the procedure texts in two catalogue tables inside the same file,
    /// and DbInfo.Reload reads them back into memory after each change. Procedures are parsed from
    /// their stored text on first use and cached until they are dropped or replaced.
    /// </summary>
    class Col { public string Name, Type; public bool Ident; }

    class DbInfo
    {
        public string Name, Path;
        public Dictionary<string, List<Col>> Tables = new Dictionary<string, List<Col>>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, string> typeByName = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly ConcurrentDictionary<string, Proc> procs = new ConcurrentDictionary<string, Proc>(StringComparer.OrdinalIgnoreCase);

        public static void Init(SqliteConnection c)
        {
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "CREATE TABLE IF NOT EXISTS _tsql_columns (tbl TEXT COLLATE NOCASE, col TEXT, type TEXT, ident INTEGER, ord INTEGER);" +
                                  "CREATE TABLE IF NOT EXISTS _tsql_procs (name TEXT PRIMARY KEY COLLATE NOCASE, text TEXT);";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Reads the declared column types (SQLite keeps only part of them) into memory.</summary>
        public void Reload(SqliteConnection c)
        {
            var tables = new Dictionary<string, List<Col>>(StringComparer.OrdinalIgnoreCase);
            var byName = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "SELECT tbl, col, type, ident FROM _tsql_columns ORDER BY tbl, ord";
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        if (!tables.TryGetValue(r.GetString(0), out var l)) tables[r.GetString(0)] = l = new List<Col>();
                        l.Add(new Col { Name = r.GetString(1), Type = r.GetString(2), Ident = r.GetInt64(3) != 0 });
                    }
                cmd.CommandText = "SELECT m.name, p.name, p.type FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type IN ('table','view') AND m.name NOT LIKE '\\_tsql%' ESCAPE '\\' AND m.name NOT LIKE 'sqlite%'";
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        if (tables.TryGetValue(r.GetString(0), out var l) && l.Any(x => x.Name.Equals(r.GetString(1), StringComparison.OrdinalIgnoreCase) && x.Type != null)) continue;
                        if (!tables.ContainsKey(r.GetString(0))) tables[r.GetString(0)] = new List<Col>();
                        tables[r.GetString(0)].Add(new Col { Name = r.GetString(1), Type = r.GetString(2) });
                    }
            }
            foreach (var t in tables) foreach (var col in t.Value) if (!string.IsNullOrEmpty(col.Type) && !byName.ContainsKey(col.Name)) byName[col.Name] = col.Type;
            Tables = tables; typeByName = byName;
        }

        public Col FindCol(string table, string col)
        {
            if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(col) || !Tables.TryGetValue(table, out var l)) return null;
            return l.FirstOrDefault(x => x.Name.Equals(col, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(x.Type));
        }

        public string TypeOfName(string col) { return col != null && typeByName.TryGetValue(col, out var t) ? t : null; }

        public Proc GetProc(string name, SqliteConnection c)
        {
            if (procs.TryGetValue(name, out var p)) return p;
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "SELECT text FROM _tsql_procs WHERE name = @n"; cmd.Parameters.AddWithValue("@n", name);
                var text = cmd.ExecuteScalar() as string;
                if (text == null) return null;
                return procs[name] = Engine.ParseProc(text);
            }
        }

        public void ForgetProc(string name) { procs.TryRemove(name, out _); }
    }

    partial class Engine
    {
        public string BatchText = "";

        public static Proc ParseProc(string text)
        {
            var t = TSql.Lex(text); int i = 1;
            if (t[i].Is("OR")) i += 2;
            i++;
            var p = new Proc { Name = TSql.ReadName(t, ref i) };
            if (i < t.Count && t[i].IsSym(";")) i += 2;
            bool paren = i < t.Count && t[i].IsSym("(");
            if (paren) i++;
            while (i < t.Count && t[i].K == K.Var)
            {
                var pp = new ProcParam { Name = t[i++].T };
                if (t[i].Is("AS")) i++;
                pp.Type = TSql.ReadType(t, ref i);
                if (t[i].Is("VARYING")) i++;
                if (t[i].IsSym("=")) { i++; int s = i; if (t[i].IsSym("-")) i++; i++; if (t[i].IsSym("(")) i = TSql.Match(t, i) + 1; pp.Default = t.GetRange(s, i - s); }
                while (t[i].Is("OUTPUT") || t[i].Is("OUT") || t[i].Is("READONLY")) { if (!t[i].Is("READONLY")) pp.Output = true; i++; }
                p.Params.Add(pp);
                if (t[i].IsSym(",")) i++;
            }
            if (paren && t[i].IsSym(")")) i++;
            while (i < t.Count && !t[i].Is("AS")) i++;
            p.Body = TSql.Parse(t.GetRange(i + 1, t.Count - i - 1));
            return p;
        }

        void Ddl(List<Tok> t, Scope sc)
        {
            string k = t[0].U; int i = 1;
            if (k == "TRUNCATE")
            {
                i = 2; string tn = TSql.ReadName(t, ref i);
                Sql("DELETE FROM \"" + tn + "\"");
                try { Sql("DELETE FROM sqlite_sequence WHERE name = @n", new Dictionary<string, object> { { "@n", tn } }); } catch (SqliteException) { }
                return;
            }
            if (t[i].Is("OR")) i += 2;
            while (t[i].Is("UNIQUE") || t[i].Is("CLUSTERED") || t[i].Is("NONCLUSTERED")) i++;
            string what = t[i].U; i++;
            if (k == "DROP")
            {
                bool ifExists = t[i].Is("IF"); if (ifExists) i += 2;
                foreach (var part in TSql.SplitComma(t, i, t.Count))
                {
                    int j = 0; string n = TSql.ReadName(part, ref j);
                    if (what == "TABLE") { Temp.Remove(n); Sql("DROP TABLE " + (ifExists ? "IF EXISTS " : "") + "\"" + n + "\""); Sql("DELETE FROM _tsql_columns WHERE tbl = @n", new Dictionary<string, object> { { "@n", n } }); }
                    else if (what == "VIEW") Sql("DROP VIEW " + (ifExists ? "IF EXISTS " : "") + "\"" + n + "\"");
                    else if (what == "PROC" || what == "PROCEDURE")
                    {
                        if (Sql("DELETE FROM _tsql_procs WHERE name = @n", new Dictionary<string, object> { { "@n", n } }) == 0 && !ifExists)
                            throw new SqlErr(3701, "Cannot drop the procedure '" + n + "', because it does not exist or you do not have permission.");
                        Db.ForgetProc(n);
                    }
                    else if (what == "INDEX")
                    {
                        string tbl = j + 1 < part.Count && part[j].Is("ON") ? part[j + 1].T : part[0].T;
                        Sql("DROP INDEX IF EXISTS \"" + tbl + "_" + n + "\"");
                    }
                }
                Db.Reload(Conn);
                return;
            }
            if (what == "PROC" || what == "PROCEDURE") { CreateProc(t, k == "ALTER" || t[1].Is("OR")); return; }
            if (what == "TABLE" && k == "CREATE") { CreateTable(t, i, sc); return; }
            if (what == "TABLE") { AlterTable(t, i, sc); return; }
            if (what == "VIEW")
            {
                string n = TSql.ReadName(t, ref i);
                while (!t[i].Is("AS")) i++;
                var vs = new List<string>();
                if (k == "ALTER" || t[1].Is("OR")) Sql("DROP VIEW IF EXISTS \"" + n + "\"");
                Sql("CREATE VIEW \"" + n + "\" AS " + Translate(t.GetRange(i + 1, t.Count - i - 1), sc, vs));
                Db.Reload(Conn);
                return;
            }
            if (what == "INDEX")
            {
                string n = t[i].T; i += 2; string tbl = TSql.ReadName(t, ref i);
                int e = TSql.Match(t, i);
                var cols = string.Join(",", TSql.SplitComma(t, i + 1, e).Select(c => TSql.Emit(c)));
                Sql("CREATE " + (t.Take(i).Any(x => x.Is("UNIQUE")) ? "UNIQUE " : "") + "INDEX IF NOT EXISTS \"" + tbl + "_" + n + "\" ON \"" + tbl + "\" (" + cols + ")");
                return;
            }
            // Other object kinds, such as functions or types, are only logged and never created,
            // unlike SQL Server.
            Console.Error.WriteLine("stand-in: ignored " + k + " " + what);
        }

        void CreateProc(List<Tok> t, bool replace)
        {
            string text = BatchText.Substring(Math.Min(t[0].Pos, BatchText.Length));
            var p = ParseProc(text);
            if (!replace && Db.GetProc(p.Name, Conn) != null) throw new SqlErr(2714, "There is already an object named '" + p.Name + "' in the database.");
            Sql("INSERT OR REPLACE INTO _tsql_procs (name, text) VALUES (@n, @t)", new Dictionary<string, object> { { "@n", p.Name }, { "@t", text } });
            Db.ForgetProc(p.Name);
        }

        /// <summary>One column definition in SQLite terms; the declared type goes to the catalogue.</summary>
        string ColumnDef(List<Tok> it, Scope sc, out Col col, out bool pk)
        {
            int j = 0; string name = it[j++].T; string type = TSql.ReadType(it, ref j);
            col = new Col { Name = name, Type = type }; pk = false;
            var rest = new List<string>();
            while (j < it.Count)
            {
                var x = it[j];
                // The seed and increment in IDENTITY(...) are skipped, so the column takes
                // SQLite's autoincrement numbering, unlike SQL Server, which honours them.
                if (x.Is("IDENTITY")) { col.Ident = true; j++; if (j < it.Count && it[j].IsSym("(")) j = TSql.Match(it, j) + 1; continue; }
                if (x.Is("CLUSTERED") || x.Is("NONCLUSTERED") || x.Is("ROWGUIDCOL") || x.Is("SPARSE")) { j++; continue; }
                if (x.Is("NOT") && j + 1 < it.Count && it[j + 1].Is("FOR")) { j += 3; continue; }
                // A COLLATE clause is dropped, and every character column gets NOCASE, so
                // comparisons stay case-insensitive even where SQL Server would use a
                // case-sensitive collation.
                if (x.Is("COLLATE")) { j += 2; continue; }
                if (x.Is("PRIMARY")) { pk = true; j += 2; continue; }
                if (x.Is("DEFAULT"))
                {
                    int s = ++j;
                    if (it[j].IsSym("(")) j = TSql.Match(it, j) + 1;
                    else { if (it[j].IsSym("-") || it[j].IsSym("+")) j++; j++; if (j < it.Count && it[j].IsSym("(")) j = TSql.Match(it, j) + 1; }
                    rest.Add("DEFAULT (" + Translate(it.GetRange(s, j - s), sc, new List<string>()) + ")");
                    continue;
                }
                rest.Add(TSql.Emit(new[] { x })); j++;
            }
            string sqlType = col.Ident ? "INTEGER PRIMARY KEY AUTOINCREMENT" : type.Replace("(max)", "") + (IsCharType(type) ? " COLLATE NOCASE" : "");
            return "\"" + name + "\" " + sqlType + " " + string.Join(" ", rest);
        }

        void CreateTable(List<Tok> t, int i, Scope sc)
        {
            string name = TSql.ReadName(t, ref i);
            int e = TSql.Match(t, i);
            var items = TSql.SplitComma(t, i + 1, e);
            var cols = new List<Col>(); var defs = new List<string>(); var pks = new List<bool>(); var cons = new List<List<Tok>>();
            foreach (var it in items)
            {
                if (it.Count == 0) continue;
                if (it[0].Is("CONSTRAINT") || it[0].Is("PRIMARY") || it[0].Is("UNIQUE") || it[0].Is("FOREIGN") || it[0].Is("CHECK") || it[0].Is("INDEX")) { cons.Add(it); continue; }
                defs.Add(ColumnDef(it, sc, out var col, out var pk)); cols.Add(col); pks.Add(pk);
            }
            var ident = cols.FirstOrDefault(c => c.Ident);
            // When the table has an identity column, that column is the SQLite primary key, so any
            // other column declared PRIMARY KEY becomes only UNIQUE.
            for (int k = 0; k < cols.Count; k++) if (pks[k] && !cols[k].Ident) defs[k] += ident != null ? " UNIQUE" : " PRIMARY KEY";
            foreach (var c in cons)
            {
                // INDEX definitions inside CREATE TABLE are dropped here, where SQL Server would
                // create the index.
                if (c.Any(x => x.Is("INDEX"))) continue;
                var o = new List<Tok>();
                for (int j = 0; j < c.Count; j++)
                {
                    if (c[j].Is("CLUSTERED") || c[j].Is("NONCLUSTERED")) continue;
                    // WITH (...) options and ON filegroup clauses are removed from constraints,
                    // which SQL Server would apply.
                    if (c[j].Is("WITH") && j + 1 < c.Count && c[j + 1].IsSym("(")) { j = TSql.Match(c, j + 1); continue; }
                    if (c[j].Is("ON") && j + 1 < c.Count && !c[j + 1].Is("DELETE") && !c[j + 1].Is("UPDATE")) { j++; continue; }
                    o.Add(c[j]);
                }
                int p = o.FindIndex(x => x.Is("PRIMARY"));
                if (p >= 0 && ident != null)
                {
                    int ce = TSql.Match(o, p + 2);
                    var pkCols = TSql.SplitComma(o, p + 3, ce).Select(x => x[0].T).ToList();
                    if (pkCols.Count == 1 && pkCols[0].Equals(ident.Name, StringComparison.OrdinalIgnoreCase)) continue;
                    o[p] = new Tok(K.Word, "UNIQUE"); o.RemoveAt(p + 1);
                }
                defs.Add(Translate(o, sc, new List<string>()));
            }
            bool temp = name.StartsWith("#");
            Sql("CREATE " + (temp ? "TEMP " : "") + "TABLE \"" + name + "\" (" + string.Join(", ", defs) + ")");
            if (!temp) Sql("DELETE FROM _tsql_columns WHERE tbl = @n", new Dictionary<string, object> { { "@n", name } });
            for (int k = 0; k < cols.Count; k++) AddColumnMeta(name, cols[k], k, temp);
            Db.Reload(Conn);
        }

        void AddColumnMeta(string table, Col c, int ord, bool temp)
        {
            if (temp) { if (ord == 0) Temp[table] = new List<Col>(); Temp[table].Add(c); }
            else
                Sql("INSERT INTO _tsql_columns (tbl, col, type, ident, ord) VALUES (@t, @c, @y, @i, @o)",
                    new Dictionary<string, object> { { "@t", table }, { "@c", c.Name }, { "@y", c.Type }, { "@i", c.Ident ? 1 : 0 }, { "@o", ord } });
            if (!IsDateType(c.Type)) return;
            // datetimes written as text in any form ('01/15/2024') are stored as 'yyyy-MM-dd HH:mm:ss.fff'
            string q = "\"" + c.Name + "\"", tq = "\"" + table + "\"";
            foreach (var ev in new[] { "INSERT", "UPDATE OF " + q })
                Sql("CREATE " + (temp ? "TEMP " : "") + "TRIGGER IF NOT EXISTS \"" + table + "_" + c.Name + "_" + ev.Substring(0, 3) + "\" AFTER " + ev + " ON " + tq +
                    " FOR EACH ROW WHEN NEW." + q + " IS NOT NULL AND NEW." + q + " IS NOT tsql_dt(NEW." + q + ") BEGIN UPDATE " + tq +
                    " SET " + q + " = tsql_dt(NEW." + q + ") WHERE rowid = NEW.rowid; END");
        }

        void AlterTable(List<Tok> t, int i, Scope sc)
        {
            string name = TSql.ReadName(t, ref i);
            // Only adding columns and DROP COLUMN take effect. ALTER COLUMN, ADD CONSTRAINT and
            // any other form are only logged, whereas SQL Server carries them out.
            if (t[i].Is("ADD") && !(t[i + 1].Is("CONSTRAINT") || t[i + 1].Is("PRIMARY") || t[i + 1].Is("FOREIGN") || t[i + 1].Is("UNIQUE") || t[i + 1].Is("CHECK")))
            {
                int ord = (name.StartsWith("#") ? Temp : Db.Tables).TryGetValue(name, out var l) ? l.Count : 0;
                foreach (var it in TSql.SplitComma(t, i + 1, t.Count))
                {
                    var def = ColumnDef(it, sc, out var col, out _);
                    Sql("ALTER TABLE \"" + name + "\" ADD COLUMN " + def);
                    AddColumnMeta(name, col, ord++, name.StartsWith("#"));
                }
            }
            else if (t[i].Is("DROP") && t[i + 1].Is("COLUMN"))
            {
                string c = t[i + 2].T;
                Sql("ALTER TABLE \"" + name + "\" DROP COLUMN \"" + c + "\"");
                Sql("DELETE FROM _tsql_columns WHERE tbl = @t AND col = @c", new Dictionary<string, object> { { "@t", name }, { "@c", c } });
            }
            else Console.Error.WriteLine("stand-in: ignored ALTER TABLE " + name + " " + t[i].T);
            Db.Reload(Conn);
        }
    }
}
