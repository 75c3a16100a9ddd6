// Stand-in sign-in service: serves the users of users.json on the loopback address it is given.
using System;
using System.IO;
using System.Threading;

var prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
using var server = new AuthServer.Server(prefix, Path.Combine(AppContext.BaseDirectory, "users.json"));
server.Start();
Console.WriteLine("AuthServer listening on " + prefix);
Thread.Sleep(Timeout.Infinite);
