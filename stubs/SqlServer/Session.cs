// Stand-in for Microsoft SQL Server for local runs and tests: one TDS client connection (pre-login, login,
// SQL batch, RPC, transaction manager, bulk load, attention).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    class Session
    {
        readonly TcpClient client; readonly NetworkStream ns; readonly int spid;
        int packetSize = 4096; Engine E; string loginDb;

        public Session(TcpClient c, int spid) { client = c; ns = c.GetStream(); this.spid = spid; client.NoDelay = true; }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var msg = Read(out int type, out int status);
                    if (msg == null) break;
                    if (!Handle(type, status, msg)) break;
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine("stand-in session " + spid + ": " + e); }
            finally { E?.Close(); client.Close(); }
        }

        byte[] Read(out int type, out int status)
        {
            var ms = new MemoryStream(); type = status = 0; var h = new byte[8];
            while (true)
            {
                if (!Fill(h, 8)) return null;
                type = h[0]; status = h[1] | (ms.Length == 0 ? 0 : status & 0x08);
                int len = h[2] << 8 | h[3];
                var b = new byte[len - 8];
                if (!Fill(b, b.Length)) return null;
                ms.Write(b, 0, b.Length);
                if ((h[1] & 1) != 0) return ms.ToArray();
            }
        }

        bool Fill(byte[] b, int n)
        {
            int got = 0;
            while (got < n) { int r = ns.Read(b, got, n - got); if (r <= 0) return false; got += r; }
            return true;
        }

        void Send(byte[] payload)
        {
            int max = packetSize - 8, off = 0, id = 1;
            do
            {
                int n = Math.Min(max, payload.Length - off);
                var p = new byte[n + 8];
                p[0] = 4; p[1] = (byte)(off + n >= payload.Length ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
                p[4] = (byte)(spid >> 8); p[5] = (byte)spid; p[6] = (byte)id++;
                Array.Copy(payload, off, p, 8, n);
                ns.Write(p, 0, p.Length);
                off += n;
            } while (off < payload.Length);
        }

        bool Handle(int type, int status, byte[] msg)
        {
            if (type == 0x12) { Send(PreLogin()); return true; }
            if (type == 0x10) return Login(msg);
            if (E == null) return false;
            E.W = new TdsBuf(); E.Rpc = type == 0x03; E.Depth = 0;
            bool error = false;
            try
            {
                if ((status & 0x08) != 0) Reset();
                switch (type)
                {
                    case 0x01:
                        var r = new TdsReader(msg); r.SkipAllHeaders();
                        string sql = Encoding.Unicode.GetString(msg, r.Pos, msg.Length - r.Pos);
                        if (Program.Verbose) Console.Error.WriteLine("[batch] " + sql);
                        E.RunBatch(sql, new Scope());
                        break;
                    case 0x03: Rpc(msg); break;
                    case 0x0E: Tm(msg); break;
                    case 0x07: Bulk(msg); break;
                    case 0x06: E.W.U8(0xFD); E.W.U16(0x20); E.W.U16(0); E.W.U64(0); Send(E.W.ToArray()); return true;
                    default: throw new SqlErr(50000, "TDS message type " + type + " is not supported by the stand-in.");
                }
            }
            catch (Exception e) when (!(e is IOException))
            {
                var se = Engine.Map(e);
                if (!(e is SqlErr) && !(e is Microsoft.Data.Sqlite.SqliteException) && !(e is FormatException) && !(e is InvalidCastException)) Console.Error.WriteLine("stand-in: " + e);
                else Console.Error.WriteLine("stand-in error " + se.Number + ": " + se.Message);
                E.Error(se); error = true;
            }
            E.Depth = 0;
            E.W.U8(type == 0x03 ? 0xFE : 0xFD); E.W.U16(error ? 0x02 : 0); E.W.U16(0); E.W.U64(0);
            Send(E.W.ToArray());
            return true;
        }

        /// <summary>Connection reset from the client's pool: session settings back to those of the login.</summary>
        void Reset()
        {
            // A reset here restores only NOCOUNT, FMTONLY, the open transaction and the database;
            // SQL Server's reset also drops the session's temporary tables and restores its other
            // SET options.
            E.NoCount = false; E.FmtOnly = false;
            if (E.TranCount > 0) E.Rollback(true);
            if (!E.Db.Name.Equals(loginDb, StringComparison.OrdinalIgnoreCase)) E.Use(loginDb);
        }

        /// <summary>
        /// Pre-login reports encryption as not supported, so TLS is never negotiated on this
        /// connection, whereas SQL Server can offer or require encryption at this step.
        /// </summary>
        static byte[] PreLogin()
        {
            // VERSION (6 bytes), ENCRYPTION = NOT_SUP (no TLS), INSTOPT, MARS off
            var opts = new (int tok, byte[] data)[] { (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (4, new byte[] { 0 }) };
            var b = new TdsBuf(); int off = opts.Length * 5 + 1;
            foreach (var o in opts) { b.U8(o.tok); b.U8(off >> 8); b.U8(off); b.U8(0); b.U8(o.data.Length); off += o.data.Length; }
            b.U8(0xFF);
            foreach (var o in opts) b.Bytes(o.data);
            return b.ToArray();
        }

        bool Login(byte[] p)
        {
            // Of the login record, only the packet size and the database name are read: the user
            // name and password are never checked, unlike SQL Server, which rejects bad
            // credentials.
            int requested = BitConverter.ToInt32(p, 8);
            string Field(int at) { int ib = p[at] | p[at + 1] << 8, cch = p[at + 2] | p[at + 3] << 8; return Encoding.Unicode.GetString(p, ib, cch * 2); }
            string db = Field(68); if (db == "") db = "master";
            var info = Program.GetDb(db);
            var w = new TdsBuf();
            if (info == null)
            {
                var e = new Engine(null, spid) { W = w };
                e.Error(new SqlErr(4060, "Cannot open database \"" + db + "\" requested by the login. The login failed.", 11));
                w.U8(0xFD); w.U16(2); w.U16(0); w.U64(0);
                Send(w.ToArray());
                return false;
            }
            E = new Engine(info, spid) { W = w }; loginDb = info.Name;
            E.EnvChange(1, info.Name, "master");
            E.EnvChange(7, TdsType.Collation, new byte[0]);
            var ack = new TdsBuf();
            ack.U8(1); ack.Bytes(new byte[] { 0x74, 0, 0, 4 }); ack.BStr("Microsoft SQL Server"); ack.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
            w.Token(0xAD, ack);
            int size = requested <= 0 ? 4096 : Math.Max(512, Math.Min(32767, requested));
            E.EnvChange(4, size.ToString(), "4096");
            w.U8(0xFD); w.U16(0); w.U16(0); w.U64(0);
            Send(w.ToArray());
            packetSize = size;
            return true;
        }

        void Rpc(byte[] msg)
        {
            var r = new TdsReader(msg); r.SkipAllHeaders();
            while (r.Left > 0)
            {
                int nl = r.U16(); string name;
                // Procedure id 10 is the only one resolved by number here; SQL Server also accepts
                // its other well-known procedure ids, such as those for prepare and execute.
                if (nl == 0xFFFF) { int id = r.U16(); name = id == 10 ? "sp_executesql" : throw new SqlErr(50000, "RPC procedure id " + id + " is not supported by the stand-in."); }
                else name = r.Str(nl);
                r.U16(); // option flags
                var args = new List<Arg>();
                while (r.Left > 0)
                {
                    int b = r.P[r.Pos];
                    if (b == 0x80 || b == 0xFF || b == 0xFE) { r.Pos++; break; }
                    var a = new Arg { Name = r.BStr() };
                    int st = r.U8(); a.Type = TdsType.Read(r); a.Value = a.Type.ReadValue(r);
                    a.Output = (st & 1) != 0; a.IsDefault = (st & 2) != 0;
                    if (a.Name == "") a.Name = null;
                    args.Add(a);
                }
                if (Program.Verbose) Console.Error.WriteLine("[rpc] " + name + " " + string.Join(", ", args.ConvertAll(a => a.Name + "=" + a.Value)));
                int status = E.CallProc(name, args);
                var w = E.W;
                w.U8(0x79); w.U32(status);
                for (int i = 0; i < args.Count; i++)
                {
                    if (!args[i].Output) continue;
                    var t = args[i].Type.ForOutput();
                    w.U8(0xAC); w.U16(i); w.BStr(args[i].Name ?? ""); w.U8(1); w.U32(0); w.U16(0);
                    t.WriteInfo(w); t.WriteValue(w, args[i].Value);
                }
                if (r.Left > 0) { w.U8(0xFE); w.U16(1); w.U16(0xE0); w.U64(0); }
            }
        }

        void Tm(byte[] msg)
        {
            var r = new TdsReader(msg); r.SkipAllHeaders();
            int req = r.U16();
            switch (req)
            {
                case 5: E.BeginTran(); break;
                case 7: case 8:
                    r.BStr(); int flags = r.Left > 0 ? r.U8() : 0;
                    if (req == 7) { if (E.TranCount > 0) E.Commit(true); } else E.Rollback(true);
                    if ((flags & 1) != 0) E.BeginTran();
                    break;
                // A save-transaction request is accepted but sets no savepoint, so a later
                // rollback to that name has nothing to return to, unlike SQL Server.
                case 9: break; // save transaction
                default: throw new SqlErr(50000, "Transaction manager request " + req + " is not supported by the stand-in.");
            }
        }

        /// <summary>BULK LOAD: COLMETADATA, ROW tokens, DONE, for the table named by the preceding "insert bulk".</summary>
        void Bulk(byte[] msg)
        {
            var r = new TdsReader(msg);
            if (r.U8() != 0x81) throw new SqlErr(4804, "Bulk load data without column metadata.");
            int n = r.U16(); var types = new TdsType[n]; var names = new List<string>();
            for (int i = 0; i < n; i++)
            {
                r.I32(); r.U16(); types[i] = TdsType.Read(r);
                if (types[i].Type == TdsType.TEXT || types[i].Type == TdsType.NTEXT || types[i].Type == TdsType.IMAGE) { int parts = r.U8(); for (int k = 0; k < parts; k++) r.Str(r.U16()); }
                names.Add(r.BStr());
            }
            var rows = new List<object[]>();
            while (r.Left > 0)
            {
                int tok = r.U8();
                if (tok != 0xD1 && tok != 0xD2) break;
                var row = new object[n]; byte[] nulls = tok == 0xD2 ? r.Bytes((n + 7) / 8) : null;
                for (int i = 0; i < n; i++) row[i] = nulls != null && (nulls[i / 8] & (1 << (i % 8))) != 0 ? null : types[i].ReadValue(r);
                rows.Add(row);
            }
            if (E.BulkTable == null) throw new SqlErr(4804, "Bulk load without a preceding insert bulk statement.");
            int count = E.BulkInsert(names, rows);
            E.BulkTable = null;
            E.Done(0xF0, count, true, 0x01);
        }
    }
}
