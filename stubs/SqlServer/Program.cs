// Stand-in for Microsoft SQL Server for local runs and tests: speaks TDS on 127.0.0.1 and keeps each database
// in a SQLite file, created on first use from <db dir>/<Database>.sql or schemas/<Database>.sql.
//   dotnet SqlServer.dll [--port 1433] [--data ./data] [--db ./db] [--schemas DIR] [--verbose]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// Parses the options, listens for TDS connections on the loopback address only, and serves
    /// each connection on its own background thread. GetDb opens a database's SQLite file and
    /// caches it by name, first building the file from its script under a temporary name when it
    /// does not yet exist.
    /// </summary>
    static class Program
    {
        public static string DataDir = "data", DbDir = "db", SchemaDir = Path.Combine(AppContext.BaseDirectory, "schemas");
        public static bool Verbose;
        static readonly Dictionary<string, DbInfo> dbs = new Dictionary<string, DbInfo>(StringComparer.OrdinalIgnoreCase);
        static int spids = 50;

        static int Main(string[] args)
        {
            int port = 1433;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--data": DataDir = args[++i]; break;
                    case "--db": DbDir = args[++i]; break;
                    case "--schemas": SchemaDir = args[++i]; break;
                    case "--verbose": Verbose = true; break;
                    default: Console.Error.WriteLine("usage: SqlServer [--port N] [--data DIR] [--db DIR] [--schemas DIR] [--verbose]"); return 2;
                }
            }
            Directory.CreateDirectory(DataDir);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + port);
            Console.Out.Flush();
            while (true)
            {
                var c = listener.AcceptTcpClient();
                int spid = Interlocked.Increment(ref spids);
                new Thread(() => new Session(c, spid).Run()) { IsBackground = true }.Start();
            }
        }

        static string FindScript(string name)
        {
            foreach (var dir in new[] { DbDir, SchemaDir })
                if (Directory.Exists(dir))
                {
                    var f = Directory.GetFiles(dir, "*.sql").FirstOrDefault(x => Path.GetFileNameWithoutExtension(x).Equals(name, StringComparison.OrdinalIgnoreCase));
                    if (f != null) return f;
                }
            return null;
        }

        /// <summary>The database of that name, created from its script on first use; null if there is neither file nor script.</summary>
        public static DbInfo GetDb(string name)
        {
            lock (dbs)
            {
                if (dbs.TryGetValue(name, out var d)) return d;
                string script = FindScript(name);
                if (script != null) name = Path.GetFileNameWithoutExtension(script);
                string path = Path.Combine(DataDir, name.ToLowerInvariant() + ".db");
                bool system = new[] { "master", "tempdb", "model", "msdb" }.Contains(name.ToLowerInvariant());
                if (!File.Exists(path))
                {
                    // Without a file, only a name with a script or one of master, tempdb, model
                    // and msdb gives a database. Unlike SQL Server, any name with a script appears
                    // on first use without CREATE DATABASE.
                    if (script == null && !system) return null;
                    string tmp = path + ".new";
                    File.Delete(tmp);
                    var e = new Engine(new DbInfo { Name = name, Path = tmp }, 0);
                    DbInfo.Init(e.Conn); e.Db.Reload(e.Conn);
                    if (script != null) RunScript(e, script);
                    e.Close();
                    File.Move(tmp, path);
                }
                d = new DbInfo { Name = name, Path = path };
                using (var c = new SqliteConnection("Data Source=" + path + ";Pooling=False"))
                {
                    c.Open();
                    using (var cmd = c.CreateCommand()) { cmd.CommandText = "PRAGMA journal_mode=WAL"; cmd.ExecuteNonQuery(); }
                    DbInfo.Init(c); d.Reload(c);
                }
                return dbs[name] = d;
            }
        }

        static void RunScript(Engine e, string script)
        {
            int n = 0;
            foreach (var batch in TSql.SplitGo(File.ReadAllText(script)))
            {
                n++;
                if (batch.Trim() == "") continue;
                try { e.W = new TdsBuf(); e.RunBatch(batch, new Scope()); }
                catch (Exception ex) { Console.Error.WriteLine(script + ": batch " + n + ": " + Engine.Map(ex).Message); }
            }
            Console.Error.WriteLine("created database " + e.Db.Name + " from " + script);
        }
    }
}
