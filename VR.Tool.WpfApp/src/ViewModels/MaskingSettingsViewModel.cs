/*
 * Binds a masking settings view to the mixed-reality chroma key, mesh, blending and cinema
 * registers taken from IMr, and to mesh status and tracker queries on ISystemService. The single
 * SelectedMaskingType choice is kept in step with the OverlayMode and ChromaKeyType integer
 * registers in both directions. Changing the selection writes those registers, and a change on
 * either register re-derives the selection. The chroma key colour lives in Hue, Saturation and
 * Value registers and is mirrored into ColorBrush whenever they change; it can be picked, saved to
 * a .color file or loaded from one. The mesh shown and wireframe flags are read from the system
 * service at construction and when the device opens, and after that they follow the service's
 * change events.
 */
using Microsoft.Extensions.Logging;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Helpers;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Services;
using VR.Tool.Device.EventArguments;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Factories;

namespace VR.Tool.WpfApp.ViewModels
{
    /// <summary>
    /// Exposes the device registers directly as properties, so bindings read and write device
    /// values through them. The view model itself holds only the masking selection, the uniform
    /// scale, the brush, the two mesh flags and the tracker list.
    /// </summary>
    public class MaskingSettingsViewModel : ViewModelBase
    {
        private readonly ILogger<MaskingSettingsViewModel> _logger;
        private readonly IContext _context;
        private readonly IImportExportService _importExportService;
        private readonly ISystemService _systemService;
        private readonly IDevice _device;
        private readonly IStringRegister _trackerId;
        private readonly IPopupWindowProvider _popupWindowProvider;

        /// <summary>
        /// Default selection only; the runtime constructor overwrites it from the registers before
        /// any register event is wired.
        /// </summary>
        private MaskingType _selectedMaskingType = MaskingType.Overlay;
        /// <summary>
        /// Holds the last value applied through UniformScale; it is not read back from XScale,
        /// YScale or ZScale.
        /// </summary>
        private double _uniformScale;
        /// <summary>
        /// A mutable brush whose Color is changed in place by UpdateColorBrush rather than being
        /// replaced.
        /// </summary>
        private SolidColorBrush _colorBrush = new SolidColorBrush(Colors.White);
        private bool _isMeshShown;
        private bool _isWireframeEnabled;
        /// <summary>
        /// Replaced as a whole by OnRefreshTrackerIds instead of being edited item by item.
        /// </summary>
        private ObservableCollection<string> _trackerIds = new ObservableCollection<string>();


        // This parameterless constructor is used by WPF designer only
#pragma warning disable CS8618
        public MaskingSettingsViewModel()
#pragma warning restore CS8618
        {
            _logger = null!;
            _context = null!;
            _importExportService = null!;
            _selectedMaskingType = MaskingType.Overlay;
            _popupWindowProvider = null!;
            _systemService = null!;
            _device = null!;
            ToggleMeshCommand = null!;
            ToggleWireframeCommand = null!;
            OverlayMode = null!;
            ChromaKeyType = null!;
            XOffset = null!;
            YOffset = null!;
            ZOffset = null!;
            XRotation = null!;
            YRotation = null!;
            ZRotation = null!;
            MeshFilePath = null!;
            MeshColorEnabled = null!;
            IsMeshShown = false;
            IsWireframeEnabled = false;
            Reproject = null!;
            XScale = null!;
            YScale = null!;
            ZScale = null!;
            Hue = null!;
            Saturation = null!;
            Value = null!;
            _colorBrush = null!;
            HueTolerance = null!;
            SaturationTolerance = null!;
            ValueTolerance = null!;
            Denoise = null!;
            HorizontalRotation = null!;
            VerticalRotation = null!;
            Distance = null!;
            IsTrackingEnabled = null!;
            MeshColor = null!;
            IsHeadsetAttached = null!;
            IsStereoscopicVideoEnabled = null!;
            SelectMeshFileCommand = null!;
            ReloadMeshFileCommand = null!;
            DeleteMeshFileCommand = null!;
            SelectFillColorCommand = null!;
            SelectFillColorForChromaCommand = null!;
            RestoreDefaultOffsetRotationScaleCommand = null!;
            RestoreDefaultRotationsAndDistanceCommand = null!;
            UpdateCinemaDesktopCommand = null!;
            SaveColorCommand = null!;
            LoadColorCommand = null!;
            RefreshTrackerIdsCommand = null!;
            _trackerId = null!;
        }

