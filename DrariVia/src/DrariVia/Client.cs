/*
 * Reads newline-terminated text from a local named pipe opened for inbound data only. Connect must
 * run first: it blocks until the pipe connects and creates the shared reader, then optionally
 * starts a background loop that raises OnMessage for each line. GetMessage instead pulls one line
 * on demand. StopCommunication clears _running, closes the reader and the pipe, and removes all
 * handlers.
 */
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using System.IO.Pipes;

namespace DrariVia;

public class Client : IClient
{
    private readonly ILogger<Client> _logger;
    private StreamReader? _reader;
    private NamedPipeClientStream? _client;
    /// <summary>
    /// Read started by GetMessage; it is kept after a timeout so the next call resumes it rather
    /// than starting a second read.
    /// </summary>
    private System.Threading.Tasks.Task<string?>? _pendingRead;
    /// <summary>
    /// Polled by the background loop; StopCommunication sets it false to end that loop.
    /// </summary>
    private bool _running = true;

    public Client(ILogger<Client> logger)
    {
        _logger = logger;
    }

    public event IClient.NamedPipeMessage OnMessage;

    public void Connect(
        string pipeName,
        int timeout,
        bool startCommunication = true)
    {
        _running = true;
        _client = new NamedPipeClientStream(".", pipeName, PipeDirection.In);
        var connectTask = _client.ConnectAsync();

        // Polls every 100 ms; with a timeout of 1000, the check passes when i was 10, so failure
        // comes after about 1.1 s.
        var i = 0;
        while (connectTask.Status != System.Threading.Tasks.TaskStatus.RanToCompletion)
        {
            System.Threading.Tasks.Task.Delay(100).Wait();
            if (i++ == timeout / 100)
            {
                _logger.LogError("Could not connect to namedpipe server.");
                throw new Exception("Could not connect to namedpipe server.");
            }
        }
        _logger.LogDebug("Connected to namedpipe server.");

        _reader = new StreamReader(_client);
        // Drops any read left from an earlier connection, which would belong to the old reader.
        _pendingRead = null;
        if (startCommunication)
        {
            StartCommunication();
        }
    }

    public string? GetMessage(int timeout)
    {
        _logger.LogDebug(
            "Getting message from client via namedpipes.");
        try
        {
            _pendingRead ??= System.Threading.Tasks.Task.Run(() => {
                Guard.IsNotNullInContext(_reader);
                return _reader.ReadLine();
            });
            var task = _pendingRead;
            // Timeout here is in seconds, unlike Connect, which takes milliseconds. On expiry the
            // read keeps running in the background, null is returned and the next call takes its
            // line.
            if (task.Wait(TimeSpan.FromSeconds(timeout)))
            {
                _pendingRead = null;
                return task.Result;
            }
        }
        catch (Exception ex)
        {
            // Clears the failed read so the next call starts a new one.
            _pendingRead = null;
            _logger.LogError(ex, string.Empty);
            return null;
        }

        return null;
    }

    public void StopCommunication()
    {
        Guard.IsNotNullInContext(_reader);
        Guard.IsNotNullInContext(_client);
        _logger.LogDebug("Stopping communication on namedpipe client.");
        _running = false;
        // The loop takes the same lock while starting its next read, so closing does not
        // interleave with it.
        lock (_reader)
        {
            _reader.Close();
        }
        _client.Close();
        OnMessage = null;
        _logger.LogDebug("Shutting down namedpipe client.");
    }

    // Start listening for incoming messages
    private void StartCommunication()
    {
        _logger.LogDebug("Starting namedpipe communication on the client side.");
        System.Threading.Tasks.Task.Run(() =>
        {
            Guard.IsNotNullInContext(_reader);
            var task = _reader.ReadLineAsync();
            // Sometimes on shutdown the above status check says it's
            // still running but actually it's already
            // disconnected, so we need additional check with timeout.
            var i = 0;
            while (_running)
            {
                if (!task.IsCompleted)
                {
                    // After 100 checks the wait ends, and task.Result below blocks until the read
                    // finishes.
                    if (i++ < 100) // Wait up to 10 seconds
                    {
                        System.Threading.Tasks.Task.Delay(100).Wait();
                        if (!_running)
                        {
                            break;
                        }
                        continue;
                    }
                }
                // A null line means the stream ended; handlers still receive it, and then the loop
                // stops.
                OnMessage?.Invoke(task.Result);
                if (task.Result == null)
                {
                    break;
                }
                lock (_reader)
                {
                    task = _reader.ReadLineAsync();
                }

                // Resets the 10 second wait for the next line.
                i = 0;
            }
        });
    }
}
