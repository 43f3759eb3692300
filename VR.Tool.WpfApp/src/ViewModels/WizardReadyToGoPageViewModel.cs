/*
 * Final wizard page, giving the website URL and a mailto link to the support address, both read
 * from the configured URL options.
 */
using Microsoft.Extensions.Options;
using VR.Tool.WpfApp.Options;

namespace VR.Tool.WpfApp.ViewModels;

public class WizardReadyToGoPageViewModel : WizardPageViewModelBase
{
    private readonly IOptions<UrlOptions> _urlOptions;

    public WizardReadyToGoPageViewModel()
    {
        // Options left null, so neither URL property can be read on an instance built this way.
        _urlOptions = null!;
    }

    public WizardReadyToGoPageViewModel(IOptions<UrlOptions> options)
    {
        _urlOptions = options;
    }

    public string DorranixWebsiteUrl => _urlOptions.Value.DorranixWebsiteUrl;

    public string DorranixSupportEmailAddress => $"mailto:{_urlOptions.Value.DorranixSupportEmailAddress}";

    public override void CancelOperations()
    {
    }
}
