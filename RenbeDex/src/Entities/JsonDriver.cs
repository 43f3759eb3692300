namespace RenbeDex.Entities
{
    /// <summary>
    /// The driver's resources\settings\default.vrsettings: the settings section SteamVR gives the
    /// elletor driver.
    /// </summary>
    class JsonDriver
    {
        public VrgDriver driver_elletor = new VrgDriver();
    }
}
