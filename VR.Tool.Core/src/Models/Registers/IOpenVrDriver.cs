/*
 * Holds a boolean IPD overlay register and an enum register for IPD rounding.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers;

public interface IOpenVrDriver
{
    IBoolRegister IpdOverlay { get; }
    IEnumRegister<IpdRoundingType> IpdRounding { get; }
}
