using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Selvelix.Common;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using LiveChartsCore;
using LiveChartsCore.Drawing;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Drawing;
using LiveChartsCore.SkiaSharpView.Painting;
using SkiaSharp;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Models;
using Axis = LiveChartsCore.SkiaSharpView.Axis;

namespace VR.Tool.WpfApp.ViewModels.FullTool
{
	/// <summary>
	/// Represents the view model for the statistics page.
	/// </summary>
	public class StatsViewModel : ViewModelBase
	{
		#region Constants
		private const string _heapGraphFillHexColor = "007C9C";
		#endregion

		#region Fields
		private readonly IDevice _device;
		private readonly IContext _context;

		private ObservableCollection<RecalculatedCpuThread> _threads;
		private ICollectionView _threadsCollectionView;

		private CancellationTokenSource _statsProcessingCancellationToken;
		private CpuStatsResponse _previousResponse;

		private ObservableCollection<PieSeries<double>> _cpuThreadsSeries;
		private ObservableCollection<ColumnSeries<double>> _heapFilledSeries;
		private ObservableCollection<ColumnSeries<double>> _sysHeapFilledSeries;

		private List<SKColor> _usedColors;

		private bool _isDetailVisible;
		#endregion

		#region Properties

		/// <summary>
		/// Represents the collection of CPU threads.
		/// </summary>
		public ObservableCollection<RecalculatedCpuThread> Threads
		{
			get => _threads;
			set => SetProperty(ref _threads, value);
		}

		/// <summary>
		/// Represents the collection view used to organize and display CPU threads.
		/// </summary>
		public ICollectionView ThreadsCollectionView => _threadsCollectionView;

		/// <summary>
		/// Represents the X axes of the heap usage graphs.
		/// </summary>
		public List<Axis> XAxes { get; }

		/// <summary>
		/// Represents the Y axes of the heap usage graphs.
		/// </summary>
		public List<Axis> YAxes { get; }

		/// <summary>
		/// Represents the command to show or hide the detail view.
		/// </summary>
		public ICommand ShowOrHideDetailCommand { get; }

		/// <summary>
		/// Represents the command to handle the click event of the DataGrid row.
		/// </summary>
		public ICommand DataGridRowClickCommand { get; }

		/// <summary>
		/// Represents the command to start updating the chart.
		/// </summary>
		public ICommand StartChartUpdateCommand { get; }

		/// <summary>
		/// Represents the command to stop updating the chart.
		/// </summary>
		public ICommand StopChartUpdateCommand { get; }

		/// <summary>
		/// Represents the command to handle the MouseOver event of the pie chart.
		/// </summary>
		public ICommand PieChartMouseOverCommand { get; }

		/// <summary>
		/// Represents the collection of series data used for the CPU threads pie chart.
		/// </summary>
		public ObservableCollection<PieSeries<double>> CpuThreadsSeries
		{
			get => _cpuThreadsSeries;
			set => SetProperty(ref _cpuThreadsSeries, value);
		}

		/// <summary>
		/// Represents the collection of series data used for the heap usage graph.
		/// </summary>
		public ObservableCollection<ColumnSeries<double>> HeapFilledSeries
		{
			get => _heapFilledSeries;
			set => SetProperty(ref _heapFilledSeries, value);
		}

		/// <summary>
		/// Represents the collection of series data used for the system heap usage graph.
		/// </summary>
		public ObservableCollection<ColumnSeries<double>> SysHeapFilledSeries
		{
			get => _sysHeapFilledSeries;
			set => SetProperty(ref _sysHeapFilledSeries, value);
		}

