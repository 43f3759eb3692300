/*
 * Polls the device's CPU stats about once a second on a background task while enabled, keeping one
 * object for the IDLE thread that is updated with the total CPU time elapsed between samples.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.Models;

namespace VR.Tool.WpfApp.ViewModels.FullTool.Qa
{
    public class QaStatsViewModel : ViewModelBase
    {
        private readonly IDevice _device;
        private readonly IContext _context;

        private bool _updateStats;
        /// <summary>
        /// Each loop takes a new number when it starts and exits once it is no longer the latest.
        /// Example: loop 1 is running; turning off and on before it checks starts loop 2, and loop
        /// 1 then sees 2 and exits.
        /// </summary>
        private int _loopGeneration;
        private RecalculatedCpuThread _idleThread;

        //For XAML Designer
        public QaStatsViewModel()
        {
            _device = null;
            _context = null;
        }

        public QaStatsViewModel(IDevice device, IContext context)
        {
            _device = device;
            _context = context;
        }

        public RecalculatedCpuThread IdleThread
        {
            get => _idleThread;
            set => SetProperty(ref _idleThread, value);
        }

        public ICommand ChangeStatsUpdateCommand
        {
            // The parameter must be a boxed bool; a new command object is created on every read.
            get => new RelayCommand((param) => ChangeUpdateStats((bool)param));
        }

        private void ChangeUpdateStats(bool value)
        {
            // Repeated values are ignored, so a second true does not start another loop.
            if (_updateStats == value)
            {
                return;
            }

            _updateStats = value;

            if (_updateStats)
            {
                Task.Run(GetCpuStatsAsync);
            }
        }

        private async Task GetCpuStatsAsync()
        {
            double previousCpuTotalTime = 0;
            var generation = Interlocked.Increment(ref _loopGeneration);

            while (_updateStats && generation == Volatile.Read(ref _loopGeneration))
            {
                // First pass only: take a baseline sample so the next delta covers a real
                // interval.
                if (IdleThread == null)
                {
                    var firstResponse = await _device.GetCpuStatsResponseAsync();
                    var firstIdleThread = firstResponse.Threads.First(t => t.Name == "IDLE");

                    previousCpuTotalTime = firstResponse.CpuTotalTime;
                    IdleThread = new(firstIdleThread);

                    await Task.Delay(1000);
                }

                var response = await _device.GetCpuStatsResponseAsync();

                var idleThread = response.Threads.First(t => t.Name == "IDLE");

                IdleThread.Update(idleThread, response.CpuTotalTime - previousCpuTotalTime);
                // Update changes the same object in place, so the change notification is raised by
                // hand.
                OnPropertyChanged(nameof(IdleThread));

                previousCpuTotalTime = response.CpuTotalTime;

                await Task.Delay(1000);
            }
        }
    }
}
