/*
 * Contract for reaching the hardware button's click-action, executable-path and shortcut register
 * arrays.
 */
namespace VR.Tool.Core.Dorranix.Models.Registers;

using VR.Tool.Core.Models.Registers.ArrayRegisters;
using VR.Tool.Core.Dorranix.Enums;

public interface IHwButton
{
  IEnumArrayRegister<ButtonActionType> ButtonsAction { get; }
  IArrayRegister<string> ExecutePaths { get; }
  IArrayRegister<string> KeyboardShortcuts { get; }
}
