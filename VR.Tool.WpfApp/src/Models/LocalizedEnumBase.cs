/*
 * Base record for localized enum values. ToString shows the localized text, and each subclass
 * supplies GetOrigin.
 */
namespace VR.Tool.WpfApp.Models
{
    public abstract record LocalizedEnumBase(string Localization) : ISearchable
    {
        public override string ToString()
        {
            return Localization;
        }

        public abstract LocalizedEnumBase GetOrigin();
    }
}
