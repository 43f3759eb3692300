/*
 * Exposes the rendering settings: render quality, foveated region size and quality, and the
 * upscaling algorithm, quality and sharpness registers. It also tracks three status values from
 * the system service: the recommended resolution, the foveated recommended resolution and the
 * upscaling factor. The upscaled resolutions are computed from these three on every read. When the
 * device opens, all three are read from the service; when it closes, all three are cleared to
 * null. Between those points, each one is updated by its own change event. The setters also raise
 * notifications for the derived properties that depend on them, so bindings to the upscaled
 * resolutions refresh.
 */
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Helpers;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Services;
using VR.Tool.Device.EventArguments;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Factories;

namespace VR.Tool.WpfApp.ViewModels
{
    /// <summary>
    /// Rendering settings
    /// </summary>
    public partial class RenderingSettingsViewModel : ViewModelBase
    {
        private readonly IDevice _device;
        private readonly ISystemService _systemService;
        private readonly IDoubleRegister _resolution;
        private readonly IDoubleRegister _foveatedRenderQuality;
        private readonly IDoubleRegister _verticalSize;
        private readonly IDoubleRegister _horizontalSize;
        private readonly IDoubleRegister _sharpness;
        private Resolution _renderingResolution;
        private Resolution _foveatedRenderingResolution;
        private double? _upscalingFactor;

        /// <summary>
        /// The parameterless constructor subscribes to nothing and leaves every register and status
        /// value null.
        /// </summary>
        public RenderingSettingsViewModel()
        {
        }

        public RenderingSettingsViewModel(IDevice device,
                                          IRegisters registers,
                                          ISystemService systemService,
                                          ILocalizedEnumViewModelFactory localizedEnumViewModelFactory)
        {
            _device = device;
            _systemService = systemService;
            // Only changes in the open state are handled. Until the device next opens, or a
            // resolution or factor event arrives, the status values stay null even if the device
            // is already open.
            device.OpenedStateChanged += Device_OpenedStateChanged;

            _resolution = registers.Rendering.RenderQuality;
            _foveatedRenderQuality = registers.Rendering.FovRendering.RenderQuality;
            _verticalSize = registers.Rendering.FovRendering.VerticalSize;
            _horizontalSize = registers.Rendering.FovRendering.HorizontalSize;
            // The algorithm register is hooked through `RegisterWeakEventHandler`, whereas the
            // device and service events use plain `+=`. Its only job is to refresh
            // `IsQualityVisible`.
            registers.Rendering.Upscaling.Algorithm.RegisterWeakEventHandler(Algorithm_Changed);
            Algorithm = localizedEnumViewModelFactory.GetLocalizedEnumViewModel(registers.Rendering.Upscaling.Algorithm);

            Quality = registers.Rendering.Upscaling.Quality;
            // The same `Quality` register is exposed twice: raw as `Quality`, and wrapped for
            // localized display as `LocalizedQualityViewModel`.
            LocalizedQualityViewModel = localizedEnumViewModelFactory.GetLocalizedEnumViewModel(Quality);

            _sharpness = registers.Rendering.Upscaling.Sharpness;

            _systemService.RenderingRecommendedResolutionChanged += SystemService_RenderingRecommendedResolutionChanged;
            _systemService.FoveatedRenderingRecommendedResolutionChanged += SystemService_FoveatedRenderingRecommendedResolutionChanged;
            _systemService.GraphicsUpscalingFactorChanged += SystemService_GraphicsUpscalingFactorChanged;

            _systemService.NotificationProcessInfoChanged += SystemService_NotificationProcessInfoChanged;
            // The initial application state comes from a direct query. Later updates come only
            // from `NotificationProcessInfoChanged`, which is subscribed just above.
            _runningApplication = _systemService.GetRunningApplicationInfo();
            _isRuntimeRunning = _runningApplication.IsRuntimeRunning();
        }

        public LocalizedEnumViewModel<RenderingUpscalingAlgorithmType> Algorithm { get; init; }

        public EnumRegister<RenderingUpscalingQualityType> Quality { get; init; }
        
