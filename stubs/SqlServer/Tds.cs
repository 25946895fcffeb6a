// Stand-in for Microsoft SQL Server for local runs and tests: TDS buffers, data types and value encoding.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Builds the bytes of a TDS message (little-endian).</summary>
    class TdsBuf
    {
        public MemoryStream S = new MemoryStream();
        public void U8(int v) { S.WriteByte((byte)v); }
        public void U16(int v) { U8(v); U8(v >> 8); }
        public void U32(long v) { U16((int)v); U16((int)(v >> 16)); }
        public void U64(long v) { U32(v); U32(v >> 32); }
        public void Bytes(byte[] b) { S.Write(b, 0, b.Length); }
        public void BStr(string s) { s = s ?? ""; U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsStr(string s) { s = s ?? ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public byte[] ToArray() { return S.ToArray(); }
        /// <summary>Writes a token whose body is prefixed with a USHORT length.</summary>
        public void Token(int token, TdsBuf body) { U8(token); var b = body.ToArray(); U16(b.Length); Bytes(b); }
    }

    /// <summary>Reads a TDS message payload.</summary>
    class TdsReader
    {
        public byte[] P; public int Pos;
        public TdsReader(byte[] p, int pos = 0) { P = p; Pos = pos; }
        public int Left { get { return P.Length - Pos; } }
        public int U8() { return P[Pos++]; }
        public int U16() { int v = P[Pos] | P[Pos + 1] << 8; Pos += 2; return v; }
        public int I32() { int v = BitConverter.ToInt32(P, Pos); Pos += 4; return v; }
        public long I64() { long v = BitConverter.ToInt64(P, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(P, Pos, b, 0, n); Pos += n; return b; }
        public string Str(int chars) { var s = Encoding.Unicode.GetString(P, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BStr() { return Str(U8()); }
        public void SkipAllHeaders() { if (Left >= 4) { int len = BitConverter.ToInt32(P, Pos); if (len >= 4 && len <= Left) Pos += len; } }
    }

    /// <summary>A TDS TYPE_INFO: the wire type, its length, precision/scale and collation.</summary>
    class TdsType
    {
        public const int INTN = 0x26, BITN = 0x68, FLTN = 0x6D, DECIMALN = 0x6A, NUMERICN = 0x6C, MONEYN = 0x6E,
            DATETIMN = 0x6F, GUID = 0x24, NVARCHAR = 0xE7, NCHAR = 0xEF, BIGVARCHR = 0xA7, BIGCHAR = 0xAF,
            BIGVARBIN = 0xA5, BIGBINARY = 0xAD, DATEN = 0x28, TIMEN = 0x29, DATETIME2N = 0x2A, DATETIMEOFFSETN = 0x2B,
            TEXT = 0x23, NTEXT = 0x63, IMAGE = 0x22, XML = 0xF1, SSVARIANT = 0x62;
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
        static readonly Encoding Latin1 = Encoding.Latin1;

        public int Type, Len; public byte Prec, Scale; public byte[] Coll = Collation; public string Name = "";
        public bool Plp { get { return Len == 0xFFFF && (Type == NVARCHAR || Type == BIGVARCHR || Type == BIGVARBIN || Type == XML); } }
        public bool IsString { get { return Type == NVARCHAR || Type == NCHAR || Type == BIGVARCHR || Type == BIGCHAR; } }

        public static TdsType Of(int type, int len, byte prec = 0, byte scale = 0) { return new TdsType { Type = type, Len = len, Prec = prec, Scale = scale }; }

        /// <summary>Maps a declared T-SQL type ("decimal(18,2)", "varchar(50)", "datetime") to what the stand-in sends.</summary>
        public static TdsType FromSql(string sqlType)
        {
            string t = (sqlType ?? "").Trim().ToLowerInvariant();
            string baseName = t, args = "";
            int p = t.IndexOf('(');
            if (p >= 0) { baseName = t.Substring(0, p).Trim(); args = t.Substring(p + 1).TrimEnd(')', ' '); }
            string[] a = args.Split(',');
            int n = 0; bool max = args.Trim() == "max"; int.TryParse(a[0].Trim(), out n);
            TdsType r;
            switch (baseName)
            {
                case "int": case "integer": r = Of(INTN, 4); break;
                case "bigint": r = Of(INTN, 8); break;
                case "smallint": r = Of(INTN, 2); break;
                case "tinyint": r = Of(INTN, 1); break;
                case "bit": case "boolean": r = Of(BITN, 1); break;
                case "float": case "double": r = Of(FLTN, 8); break;
                case "real": r = Of(FLTN, 4); break;
                case "decimal": case "numeric": case "dec":
                    r = Of(DECIMALN, 17, (byte)(n > 0 ? n : 18), 0);
                    if (a.Length > 1) r.Scale = byte.Parse(a[1].Trim());
                    break;
                // money and smallmoney are described as decimal(19,4) and decimal(10,4) here,
                // while SQL Server sends them with the money wire type.
                case "money": r = Of(DECIMALN, 17, 19, 4); break;
                case "smallmoney": r = Of(DECIMALN, 17, 10, 4); break;
                // date, datetime2 and datetimeoffset all go out as the 8-byte datetime wire type
                // in this stub, whereas SQL Server sends them as the date, datetime2 and
                // datetimeoffset types with their own precision and range.
                case "datetime": case "smalldatetime": case "date": case "datetime2": case "datetimeoffset": r = Of(DATETIMN, 8); break;
                case "uniqueidentifier": r = Of(GUID, 16); break;
                // timestamp and rowversion become varbinary(8000) here, whereas SQL Server
                // describes them as binary(8).
                case "binary": case "varbinary": case "timestamp": case "rowversion": case "blob":
                    r = Of(BIGVARBIN, max || n > 8000 ? 0xFFFF : (n > 0 ? n : 8000)); break;
                case "image": r = Of(BIGVARBIN, 0xFFFF); break;
                // text, ntext and xml columns are described as nvarchar(max) in this stub, unlike
                // SQL Server, which sends the text, ntext and xml wire types.
                case "text": case "ntext": case "xml": r = Of(NVARCHAR, 0xFFFF); break;
                case "sysname": r = Of(NVARCHAR, 256); break;
                // varchar and char fall into this branch too, so single-byte strings go out as
                // nvarchar with twice the declared length; SQL Server sends them as varchar or
                // char with a collation.
                default: r = Of(NVARCHAR, max || n > 4000 ? 0xFFFF : (n > 0 ? n * 2 : 8000)); break;
            }
            r.Name = t;
            return r;
        }

        public void WriteInfo(TdsBuf w)
        {
            w.U8(Type);
            switch (Type)
            {
                case DECIMALN: case NUMERICN: w.U8(Len); w.U8(Prec); w.U8(Scale); break;
                case NVARCHAR: case NCHAR: case BIGVARCHR: case BIGCHAR: w.U16(Len); w.Bytes(Coll); break;
                case BIGVARBIN: case BIGBINARY: w.U16(Len); break;
                default: w.U8(Len); break;
            }
        }

        public static TdsType Read(TdsReader r)
        {
            var t = new TdsType { Type = r.U8() };
            switch (t.Type)
            {
                case 0x30: t.Len = 1; break;          // INT1
                case 0x32: t.Len = 1; break;          // BIT
                case 0x34: t.Len = 2; break;          // INT2
                case 0x38: case 0x3A: case 0x3B: case 0x7A: t.Len = 4; break; // INT4, DATETIM4, FLT4, MONEY4
                case 0x3C: case 0x3D: case 0x3E: case 0x7F: t.Len = 8; break; // MONEY, DATETIME, FLT8, INT8
                case 0x1F: t.Len = 0; break;          // NULL
                case DECIMALN: case NUMERICN: t.Len = r.U8(); t.Prec = (byte)r.U8(); t.Scale = (byte)r.U8(); break;
                case DATEN: t.Len = 3; break;
                case TIMEN: case DATETIME2N: case DATETIMEOFFSETN: t.Scale = (byte)r.U8(); break;
                case NVARCHAR: case NCHAR: case BIGVARCHR: case BIGCHAR: t.Len = r.U16(); t.Coll = r.Bytes(5); break;
                case BIGVARBIN: case BIGBINARY: t.Len = r.U16(); break;
                case TEXT: case NTEXT: t.Len = r.I32(); t.Coll = r.Bytes(5); break;
                case IMAGE: t.Len = r.I32(); break;
                case XML: t.Len = 0xFFFF; if (r.U8() == 1) { r.BStr(); r.BStr(); r.Str(r.U16()); } break;
                case SSVARIANT: t.Len = r.I32(); break;
                default: t.Len = r.U8(); break;   // INTN, BITN, FLTN, MONEYN, DATETIMN, GUID
            }
            return t;
        }

        /// <summary>Reads one value of this type; returns a CLR value or null.</summary>
        public object ReadValue(TdsReader r)
        {
            int n;
            switch (Type)
            {
                case 0x30: case 0x32: case 0x34: case 0x38: case 0x3A: case 0x3B: case 0x7A: case 0x3C: case 0x3D: case 0x3E: case 0x7F:
                    return Decode(Type, r.Bytes(Len));
                case 0x1F: return null;
                case NVARCHAR: case NCHAR: case BIGVARCHR: case BIGCHAR: case BIGVARBIN: case BIGBINARY: case XML:
                    byte[] b;
                    if (Plp) b = ReadPlp(r);
                    else { n = r.U16(); b = n == 0xFFFF ? null : r.Bytes(n); }
                    if (b == null) return null;
                    if (Type == BIGVARBIN || Type == BIGBINARY) return b;
                    // Single-byte strings are decoded as Latin-1 whatever the collation bytes say,
                    // while SQL Server uses the code page of the collation, so characters from
                    // 0x80 to 0x9F can come out differently.
                    return Type == BIGVARCHR || Type == BIGCHAR ? Latin1.GetString(b) : Encoding.Unicode.GetString(b);
                case TEXT: case NTEXT: case IMAGE:
                    n = r.U8(); if (n == 0) return null;
                    r.Bytes(n + 8); var tb = r.Bytes(r.I32());
                    return Type == IMAGE ? (object)tb : Type == TEXT ? Latin1.GetString(tb) : Encoding.Unicode.GetString(tb);
                case SSVARIANT:
                    n = r.I32(); if (n == 0) return null;
                    var vb = new TdsReader(r.Bytes(n)); int vt = vb.U8(); int props = vb.U8(); vb.Pos += props;
                    return Decode(vt, vb.Bytes(vb.Left));
                default:
                    n = r.U8();
                    return n == 0 ? null : Decode(Type, r.Bytes(n));
            }
        }

        static byte[] ReadPlp(TdsReader r)
        {
            long total = r.I64();
            if (total == -1) return null;
            var ms = new MemoryStream();
            while (true) { int c = r.I32(); if (c == 0) break; ms.Write(r.P, r.Pos, c); r.Pos += c; }
            return ms.ToArray();
        }

        object Decode(int type, byte[] b)
        {
            switch (type)
            {
                case 0x30: return (long)b[0];
                case 0x32: case BITN: return b[0] != 0;
                case 0x34: case 0x38: case 0x7F: case INTN:
                    return b.Length == 1 ? b[0] : b.Length == 2 ? BitConverter.ToInt16(b, 0) : b.Length == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
                case 0x3B: case 0x3E: case FLTN: return b.Length == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                case 0x3C: case 0x7A: case MONEYN:
                    if (b.Length == 4) return BitConverter.ToInt32(b, 0) / 10000m;
                    return (((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
                case 0x3A: case 0x3D: case DATETIMN:
                    if (b.Length == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
                case DECIMALN: case NUMERICN: case 0x37: case 0x3F:
                    var mag = new System.Numerics.BigInteger(Sub(b, 1, b.Length - 1), true);
                    decimal d = (decimal)mag;
                    for (int i = 0; i < Scale; i++) d /= 10m;
                    return b[0] == 1 ? d : -d;
                case GUID: return new Guid(b);
                case DATEN: return new DateTime(1, 1, 1).AddDays(b[0] | b[1] << 8 | b[2] << 16);
                case TIMEN: return TimeSpan.FromTicks(Time(b, b.Length)).ToString();
                case DATETIME2N: case DATETIMEOFFSETN:
                    int tl = b.Length - 3 - (type == DATETIMEOFFSETN ? 2 : 0);
                    var dt = new DateTime(1, 1, 1).AddDays(b[tl] | b[tl + 1] << 8 | b[tl + 2] << 16).AddTicks(Time(b, tl));
                    if (type == DATETIMEOFFSETN) dt = dt.AddMinutes(BitConverter.ToInt16(b, tl + 3));
                    return dt;
                case 0xA7: case 0xAF: return Latin1.GetString(b);
                case 0xE7: case 0xEF: return Encoding.Unicode.GetString(b);
                default: return b;
            }
        }

        long Time(byte[] b, int len)
        {
            long v = 0;
            for (int i = len - 1; i >= 0; i--) v = v << 8 | b[i];
            for (int i = Scale; i < 7; i++) v *= 10;
            return v;
        }

        static byte[] Sub(byte[] b, int from, int n) { var r = new byte[n]; Array.Copy(b, from, r, 0, n); return r; }

        /// <summary>The type used to send back a value of a type the client declared (output parameters).</summary>
        public TdsType ForOutput()
        {
            switch (Type)
            {
                case 0x30: return Of(INTN, 1);
                case 0x32: return Of(BITN, 1);
                case 0x34: case 0x38: case 0x7F: return Of(INTN, Len);
                case 0x3B: case 0x3E: return Of(FLTN, Len);
                case 0x3C: case 0x7A: case MONEYN: return Of(DECIMALN, 17, 19, 4);
                case NUMERICN: case DECIMALN: return Of(DECIMALN, 17, Prec, Scale);
                case 0x3A: case 0x3D: case DATEN: case DATETIME2N: case DATETIMEOFFSETN: return Of(DATETIMN, 8);
                case INTN: case BITN: case FLTN: case GUID: case DATETIMN: case NVARCHAR: case NCHAR: case BIGVARCHR:
                case BIGCHAR: case BIGVARBIN: case BIGBINARY: return this;
                case IMAGE: return Of(BIGVARBIN, 0xFFFF);
                default: return Of(NVARCHAR, 0xFFFF);
            }
        }

        /// <summary>Converts a stored (SQLite) or computed value to the CLR value of this type.</summary>
        public object ToClr(object v)
        {
            if (v == null || v is DBNull) return null;
            var inv = CultureInfo.InvariantCulture;
            switch (Type)
            {
                case INTN:
                    if (v is string s0) { s0 = s0.Trim(); if (s0 == "") return null; v = double.Parse(s0, inv); }
                    if (v is bool bb) v = bb ? 1 : 0;
                    if (v is double dd) v = Math.Truncate(dd);
                    return Len == 1 ? Convert.ToByte(v, inv) : Len == 2 ? Convert.ToInt16(v, inv) : Len == 4 ? Convert.ToInt32(v, inv) : (object)Convert.ToInt64(v, inv);
                case BITN:
                    if (v is string s1) return s1 == "1" || s1.Equals("true", StringComparison.OrdinalIgnoreCase);
                    return Convert.ToDouble(v, inv) != 0;
                case FLTN: return Len == 4 ? (object)Convert.ToSingle(v, inv) : Convert.ToDouble(v, inv);
                case DECIMALN: return Math.Round(Convert.ToDecimal(v is string s2 ? decimal.Parse(s2, NumberStyles.Float, inv) : v, inv), Scale);
                case DATETIMN:
                    if (v is DateTime) return v;
                    var d = Dates.Parse(v, -1);
                    if (d == null) throw new InvalidCastException("Conversion failed when converting date and/or time from character string '" + v + "'.");
                    return d.Value;
                case GUID: return v is Guid ? v : v is byte[] gb ? new Guid(gb) : Guid.Parse(v.ToString());
                case BIGVARBIN: case BIGBINARY: return v is byte[] ? v : Encoding.UTF8.GetBytes(Convert.ToString(v, inv));
                default:
                    if (v is DateTime dt) return Dates.Text(dt);
                    if (v is double db) return db.ToString("R", inv);
                    if (v is byte[] by) return Encoding.UTF8.GetString(by);
                    return Convert.ToString(v, inv);
            }
        }

        /// <summary>Writes one value (already converted with ToClr) in ROW / RETURNVALUE form.</summary>
        public void WriteValue(TdsBuf w, object v)
        {
            v = ToClr(v);
            switch (Type)
            {
                case INTN:
                    if (v == null) { w.U8(0); return; }
                    w.U8(Len);
                    if (Len == 1) w.U8(Convert.ToByte(v)); else if (Len == 2) w.U16(Convert.ToInt16(v)); else if (Len == 4) w.U32(Convert.ToInt32(v)); else w.U64(Convert.ToInt64(v));
                    return;
                case BITN: if (v == null) w.U8(0); else { w.U8(1); w.U8((bool)v ? 1 : 0); } return;
                case FLTN:
                    if (v == null) { w.U8(0); return; }
                    w.U8(Len); w.Bytes(Len == 4 ? BitConverter.GetBytes(Convert.ToSingle(v)) : BitConverter.GetBytes(Convert.ToDouble(v)));
                    return;
                case DECIMALN:
                    if (v == null) { w.U8(0); return; }
                    decimal d = (decimal)v;
                    var mag = System.Numerics.BigInteger.Abs(new System.Numerics.BigInteger(d * Pow10(Scale)));
                    var mb = new byte[16]; var raw = mag.ToByteArray(true, false); Array.Copy(raw, mb, Math.Min(16, raw.Length));
                    w.U8(17); w.U8(d < 0 ? 0 : 1); w.Bytes(mb);
                    return;
                case DATETIMN:
                    if (v == null) { w.U8(0); return; }
                    var dt = (DateTime)v;
                    int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                    long ticks = (long)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3);
                    if (ticks >= 25920000) { days++; ticks = 0; }
                    w.U8(8); w.U32(days); w.U32(ticks);
                    return;
                case GUID: if (v == null) w.U8(0); else { w.U8(16); w.Bytes(((Guid)v).ToByteArray()); } return;
                default:
                    byte[] b = v == null ? null : v is byte[] vb ? vb
                        : (Type == BIGVARCHR || Type == BIGCHAR) ? Latin1.GetBytes((string)v) : Encoding.Unicode.GetBytes((string)v);
                    if (Plp)
                    {
                        if (b == null) { w.U64(-1); return; }
                        w.U64(b.Length); if (b.Length > 0) { w.U32(b.Length); w.Bytes(b); }
                        w.U32(0);
                        return;
                    }
                    if (b == null) { w.U16(0xFFFF); return; }
                    if (b.Length > Len) Array.Resize(ref b, Len);
                    w.U16(b.Length); w.Bytes(b);
                    return;
            }
        }

        static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }
    }

    /// <summary>Dates are stored as text 'yyyy-MM-dd HH:mm:ss.fff' so that text comparisons order them.</summary>
    static class Dates
    {
        public const string Format = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly string[] Formats = {
            "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
            "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss",
            "M/d/yyyy", "M/d/yyyy H:mm:ss", "M/d/yyyy H:mm", "M/d/yyyy h:mm:ss tt", "M/d/yyyy h:mm tt", "M/d/yyyy H:mm:ss.fff",
            "d-MMM-yyyy", "d-MMM-yyyy H:mm:ss", "d-MMM-yyyy H:mm", "d MMM yyyy", "d MMM yyyy H:mm:ss", "MMM d yyyy", "MMM d yyyy h:mmtt",
            "MMM d yyyy  h:mmtt", "MMM d yyyy H:mm:ss", "d-MMM-yy", "dd.MM.yyyy", "MM-dd-yyyy", "HH:mm:ss", "HH:mm" };
        static readonly string[] DayFirst = { "d/M/yyyy", "d/M/yyyy H:mm:ss", "d/M/yyyy H:mm", "d-M-yyyy", "d-M-yyyy H:mm:ss", "d.M.yyyy" };

        public static string Text(DateTime d) { return d.ToString(Format, CultureInfo.InvariantCulture); }

        /// <summary>Parses a value as SQL Server would convert it to datetime; style 103/104/105 etc. read day first.</summary>
        public static DateTime? Parse(object v, int style)
        {
            if (v == null || v is DBNull) return null;
            if (v is DateTime dt) return dt;
            if (v is double || v is long || v is decimal) return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v));
            string s = v.ToString().Trim();
            if (s == "") return new DateTime(1900, 1, 1);
            var inv = CultureInfo.InvariantCulture; var st = DateTimeStyles.AllowWhiteSpaces;
            DateTime r;
            bool dayFirst = style == 103 || style == 3 || style == 104 || style == 105 || style == 113 || style == 131;
            if (dayFirst && DateTime.TryParseExact(s, DayFirst, inv, st, out r)) return r;
            // Time-only formats such as "HH:mm" take today's date from .NET here, whereas SQL
            // Server places such times on 1900-01-01.
            if (DateTime.TryParseExact(s, Formats, inv, st, out r)) return r;
            if (!dayFirst && DateTime.TryParseExact(s, DayFirst, inv, st, out r)) return r;
            // A string that matches none of the listed formats still goes through the
            // culture-invariant .NET parser, so some strings that SQL Server refuses to convert to
            // datetime are accepted in this stub.
            if (DateTime.TryParse(s, inv, st, out r)) return r;
            return null;
        }

        /// <summary>CONVERT(varchar, date, style).</summary>
        public static string Format2(DateTime d, int style)
        {
            string f;
            switch (style)
            {
                case 1: f = "MM/dd/yy"; break; case 101: f = "MM/dd/yyyy"; break;
                case 2: f = "yy.MM.dd"; break; case 102: f = "yyyy.MM.dd"; break;
                case 3: f = "dd/MM/yy"; break; case 103: f = "dd/MM/yyyy"; break;
                case 4: f = "dd.MM.yy"; break; case 104: f = "dd.MM.yyyy"; break;
                case 5: f = "dd-MM-yy"; break; case 105: f = "dd-MM-yyyy"; break;
                case 6: f = "dd MMM yy"; break; case 106: f = "dd MMM yyyy"; break;
                case 7: f = "MMM dd, yy"; break; case 107: f = "MMM dd, yyyy"; break;
                case 8: case 108: case 24: f = "HH:mm:ss"; break;
                case 10: f = "MM-dd-yy"; break; case 110: f = "MM-dd-yyyy"; break;
                case 11: f = "yy/MM/dd"; break; case 111: f = "yyyy/MM/dd"; break;
                case 12: f = "yyMMdd"; break; case 112: f = "yyyyMMdd"; break;
                case 13: case 113: f = "dd MMM yyyy HH:mm:ss:fff"; break;
                case 14: case 114: f = "HH:mm:ss:fff"; break;
                case 20: case 120: f = "yyyy-MM-dd HH:mm:ss"; break;
                case 21: case 121: case 25: f = "yyyy-MM-dd HH:mm:ss.fff"; break;
                case 23: f = "yyyy-MM-dd"; break;
                case 126: case 127: f = "yyyy-MM-ddTHH:mm:ss.fff"; break;
                case 9: case 109: f = "MMM d yyyy h:mm:ss:ffftt"; break;
                // An unlisted style number falls back to the style 0 layout here, whereas SQL
                // Server raises an error for a style it does not recognise.
                default: f = "MMM d yyyy h:mmtt"; break;
            }
            if (f == "MMM d yyyy h:mmtt") // style 0/100: "Jan  5 2024  9:30AM"
                return string.Format(CultureInfo.InvariantCulture, "{0:MMM} {1,2} {0:yyyy} {2,2}:{0:mmtt}", d, d.Day, d.Hour % 12 == 0 ? 12 : d.Hour % 12);
            return d.ToString(f, CultureInfo.InvariantCulture);
        }
    }
}
