/*
 * Adds the register's step Resolution, Minimum and Maximum to the deferred register view model,
 * reading each from the register on every access, for example to bind range limits.
 */
using VR.Tool.Core.Models.Registers;

namespace VR.Tool.WpfApp.ViewModels;

public class DeferredDoubleRegisterViewModel : DeferredRegisterViewModel<double>
{
    private readonly IDoubleRegister _register;

    public DeferredDoubleRegisterViewModel(IDoubleRegister register) : base(register)
    {
        _register = register;
    }

    public double? Resolution => _register.Resolution;
    public double Minimum => _register.Minimum;
    public double Maximum => _register.Maximum;
}
