namespace RenbeDex
{
    /// <summary>
    /// Plain settings holder; every field has a default so an instance is usable without further
    /// setup.
    /// </summary>
    class VrgDriver
    {
        // used for filtering when base stations are to be used 
        public bool disableimu = false;

        // V4.3.5 - Auto Disambiguation Option: Auto (or empty) Same Bases, Switch Bases
        public string usedisambiguation = "auto";

        public int disambiguationdebug = 0;
        public int primarybasestation = 0;

        public bool dbhistory = false;

        // V4.5.4 - Added Bluetooth support for base stations
        public bool enableBluetooth = true;
        public bool BluetoothDetailLogging = false;

        // V4.6.7 - Added: Manual Power Management Control for Base Stations
        public string PowerManagedBaseStations = "";
        /// <summary>
        /// Not read anywhere else in this class; kept alongside PowerManagedBaseStations.
        /// </summary>
        public string PowerManagedBaseStations2 = ""; //reserved for future (helpers)
        public bool newPairing = true;

        // V 4.7.3 - Added: Automatic power management timeout for base stations
        public int InactivityTimeoutForBaseStations = 60;

        // 4.7.4 - Index HMD Brightness and Column correction settings
        public float indexHmdBrightness = 1.0f;
        /// <summary>
        /// Integer flag stored next to a float brightness where 1.0 is the default.
        /// </summary>
        public int indexHmdColumnCorrection = 1;
    }
}
