/*
 * Maps the update server's firmware response to a NewFirmwareInfo and fills it only when the
 * response carries a version.
 */
using System.Globalization;
using System.Net;
using VR.Tool.Core.Dtos;
using VR.Tool.Core.Models;
using VR.Tool.Device.Models;

namespace VR.Tool.Core.Mappings
{
    public static class UpdateServerDtoMappingExtensions
    {
        private static readonly string BuildDateFormat = "dd.MM.yyyy";

        public static NewFirmwareInfo ToNewFirmwareInfo(this NewFirmwareResponseDto response)
        {
            var firmwareInfo = new NewFirmwareInfo();
            // With a null Version, an unfilled NewFirmwareInfo is returned rather than null.
            if (response.Version != null)
            {
                Guard.IsNotNullInContext(response.VcsVersion);
                Guard.IsNotNullInContext(response.Branch);

                // The date must match dd.MM.yyyy exactly, with a two-digit day and month; a
                // missing or differently formatted date does not throw but leaves buildDate at
                // DateTime.MinValue.
                DateTime.TryParseExact(response.BuildDate, BuildDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var buildDate);

                firmwareInfo.FirmwareId = response.Id;
                firmwareInfo.Version = new FirmwareVersion(response.Version, response.VcsVersion, response.Branch, buildDate);
                // Release notes may arrive HTML-encoded, for example "&amp;" becomes "&".
                firmwareInfo.ReleaseNotes = WebUtility.HtmlDecode(response.ReleaseNotes);
            }
            return firmwareInfo;
        }
    }
}
