/*
 * Holds one VrgWizardDriversPageViewModel, made by its parameterless constructor when the class is
 * first used, in a static property that, unlike most here, also has a setter.
 */
using FluentValidation;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Device.Models;
using VR.Tool.WpfApp.ViewModels.Vrg;

namespace VR.Tool.WpfApp.DesignData;

public static class ElletorWizardDriversPageDesignData
{
    static ElletorWizardDriversPageDesignData()
    {
        ViewModel = new VrgWizardDriversPageViewModel();
    }
        
    public static VrgWizardDriversPageViewModel ViewModel { get; set; }
}
