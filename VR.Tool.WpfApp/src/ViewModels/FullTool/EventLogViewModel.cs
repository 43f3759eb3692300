/*
 * Shows temperature events and statistics with a live text filter. The default collection view of
 * the event array gets EventFilter, and each of the three search setters refreshes that view so
 * the filter runs again.
 */
using System.ComponentModel;
using System.Windows.Data;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public class EventLogViewModel : ViewModelBase
{
    private ICollectionView _filteredEvents;
    private string _timeSearch = string.Empty;
    private string _typeSearch = string.Empty;
    private string _tempSearch = string.Empty;

    public EventLogViewModel(TempEvent[] tempEvents, TemperatureRange[] statistic)
    {
        TemperatureEvents = tempEvents;
        TemperatureStatistics = statistic;
        // GetDefaultView returns the view that WPF shares for this array, so the filter applies
        // wherever the same array is bound through its default view.
        _filteredEvents = CollectionViewSource.GetDefaultView(TemperatureEvents);
        _filteredEvents.Filter = EventFilter;
    }

    public string TimeSearch
    {
        get => _timeSearch;
        set
        {
            SetProperty(ref _timeSearch, value);
            _filteredEvents.Refresh();
        }
    }

    public string TypeSearch
    {
        get => _typeSearch;
        set
        {
            SetProperty(ref _typeSearch, value);
            _filteredEvents.Refresh();
        }
    }

    public string TempSearch
    {
        get => _tempSearch;
        set
        {
            SetProperty(ref _tempSearch, value);
            _filteredEvents.Refresh();
        }
    }

    public ICollectionView FilteredEvents => _filteredEvents;

    public TempEvent[] TemperatureEvents { get; }

    public TemperatureRange[] TemperatureStatistics { get; }

    /// <summary>
    /// Keeps an event only when all three searches match, each as a case-insensitive substring of
    /// the timestamp, type and value text. An empty search matches anything, so with all three
    /// empty every event shows. Example: TypeSearch "warn" keeps an event whose type contains
    /// "Warn".
    /// </summary>
    private bool EventFilter(object item)
    {
        var evt = item as TempEvent;
        if (evt == null)
        {
            return false;
        }

        return evt.Timestamp.ToString().Contains(TimeSearch, StringComparison.CurrentCultureIgnoreCase)
        && evt.Type.Contains(TypeSearch, StringComparison.CurrentCultureIgnoreCase)
        && evt.Value.ToString().Contains(TempSearch, StringComparison.CurrentCultureIgnoreCase);
    }
}
