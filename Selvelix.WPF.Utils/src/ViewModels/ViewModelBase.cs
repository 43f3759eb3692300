/*
 * Base for view models that adds a settable NavigationKey to BindableBase.
 */
using Selvelix.Common.Bindable;

namespace Selvelix.WPF.Utils.ViewModels;

public class ViewModelBase : BindableBase
{
    public string? NavigationKey { get; set; }
}
