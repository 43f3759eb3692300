/*
 * Contract for a named pipe text client: connect, poll lines, or receive them through OnMessage.
 */
namespace DrariVia;

public interface IClient
{
    public delegate void NamedPipeMessage(string text);
    event NamedPipeMessage OnMessage;

    void Connect(
        string pipeName,
        int timeout,
        bool startCommunication = true);

    string? GetMessage(int timeout);
    void StopCommunication();
}
