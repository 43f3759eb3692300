/*
 * Creates the three upscaling registers under /Rendering/upscaling: algorithm and quality enum
 * registers, and a sharpness double register created with two decimal places.
 */
namespace VR.Tool.Core.Models.Registers;

using VR.Tool.Core.Enums;

public sealed class Upscaling : IUpscaling
{
    public Upscaling(IRegisterFactory registerFactory)
    {
        Algorithm = registerFactory.CreateEnum<RenderingUpscalingAlgorithmType>("/Rendering/upscaling/algorithm", false);
        Quality = registerFactory.CreateEnum<RenderingUpscalingQualityType>("/Rendering/upscaling/quality", false);
        Sharpness = registerFactory.CreateDouble("/Rendering/upscaling/sharpness", decimalPlaces: 2);
    }

    /// <inheritdoc />
    public EnumRegister<RenderingUpscalingAlgorithmType> Algorithm { get; }

    /// <inheritdoc />
    public EnumRegister<RenderingUpscalingQualityType> Quality { get; set; }

    /// <inheritdoc />
    public IDoubleRegister Sharpness { get; set; }
}
