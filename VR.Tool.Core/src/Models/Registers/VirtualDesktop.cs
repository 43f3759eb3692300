/*
 * Creates the virtual desktop rendering registers under /Rendering/virtualDesktop. Rounding and
 * alpha are doubles with two decimal places, pixels per meter is an integer, and single desktop is
 * a flag, all exposed through register interfaces.
 */
using VR.Tool.Core.Services.Registers;

namespace VR.Tool.Core.Models.Registers;

public class VirtualDesktop : IVirtualDesktop
{
    public IDoubleRegister Rounding { get; }
    public IDoubleRegister Alpha { get; }

    public IIntegerRegister PixelsPerMeter { get; }

    public IBoolRegister SingleDesktop { get; }

    public VirtualDesktop(IRegisterFactory registerFactory)
    {
        Rounding = registerFactory.CreateDouble("/Rendering/virtualDesktop/rounding", decimalPlaces: 2);
        Alpha = registerFactory.CreateDouble("/Rendering/virtualDesktop/alpha", decimalPlaces: 2);
        PixelsPerMeter = registerFactory.CreateInteger("/Rendering/virtualDesktop/pixelsPerMeter");
        SingleDesktop = registerFactory.CreateBool("/Rendering/virtualDesktop/singleDesktop");
    }
}
