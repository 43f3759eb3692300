/*
 * Exercises the named-pipe client that DI builds from RegisterNamePipesClient against a write-only
 * NamedPipeServerStream. Each test starts the server's wait for a connection, connects the client,
 * awaits that wait and then writes whole lines. GetMessage hands back one line, or null once its
 * wait runs out. When Connect is left to start communication, lines come through OnMessage
 * instead.
 */
using System.IO.Pipes;
using DrariVia;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace DrariVia.Tests;

public class ClientTests
{
    private static IClient CreateClient() =>
        new ServiceCollection().AddLogging().RegisterNamePipesClient().BuildServiceProvider().GetRequiredService<IClient>();

    private static (NamedPipeServerStream Server, Task Connected) StartServer(string pipeName)
    {
        var server = new NamedPipeServerStream(pipeName, PipeDirection.Out);
        return (server, server.WaitForConnectionAsync());
    }

    [Fact]
    public async Task GetMessage_GivesTheLine_ThenNullOnTimeOut()
    {
        // A fresh GUID suffix gives each test its own pipe, so tests running in parallel never
        // connect to each other's server.
        var pipeName = "DrariViaTest" + Guid.NewGuid().ToString("N");
        var (server, connected) = StartServer(pipeName);
        var client = CreateClient();

        // With startCommunication off, lines stay to be fetched by GetMessage. The last test
        // connects with the default and receives through OnMessage instead.
        client.Connect(pipeName, 5000, startCommunication: false);
        // The server side must have accepted the client before writing, because writing to a pipe
        // that is not yet connected throws.
        await connected;
        // AutoFlush pushes each line into the pipe at once, so the client is not left waiting on
        // text held in the writer's buffer.
        var writer = new StreamWriter(server) { AutoFlush = true };
        await writer.WriteLineAsync("RESULT:13,VER-SERVICE:1.2.3");

        Assert.Equal("RESULT:13,VER-SERVICE:1.2.3", client.GetMessage(5));
        Assert.Null(client.GetMessage(1));
        server.Dispose();
    }

    [Fact]
    public async Task GetMessage_AfterATimeOut_StillGivesTheNextLine()
    {
        var pipeName = "DrariViaTest" + Guid.NewGuid().ToString("N");
        var (server, connected) = StartServer(pipeName);
        var client = CreateClient();

        client.Connect(pipeName, 5000, startCommunication: false);
        await connected;
        // A read that times out first must not swallow or block the line written after it.
        Assert.Null(client.GetMessage(1));
        var writer = new StreamWriter(server) { AutoFlush = true };
        await writer.WriteLineAsync("RESULT:0");

        Assert.Equal("RESULT:0", client.GetMessage(5));
        server.Dispose();
    }

    [Fact]
    public async Task Listener_StopsAfterOneNull_WhenTheServerCloses()
    {
        var pipeName = "DrariViaTest" + Guid.NewGuid().ToString("N");
        var (server, connected) = StartServer(pipeName);
        var client = CreateClient();
        var received = new List<string?>();
        // The handler runs off the test's thread, so the list is locked both when it is filled and
        // when it is checked.
        client.OnMessage += text => { lock (received) received.Add(text); };

        client.Connect(pipeName, 5000);
        await connected;
        var writer = new StreamWriter(server) { AutoFlush = true };
        await writer.WriteLineAsync("RESULT:0");
        server.Dispose();
        // The pause gives the listener time to read the line and then reach the end of the closed
        // pipe before the list is checked.
        await Task.Delay(1000);

        // The closed pipe must produce exactly one null after the line, with nothing further,
        // which shows the listener stopped.
        lock (received) Assert.Equal(["RESULT:0", null], received);
    }
}
