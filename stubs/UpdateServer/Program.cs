// Stand-in for the vendor's update server, run until stopped: dotnet run --project stubs/UpdateServer -- <folder> <port>
using UpdateServer;

using var server = new DownloadServer(args[0], int.Parse(args[1]));
Console.WriteLine($"Serving the releases in {Path.GetFullPath(args[0])} at {server.Uri}");
await Task.Delay(Timeout.Infinite);
