/*
 * Managed records of a headset's identity: HmdIdent carries a serial number plus a left and a
 * right HmdPanel. Each panel records its ids, serial numbers, orientation and tiling settings.
 */
namespace SelmeVik.DevCom
{
    public class HmdPanel
    {
        public enum Orientation : int
        {
            /// <summary>
            /// Unknown = 0 is also the default value of an Orientation field that is never
            /// assigned.
            /// </summary>
            Unknown = 0,
            Landscape = 1,
            LandscapeFlipped = 2,
            Portrait = 3,
            PortraitFlipped = 4,
        };

        public class TiledConfig
        {
            public bool enabled;
            public int horizontalTiles;
            public int verticalTiles;
            public int horizontalLocation;
            public int verticalLocation;
        };

        public string id;
        public uint sn;
        public string displaySn;
        public string manufacturerId;
        public string productId;
        public Orientation orientation;
        public TiledConfig tiledConfig;
    };

    public class HmdIdent
    {
        public string sn;
        public HmdPanel left;
        public HmdPanel right;
    };


}
