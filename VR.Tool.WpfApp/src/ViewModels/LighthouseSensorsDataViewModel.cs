/*
 * Holds one panel's list of lighthouse sensors; LighthouseSensorTestViewModel replaces the whole
 * collection on each refresh, and the setter raises the change notification for that replacement.
 */
using System.Collections.ObjectModel;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Models.Lighthouse;

namespace VR.Tool.WpfApp.ViewModels
{
    public class LighthouseSensorsDataViewModel : ViewModelBase
    {
        private ObservableCollection<LighthouseSensor> _lighthouseSensors = new ObservableCollection<LighthouseSensor>();
        public ObservableCollection<LighthouseSensor> LighthouseSensors
        {
            get => _lighthouseSensors;
            set
            {
                SetProperty(ref _lighthouseSensors, value);
            }
        }
    }
}
