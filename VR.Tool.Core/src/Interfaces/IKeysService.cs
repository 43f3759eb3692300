/*
 * Returns a shortcut string within a ushort timeout, 0 to 65535; CancelGet cancels a pending read.
 */
namespace VR.Tool.Core.Interfaces;

public interface IKeysService
{
    string GetShortcut(ushort timeout);
    void CancelGet();
}
