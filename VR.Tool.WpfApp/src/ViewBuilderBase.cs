/*
 * Provides the shared helpers that view builders use to put views into RegionManager regions as
 * menu tabs. Both helpers funnel into one private method and differ only in the searchable flag
 * and whether a navigation key is required. VrToolViewBuilderBase adds the application settings
 * and the standard full-tool page set for subclasses.
 */
using System.Windows;
using VR.Tool.Core.Settings;
using Microsoft.Extensions.DependencyInjection;
using VR.Tool.WpfApp.Controls;
using VR.Tool.WpfApp.Views;
using VR.Tool.WpfApp.Views.Menu;
using VR.Tool.WpfApp.Views.Menu.FullTool;
using VR.Tool.WpfApp.Views.Settings;
using Selvelix.WPF.Utils.Extensions;
using SelvelixWpfUtils = Selvelix.WPF.Utils;
using System;

namespace VR.Tool.WpfApp;

public class ViewBuilderBase
{
	protected static void RegisterViewToMenu<T>(string regionName, string headerKey, string? navigationKey = null, Func<bool>? condition = null) where T : FrameworkElement
	{
		RegisterViewToMenuInternal<T>(regionName, headerKey, false, navigationKey, condition);
	}

	/// <summary>
	/// Unlike RegisterViewToMenu, this helper requires the navigation key and marks the item as
	/// searchable.
	/// </summary>
	protected static void RegisterSearchableViewToMenu<T>(string regionName, string headerKey, string navigationKey, Func<bool>? condition = null) where T : FrameworkElement
	{
		RegisterViewToMenuInternal<T>(regionName, headerKey, true, navigationKey, condition);
	}

	private static void RegisterViewToMenuInternal<T>(string regionName,
		string headerKey,
		bool isSearchable,
		string? navigationKey,
		Func<bool>? condition) where T : FrameworkElement
	{
		// T is resolved inside the factory lambda, so no view is built during registration;
		// GetRequiredService throws if T isn't registered in the container. The optional condition
		// is passed to RegionManager as is.
		RegionManager.RegisterViewWithRegion<MenuTabItem<T>>(regionName, serviceProvider => new MenuTabItem<T>(serviceProvider.GetRequiredService<T>(), headerKey, isSearchable, navigationKey), condition);
	}
}

public class VrToolViewBuilderBase : ViewBuilderBase
{
	/// <summary>
	/// The constructor is protected, so only subclasses can supply the settings.
	/// </summary>
	protected VrToolViewBuilderBase(ApplicationSettings applicationSettings)
	{
		ApplicationSettings = applicationSettings;
	}

	protected ApplicationSettings ApplicationSettings { get; }

	protected void RegisterFullToolViews(string regionName)
	{
		RegisterViewToMenu<AdminView>(regionName, "FullTool_Admin_Header");
		RegisterViewToMenu<DebugView>(regionName, "FullTool_Debug_Header");
		RegisterViewToMenu<PeripheralView>(regionName, "FullTool_Peripheral_Header");
		RegisterViewToMenu<StatsView>(regionName, "FullTool_Stats_Header");
		RegisterViewToMenu<TemperatureView>(regionName, "FullTool_Temperature_Header");
		RegisterViewToMenu<TestingView>(regionName, "FullTool_Testing_Header");
		RegisterViewToMenu<QaView>(regionName, "FullTool_Qa_Header");
	}
}
