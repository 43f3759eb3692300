/*
 * Passes shortcut requests straight to the IKeys instance, which is obtained once from the bridge
 * interfaces provider at construction.
 */
using SelmeVik;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.Interfaces;

namespace VR.Tool.Core.Services;

internal class KeysService : IKeysService
{
    private readonly IKeys _keys;

    public KeysService(IServiceBridgeInterfacesProvider elletorInterfacesProvider)
	{
        _keys = elletorInterfacesProvider.GetKeys();
    }

    public string GetShortcut(ushort timeout)
    {
        return _keys.GetShortcut(timeout);
    }

    public void CancelGet()
    {
        _keys.CancelGet();
    }
}
