/*
 * Builds and splits the text lines of the device protocol: a request is a command word optionally
 * followed by JSON, and a response is split at its first opening brace.
 */
using System.Text;

using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;

namespace VR.Tool.Device.Helpers
{
    internal static class ProtocolCommandsHelper
    {
        public static TResponse GetResponse<TResponse>(string response)
            where TResponse : BaseResponse
        {
            return JsonSerializerHelper.Deserialize<TResponse>(GetResponse(response));
        }

        public static string CreateRequestBody(string requestType, BaseRequest? request = null)
        {
            var builder = new StringBuilder(requestType);
            if (request != null)
            {
                string serializedRequest = JsonSerializerHelper.Serialize(request);
                builder.Append(' ');
                builder.Append(serializedRequest);
            }
            
            // Example: type ident with no request gives ident followed by a newline; with a
            // request it gives ident, a space, the JSON, then the newline.
            builder.Append("\n");
            return builder.ToString();
        }

        public static string GetResponse(string response)
        {
            int startJson = response.IndexOf('{');
            if (startJson == -1)
            {
                throw new InvalidOperationException("Response does not contain json");
            }
            // Everything before the first brace is discarded, so a prefix such as a bracketed
            // command name never reaches the deserializer.
            return response[startJson..];
        }

        public static (string command, string response) GetCommandAndResponse(string response)
        {
            int startJson = response.IndexOf('{');
            if (startJson == -1)
            {
                throw new InvalidOperationException("Response does not contain json");
            }
            // Example: "[Ident] {...}" yields the command "ident", because brackets and spaces are
            // trimmed from both ends before lowercasing.
            var command = response[..startJson].Trim(new[] { '[', ']', ' ' }).ToLower();
            var res = response[startJson..];
            return (command, res);
        }
    }
}
