/*
 * Timeout exception whose message names the command, trimmed; command must be non-null.
 */
namespace VR.Tool.Device.Exceptions
{
    public class ResponseTimeoutException : Exception
    {
        public ResponseTimeoutException(string command)
            : base($"Response for command {command.Trim()} timed out.")
        {
        }
    }
}