        /// <summary>
        /// Reads every register from mr except the tracker serial number, which comes from
        /// registers.Mr. The order of the first steps matters: the initial masking type is computed
        /// from OverlayMode and ChromaKeyType before their ValueChanged handlers are attached.
        /// </summary>
        public MaskingSettingsViewModel(
            ILogger<MaskingSettingsViewModel> logger,
            IMr mr,
            IDevice device,
            IContext context,
            ISystemService systemService,
            IPopupWindowProvider popupWindowProvider,
            IImportExportService importExportService,
            IRegisters registers,
            ICommandFactory commandFactory)
        {
            _logger = logger;
            _device = device;
            _context = context;
            _systemService = systemService;
            _popupWindowProvider = popupWindowProvider;
            _importExportService = importExportService;

            var chromaKey = mr.ChromaKey;
            var mesh = mr.ChromaKey.Mesh;
            var blending = mr.ChromaKey.Blending;
            var cinemaMode = mr.ChromaKey.CinemaMode;

            OverlayMode = chromaKey.OverlayMode;
            ChromaKeyType = chromaKey.ChromaKeyType;
            var selectedMaskingType = GetMaskingTypeFromOverlayAndChromaKey(OverlayMode.Value, ChromaKeyType.Value);
            // Assigning the field instead of SelectedMaskingType skips
            // OnSelectedMaskingTypeChanged, so construction does not write the derived selection
            // back into the registers.
            _selectedMaskingType = MaskingTypes.Single(maskingType => maskingType.Value == selectedMaskingType).Value;
            OverlayMode.ValueChanged += MaskingTypeValueChanged;
            ChromaKeyType.ValueChanged += MaskingTypeValueChanged;

            MeshFilePath = mesh.FilePath;
            // Any later path change, whether from the file dialog or the delete command, reaches
            // this handler and asks the system service to reload the mesh.
            MeshFilePath.RegisterWeakEventHandler(MeshFilePath_ValueChanged);

            Reproject = mesh.Reproject;
            XOffset = chromaKey.Mesh.XOffset;
            YOffset = chromaKey.Mesh.YOffset;
            ZOffset = chromaKey.Mesh.ZOffset;
            XRotation = chromaKey.Mesh.XRotation;
            YRotation = chromaKey.Mesh.YRotation;
            ZRotation = chromaKey.Mesh.ZRotation;

            // The mesh flags start from the service's current status; later changes arrive through
            // the events subscribed below and through device open.
            IsMeshShown = systemService.GetStatusMrMeshMask();
            IsWireframeEnabled = systemService.GetStatusMrMeshWireframe();

            XScale = mesh.XScale;
            YScale = mesh.YScale;
            ZScale = mesh.ZScale;

            Hue = chromaKey.Color.Hue;
            Hue.RegisterWeakEventHandler(HueChanged);
            Saturation = chromaKey.Color.Saturation;
            Saturation.RegisterWeakEventHandler(SaturationChanged);
            Value = chromaKey.Color.Value;
            Value.RegisterWeakEventHandler(ValueChanged);
            // Brings the brush in line with the stored HSV once; after this the three registered
            // handlers keep it current.
            UpdateColorBrush();

            HueTolerance = chromaKey.Color.HueTolerance;
            SaturationTolerance = chromaKey.Color.SaturationTolerance;
            ValueTolerance = chromaKey.Color.ValueTolerance;

            Denoise = blending.Denoises;

            HorizontalRotation = cinemaMode.HorizontalRotation;
            VerticalRotation = cinemaMode.VerticalRotation;
            Distance = cinemaMode.Distance;

            IsTrackingEnabled = mesh.TrackingEnabled;

            MeshColor = mesh.Fill.Color;
            MeshColorEnabled = mesh.Fill.Enabled;

            IsHeadsetAttached = cinemaMode.HeadsetAttached;
            IsStereoscopicVideoEnabled = cinemaMode.StereoscopicVideoEnabled;

            SelectMeshFileCommand = new RelayCommand(_ => OnSelectMeshFile());
            ReloadMeshFileCommand = commandFactory.CreateRuntimeRunningCommand(_ => OnReloadMeshFile());
            // When resetting to the default changes the path, the reload handler registered above
            // runs as well.
            DeleteMeshFileCommand = new RelayCommand(_ => MeshFilePath.ResetToDefault());

            SelectFillColorCommand = new RelayCommand(_ => OnSelectFillColor());
            SelectFillColorForChromaCommand = new RelayCommand(_ => OnSelectFillColorForChroma());

            SaveColorCommand = new RelayCommand(async _ => await OnSaveColorAsync());
            LoadColorCommand = new RelayCommand(async _ => await OnLoadColorAsync());

            RefreshTrackerIdsCommand = new RelayCommand(_ => OnRefreshTrackerIds());
            RestoreDefaultOffsetRotationScaleCommand = new RelayCommand(_ => OnRestoreDefaultsOffsetRotationScale());
            RestoreDefaultRotationsAndDistanceCommand = new RelayCommand(_ => OnRestoreDefaultsRotationsAndDistance());
            UpdateCinemaDesktopCommand = commandFactory.CreateRuntimeRunningCommand(_ => OnMrCinemaUpdatePosition());

            // Subscribed only after both flags have been initialised from the status calls above.
            _systemService.IsMrMeshMaskShownChanged += SystemService_IsMrMeshMaskShownChanged;
            _systemService.IsMrMeshWireframeShownChanged += SystemService_IsMrMeshWireframeShownChanged;

            ToggleMeshCommand = commandFactory.CreateRuntimeRunningCommand(async _ => await OnToggleMrMeshAsync());
            ToggleWireframeCommand = commandFactory.CreateRuntimeRunningCommand(async @_ => await OnToggleWireframeAsync());

            _device.OpenedStateChanged += Device_OpenedStateChanged;
            _trackerId = registers.Mr.ChromaKey.Mesh.TrackerSerialNumber;
            // Fills TrackerIds once here; afterwards it changes only through
            // RefreshTrackerIdsCommand.
            OnRefreshTrackerIds();
        }


