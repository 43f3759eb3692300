namespace VR.Tool.Device.Enums
{
    /// <summary>
    /// Response status codes.
    /// </summary>
    public enum ResponseStatusCodeEnum
    {
        /// <summary>
        /// Ok must stay first, because as the first member it is the default value.
        /// </summary>
        Ok,
        Timeout,
        Err
    }
}
