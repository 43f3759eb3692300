/*
 * Holds the hardware button's three register arrays: click action, keyboard shortcut and
 * executable path. The constructor creates each one once from the register factory, under a
 * /HwButton path.
 */
namespace VR.Tool.Core.Dorranix.Models.Registers;

using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Models.Registers.ArrayRegisters;
using VR.Tool.Core.Dorranix.Enums;

public class HwButton : IHwButton
{
  public HwButton(IRegisterFactory registerFactory)
  {
      ExecutePaths = registerFactory.CreateArray<string>("/HwButton/execPath");
      KeyboardShortcuts = registerFactory.CreateArray<string>("/HwButton/shortkeys");
      ButtonsAction = registerFactory.CreateEnumArray<ButtonActionType>("/HwButton/click");
  }

  public IEnumArrayRegister<ButtonActionType> ButtonsAction { get; }
  public IArrayRegister<string> KeyboardShortcuts { get; }
  public IArrayRegister<string> ExecutePaths { get; }
}
