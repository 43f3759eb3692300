/*
 * Abstract base for models that adds nothing to BindableBase.
 */
using Selvelix.Common.Bindable;

namespace Selvelix.WPF.Utils.Models;

public abstract class ModelBase: BindableBase
{
}