        /// <summary>
        /// The visibility flags are computed on every read. OnSelectedMaskingTypeChanged raises
        /// notifications for all three so that the view re-reads them.
        /// </summary>
        public bool IsMesh3DVisible => SelectedMaskingType switch
        {
            MaskingType.Mesh3D or MaskingType.Mesh3DAndChromaKey => true,
            _ => false,
        };

        public bool IsChromaKeyVisible => SelectedMaskingType switch
        {
            MaskingType.ChromaKey or
            MaskingType.CombinedXor or
            MaskingType.CombinedAnd or
            MaskingType.Mesh3DAndChromaKey => true,
            _ => false,
        };

        public bool IsCinemaVisible => SelectedMaskingType is MaskingType.Cinema;

        /// <summary>
        /// Builds a fresh array on every read, with one entry per enum member. Each label is looked
        /// up by a key made of the enum type name and the member name, for example
        /// MaskingType_Cinema for MaskingType.Cinema.
        /// </summary>
        public TextValueViewModel<MaskingType>[] MaskingTypes =>
            Enum.GetValues<MaskingType>().Select(maskingType =>
                new TextValueViewModel<MaskingType>(
                    TranslationManager.Instance.TranslationProvider
                        .GetTranslation($"{maskingType.GetType().Name}_{maskingType}"), maskingType)).ToArray();

        public MaskingType SelectedMaskingType
        {
            get => _selectedMaskingType;
            // Runs OnSelectedMaskingTypeChanged as the change callback, so a choice made in the
            // view is pushed into the registers.
            set => SetProperty(ref _selectedMaskingType, value, onChanged: OnSelectedMaskingTypeChanged);
        }

        // Chroma key settings
        public IIntegerRegister OverlayMode { get; }
        public IIntegerRegister ChromaKeyType { get; }

