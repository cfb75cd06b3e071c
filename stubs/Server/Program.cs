// Stand-in for the app's backend server: starts the REST API, the resource files and the SignalR hub on 127.0.0.1.
using System;
using Microsoft.Extensions.Hosting;

namespace TaldeTec.Server
{
    public static class Program
    {
        /// <summary>Usage: Server PORT [SEED.json]</summary>
        public static void Main(string[] args)
        {
            int port = 0;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: Server PORT [seed.json]");
                Environment.Exit(2);
            }
            var app = ServerHost.Start(port, args.Length > 1 ? args[1] : null);
            Console.WriteLine($"server stand-in listening on http://127.0.0.1:{port}/ (API under /api, resources under /res)");
            app.WaitForShutdown();
        }
    }
}
