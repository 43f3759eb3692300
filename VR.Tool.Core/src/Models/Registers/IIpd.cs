/*
 * Double left and right PD registers with an enum auto IPD algorithm.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers;

public interface IIpd
{
    public IDoubleRegister LeftPd { get; }
    public IDoubleRegister RightPd { get; }
    public EnumRegister<AutoIpdAlgorithmType> AutoIpdAlgorithm { get; }
}
