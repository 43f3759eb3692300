/*
 * Declares the flash callback, which receives its progress as an int.
 */
namespace DeviceComms
{
    public delegate void FlashCallbackDelegate(int progress);
}
