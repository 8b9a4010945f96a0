// Starts the stand-ins of outside servers named by the arguments, each on 127.0.0.1, printing what it receives:
//   mono StandInServers.exe push [19001] prowl [19002] toasty [19003] nma [19004] smtp [2525] updates [19005] [folder]
// A port after a name overrides its default; "updates" also takes the folder to serve (default: site/ beside the exe).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace StandInServers
{
    static class Program
    {
        static int Main(string[] args)
        {
            var servers = new Dictionary<string, Action<int, string>>
            {
                { "push", (port, _) => Push.Serve(port == 0 ? 19001 : port) },
                { "prowl", (port, _) => Prowl.Serve(port == 0 ? 19002 : port) },
                { "toasty", (port, _) => Toasty.Serve(port == 0 ? 19003 : port) },
                { "nma", (port, _) => Nma.Serve(port == 0 ? 19004 : port) },
                { "smtp", (port, _) => Smtp.Serve(port == 0 ? 2525 : port) },
                { "updates", (port, folder) => Updates.Serve(port == 0 ? 19005 : port, folder ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site")) },
            };
            var threads = new List<Thread>();
            for (int i = 0; i < args.Length; i++)
            {
                string name = args[i];
                if (!servers.TryGetValue(name, out Action<int, string> serve))
                {
                    Console.Error.WriteLine("unknown stand-in '{0}'; names: {1}", name, string.Join(" ", servers.Keys));
                    Environment.Exit(1);
                }
                int port = 0;
                string folder = null;
                if (i + 1 < args.Length && int.TryParse(args[i + 1], out port)) i++;
                if (name == "updates" && i + 1 < args.Length && !servers.ContainsKey(args[i + 1])) folder = args[++i];
                var thread = new Thread(() => serve(port, folder));
                thread.Start();
                threads.Add(thread);
            }
            if (threads.Count == 0)
            {
                Console.Error.WriteLine("usage: StandInServers.exe {0} [port] ...", string.Join("|", servers.Keys));
                return 1;
            }
            threads.ForEach(t => t.Join());
            return 0;
        }
    }
}