        public LocalizedEnumViewModel<RenderingUpscalingQualityType> LocalizedQualityViewModel { get; init; }

        public IDoubleRegister Resolution => _resolution;

        public Resolution RenderingResolution
        {
            get => _renderingResolution;
            // Passing `UpscaledResolution` makes a change here also notify that computed property,
            // which has no field or setter of its own.
            private set => SetProperty(ref _renderingResolution, value, [nameof(UpscaledResolution)]);
        }

        public Resolution FoveatedRenderingResolution
        {
            get => _foveatedRenderingResolution;
            private set => SetProperty(ref _foveatedRenderingResolution, value, [nameof(UpscaledFoveatedResolution)]);
        }

        /// <summary>
        /// No value is cached. Each read recomputes from the current `RenderingResolution` and
        /// `UpscalingFactor`, which is why both setters name this property.
        /// </summary>
        public Resolution UpscaledResolution => UpscaledResolutionHelper.GetUpscaledResolution(RenderingResolution, UpscalingFactor);

        public Resolution UpscaledFoveatedResolution => UpscaledResolutionHelper.GetUpscaledResolution(FoveatedRenderingResolution, UpscalingFactor);

        public IDoubleRegister FoveatedRenderQuality => _foveatedRenderQuality;

        public IDoubleRegister VerticalSize => _verticalSize;

        public IDoubleRegister HorizontalSize => _horizontalSize;

        /// <summary>
        /// Quality options are hidden when the upscaling algorithm is Disabled.
        /// </summary>
        public bool IsQualityVisible => Algorithm.Value.Key != RenderingUpscalingAlgorithmType.Disabled;

        public IDoubleRegister Sharpness => _sharpness;
        /// <summary>
        /// The setter is private, yet it notifies both upscaled properties, since a new factor
        /// changes each of them.
        /// </summary>
        private double? UpscalingFactor
        {
            get => _upscalingFactor;
            set => SetProperty(ref _upscalingFactor, value, [nameof(UpscaledResolution), nameof(UpscaledFoveatedResolution)]);
        }

        private void Algorithm_Changed(object? sender, EventArgs e)
        {
            OnPropertyChanged(nameof(IsQualityVisible));
        }

        private void Device_OpenedStateChanged(object? sender, DeviceStateEventArgs e)
        {
            // The open state is read from `_device` at the moment the event is handled, not from
            // the event arguments.
            if (_device.IsOpened)
            {
                RenderingResolution = _systemService.GetStatusGraphicsRenderingRecommendedResolution();
                FoveatedRenderingResolution = _systemService.GetStatusGraphicsFoveatedRenderingRecommendedResolution();
                UpscalingFactor = _systemService.GetStatusGraphicsUpscalingFactor();
            }
            else
            {
                // Clearing all three means the upscaled properties are computed from nulls while
                // the device is closed.
                RenderingResolution = null;
                FoveatedRenderingResolution = null;
                UpscalingFactor = null;
            }
        }

        private void SystemService_RenderingRecommendedResolutionChanged(object? sender, ResolutionChangedEventArgs e)
        {
            RenderingResolution = e.Resolution;
        }

        private void SystemService_FoveatedRenderingRecommendedResolutionChanged(object? sender, ResolutionChangedEventArgs e)
        {
            FoveatedRenderingResolution = e.Resolution;
        }

        private void SystemService_GraphicsUpscalingFactorChanged(object? sender, GraphicsUpscalingFactorChangedEventArgs e)
        {
            // This handler ignores the event payload and queries the service for the current
            // factor. The resolution handlers above, by contrast, take the value straight from
            // `e.Resolution`.
            UpscalingFactor = _systemService.GetStatusGraphicsUpscalingFactor();
        }


        private void SystemService_NotificationProcessInfoChanged(object? sender, NotificationProcessInfoChangedEventArgs e)
        {
            RunningApplication = e.ApplicationInfo;
            // Both values are derived from the same `ApplicationInfo`, so the running flag and the
            // snapshot always change together.
            IsRuntimeRunning = e.ApplicationInfo.IsRuntimeRunning();
        }
    }
}