        // Mesh settings
        public IDoubleRegister XOffset { get; }
        public IDoubleRegister YOffset { get; }
        public IDoubleRegister ZOffset { get; }
        public IDoubleRegister XRotation { get; }
        public IDoubleRegister YRotation { get; }
        public IDoubleRegister ZRotation { get; }

        public double UniformScale
        {
            get => _uniformScale;
            set
            {
                // Clamps to XScale's range only, then writes the same value to all three axes.
                // With an XScale range of 0.1 to 5, setting 8 stores 5 in XScale, YScale and
                // ZScale; the bounds of YScale and ZScale are not consulted.
                if (value > XScale.Maximum)
                {
                    value = XScale.Maximum;
                }

                if (value < XScale.Minimum)
                {
                    value = XScale.Minimum;
                }

                // The clamped value is stored, so the view shows what was applied rather than what
                // was typed.
                SetProperty(ref _uniformScale, value);
                XScale.Value = value;
                YScale.Value = value;
                ZScale.Value = value;
            }
        }

        public IDoubleRegister XScale { get; }
        public IDoubleRegister YScale { get; }
        public IDoubleRegister ZScale { get; }

        // Chroma key adjusting
        public IDoubleRegister Hue { get; }
        public IDoubleRegister Saturation { get; }
        public IDoubleRegister Value { get; }

        /// <summary>
        /// The setter exists for binding, but UpdateColorBrush only changes the Color of the
        /// existing brush.
        /// </summary>
        public SolidColorBrush ColorBrush
        {
            get => _colorBrush;
            set => SetProperty(ref _colorBrush, value);
        }

        public IDoubleRegister HueTolerance { get; }
        public IDoubleRegister SaturationTolerance { get; }
        public IDoubleRegister ValueTolerance { get; }

        public IDoubleRegister Denoise { get; }

        // Camera mode settings
        public IDoubleRegister HorizontalRotation { get; }
        public IDoubleRegister VerticalRotation { get; }
        public IDoubleRegister Distance { get; }

        // Mesh file path
        public NullableStringRegister MeshFilePath { get; }

        // Is mesh shown
        public bool IsMeshShown
        {
            get => _isMeshShown;
            set => SetProperty(ref _isMeshShown, value);
        }

        // Is wireframe enabled
        public bool IsWireframeEnabled
        {
            get => _isWireframeEnabled;
            set => SetProperty(ref _isWireframeEnabled, value);
        }

        /// <summary>
        /// Read-only property; the selected tracker serial number is written through the register
        /// itself.
        /// </summary>
        public IStringRegister TrackerId => _trackerId;

        public ObservableCollection<string> TrackerIds
        {
            get => _trackerIds;
            set => SetProperty(ref _trackerIds, value);
        }

        public ICommand ToggleMeshCommand { get; init; }

        public ICommand ToggleWireframeCommand { get; init; }

        public BoolRegister Reproject { get; }

        public BoolRegister IsTrackingEnabled { get; }

        public IMeshColor MeshColor { get; }

        public BoolRegister MeshColorEnabled { get; }

        public BoolRegister IsHeadsetAttached { get; }

        public BoolRegister IsStereoscopicVideoEnabled { get; }

        // Commands
        public ICommand SelectMeshFileCommand { get; }

        public ICommand ReloadMeshFileCommand { get; }

        public ICommand DeleteMeshFileCommand { get; }

        public ICommand SelectFillColorCommand { get; }

        public ICommand SelectFillColorForChromaCommand { get; }

        public ICommand RestoreDefaultOffsetRotationScaleCommand { get; }

        public ICommand RestoreDefaultRotationsAndDistanceCommand { get; }

        public ICommand UpdateCinemaDesktopCommand { get; }

        public ICommand SaveColorCommand { get; }

        public ICommand LoadColorCommand { get; }

        public ICommand RefreshTrackerIdsCommand { get; }

        /// <summary>
        /// Writes the registers first, then announces the three visibility flags so the view
        /// switches to the matching settings panels.
        /// </summary>
        private void OnSelectedMaskingTypeChanged(object? sender, EventArgs e)
        {
            ReflectMaskingTypeToOverlayModeAndChromaKey();

            OnPropertyChanged(nameof(IsMesh3DVisible));
            OnPropertyChanged(nameof(IsChromaKeyVisible));
            OnPropertyChanged(nameof(IsCinemaVisible));
        }

