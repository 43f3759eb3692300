// Stand-in for the vendor's update server, which the tool asks for newer tool, firmware and MR camera
// firmware builds and downloads them from (VR.Tool.Core DownloadService, AuthTokenProvider, DownloadServerConstants).
// It answers on loopback from a folder of release files, read anew on every request; a file's version
// is its name without the extension:
//   tool/<version>.<ext>                              e.g. tool/1.2.0.0.exe
//   firmware/<branch>/<hardware id>/<version>.<ext>    e.g. firmware/stable/AB/1.0.0.7.bin
//   mr-firmware/<branch>/<hardware id>/<version>.<ext>
// "<release file>.notes" holds a release's notes. A release's id is its place among the files of its kind
// in name order, from 1; its build date is the file's date and its VCS version the start of its SHA-1.
// "access-token" hands out a token; every other request needs it as its bearer token, or gets 401.
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UpdateServer;

public sealed class DownloadServer : IDisposable
{
    private static readonly string[] Keys = ["access-token", "newerTool", "toolDownload", "newerFirmware", "all-firmware",
        "firmwareDownload", "newerMrModuleFirmware", "allMrModuleFirmware", "mrModuleFirmwareDownload"];
    private readonly string _folder;
    private readonly string _token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
    private readonly HttpListener _listener = new();

    public DownloadServer(string folder, int port)
    {
        _folder = folder;
        Uri = new Uri($"http://localhost:{port}/");
        _listener.Prefixes.Add(Uri.ToString());
        _listener.Start();
        _ = ServeAsync();
    }

    public Uri Uri { get; }

    public void Dispose() => _listener.Close();

    private async Task ServeAsync()
    {
        try
        {
            while (true)
            {
                var context = await _listener.GetContextAsync();
                _ = Task.Run(() => Answer(context));
            }
        }
        catch (Exception) when (!_listener.IsListening)
        {
        }
    }

    /// <summary>
    /// The request key may follow a base path (e.g. "/elletor/newerTool/..."); the segments after it are its arguments.
    /// </summary>
    private void Answer(HttpListenerContext context)
    {
        using var response = context.Response;
        var segments = context.Request.Url!.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries);
        var at = Array.FindIndex(segments, Keys.Contains);
        if (at < 0)
        {
            response.StatusCode = 404;
            return;
        }

        var args = segments[(at + 1)..];
        if (segments[at] == "access-token")
        {
            Write(response, "text/plain", Encoding.UTF8.GetBytes(_token));
            return;
        }

        if (context.Request.Headers["Authorization"] != $"Bearer {_token}")
        {
            response.StatusCode = 401;
            return;
        }

        object? answer = segments[at] switch
        {
            "newerTool" => Newest(Releases("tool"), args[1]),
            "newerFirmware" => Newest(Releases("firmware").Where(r => Asked(r, args)), args[1]),
            "newerMrModuleFirmware" => Newest(Releases("mr-firmware").Where(r => Asked(r, args)), args[1]),
            "all-firmware" => Releases("firmware").GroupBy(r => r.Branch!).ToDictionary(g => g.Key, g => g.ToArray()),
            "allMrModuleFirmware" => Releases("mr-firmware").GroupBy(r => r.Branch!).ToDictionary(g => g.Key, g => g.ToArray()),
            _ => null
        };
        if (answer is not null)
        {
            Write(response, "application/json", JsonSerializer.SerializeToUtf8Bytes(answer, JsonSerializerOptions.Web));
            return;
        }

        var kind = segments[at] switch { "toolDownload" => "tool", "firmwareDownload" => "firmware", _ => "mr-firmware" };
        var release = Releases(kind).FirstOrDefault(r => r.Id.ToString(CultureInfo.InvariantCulture) == args[0]);
        if (release is null)
        {
            response.StatusCode = 404;
            return;
        }

        Write(response, "application/octet-stream", File.ReadAllBytes(release.Path));
    }

    /// <summary>
    /// Whether a firmware release is of the hardware and branch that "{hardware id}/{version}/{branch}-{type}" asks for.
    /// </summary>
    private static bool Asked(Release release, string[] args) =>
        release.BuiltForHardware.Contains(args[0]) && release.Branch == args[2].Split('-')[0];

    /// <summary>
    /// The newest release above the asked version, or an empty object when there is none.
    /// </summary>
    private static object Newest(IEnumerable<Release> releases, string version) =>
        releases.Where(r => Version.Parse(r.Version) > Version.Parse(version)).MaxBy(r => Version.Parse(r.Version)) ?? new object();

    private List<Release> Releases(string kind)
    {
        var root = Path.Combine(_folder, kind);
        if (!Directory.Exists(root))
        {
            return [];
        }

        return Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories)
            .Where(file => !file.EndsWith(".notes", StringComparison.Ordinal))
            .Order(StringComparer.Ordinal)
            .Select((file, index) =>
            {
                var parts = Path.GetRelativePath(root, file).Split(Path.DirectorySeparatorChar);
                string[] hardware = parts.Length == 3 ? [parts[1]] : [];
                using var content = File.OpenRead(file);
                return new Release(index + 1, Path.GetFileNameWithoutExtension(file),
                    File.Exists(file + ".notes") ? File.ReadAllText(file + ".notes") : null,
                    Convert.ToHexStringLower(SHA1.HashData(content))[..8],
                    File.GetLastWriteTime(file).ToString("dd.MM.yyyy", CultureInfo.InvariantCulture),
                    parts.Length == 3 ? parts[0] : null, hardware, hardware, file);
            })
            .ToList();
    }

    private static void Write(HttpListenerResponse response, string contentType, byte[] body)
    {
        response.ContentType = contentType;
        response.ContentLength64 = body.Length;
        response.OutputStream.Write(body);
    }

    /// <summary>
    /// Serialized in the shape of the tool's NewFirmwareResponseDto; NewToolResponseDto reads its first three fields.
    /// </summary>
    private sealed record Release(int Id, string Version, string? ReleaseNotes, string VcsVersion, string BuildDate,
        string? Branch, string[] PublishedForHardware, string[] BuiltForHardware, [property: JsonIgnore] string Path);
}
