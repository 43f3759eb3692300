using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Models.Registers
{
    internal class EyeTracking : IEyeTracking
    {
        public EyeTracking(IRegisterFactory registerFactory)
        {
            IsAutoStartEnabled = registerFactory.CreateBool("/Eyes/autostartEyeTracking");
            IsAdvancedCalibrationEnabled = registerFactory.CreateBool("/Eyes/advancedEyeTracking");
            HeatmapType = registerFactory.CreateEnum<HeatmapType>("/Eyes/Heatmap/type");
            HeatmapResolution = registerFactory.CreateInteger("/Eyes/Heatmap/resolution");
            HeatmapOpacity = registerFactory.CreateDouble("/Eyes/Heatmap/opacity", 2);
        }

        public BoolRegister IsAutoStartEnabled { get; }
        public BoolRegister IsAdvancedCalibrationEnabled { get; }
        public EnumRegister<HeatmapType> HeatmapType { get; }
        public IIntegerRegister HeatmapResolution { get; }
        public IDoubleRegister HeatmapOpacity { get; }
    }
}