        /// <summary>
        /// UniformScale = 1 goes through its clamping setter. If 1 lies outside XScale's range, the
        /// nearest bound is written to all three axes instead.
        /// </summary>
        private void OnRestoreDefaultsOffsetRotationScale()
        {
            XOffset.ResetToDefault();
            YOffset.ResetToDefault();
            ZOffset.ResetToDefault();
            XRotation.ResetToDefault();
            YRotation.ResetToDefault();
            ZRotation.ResetToDefault();
            UniformScale = 1;
        }

        private void OnRestoreDefaultsRotationsAndDistance()
        {
            HorizontalRotation.ResetToDefault();
            VerticalRotation.ResetToDefault();
            Distance.ResetToDefault();
        }

        /// <summary>
        /// MeshColor channels are fractions from 0 to 1, converted to bytes for the picker and back
        /// again on confirm. A channel of 0.5 gives 127.5, which Math.Round's default to-even
        /// rounding turns into 128; on return, 128 / 255 stores about 0.502. A cancelled picker
        /// returns null and leaves the colour untouched.
        /// </summary>
        private void OnSelectFillColor()
        {
            var color = _popupWindowProvider.ShowColorPickerAndGetResult(
                System.Drawing.Color.FromArgb(
                    (byte)Math.Round(MeshColor.R.Value * 255),
                    (byte)Math.Round(MeshColor.G.Value * 255),
                    (byte)Math.Round(MeshColor.B.Value * 255)),
                PopupButtonType.Primary,
                PopupButtonType.Cancel);

            if (color != null)
            {
                MeshColor.R.Value = color.Value.R / 255.0;
                MeshColor.G.Value = color.Value.G / 255.0;
                MeshColor.B.Value = color.Value.B / 255.0;
            }
        }

        private void OnSelectFillColorForChroma()
        {
            // The picker starts from the current key colour converted from HSV. The confirmed
            // colour is converted back and split across the three registers.
            var color = _popupWindowProvider.ShowColorPickerAndGetResult(ColorHelper.HsvToColor(Hue.Value, Saturation.Value, Value.Value), PopupButtonType.Primary, PopupButtonType.Cancel);
            if (color != null)
            {
                var (hue, saturation, value) = ColorHelper.ColorToHsv(color.Value);
                Hue.Value = hue;
                Saturation.Value = saturation;
                Value.Value = value;
                // Updates the brush immediately; the register change handlers also queue an update
                // through the context.
                UpdateColorBrush();
            }
        }

        /// <summary>
        /// Changes the existing brush's Color instead of assigning a new brush. As a result no
        /// ColorBrush property change is raised, and views keep the same brush instance.
        /// </summary>
        private void UpdateColorBrush()
        {
            var (r, g, b) = ColorHelper.HsvToRgb(Hue.Value, Saturation.Value, Value.Value);
            ColorBrush.Color = System.Windows.Media.Color.FromRgb(r, g, b);
        }