		/// <summary>
		/// Gets or sets a value indicating whether the detail view is visible.
		/// </summary>
		/// <value>
		/// <c>true</c> if the detail view is visible; otherwise, <c>false</c>.
		/// </value>
		public bool IsDetailVisible
		{
			get => _isDetailVisible;
			set => SetProperty(ref _isDetailVisible, value);
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the StatsViewModel class.
		/// </summary>
		public StatsViewModel()
		{
			_threads = new();

			_cpuThreadsSeries = new();

			// Each heap chart holds exactly one series starting at 0. UpdateHeapData replaces the
			// values of index 0 and depends on that series being there.
			_heapFilledSeries = new()
			{
				CreateHeapColumnSeries(0),
			};

			_sysHeapFilledSeries = new()
			{
				CreateHeapColumnSeries(0),
			};

			_usedColors = new();

			XAxes = new List<Axis>
			{
				new()
				{
					// The heap charts each show one unnamed column, so the X axis has no labels,
					// no separators and no padding.
					Name = string.Empty,
					Labeler = value => string.Empty,
					SeparatorsPaint = null,
					ShowSeparatorLines = false,
					Padding = new Padding(0)
				}
			};
			YAxes = new List<Axis>
			{
				new()
				{
					// The limit is above 100 so that the data label shown above a full column, at
					// 100 percent, stays inside the plot. Steps are fixed at 20.
					MaxLimit = 110,
					MinLimit = 0,
					MinStep = 20,
					ForceStepToMin = true,
					LabelsPaint = new SolidColorPaint(SKColors.White),
					SeparatorsPaint = new SolidColorPaint(SKColors.Gray)
				}
			};

			// This parameterless constructor sets up the charts without a device, so nothing polls
			// and every command is null.
			_device = null;
			_context = null;
			_threadsCollectionView = null;

			ShowOrHideDetailCommand = null;
			DataGridRowClickCommand = null;
			PieChartMouseOverCommand = null;

			StartChartUpdateCommand = null;
			StopChartUpdateCommand = null;
		}

		/// <summary>
		/// Initializes a new instance of the StatsViewModel class.
		/// </summary>
		/// <param name="device">The device associated with the view model.</param>
		/// <param name="context">The context associated with the view model.</param>
		public StatsViewModel(IDevice device, IContext context)
		{
			_threads = new();

			_cpuThreadsSeries = new();

			_heapFilledSeries = new()
			{
				CreateHeapColumnSeries(0),
			};

			_sysHeapFilledSeries = new()
			{
				CreateHeapColumnSeries(0),
			};

			_usedColors = new();

			XAxes = new List<Axis>
			{
				new()
				{
					Name = string.Empty,
					Labeler = value => string.Empty,
					SeparatorsPaint = null,
					ShowSeparatorLines = false,
					Padding = new Padding(0)
				}
			};

			YAxes = new List<Axis>
			{
				new()
				{
					MaxLimit = 110,
					MinLimit = 0,
					MinStep = 20,
					ForceStepToMin = true,
					LabelsPaint = new SolidColorPaint(SKColors.White),
					SeparatorsPaint = new SolidColorPaint(SKColors.Gray)
				}
			};

			_device = device;
			_context = context;

			_device.OpenedStateChanged += Device_OpenedStateChanged;

			ShowOrHideDetailCommand = new RelayCommand(p =>
			{
				OnDetailVisibilityChanged();
			});

			DataGridRowClickCommand = new RelayCommand(OnDataGridRowClick);
			PieChartMouseOverCommand = new RelayCommand(p => OnPieChartMouseOver());

			StartChartUpdateCommand = new RelayCommand(p =>
			{
				StartChartUpdate();
			});

			StopChartUpdateCommand = new RelayCommand(p =>
			{
				StopChartUpdate();
			});

			// The default view is tied to the Threads instance that exists here. Assigning a new
			// collection to Threads later leaves this view on the old one.
			_threadsCollectionView = CollectionViewSource.GetDefaultView(Threads);
		}
		#endregion

		#region Methods

		/// <summary>
		/// Creates a ColumnSeries object representing the heap graph.
		/// </summary>
		/// <param name="filledPercentage">The percentage of the heap that is filled.</param>
		/// <returns>A ColumnSeries object representing the heap graph.</returns>
		private static ColumnSeries<double> CreateHeapColumnSeries(double filledPercentage)
		{
			ColumnSeries<double> result = new()
			{
				Values = [filledPercentage],
				Fill = new SolidColorPaint(SKColor.Parse(_heapGraphFillHexColor)),
				DataLabelsPosition = LiveChartsCore.Measure.DataLabelsPosition.Top,
				DataLabelsPaint = new SolidColorPaint(SKColors.White),
				DataLabelsSize = 16,
				DataLabelsFormatter = val => val.Coordinate.PrimaryValue.ToString(),
				DataLabelsPadding = new Padding(0, 30, 0, 0)
			};

			return result;
		}

		/// <summary>
		/// Handles the OnDetailVisibilityChanged event.
		/// Toggles the visibility of the details section.
		/// </summary>
		private void OnDetailVisibilityChanged()
		{
			IsDetailVisible = !IsDetailVisible;
		}

		/// <summary>
		/// Handles the data grid row click event.
		/// </summary>
		/// <param name="selectedThread">The selected thread object.</param>
		private void OnDataGridRowClick(object selectedThread)
		{
			if (selectedThread is not RecalculatedCpuThread thread)
			{
				return;
			}

			ClearSeriesPushOut();

			// No series may match the clicked row, which can happen while a newly added thread
			// still has no series; nothing is pushed out then.
			var matchSeries =
				_cpuThreadsSeries.FirstOrDefault(s => ((RecalculatedCpuThread) s.Tag).Id == thread.Id);

			if (matchSeries == null)
			{
				return;
			}

			// Only the series for the selected row is pushed out, because every other series was
			// reset just above.
			matchSeries.Pushout = 20;
		}

		/// <summary>
		/// Handles the OnPieChartMouseOver event.
		/// Clears the selection in the ThreadsCollectionView and clears the series pushout.
		/// </summary>
		private void OnPieChartMouseOver()
		{
			// Clearing the grid selection keeps the table consistent with the pie chart, where no
			// slice is pushed out anymore.
			ThreadsCollectionView.MoveCurrentTo(null);
			ClearSeriesPushOut();
		}

		/// <summary>
		/// Clears the series pushout.
		/// </summary>
		private void ClearSeriesPushOut()
		{
			foreach (var series in _cpuThreadsSeries)
			{
				series.Pushout = 0;
			}
		}

		/// <summary>
		/// Event handler for the OpenedStateChanged event of the device.
		/// Handles the event when the opened state of the device changes.
		/// </summary>
		/// <param name="sender">The object that triggered the event.</param>
		/// <param name="e">The event arguments containing information about the device state.</param>
		private void Device_OpenedStateChanged(object sender, DeviceStateEventArgs e)
		{
			if (!_device.IsOpened)
			{
				// Closing the device stops polling; reopening it does not restart it, which takes
				// another StartChartUpdate.
				_statsProcessingCancellationToken?.Cancel();
			}
		}

		/// <summary>
		/// Starts the chart update process.
		/// </summary>
		private void StartChartUpdate()
		{
			if (!_device.IsOpened)
			{
				return;
			}

			// Any earlier polling loop is cancelled before the token is replaced, so two loops
			// never write to the same collections at the same time through this path.
			_statsProcessingCancellationToken?.Cancel();

			_statsProcessingCancellationToken = new();
			// The lambda reads the token here, before Task.Run returns, so a later
			// StartChartUpdate that replaces the source does not change the token this loop
			// observes.
			Task.Run(async () => await ProcessCpuStatsAsync(_statsProcessingCancellationToken.Token));
		}

		/// <summary>
		/// Stops the chart update process.
		/// </summary>
		private void StopChartUpdate()
		{
			_statsProcessingCancellationToken?.Cancel();
		}

		/// <summary>
		/// Processes CPU statistics asynchronously.
		/// </summary>
		/// <param name="cancellationToken">The cancellation token used to cancel the operation.</param>
		/// <returns>A task representing the asynchronous operation.</returns>
		private async Task ProcessCpuStatsAsync(CancellationToken cancellationToken)
		{
			// The first sample only seeds _previousResponse; CPU shares are computed from
			// differences between consecutive samples, so the first displayed values come one poll
			// later, not from this baseline.
			_previousResponse = await _device.GetCpuStatsResponseAsync();

			while (!cancellationToken.IsCancellationRequested)
			{
				var response = await _device.GetCpuStatsResponseAsync();

				UpdateHeapData(response);
				UpdateThreads(response);
				UpdateThreadGraphData();

				// Cancelling while waiting makes Task.Delay throw OperationCanceledException,
				// which ends the loop through the exception rather than through the while
				// condition. A cancel during a device call only takes effect after the current
				// iteration finishes.
				await Task.Delay(1000, cancellationToken);
			}
		}

		/// <summary>
		/// Updates the threads based on the CPU stats response.
		/// </summary>
		/// <param name="response">The CPU stats response.</param>
		private void UpdateThreads(CpuStatsResponse response)
		{
			// UpdateThreads requires a baseline sample, which ProcessCpuStatsAsync sets before its
			// loop.
			Guard.IsNotNullInContext(_previousResponse, nameof(_previousResponse));

			// Inactive threads are removed before any additions or updates, so the lookup below
			// only sees threads that are still reported.
			DeleteInactiveThreads(response);

			// The elapsed total CPU time between this sample and the previous one, which Update
			// uses as the denominator for each thread's share. If the counter does not advance,
			// this is zero.
			long totalTimeDifference = response.CpuTotalTime - _previousResponse.CpuTotalTime;

			foreach (var thread in response.Threads)
			{
				var editThread = Threads.FirstOrDefault(t => t.Id == thread.Id);

				if (editThread == null)
				{
					// Changes to Threads go through the context because the collection is bound to
					// the UI and this code runs on a pool thread. Existing threads are updated in
					// place, off that context.
					_context.Invoke(() =>
					{
						Threads.Add(new RecalculatedCpuThread(thread));
					});
				}
				else
				{
					editThread.Update(thread, totalTimeDifference);
				}
			}


			_context.Invoke(() =>
			{
				ThreadsCollectionView.Refresh();
			});

			// The baseline advances only after every thread has been updated against the old
			// totals.
			_previousResponse = response;
		}

		/// <summary>
		/// Deletes inactive threads from the collection.
		/// </summary>
		/// <param name="response">The CPU stats response.</param>
		private void DeleteInactiveThreads(CpuStatsResponse response)
		{
			// ToList takes a snapshot, so removing items inside Invoke does not change the
			// sequence being enumerated.
			var inactiveThreads = 
				Threads.Where(t => !response.Threads.Any(newThread => newThread.Id == t.Id)).ToList();

			_context.Invoke(() =>
			{
				inactiveThreads.ForEach(t => Threads.Remove(t));
			});
		}

		/// <summary>
		/// Updates the thread graph data based on the current threads and CPU threads series.
		/// </summary>
		private void UpdateThreadGraphData()
		{
			foreach (var thread in Threads)
			{
				// Series are matched to threads by Id, read from Tag. Every series in
				// CpuThreadsSeries must carry a RecalculatedCpuThread as its Tag, or the cast
				// fails.
				var matchSeries = CpuThreadsSeries.FirstOrDefault(s => ((RecalculatedCpuThread) s.Tag).Id == thread.Id);

				if (matchSeries == null)
				{
					var series = new PieSeries<double>
					{
						Name = thread.Name,
						Values = [thread.TimePercentage],
						Tag = thread,
						Fill = new SolidColorPaint(SKColor.Parse(thread.Color)),
						InnerRadius = 30,
						Pushout = 0,
					};

					_context.Invoke(() =>
					{
						CpuThreadsSeries.Add(series);
					});

					// A new series already has its value, so the update below is skipped for it.
					continue;
				}

				matchSeries.Values = [thread.TimePercentage];
				// Tag is reassigned so it keeps pointing at the current thread object.
				matchSeries.Tag = thread;
			}

			// Runs after UpdateThreads has pruned Threads, so series for threads that disappeared
			// are removed in the same cycle.
			DeleteInactiveThreadsFromGraph();
		}

		/// <summary>
		/// Deletes inactive threads from the graph.
		/// </summary>
		private void DeleteInactiveThreadsFromGraph()
		{
			var inactive =
				_cpuThreadsSeries.Where(t => !Threads.Any(x => x.Id == ((RecalculatedCpuThread) t.Tag).Id)).ToList();
			_context.Invoke(() =>
			{
				inactive.ForEach(t => CpuThreadsSeries.Remove(t));
			});
		}

		/// <summary>
		/// Updates the heap data based on the provided CPU stats response.
		/// </summary>
		/// <param name="response">The CPU stats response containing heap data.</param>
		private void UpdateHeapData(CpuStatsResponse response)
		{
			// Assigning a new array replaces the column's value, so LiveCharts redraws it without
			// the series being rebuilt.
			HeapFilledSeries[0].Values =
				[response.Heap.FilledPercentage];

			SysHeapFilledSeries[0].Values =
				[response.Heap2.FilledPercentage];
		}
		#endregion
	}
}
