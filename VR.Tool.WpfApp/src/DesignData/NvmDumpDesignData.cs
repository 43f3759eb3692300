/*
 * Creates one NvmDumpViewModel with its parameterless constructor and exposes it through a
 * read-only static property.
 */
using VR.Tool.WpfApp.ViewModels.FullTool;

namespace VR.Tool.WpfApp.DesignData
{
    public static class NvmDumpDesignData
    {
        static NvmDumpDesignData()
        {
            ViewModel = new NvmDumpViewModel();
        }

        public static NvmDumpViewModel ViewModel { get; }
    }
}
