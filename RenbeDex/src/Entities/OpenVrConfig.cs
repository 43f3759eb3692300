using System.Collections.Generic;

namespace RenbeDex.Entities
{
    /// <summary>
    /// OpenVR's %LOCALAPPDATA%\openvr\openvrpaths.vrpath: its config folders and runtime (SteamVR) folders.
    /// </summary>
    class OpenVrConfig
    {
        public List<string> config;
        public List<string> runtime;
    }
}
