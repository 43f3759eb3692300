/*
 * Checks a remote endpoint for a newer build of this tool, downloads its installer into a temp
 * folder and launches it elevated. IsNewerToolVersionAvailableAsync fetches the release info and
 * keeps it in NewToolInformation. UpdateToolAsync fetches the info itself if none is stored yet.
 * RunUpdate needs the info already stored and the file already downloaded.
 */
using System.Diagnostics;
using System.Net;
using System.Reflection;
using VR.Tool.Core.Dtos;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Extensions;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Settings;

namespace VR.Tool.Core.Services
{
    public class ToolUpdateService : IToolUpdateService
    {
        /// <summary>
        /// Sent as the version segment of both endpoint paths. The comparison for a newer build
        /// uses the executing assembly's version instead.
        /// </summary>
        private const string _version = "0.0.0.0";
        private readonly BuildType _buildType;
        private readonly ApplicationSettings _applicationSettings;
        private readonly IDownloadService _downloadService;
        private Version _currentToolVersion;
        private NewToolResponseDto? _newToolInformation;

        /// <summary>
        /// Reading this before any fetch throws, so RunUpdate fails if neither
        /// IsNewerToolVersionAvailableAsync nor UpdateToolAsync has run.
        /// </summary>
        public NewToolResponseDto? NewToolInformation
        {
            get
            {
                if (_newToolInformation is null)
                    throw new InvalidOperationException("Check new tool availability first.");

                return _newToolInformation;
            }
            private set
            {
                _newToolInformation = value;
            }
        }

        public ToolUpdateService(IDownloadService connectionService, ApplicationSettings applicationSettings)
        {
            _downloadService = connectionService;
            _currentToolVersion = Assembly.GetExecutingAssembly().GetName().Version!;
            _applicationSettings = applicationSettings;

            _buildType = BuildType.Stable;
        }

        public async Task UpdateToolAsync(
            Action<long> downloadSizeCallback,
            IProgress<int> downloadProgress,
            CancellationToken cancellationToken)
        {
            // Fetching here guarantees that the NewToolInformation reads below do not throw.
            if (_newToolInformation is null)
            {
                _newToolInformation = await GetNewToolInfoAsync();
            }

            var outputFileName = GetOutputFileName(NewToolInformation.Version);

            // An existing file with the same version name is removed before the download writes it
            // again.
            if (File.Exists(outputFileName))
            {
                File.Delete(outputFileName);
            }

            Uri endpoint = new($"toolDownload/{NewToolInformation.Id}/{_version}-{_buildType.GetUriString()}", UriKind.Relative);
            await _downloadService.DownloadFileAsync(endpoint, outputFileName, downloadSizeCallback, downloadProgress, cancellationToken);
        }

        public void RunUpdate()
        {
            var processInfo = new ProcessStartInfo(GetOutputFileName(NewToolInformation.Version))
            {
                Verb = "runas",
                UseShellExecute = true
            };

            // The runas verb with shell execution asks Windows to start the installer elevated. A
            // null process is turned into an exception.
            var process = Process.Start(processInfo);

            if (process is null)
            {
                throw new Exception("Could not start downloaded installer.");
            }
        }

        public async Task<bool> IsNewerToolVersionAvailableAsync()
        {
            NewToolInformation = await GetNewToolInfoAsync();
            var version = Version.Parse(NewToolInformation.Version);
            return version > _currentToolVersion;
        }

        private static string GetOutputFileName(string version)
        {
            // For version "3.0.1" the result is the temp path plus VR-Tool\vr-tool-3.0.1.exe.
            string tempPath = Path.GetFullPath(Path.Combine(Path.GetTempPath(), "VR-Tool"));
            string downloadPath = Path.GetFullPath(Path.Combine(tempPath, $"vr-tool-{version}.exe"));

            // A version containing path separators or ".." would place the file outside the
            // VR-Tool folder. That makes the directory check fail and the method throw.
            if (!string.Equals(Path.GetDirectoryName(downloadPath), tempPath, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException($"Invalid tool version {version}.");
            }

            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }

            return downloadPath;
        }

        private async Task<NewToolResponseDto> GetNewToolInfoAsync()
        {
            Uri endpoint = new($"newerTool/{GetApplicationMode()}/{_version}/{_buildType.GetUriString()}", UriKind.Relative);
            var newerToolInformation = await _downloadService.FetchDownloadDataAsync<NewToolResponseDto>(endpoint);
            // The release notes are decoded from HTML entities before they are stored.
            newerToolInformation.ReleaseNotes = WebUtility.HtmlDecode(newerToolInformation.ReleaseNotes);

            return newerToolInformation;
        }

        /// <summary>
        /// Any application mode other than these three throws.
        /// </summary>
        private string GetApplicationMode() => _applicationSettings.ApplicationMode switch
        {
            ApplicationModeType.Full => "Full",
            ApplicationModeType.Online => "Online",
            ApplicationModeType.Testing => "Testing",
            _ => throw new InvalidOperationException($"Unknown application mode {_applicationSettings.ApplicationMode}")
        };
    }
}
