/*
 * Creates a MaskingSettingsViewModel with its parameterless constructor on first use of the class
 * and exposes it read-only.
 */
using Bogus.DataSets;
using Newtonsoft.Json.Linq;
using VR.Tool.Core.Models.Registers;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData;

public static class MaskingSettingsDesignData
{
    static MaskingSettingsDesignData()
    {
        ViewModel = new MaskingSettingsViewModel();
    }

    public static MaskingSettingsViewModel ViewModel { get; }
}
