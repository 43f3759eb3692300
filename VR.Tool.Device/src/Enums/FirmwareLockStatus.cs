namespace VR.Tool.Device.Enums
{
    /// <summary>
    /// FW Lock
    /// </summary>
    public enum FirmwareLockStatus
    {
        /// <summary>
        /// No
        /// </summary>
        UnsafeCannotLock,

        /// <summary>
        /// Yes, previous fw version.
        /// </summary>
        UnsafeCanLock,

        /// <summary>
        /// Yes, successful
        /// </summary>
        Safe
    }
}