        private void OnSelectMeshFile()
        {
            // The dialog starts from the stored path, or from an empty directory when no mesh is
            // set. Only one file may be chosen, and OBJ and FBX files are listed by default.
            var openFileDialog = new System.Windows.Forms.OpenFileDialog
            {
                InitialDirectory = MeshFilePath.Value ?? string.Empty,
                Multiselect = false,
                Filter = "3D models (*.obj, *.fbx)|*.obj;*.fbx|All files (*.*)|*.*"
            };

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Setting the register triggers a mesh reload through MeshFilePath_ValueChanged.
                MeshFilePath.Value = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Encodes each masking type as an OverlayMode value (0 for Background, 1 for the overlay
        /// family, 2 for Cinema) plus, for the overlay family, a ChromaKeyType from 0 to 6.
        /// Background and Cinema leave ChromaKeyType as it was, because
        /// GetMaskingTypeFromOverlayAndChromaKey ignores it for those overlay modes. Every register
        /// write can raise ValueChanged and so run MaskingTypeValueChanged.
        /// </summary>
        private void ReflectMaskingTypeToOverlayModeAndChromaKey()
        {
            switch (SelectedMaskingType)
            {
                case MaskingType.Background:
                    OverlayMode.Value = 0;
                    break;

                case MaskingType.Cinema:
                    OverlayMode.Value = 2;
                    break;

                case MaskingType.Overlay:
                    ChromaKeyType.Value = 0;
                    OverlayMode.Value = 1;
                    break;

                case MaskingType.ChromaKey:
                    ChromaKeyType.Value = 1;
                    OverlayMode.Value = 1;
                    break;

                case MaskingType.CustomTexture:
                    ChromaKeyType.Value = 2;
                    OverlayMode.Value = 1;
                    break;

                case MaskingType.CombinedXor:
                    ChromaKeyType.Value = 3;
                    OverlayMode.Value = 1;
                    break;

                case MaskingType.CombinedAnd:
                    ChromaKeyType.Value = 4;
                    OverlayMode.Value = 1;
                    break;

                case MaskingType.Mesh3D:
                    ChromaKeyType.Value = 5;
                    OverlayMode.Value = 1;
                    break;

                case MaskingType.Mesh3DAndChromaKey:
                    ChromaKeyType.Value = 6;
                    OverlayMode.Value = 1;
                    break;
            }
        }

        /// <summary>
        /// Runs when either register changes, from any source, and maps the pair back to a
        /// selection. The assignment goes through the SelectedMaskingType setter rather than the
        /// field.
        /// </summary>
        private void MaskingTypeValueChanged(object? sender, EventArgs e)
        {
            var newValue = GetMaskingTypeFromOverlayAndChromaKey(OverlayMode.Value, ChromaKeyType.Value);
            SelectedMaskingType = MaskingTypes.Single(maskingType => maskingType.Value == newValue).Value;
        }

        /// <summary>
        /// Exports the colour and its three tolerances as one record; a cancelled dialog does
        /// nothing.
        /// </summary>
        private async Task OnSaveColorAsync()
        {
            var dialog = CreateFileDialog<System.Windows.Forms.SaveFileDialog>();
            var result = dialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                var file = dialog.FileName;
                await _importExportService.ExportAsync(file, new ExportedColor(Hue.Value, Saturation.Value, Value.Value, HueTolerance.Value, SaturationTolerance.Value, ValueTolerance.Value));
            }
        }

        private async Task OnLoadColorAsync()
        {
            var dialog = CreateFileDialog<System.Windows.Forms.OpenFileDialog>();
            var result = dialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                var file = dialog.FileName;
                ExportedColor color;
                // An exception from the import is logged and the method returns before any
                // assignment, so none of the six registers change on a failed load.
                try
                {
                    color = await _importExportService.ImportAsync<ExportedColor>(file);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Failed to load colour from {File}", file);
                    return;
                }

                // Writes all six registers and then refreshes the brush.
                Hue.Value = color.Hue;
                Saturation.Value = color.Saturation;
                Value.Value = color.Value;
                HueTolerance.Value = color.HueTolerance;
                SaturationTolerance.Value = color.SaturationTolerance;
                ValueTolerance.Value = color.ValueTolerance;
                UpdateColorBrush();
            }
        }

        /// <summary>
        /// Shared setup for saving and opening: the default name is Color, the .color extension is
        /// added when the user omits one, and only .color files are listed. Typing key in the save
        /// dialog, for example, yields key.color.
        /// </summary>
        private TFileDialog CreateFileDialog<TFileDialog>() where TFileDialog : System.Windows.Forms.FileDialog, new()
        {
            var dialog = new TFileDialog();
            dialog.FileName = "Color";
            dialog.AddExtension = true;
            dialog.DefaultExt = ".color";
            dialog.Filter = "Color files (*.color)|*.color";
            return dialog;
        }

