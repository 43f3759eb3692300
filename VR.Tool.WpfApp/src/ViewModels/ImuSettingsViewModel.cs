/*
 * Turns the device's IMU messages into timing statistics and orientation angles for binding. The
 * constructor subscribes to ImuChanged, and each message is passed through the context to
 * ProcessImuMsg. ProcessImuMsg updates Period, Frequency and their spreads once per window of
 * samples, converts the rotation quaternion to Roll, Pitch and Yaw in degrees, and hands the
 * quaternion to the coordinate system. InitCoordinateSystem must run before the first message is
 * processed, because RotateObject uses that field without a check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Device;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.Models;
using VR.Tool.WpfApp.Graphics;

namespace VR.Tool.WpfApp.ViewModels
{
    public class ImuSettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Number of intervals gathered per window; the first entry of each window is skipped, so
        /// 100 intervals feed every result.
        /// </summary>
        private const int WindowLength = 101;
        private readonly Selvelix.WPF.Utils.IContext _context;
        private readonly IDeviceCommunicationService _deviceCommunicationService;
        private readonly VR.Tool.Core.Interfaces.IDevice _device;
        private readonly List<double> _dtVector = new List<double>(WindowLength);
        private CoordinatesSystem _coordinateSystem;

        private double _frequency;

        private double _frequencyDelta;

        private double _period;

        private double _periodDelta;

        private double _pitch;

        private double _roll;

        private ICommand _tare;
        /// <summary>
        /// Firmware timestamp of the previous message, 0 until the first one arrives.
        /// </summary>
        private uint _lastTime;

        private double _yaw;

        public ImuSettingsViewModel(Selvelix.WPF.Utils.IContext context, IRegisters registers,
            IDeviceCommunicationService deviceCommunicationService, VR.Tool.Core.Interfaces.IDevice device)
        {
            // Always executable; each run calls ResetImu on the communication service.
            Tare = new RelayCommand(_ => { OnReset(); }, () => true);
            Current = registers.Tracking.Current;
            _context = context;
            _deviceCommunicationService = deviceCommunicationService;
            _device = device;
            _device.ImuChanged += ImuChangedHandler;
        }

        /// <summary>
        /// Leaves every dependency null, subscribes to no event and creates no Tare command.
        /// </summary>
        internal ImuSettingsViewModel()
        {
            Current = null!;
            _context = null!;
            _deviceCommunicationService = null!;
            _device = null!;
        }

        public TrackingRegister Current { get; }

        public double Frequency
        {
            get => _frequency;
            set => SetProperty(ref _frequency, value);
        }

        public double FrequencyDelta
        {
            get => _frequencyDelta;
            set => SetProperty(ref _frequencyDelta, value);
        }

        public double Period
        {
            get => _period;
            set => SetProperty(ref _period, value);
        }

        public double PeriodDelta
        {
            get => _periodDelta;
            set => SetProperty(ref _periodDelta, value);
        }

        public double Yaw
        {
            get => _yaw;
            set => SetProperty(ref _yaw, value);
        }

        public double Pitch
        {
            get => _pitch;
            set => SetProperty(ref _pitch, value);
        }

        public double Roll
        {
            get => _roll;
            set => SetProperty(ref _roll, value);
        }

        public ICommand Tare
        {
            get => _tare;
            set => SetProperty(ref _tare, value);
        }

        public void InitCoordinateSystem(CoordinatesSystem coordinatesSystem)
        {
            _coordinateSystem = coordinatesSystem;
        }

        public void RotateObject(double x, double y, double z, double w)
        {
            _coordinateSystem.rotateObject(x, y, z, w);
        }

        private void OnReset()
        {
            _deviceCommunicationService.ResetImu();
        }

        private void ProcessImuMsg(ImuData msg)
        {
            lock (_dtVector)
            {
                var t = (uint)Math.Abs(msg.TimeFw - _lastTime);
                _lastTime = msg.TimeFw;

                // A difference equal to the raw timestamp means _lastTime was still 0, as on the
                // first message, so it is not a real interval and is not recorded.
                if (!t.Equals(msg.TimeFw))
                {
                    var dt = t / 1000.0;
                    _dtVector.Add(dt);
                    if (_dtVector.Count == WindowLength)
                    {
                        // Example: 101 samples of 10 give Period 10 and Frequency 1000 / 10 = 100;
                        // the divisor Count - 2 = 99 makes both deltas sample standard deviations
                        // over the 100 averaged values, after which the buffer is cleared for the
                        // next window.
                        Period = _dtVector.Skip(1).Average();
                        Frequency = _dtVector.Skip(1).Average(e => 1000.0 / e);

                        var sum = _dtVector.Skip(1).Sum(e => (e - Period) * (e - Period));
                        PeriodDelta = Math.Sqrt(sum / (_dtVector.Count - 2));
                        sum = _dtVector.Skip(1).Sum(e => (1000.0 / e - Frequency) * (1000.0 / e - Frequency));
                        FrequencyDelta = Math.Sqrt(sum / (_dtVector.Count - 2));
                        _dtVector.Clear();
                    }
                }
            }

            var w = msg.Rotation.W;
            var x = msg.Rotation.X;
            var y = msg.Rotation.Y;
            var z = msg.Rotation.Z;
            var ww = w * w;
            var xx = x * x;
            var yy = y * y;
            var zz = z * z;
            // For the identity quaternion (w = 1) all three angles are 0; for w = x = 0.7071, Roll
            // is atan2(1, 0) = 90. Asin gives NaN if its argument leaves [-1, 1], which a
            // quaternion far from unit length can cause.
            Roll = Math.Atan2(2 * y * z + 2 * w * x, ww - xx - yy + zz) * 180 / Math.PI;
            Pitch = Math.Asin(-2 * x * z + 2 * w * y) * 180 / Math.PI;
            Yaw = Math.Atan2(2 * x * y + 2 * w * z, ww + xx - yy - zz) * 180 / Math.PI;
            RotateObject(x, y, z, w);
        }

        private void ImuChangedHandler(object sender, ImuDataEventArgs e)
        {
            // BeginInvoke queues the work on the context and returns at once, so the device's
            // event is not held up while the message is processed.
            _context.BeginInvoke(new System.Action(() => ProcessImuMsg(e.ImuData)));
        }
    }
}
