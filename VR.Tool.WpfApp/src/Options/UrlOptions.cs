/*
 * Holds the portal, website, support email and EULA strings. default! only silences nullability
 * warnings, so each value stays null until it is assigned.
 */
namespace VR.Tool.WpfApp.Options
{
    public class UrlOptions
    {
        public string DraviRexPortalBaseUrl { get; set; } = default!;
        public string DorranixWebsiteUrl { get; set; } = default!;
        public string DorranixSupportEmailAddress { get; set; } = default!;
        public string UltraleapEulaUrl { get; set; } = default!;
    }
}
