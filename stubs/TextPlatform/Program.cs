// Stand-in for the app's platform head (MainActivity/AppDelegate): starts the app and reads commands from standard input.
using System;
using TextPlatform;

Platform.Init();
Platform.Start(() => new qrcode.App());
string line;
while ((line = Console.ReadLine()) != null)
{
	Console.WriteLine("> " + line);
	Console.Write(Platform.Run(line));
}
