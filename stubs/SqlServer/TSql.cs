// Stand-in for Microsoft SQL Server for local runs and tests: T-SQL tokenizer and statement parser.
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServerStandIn
{
    enum K { Word, QId, Str, Num, Var, Sym, Raw }

    /// <summary>A T-SQL token. Str holds the unescaped text, QId the bare name; Sp is "whitespace before".</summary>
    class Tok
    {
        public K K; public string T; public bool Sp = true; public int Pos;
        public Tok(K k, string t, bool sp = true) { K = k; T = t; Sp = sp; }
        public bool Is(string w) { return K == K.Word && string.Equals(T, w, StringComparison.OrdinalIgnoreCase); }
        public bool IsSym(string s) { return K == K.Sym && T == s; }
        public bool IsName { get { return K == K.Word || K == K.QId; } }
        public string U { get { return T.ToUpperInvariant(); } }
        public override string ToString() { return TSql.Emit(new List<Tok> { this }); }
    }

    class Stmt
    {
        public string Kind;          // BLOCK, IF, WHILE, TRY, SIMPLE
        public List<Tok> T;          // SIMPLE: the statement; IF/WHILE: the condition
        public List<Stmt> Body;      // BLOCK
        public Stmt A, B;            // IF then/else, WHILE body, TRY try/catch
    }

    static class TSql
    {
        public static bool IsStatementWord(string word) { return StmtWords.Contains(word); }

        static readonly HashSet<string> StmtWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "SET", "IF", "ELSE", "BEGIN", "END", "RETURN", "EXEC", "EXECUTE",
            "CREATE", "DROP", "ALTER", "WHILE", "PRINT", "TRUNCATE", "RAISERROR", "THROW", "COMMIT", "ROLLBACK", "WITH", "USE",
            "BREAK", "CONTINUE", "GOTO", "SAVE", "MERGE" };

        public static List<Tok> Lex(string s)
        {
            var r = new List<Tok>();
            int i = 0, n = s.Length; bool sp = false;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { sp = true; i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; sp = true; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int depth = 0;
                    do
                    {
                        if (s[i] == '/' && i + 1 < n && s[i + 1] == '*') { depth++; i += 2; }
                        else if (s[i] == '*' && i + 1 < n && s[i + 1] == '/') { depth--; i += 2; }
                        else i++;
                    } while (i < n && depth > 0);
                    sp = true; continue;
                }
                int st = i;
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    var sb = new StringBuilder(); i++;
                    // A string literal with no closing quote ends at the end of the input without
                    // complaint, where SQL Server stops with an unclosed quotation mark error.
                    while (i < n) { if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; } sb.Append(s[i++]); }
                    r.Add(new Tok(K.Str, sb.ToString(), sp));
                }
                else if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"'; var sb = new StringBuilder(); i++;
                    while (i < n) { if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; } sb.Append(s[i++]); }
                    r.Add(new Tok(K.QId, sb.ToString(), sp));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                    {
                        i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
                        // A hexadecimal constant such as 0x1F becomes the text X'1F', which is not
                        // T-SQL syntax; in SQL Server, 0x1F itself is the binary constant.
                        r.Add(new Tok(K.Raw, "X'" + s.Substring(st + 2, i - st - 2) + "'", sp));
                    }
                    else
                    {
                        while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                        if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+')) { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                        r.Add(new Tok(K.Num, s.Substring(st, i - st), sp));
                    }
                }
                else if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    i++;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                    r.Add(new Tok(c == '@' ? K.Var : K.Word, s.Substring(st, i - st), sp));
                }
                else
                {
                    string two = i + 1 < n ? s.Substring(i, 2) : "";
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>" || two == "||" || two == "+=" || two == "-=" || two == "*=" || two == "/=")
                    { r.Add(new Tok(K.Sym, two, sp)); i += 2; }
                    else { r.Add(new Tok(K.Sym, c.ToString(), sp)); i++; }
                }
                r[r.Count - 1].Pos = st;
                sp = false;
            }
            return r;
        }

        public static string Emit(IEnumerable<Tok> toks)
        {
            var sb = new StringBuilder(); Tok prev = null;
            foreach (var t in toks)
            {
                if (prev != null && (t.Sp || (prev.K != K.Sym && t.K != K.Sym))) sb.Append(' ');
                switch (t.K)
                {
                    case K.Word: sb.Append(t.T.StartsWith("#") ? "\"" + t.T + "\"" : t.T); break;
                    case K.QId: sb.Append('"').Append(t.T.Replace("\"", "\"\"")).Append('"'); break;
                    case K.Str: sb.Append('\'').Append(t.T.Replace("'", "''")).Append('\''); break;
                    case K.Var: sb.Append(t.T.ToLowerInvariant()); break;
                    default: sb.Append(t.T); break;
                }
                prev = t;
            }
            return sb.ToString();
        }

        /// <summary>Index of the ")" that closes the "(" at open.</summary>
        public static int Match(List<Tok> t, int open)
        {
            int d = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].IsSym("(")) d++;
                else if (t[i].IsSym(")") && --d == 0) return i;
            }
            // An unbalanced parenthesis gives the last token's index instead of the syntax error
            // SQL Server would raise.
            return t.Count - 1;
        }

        /// <summary>Splits t[from..to) at commas outside parentheses.</summary>
        public static List<List<Tok>> SplitComma(List<Tok> t, int from, int to)
        {
            var r = new List<List<Tok>>(); var cur = new List<Tok>(); int d = 0;
            for (int i = from; i < to; i++)
            {
                if (t[i].IsSym("(")) d++; else if (t[i].IsSym(")")) d--;
                if (d == 0 && t[i].IsSym(",")) { r.Add(cur); cur = new List<Tok>(); } else cur.Add(t[i]);
            }
            if (cur.Count > 0 || r.Count > 0) r.Add(cur);
            return r;
        }

        /// <summary>Reads a type name ("varchar(50)", "decimal(18, 2)") at t[i]; returns it lower-case, advances i.</summary>
        public static string ReadType(List<Tok> t, ref int i)
        {
            if (i >= t.Count) return "";
            string name = t[i].T.ToLowerInvariant(); i++;
            if (i < t.Count && t[i].IsSym("("))
            {
                int e = Match(t, i); var sb = new StringBuilder("(");
                for (int j = i + 1; j < e; j++) sb.Append(t[j].T.ToLowerInvariant());
                name += sb.Append(')').ToString(); i = e + 1;
            }
            return name;
        }

        /// <summary>Last part of a multi-part name starting at t[i] ("db.dbo.name", "..name", "[dbo].[name]"); advances i.</summary>
        public static string ReadName(List<Tok> t, ref int i)
        {
            string last = null;
            while (i < t.Count)
            {
                if (t[i].IsName) { last = t[i].T; i++; if (i < t.Count && t[i].IsSym(".")) { i++; continue; } break; }
                if (t[i].IsSym(".")) { i++; continue; }
                break;
            }
            return last;
        }

        public static List<string> SplitGo(string script)
        {
            var r = new List<string>(); var sb = new StringBuilder();
            foreach (var line in script.Replace("\r\n", "\n").Split('\n'))
            {
                // A line is a separator only when it holds nothing but GO. The sqlcmd tool also
                // accepts GO followed by a repeat count, but such a line stays inside the batch
                // text here.
                if (line.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase)) { r.Add(sb.ToString()); sb.Clear(); }
                else sb.Append(line).Append('\n');
            }
            r.Add(sb.ToString());
            return r;
        }

        // ---- statement parser ----
        public static List<Stmt> Parse(List<Tok> t)
        {
            int i = 0; var r = new List<Stmt>();
            while (true) { var s = Statement(t, ref i); if (s == null) break; r.Add(s); }
            return r;
        }

        static Stmt Statement(List<Tok> t, ref int i)
        {
            while (i < t.Count && t[i].IsSym(";")) i++;
            if (i >= t.Count) return null;
            var w = t[i];
            Tok nx = i + 1 < t.Count ? t[i + 1] : null;
            if (w.Is("BEGIN") && nx != null && nx.Is("TRY"))
            {
                i += 2; var a = BlockUntil(t, ref i, "TRY");
                if (i + 1 < t.Count && t[i].Is("BEGIN") && t[i + 1].Is("CATCH")) { i += 2; return new Stmt { Kind = "TRY", A = a, B = BlockUntil(t, ref i, "CATCH") }; }
                // BEGIN TRY with no BEGIN CATCH after it gets an empty catch block, whereas SQL
                // Server requires the CATCH block and reports a syntax error without it.
                return new Stmt { Kind = "TRY", A = a, B = new Stmt { Kind = "BLOCK", Body = new List<Stmt>() } };
            }
            if (w.Is("BEGIN") && !(nx != null && (nx.Is("TRAN") || nx.Is("TRANSACTION") || nx.Is("DISTRIBUTED"))))
            {
                i++; return BlockUntil(t, ref i, null);
            }
            if (w.Is("IF") || w.Is("WHILE"))
            {
                i++; var cond = Cond(t, ref i);
                var s = new Stmt { Kind = w.U, T = cond, A = Statement(t, ref i) };
                while (i < t.Count && t[i].IsSym(";")) i++;
                if (w.Is("IF") && i < t.Count && t[i].Is("ELSE")) { i++; s.B = Statement(t, ref i); }
                return s;
            }
            return new Stmt { Kind = "SIMPLE", T = Simple(t, ref i) };
        }

        static Stmt BlockUntil(List<Tok> t, ref int i, string endWord)
        {
            var body = new List<Stmt>();
            while (i < t.Count && !t[i].Is("END")) { var s = Statement(t, ref i); if (s == null) break; body.Add(s); while (i < t.Count && t[i].IsSym(";")) i++; }
            i++; // END
            if (endWord != null && i < t.Count && t[i].Is(endWord)) i++;
            return new Stmt { Kind = "BLOCK", Body = body };
        }

        static List<Tok> Cond(List<Tok> t, ref int i)
        {
            var r = new List<Tok>(); int d = 0, cd = 0;
            for (; i < t.Count; i++)
            {
                var k = t[i];
                if (k.IsSym("(")) d++; else if (k.IsSym(")")) d--;
                else if (d == 0 && k.Is("CASE")) cd++;
                else if (d == 0 && cd > 0 && k.Is("END")) cd--;
                else if (d == 0 && cd == 0 && k.K == K.Word && StmtWords.Contains(k.T)) break;
                r.Add(k);
            }
            return r;
        }

        static List<Tok> Simple(List<Tok> t, ref int i)
        {
            int start = i; string k = t[i].K == K.Word ? t[i].U : "";
            i++;
            if ((k == "CREATE" || k == "ALTER") && i < t.Count)
            {
                int j = i; if (t[j].Is("OR") && j + 1 < t.Count) j += 2;
                string what = t[j].U;
                if (what == "PROC" || what == "PROCEDURE" || what == "FUNCTION" || what == "TRIGGER" || what == "VIEW") { i = t.Count; return t.GetRange(start, i - start); }
            }
            if (k == "BEGIN") { i++; if (i < t.Count && (t[i].K == K.Var || (t[i].IsName && !StmtWords.Contains(t[i].T)))) i++; return t.GetRange(start, i - start); }
            int d = 0, cd = 0; bool sawSet = false, sawValues = false, sawSelect = k == "SELECT";
            for (; i < t.Count; i++)
            {
                var x = t[i];
                if (x.IsSym("(")) d++;
                else if (x.IsSym(")")) d--;
                else if (d == 0 && x.IsSym(";")) break;
                else if (d == 0 && x.K == K.Word)
                {
                    string u = x.U; string prev = t[i - 1].K == K.Word ? t[i - 1].U : "";
                    if (u == "CASE") { cd++; continue; }
                    if (u == "END" && cd > 0) { cd--; continue; }
                    if (u == "VALUES") sawValues = true;
                    if (cd > 0 || !StmtWords.Contains(u)) continue;
                    bool cont = false;
                    if (u == "SELECT") cont = (k == "INSERT" && !sawValues && !sawSelect) || prev == "UNION" || prev == "ALL" || prev == "EXCEPT" || prev == "INTERSECT" || (k == "WITH" && !sawSelect);
                    else if (u == "SET") cont = k == "UPDATE" && !sawSet;
                    else if (u == "WITH") cont = i + 1 < t.Count && t[i + 1].IsSym("(");
                    else if (u == "EXEC" || u == "EXECUTE") cont = k == "INSERT" && !sawValues && !sawSelect;
                    else if (u == "DELETE" || u == "UPDATE") cont = prev == "ON" && k != "SET";
                    else if (u == "IF") cont = prev == "TABLE" || prev == "PROCEDURE" || prev == "PROC" || prev == "VIEW" || prev == "INDEX";
                    if (!cont) break;
                    if (u == "SELECT") sawSelect = true;
                    if (u == "SET") sawSet = true;
                }
            }
            return t.GetRange(start, i - start);
        }
    }
}
