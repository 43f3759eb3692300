/*
 * Exposes the Polhemus tracker offset and merge settings for binding. The offset is three position
 * registers and three rotation registers, all from `Tracking.Polhemus.TrackerOffset`. It also
 * exposes the current tracking register. The constructor only copies register references, and no
 * events are wired.
 */
using System.Windows.Input;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Models.Registers;

namespace VR.Tool.WpfApp.ViewModels;

public class PolhemusSettingsViewModel : ViewModelBase
{
    private readonly TrackingRegister _current;
    private readonly IDoubleRegister _x;
    private readonly IDoubleRegister _y;
    private readonly IDoubleRegister _z;
    private readonly IDoubleRegister _rotationDegreeX;
    private readonly IDoubleRegister _rotationDegreeY;
    private readonly IDoubleRegister _rotationDegreeZ;
    private BoolRegister _internalSensorMerge;
    private ICommand _reset;

    public PolhemusSettingsViewModel()
    {
    }

    public PolhemusSettingsViewModel(IRegisters registers)
    {
        // `Current` is read from the same `registers.Tracking.Current` as in the OptiTrack view
        // model.
        _current = registers.Tracking.Current;

        // All six offset registers come from the one `TrackerOffset` group: X, Y and Z here, the
        // rotation registers below.
        _x = registers.Tracking.Polhemus.TrackerOffset.X;
        _y = registers.Tracking.Polhemus.TrackerOffset.Y;
        _z = registers.Tracking.Polhemus.TrackerOffset.Z;

        _rotationDegreeX = registers.Tracking.Polhemus.TrackerOffset.RotationDegreeX;
        _rotationDegreeY = registers.Tracking.Polhemus.TrackerOffset.RotationDegreeY;
        _rotationDegreeZ = registers.Tracking.Polhemus.TrackerOffset.RotationDegreeZ;

        _internalSensorMerge = registers.Tracking.Polhemus.Merge;
    }

    public TrackingRegister Current => _current;
    public IDoubleRegister X => _x;

    public IDoubleRegister Y => _y;

    public IDoubleRegister Z => _z;

    public IDoubleRegister RotationDegreeX => _rotationDegreeX;

    public IDoubleRegister RotationDegreeY => _rotationDegreeY;

    public IDoubleRegister RotationDegreeZ => _rotationDegreeZ;

    public BoolRegister InternalSensorMerge => _internalSensorMerge;
}