        /// <summary>
        /// Inverse of ReflectMaskingTypeToOverlayModeAndChromaKey. OverlayMode 0 or 2 decides the
        /// result on its own, while 1 defers to ChromaKeyType. Any other pair, such as OverlayMode
        /// 1 with ChromaKeyType 9, or OverlayMode 3, falls through to the warning and yields
        /// Overlay.
        /// </summary>
        private MaskingType GetMaskingTypeFromOverlayAndChromaKey(int overlayMode, int chromaKeyType)
        {
            if (overlayMode == 0)
            {
                return MaskingType.Background;
            }
            else if (overlayMode == 2)
            {
                return MaskingType.Cinema;
            }
            else if (overlayMode == 1)
            {
                switch (chromaKeyType)
                {
                    case 0:
                        return MaskingType.Overlay;

                    case 1:
                        return MaskingType.ChromaKey;

                    case 2:
                        return MaskingType.CustomTexture;

                    case 3:
                        return MaskingType.CombinedXor;

                    case 4:
                        return MaskingType.CombinedAnd;

                    case 5:
                        return MaskingType.Mesh3D;

                    case 6:
                        return MaskingType.Mesh3DAndChromaKey;
                }
            }

            // It should never happen, but in case it does, we need to return some default value
            _logger.LogWarning("Unknown masking type for OverlayMode: {OverlayMode}, ChromaKeyType: {ChromaKeyType}, using {Overlay} instead", overlayMode, chromaKeyType, nameof(MaskingType.Overlay));
            return MaskingType.Overlay;
        }

        /// <summary>
        /// The register change handlers pass the brush update to _context.BeginInvoke instead of
        /// updating the brush where the event is raised.
        /// </summary>
        private void HueChanged(object? sender, EventArgs e) => _context.BeginInvoke(() => UpdateColorBrush());

        private void SaturationChanged(object? sender, EventArgs e) => _context.BeginInvoke(() => UpdateColorBrush());

        private void ValueChanged(object? sender, EventArgs e) => _context.BeginInvoke(() => UpdateColorBrush());

        private void OnReloadMeshFile() => _systemService.MrMeshReload();

        /// <summary>
        /// Passes the current IsMeshShown value to the service without changing it here; the
        /// property is updated from the service's change event.
        /// </summary>
        private async Task OnToggleMrMeshAsync()
        {
            await _systemService.ToggleMrMeshMaskAsync(IsMeshShown);
        }

        /// <summary>
        /// Same pattern as the mesh toggle, driven by IsWireframeEnabled and updated through the
        /// wireframe change event.
        /// </summary>
        private async Task OnToggleWireframeAsync()
        {
            await _systemService.ToggleMrMeshWireframeAsync(IsWireframeEnabled);
        }

        /// <summary>
        /// Both statuses are re-read only when the device opens; when it closes, the last known
        /// values stay.
        /// </summary>
        private void Device_OpenedStateChanged(object? sender, DeviceStateEventArgs e)
        {
            if (_device.IsOpened)
            {
                IsMeshShown = _systemService.GetStatusMrMeshMask();
                IsWireframeEnabled = _systemService.GetStatusMrMeshWireframe();
            }
        }

        /// <summary>
        /// Keeps IsMeshShown in step with the service, however the change was made.
        /// </summary>
        private void SystemService_IsMrMeshMaskShownChanged(object? sender, IsEnabledEventArgs e)
        {
            IsMeshShown = e.IsEnabled;
        }

        private void SystemService_IsMrMeshWireframeShownChanged(object? sender, IsEnabledEventArgs e)
        {
            IsWireframeEnabled = e.IsEnabled;
        }

        private void MeshFilePath_ValueChanged(object? sender, EventArgs e) => OnReloadMeshFile();

        /// <summary>
        /// Replaces the whole collection, so the TrackerIds setter raises a property change and
        /// bound lists pick up the new instance.
        /// </summary>
        private void OnRefreshTrackerIds()
        {
            string[] ids = _systemService.GetLighthouseTrackers();
            TrackerIds = new ObservableCollection<string>(ids);
        }

        private void OnMrCinemaUpdatePosition()
        {
            _systemService.MrCinemaUpdatePosition();
        }

        /// <summary>
        /// The shape written to and read from .color files. Its six fields match the registers that
        /// OnSaveColorAsync reads and OnLoadColorAsync writes.
        /// </summary>
        private record ExportedColor(double Hue, double Saturation, double Value, double HueTolerance, double SaturationTolerance, double ValueTolerance);
    }
}
