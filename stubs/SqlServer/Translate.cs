// Stand-in for Microsoft SQL Server for local runs and tests: T-SQL expressions to SQLite, and the T-SQL
// builtins that SQLite lacks (registered as SQLite functions on every connection).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    partial class Engine
    {
        const string NowExpr = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
        static readonly HashSet<string> StrFuncs = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "LTRIM", "RTRIM", "TRIM", "UPPER", "LOWER", "SUBSTRING", "LEFT", "RIGHT", "REPLACE", "REPLICATE", "SPACE", "STR", "CHAR",
            "NCHAR", "STUFF", "CONCAT", "FORMAT", "DATENAME", "QUOTENAME", "NEWID" };
        /// <summary>
        /// DATALENGTH maps to SQLite length, which counts characters for text, whereas SQL Server
        /// counts bytes (two per nvarchar character); SCOPE_IDENTITY maps to last_insert_rowid,
        /// which spans the whole connection and gives 0 rather than NULL when nothing was inserted.
        /// </summary>
        static readonly Dictionary<string, string> Renames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
            { "ISNULL", "ifnull" }, { "LEN", "tsql_len" }, { "SUBSTRING", "substr" }, { "LEFT", "tsql_left" }, { "RIGHT", "tsql_right" },
            { "CHARINDEX", "tsql_charindex" }, { "DATALENGTH", "length" }, { "COUNT_BIG", "count" }, { "NEWID", "tsql_newid" },
            { "CEILING", "tsql_ceiling" }, { "FLOOR", "tsql_floor" }, { "POWER", "tsql_power" }, { "REPLICATE", "tsql_replicate" },
            { "SPACE", "tsql_space" }, { "ISNUMERIC", "tsql_isnumeric" }, { "SCOPE_IDENTITY", "last_insert_rowid" },
            { "OBJECT_ID", "tsql_object_id" }, { "STR", "tsql_str" } };

        static bool IsCharType(string type) { type = (type ?? "").ToLowerInvariant(); return type.Contains("char") || type.Contains("text") || type == "sysname" || type == "xml"; }
        static bool IsDateType(string type) { type = (type ?? "").ToLowerInvariant(); return type.StartsWith("date") || type == "smalldatetime"; }

        /// <summary>Translates T-SQL tokens of one statement or expression into SQLite text; vars gets the variables used.</summary>
        public string Translate(List<Tok> src, Scope sc, List<string> vars)
        {
            var t = new List<Tok>(src);
            // names: drop "db." / "dbo." qualifiers, table hints
            for (int i = 0; i < t.Count; i++)
            {
                if (i + 2 < t.Count && t[i].IsName && t[i + 1].IsSym(".") && (t[i + 2].IsSym(".") || (t[i].T.Equals("dbo", StringComparison.OrdinalIgnoreCase))))
                { t.RemoveRange(i, t[i + 2].IsSym(".") ? 3 : 2); i--; continue; }
                if (i + 2 < t.Count && t[i].IsName && t[i + 1].IsSym(".") && t[i + 2].Is("dbo")) { t.RemoveRange(i, 2); i--; continue; }
                if (i + 1 < t.Count && t[i].IsSym(".") && t[i + 1].IsSym(".") && (i == 0 || !t[i - 1].IsName)) { t.RemoveRange(i, 2); i--; continue; }
                if (t[i].IsSym("(") && i + 2 < t.Count && (t[i + 1].Is("NOLOCK") || t[i + 1].Is("ROWLOCK") || t[i + 1].Is("UPDLOCK") || t[i + 1].Is("READPAST") || t[i + 1].Is("HOLDLOCK") || t[i + 1].Is("READUNCOMMITTED") || t[i + 1].Is("TABLOCK")))
                {
                    int e = TSql.Match(t, i); bool with = i > 0 && t[i - 1].Is("WITH");
                    t.RemoveRange(with ? i - 1 : i, e - i + 1 + (with ? 1 : 0)); i--; continue;
                }
            }
            Concat(t, sc);
            Functions(t, sc);
            Top(t);
            DateLiterals(t, sc);
            foreach (var k in t) if (k.K == K.Var && !vars.Contains(k.T.ToLowerInvariant())) vars.Add(k.T.ToLowerInvariant());
            return TSql.Emit(t);
        }

        void Functions(List<Tok> t, Scope sc)
        {
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i];
                if (k.K == K.Var && k.T.StartsWith("@@")) { t[i] = Global(k.T); continue; }
                if (k.K != K.Word) continue;
                bool call = i + 1 < t.Count && t[i + 1].IsSym("(");
                string u = k.U;
                if (!call) { if (u == "CURRENT_TIMESTAMP") t[i] = new Tok(K.Raw, NowExpr); continue; }
                int e = TSql.Match(t, i + 1);
                if (u == "GETDATE" || u == "SYSDATETIME" || u == "GETUTCDATE" || u == "SYSUTCDATETIME")
                {
                    t.RemoveRange(i, e - i + 1);
                    t.Insert(i, new Tok(K.Raw, u.Contains("UTC") ? NowExpr.Replace(",'localtime'", "") : NowExpr));
                }
                else if (u == "ERROR_MESSAGE" || u == "ERROR_NUMBER" || u == "DB_NAME" || u == "SUSER_SNAME" || u == "USER_NAME")
                {
                    t.RemoveRange(i, e - i + 1);
                    // SUSER_SNAME and USER_NAME always give "sa" in this stub, whatever login the
                    // client used, and DB_NAME ignores any argument.
                    t.Insert(i, u == "ERROR_NUMBER" ? new Tok(K.Num, LastErrorNum.ToString()) : new Tok(K.Str, u == "ERROR_MESSAGE" ? LastError ?? "" : u == "DB_NAME" ? Db.Name : "sa"));
                }
                else if (Renames.TryGetValue(u, out var to)) t[i] = new Tok(K.Word, to, k.Sp);
                else if (u == "DATEADD" || u == "DATEDIFF" || u == "DATEPART" || u == "DATENAME")
                {
                    t[i] = new Tok(K.Word, "tsql_" + u.ToLowerInvariant(), k.Sp);
                    if (t[i + 2].IsName) t[i + 2] = new Tok(K.Str, t[i + 2].T.ToLowerInvariant());
                }
                else if (u == "YEAR" || u == "MONTH" || u == "DAY")
                {
                    t[i] = new Tok(K.Word, "tsql_datepart", k.Sp);
                    t.InsertRange(i + 2, new[] { new Tok(K.Str, u.ToLowerInvariant()), new Tok(K.Sym, ",") });
                }
                else if (u == "CONVERT" || u == "TRY_CONVERT")
                {
                    int c = i + 2; while (c < e && !t[c].IsSym(",")) { if (t[c].IsSym("(")) c = TSql.Match(t, c); c++; }
                    int j = i + 2; string type = TSql.ReadType(t, ref j);
                    t.RemoveRange(i + 2, c - (i + 2));
                    t.Insert(i + 2, new Tok(K.Str, type));
                    // TRY_CONVERT and TRY_CAST become the same tsql_convert as CONVERT and CAST,
                    // so a failed conversion throws here instead of giving NULL as it does in SQL
                    // Server.
                    t[i] = new Tok(K.Word, "tsql_convert", k.Sp);
                }
                else if (u == "CAST" || u == "TRY_CAST")
                {
                    int a = -1, d = 0;
                    for (int j = i + 1; j < e; j++) { if (t[j].IsSym("(")) d++; else if (t[j].IsSym(")")) d--; else if (d == 1 && t[j].Is("AS")) a = j; }
                    if (a < 0) continue;
                    int p = a + 1; string type = TSql.ReadType(t, ref p);
                    var expr = t.GetRange(i + 2, a - i - 2);
                    t.RemoveRange(i, e - i + 1);
                    var r = new List<Tok> { new Tok(K.Word, "tsql_convert", k.Sp), new Tok(K.Sym, "(", false), new Tok(K.Str, type), new Tok(K.Sym, ",", false) };
                    r.AddRange(expr); r.Add(new Tok(K.Sym, ")", false));
                    t.InsertRange(i, r);
                }
            }
        }

        Tok Global(string name)
        {
            switch (name.ToUpperInvariant())
            {
                case "@@ROWCOUNT": return new Tok(K.Num, RowCount.ToString());
                case "@@TRANCOUNT": return new Tok(K.Num, TranCount.ToString());
                case "@@IDENTITY": return new Tok(K.Raw, "last_insert_rowid()");
                // @@ERROR is always 0 and @@FETCH_STATUS always -1 in this stub, while SQL Server
                // reports the last statement's error number and the outcome of the last FETCH; an
                // unknown global becomes NULL here instead of an error.
                case "@@ERROR": return new Tok(K.Num, "0");
                case "@@SPID": return new Tok(K.Num, Spid.ToString());
                case "@@FETCH_STATUS": return new Tok(K.Num, "-1");
                case "@@SERVERNAME": return new Tok(K.Str, "localhost");
                case "@@VERSION": return new Tok(K.Str, "Microsoft SQL Server (SQLite stand-in)");
                default: return new Tok(K.Raw, "NULL");
            }
        }

        /// <summary>TOP n / TOP (n) becomes LIMIT n at the end of that SELECT.</summary>
        static void Top(List<Tok> t)
        {
            for (int i = 1; i < t.Count - 1; i++)
            {
                if (!t[i].Is("TOP") || !(t[i - 1].Is("SELECT") || t[i - 1].Is("DISTINCT") || t[i - 1].Is("ALL"))) continue;
                List<Tok> val; int j;
                if (t[i + 1].IsSym("(")) { int e = TSql.Match(t, i + 1); val = t.GetRange(i + 1, e - i); j = e + 1; }
                else { val = new List<Tok> { t[i + 1] }; j = i + 2; }
                // PERCENT and WITH TIES are dropped, so TOP 10 PERCENT returns 10 rows and tied
                // rows past the limit are cut, unlike SQL Server.
                if (j < t.Count && t[j].Is("PERCENT")) j++;
                if (j + 1 < t.Count && t[j].Is("WITH") && t[j + 1].Is("TIES")) j += 2;
                t.RemoveRange(i, j - i);
                int d = 0, k = i;
                for (; k < t.Count; k++)
                {
                    if (t[k].IsSym("(")) d++;
                    else if (t[k].IsSym(")")) { if (d == 0) break; d--; }
                    else if (d == 0 && (t[k].IsSym(";") || t[k].Is("UNION") || t[k].Is("EXCEPT") || t[k].Is("INTERSECT"))) break;
                }
                var lim = new List<Tok> { new Tok(K.Word, "LIMIT") }; lim.AddRange(val);
                t.InsertRange(k, lim);
            }
        }

        /// <summary>"+" between strings becomes "||": a chain a + b + c is text when any operand is known to be text.</summary>
        void Concat(List<Tok> t, Scope sc)
        {
            var chain = new List<int>(); bool str = false;
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].IsSym("+") || i == 0 || !(IsOperandEnd(t[i - 1]))) continue;
                if (chain.Count > 0 && OperandEnd(t, chain[chain.Count - 1] + 1) + 1 != i) { Flush(t, chain, str); str = false; }
                chain.Add(i);
                str |= OperandIsString(t, LeftStart(t, i - 1), sc) || OperandIsString(t, i + 1, sc);
            }
            Flush(t, chain, str);
        }

        static void Flush(List<Tok> t, List<int> chain, bool str)
        {
            if (str) foreach (int p in chain) t[p] = new Tok(K.Sym, "||", true);
            chain.Clear();
        }

        static bool IsOperandEnd(Tok k) { return k.K == K.Str || k.K == K.Num || k.K == K.Var || k.K == K.QId || k.IsSym(")") || (k.K == K.Word && !k.Is("SELECT") && !k.Is("WHERE") && !k.Is("AND") && !k.Is("OR") && !k.Is("THEN") && !k.Is("ELSE") && !k.Is("WHEN")); }

        static int OperandEnd(List<Tok> t, int j)
        {
            if (j >= t.Count) return j;
            if (t[j].IsSym("(")) return TSql.Match(t, j);
            if (t[j].K == K.Word && j + 1 < t.Count && t[j + 1].IsSym("(")) return TSql.Match(t, j + 1);
            while (j + 2 < t.Count && t[j].IsName && t[j + 1].IsSym(".")) j += 2;
            return j;
        }

        static int LeftStart(List<Tok> t, int j)
        {
            if (t[j].IsSym(")"))
            {
                int d = 0;
                for (int k = j; k >= 0; k--) { if (t[k].IsSym(")")) d++; else if (t[k].IsSym("(") && --d == 0) return k > 0 && t[k - 1].K == K.Word ? k - 1 : k; }
                return 0;
            }
            while (j >= 2 && t[j - 1].IsSym(".") && t[j - 2].IsName) j -= 2;
            return j;
        }

        bool OperandIsString(List<Tok> t, int j, Scope sc)
        {
            if (j >= t.Count) return false;
            var k = t[j];
            if (k.K == K.Str) return true;
            if (k.K == K.Var)
            {
                if (sc != null && sc.V.TryGetValue(k.T, out var v)) return v.Type != null && v.Type != "" ? IsCharType(v.Type) : v.Val is string;
                return false;
            }
            if (k.IsSym("(")) return OperandIsString(t, j + 1, sc);
            if (k.K == K.Word && j + 1 < t.Count && t[j + 1].IsSym("("))
            {
                string u = k.U;
                if (u == "CONVERT" || u == "TRY_CONVERT") return j + 2 < t.Count && IsCharType(t[j + 2].T);
                if (u == "CAST" || u == "TRY_CAST")
                {
                    int e = TSql.Match(t, j + 1);
                    for (int a = e - 1; a > j; a--) if (t[a].Is("AS")) return IsCharType(t[a + 1].T);
                    return false;
                }
                if (u == "ISNULL" || u == "COALESCE") return OperandIsString(t, j + 2, sc);
                return StrFuncs.Contains(u);
            }
            if (k.IsName)
            {
                int e = OperandEnd(t, j);
                return IsCharType(Db.TypeOfName(t[e].T));
            }
            return false;
        }

        /// <summary>Date literals compared with datetime columns (or with &lt; &gt; BETWEEN) are rewritten to the stored form.</summary>
        void DateLiterals(List<Tok> t, Scope sc)
        {
            for (int i = 2; i < t.Count; i++)
            {
                var k = t[i];
                if (k.K != K.Str && k.K != K.Var) continue;
                var p = t[i - 1]; string op = p.K == K.Sym ? p.T : p.K == K.Word ? p.U : "";
                Tok left = t[i - 2];
                if (op == "AND" && i >= 4 && t[i - 3].Is("BETWEEN")) { op = "BETWEEN"; left = t[i - 4]; }
                bool cmp = op == "<" || op == ">" || op == "<=" || op == ">=", eq = op == "=" || op == "<>" || op == "!=";
                if (!cmp && !eq && op != "BETWEEN") continue;
                bool dateCol = left.IsName && IsDateType(Db.TypeOfName(left.T));
                if (k.K == K.Var) { if (dateCol) { t.Insert(i, new Tok(K.Word, "tsql_dt", k.Sp)); t.Insert(i + 1, new Tok(K.Sym, "(")); t.Insert(i + 3, new Tok(K.Sym, ")")); i += 3; } continue; }
                if (!dateCol && (eq || double.TryParse(k.T, NumberStyles.Float, CultureInfo.InvariantCulture, out _))) continue;
                var d = Dates.Parse(k.T, -1);
                if (d != null && (dateCol || k.T.Length >= 8)) t[i] = new Tok(K.Str, Dates.Text(d.Value), k.Sp);
            }
        }

        // ---- functions registered on every SQLite connection ----
        static string S(object o) { return o == null || o is DBNull ? null : o is double d ? d.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(o, CultureInfo.InvariantCulture); }
        static double D(object o) { return o is string s ? double.Parse(s.Trim(), CultureInfo.InvariantCulture) : Convert.ToDouble(o, CultureInfo.InvariantCulture); }
        static bool Nul(object o) { return o == null || o is DBNull; }

        void RegisterFunctions(SqliteConnection c)
        {
            c.CreateFunction("tsql_dt", (object v) => Nul(v) ? null : DtText(v, -1));
            c.CreateFunction("tsql_convert", (string type, object v) => ConvertTo(type, v, -1));
            c.CreateFunction("tsql_convert", (string type, object v, object style) => ConvertTo(type, v, Nul(style) ? -1 : (int)D(style)));
            c.CreateFunction("tsql_len", (object v) => Nul(v) ? null : (object)(long)S(v).TrimEnd(' ').Length);
            c.CreateFunction("tsql_left", (object v, object n) => Nul(v) || Nul(n) ? null : Sub(S(v), 0, (int)D(n)));
            c.CreateFunction("tsql_right", (object v, object n) => { if (Nul(v) || Nul(n)) return null; var s = S(v); int m = Math.Min(s.Length, Math.Max(0, (int)D(n))); return s.Substring(s.Length - m); });
            // The search is always case-insensitive here, whereas in SQL Server case sensitivity
            // follows the collation of the operands.
            c.CreateFunction("tsql_charindex", (object f, object v) => Nul(f) || Nul(v) ? null : (object)(long)(S(v).IndexOf(S(f), StringComparison.OrdinalIgnoreCase) + 1));
            c.CreateFunction("tsql_charindex", (object f, object v, object st) => { if (Nul(f) || Nul(v)) return null; int s0 = Math.Max(1, (int)D(st)) - 1; var s = S(v); return s0 >= s.Length ? 0L : (object)(long)(s.IndexOf(S(f), s0, StringComparison.OrdinalIgnoreCase) + 1); });
            c.CreateFunction("tsql_replicate", (object v, object n) => Nul(v) || Nul(n) ? null : string.Concat(Enumerable.Repeat(S(v), Math.Max(0, (int)D(n)))));
            c.CreateFunction("tsql_space", (object n) => Nul(n) ? null : new string(' ', Math.Max(0, (int)D(n))));
            c.CreateFunction("tsql_ceiling", (object v) => Nul(v) ? null : (object)Math.Ceiling(D(v)));
            c.CreateFunction("tsql_floor", (object v) => Nul(v) ? null : (object)Math.Floor(D(v)));
            c.CreateFunction("tsql_power", (object v, object p) => Nul(v) || Nul(p) ? null : (object)Math.Pow(D(v), D(p)));
            // Only a one-argument form is registered, so STR(x, length, decimals) finds no
            // function here; SQL Server also takes a length and a decimal count and fills the
            // result with asterisks when the number does not fit.
            c.CreateFunction("tsql_str", (object v) => Nul(v) ? null : Math.Round(D(v)).ToString(CultureInfo.InvariantCulture).PadLeft(10));
            c.CreateFunction("tsql_newid", () => Guid.NewGuid().ToString().ToUpperInvariant(), false);
            c.CreateFunction("tsql_isnumeric", (object v) => !Nul(v) && (v is long || v is double || double.TryParse(S(v), NumberStyles.Float, CultureInfo.InvariantCulture, out _)) ? 1L : 0L);
            c.CreateFunction("tsql_object_id", (string name) => ObjectId(name));
            c.CreateFunction("tsql_datepart", (string part, object d) => Nul(d) ? null : (object)(long)DatePart(part, Dates.Parse(d, -1).Value));
            c.CreateFunction("tsql_datename", (string part, object d) => { if (Nul(d)) return null; var x = Dates.Parse(d, -1).Value; var p = Part(part); return p == "month" ? x.ToString("MMMM", CultureInfo.InvariantCulture) : p == "weekday" ? x.DayOfWeek.ToString() : DatePart(part, x).ToString(); });
            c.CreateFunction("tsql_dateadd", (string part, object n, object d) => Nul(d) || Nul(n) ? null : Dates.Text(DateAdd(part, D(n), Dates.Parse(d, -1).Value)));
            c.CreateFunction("tsql_datediff", (string part, object a, object b) => Nul(a) || Nul(b) ? null : (object)DateDiff(part, Dates.Parse(a, -1).Value, Dates.Parse(b, -1).Value));
        }

        static string Sub(string s, int from, int n) { n = Math.Max(0, Math.Min(n, s.Length - from)); return s.Substring(from, n); }

        static string DtText(object v, int style)
        {
            var d = Dates.Parse(v, style);
            if (d == null) throw new FormatException("Conversion failed when converting date and/or time from character string.");
            return Dates.Text(d.Value);
        }

        /// <summary>CONVERT / CAST to a T-SQL type; returns a SQLite-friendly value.</summary>
        static object ConvertTo(string type, object v, int style)
        {
            if (Nul(v)) return null;
            var tt = TdsType.FromSql(type); var inv = CultureInfo.InvariantCulture;
            if (IsDateType(type)) { var s = DtText(v, style); return type.Trim().ToLowerInvariant() == "date" ? s.Substring(0, 10) + " 00:00:00.000" : s; }
            switch (tt.Type)
            {
                case TdsType.INTN:
                    // A numeric string with a fraction such as '1.5' is accepted and truncated to
                    // 1 here, whereas SQL Server fails when converting such a varchar to int.
                    if (v is string s1 && !double.TryParse(s1.Trim(), NumberStyles.Float, inv, out _))
                        throw new FormatException("Conversion failed when converting the varchar value '" + s1 + "' to data type " + type + ".");
                    return (long)Math.Truncate(D(v));
                case TdsType.BITN: return D(v) != 0 ? 1L : 0L;
                case TdsType.FLTN: return D(v);
                // Nothing checks the value against the declared precision, so
                // CONVERT(decimal(5,2), 12345) gives 12345 here while SQL Server raises an
                // arithmetic overflow error.
                case TdsType.DECIMALN: return Math.Round(D(v), tt.Scale, MidpointRounding.AwayFromZero);
                case TdsType.BIGVARBIN: return v is byte[] ? v : System.Text.Encoding.UTF8.GetBytes(S(v));
                case TdsType.GUID: return S(v);
            }
            string r;
            if (v is string sv && (style >= 0 || System.Text.RegularExpressions.Regex.IsMatch(sv, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$")) && Dates.Parse(sv, -1) is DateTime dt)
                r = Dates.Format2(dt, style);
            else if (v is double dd) r = dd.ToString("0.############", inv);
            else r = S(v);
            int p = type.IndexOf('('); int n = 30;
            if (p > 0) { var a = type.Substring(p + 1).TrimEnd(')'); n = a == "max" ? int.MaxValue : int.Parse(a, inv); }
            return r.Length > n ? r.Substring(0, n) : r;
        }

        static string Part(string p)
        {
            switch ((p ?? "").ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "dy": case "y": case "dayofyear": return "dayofyear";
                case "dd": case "d": case "day": return "day";
                case "wk": case "ww": case "week": return "week";
                case "dw": case "w": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                case "ms": case "millisecond": return "millisecond";
                default: throw new FormatException("'" + p + "' is not a recognized datepart option.");
            }
        }

        static int DatePart(string part, DateTime d)
        {
            switch (Part(part))
            {
                case "year": return d.Year; case "quarter": return (d.Month + 2) / 3; case "month": return d.Month;
                case "dayofyear": return d.DayOfYear; case "day": return d.Day; case "weekday": return (int)d.DayOfWeek + 1;
                case "week": return (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1;
                case "hour": return d.Hour; case "minute": return d.Minute; case "second": return d.Second; default: return d.Millisecond;
            }
        }

        static DateTime DateAdd(string part, double n, DateTime d)
        {
            int i = (int)Math.Truncate(n);
            switch (Part(part))
            {
                case "year": return d.AddYears(i); case "quarter": return d.AddMonths(3 * i); case "month": return d.AddMonths(i);
                case "week": return d.AddDays(7 * i); case "hour": return d.AddHours(i); case "minute": return d.AddMinutes(i);
                case "second": return d.AddSeconds(i); case "millisecond": return d.AddMilliseconds(i); default: return d.AddDays(i);
            }
        }

        static long DateDiff(string part, DateTime a, DateTime b)
        {
            switch (Part(part))
            {
                case "year": return b.Year - a.Year;
                case "quarter": return (b.Year - a.Year) * 4 + (b.Month + 2) / 3 - (a.Month + 2) / 3;
                case "month": return (b.Year - a.Year) * 12 + b.Month - a.Month;
                case "week": return ((b.Date - a.Date).Days + (int)a.DayOfWeek - (int)b.DayOfWeek) / 7;
                case "hour": return (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)).TotalHours;
                case "minute": return (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)).TotalMinutes;
                case "second": return (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)).TotalSeconds;
                case "millisecond": return (long)(b - a).TotalMilliseconds;
                default: return (b.Date - a.Date).Days;
            }
        }

        static DateTime Trunc(DateTime d, long unit) { return new DateTime(d.Ticks - d.Ticks % unit); }
    }
}
