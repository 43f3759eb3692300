/*
 * Constructor registers no rules; no view-model property is set here.
 */
using Selvelix.Common.Fakers;

namespace VR.Tool.WpfApp.ViewModels.Fakers;
public sealed class ExploreViewModelFaker : BaseBogusFaker<ExploreViewModel>
{
    public ExploreViewModelFaker()
    {
    }
}
