/*
 * Fills named WPF regions with views. A control gets a region name through the attached RegionName
 * property, and setting it subscribes to the control's Initialized event. Views are registered per
 * region name in a static dictionary, each with an optional condition, and are built from the
 * service provider given to Init. When the control initializes, a ContentControl gets the single
 * view whose condition holds, while an ItemsControl gets every such view in registration order.
 * Registration must happen before the control initializes, and Init must run before any view is
 * created or any provider-taking condition is evaluated.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace VR.Tool.WpfApp;

public static class RegionManager
{
    /// <summary>
    /// Changes run PropertyChangedCallback, which allows a name to be set once and rejects any
    /// later change.
    /// </summary>
    public static readonly DependencyProperty RegionNameProperty =
    DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager),
        new PropertyMetadata(null, PropertyChangedCallback));

    public static void SetRegionName(DependencyObject regionTarget, string value)
    {
        regionTarget.SetValue(RegionNameProperty, value);
    }

    public static string GetRegionName(DependencyObject regionTarget)
    {
        return (string)regionTarget.GetValue(RegionNameProperty);
    }

    /// <summary>
    /// Keyed by region name with the default case-sensitive string comparer. Each list keeps
    /// registration order and does not filter duplicates, so registering the same view twice adds
    /// it twice.
    /// </summary>
    private static readonly Dictionary<string, List<ViewWithCondition>> _registeredViews = new();
    private static IServiceProvider _serviceProvider;

    /// <summary>
    /// Can be called only once; a second call throws even when it is given the same provider.
    /// </summary>
    public static void Init(IServiceProvider serviceProvider)
    {
        if (_serviceProvider is not null)
        {
            throw new InvalidOperationException("Services already initialized.");
        }
        _serviceProvider = serviceProvider;
    }

    public static void RegisterViewWithRegion<TView>(string regionName, Func<IServiceProvider, FrameworkElement> viewCreator,
                                                     Func<bool> condition = null)
        where TView : FrameworkElement
    {
        if (!_registeredViews.ContainsKey(regionName))
        {
            _registeredViews.Add(regionName, []);
        }

        _registeredViews[regionName].Add(new ViewWithCondition(viewCreator, typeof(TView), condition));
    }

    public static void RegisterViewWithRegion<TView>(string regionName, Func<IServiceProvider, FrameworkElement> viewCreator,
                                                     Func<IServiceProvider, bool> condition = null)
        where TView : FrameworkElement
    {
        // Wraps the provider-taking condition so the provider is looked up only when the condition
        // runs, not at registration, so registration may precede Init.
        var conditionFunc = condition is null ? null
                                              : (Func<bool>)(() => condition(EnsureServiceProvider()));

        RegisterViewWithRegion<TView>(regionName, viewCreator, conditionFunc);
    }


    /// <summary>
    /// See RegisterViewWithRegion
    /// </summary>
    public static void RegisterViewWithRegion<TView>(string regionName,
                                                     Func<bool> condition = null)
        where TView : FrameworkElement
    {
        // The default creator resolves TView from the service provider, so TView must be
        // registered with the container.
        RegisterViewWithRegion<TView>(regionName, CreateView<TView>, condition);
    }

    public static void RegisterViewWithRegion<TView>(string regionName, Func<IServiceProvider, bool> condition)
    where TView : FrameworkElement
    {
        Func<bool> cond = MyFunction;
        bool MyFunction()
        {
            return condition(EnsureServiceProvider());
        }

        RegisterViewWithRegion<TView>(regionName, CreateView<TView>, cond);
    }

    private static void InitRegion(string regionName, [DisallowNull] Control control)
    {
        // ContentControl is matched first; any other kind of Control falls through the switch and
        // is ignored.
        switch (control)
        {
            case ContentControl contentControl:
                // Conditions are evaluated at initialization time, so they see the app's state
                // when the control initializes, not when the view was registered.
                ViewWithCondition[] viewsWithFulfilledConditions = _registeredViews[regionName]
                                                                  .Where(x => x.Condition is null || x.Condition())
                                                                  .ToArray();
                // When no view matches, the existing Content is left untouched.
                if (viewsWithFulfilledConditions.Length == 0)
                {
                    return;
                }
                // For example, two views whose conditions both return true make this throw, and
                // the message joins the creator delegates' text.
                if (viewsWithFulfilledConditions.Length > 1)
                {
                    var views = string.Join(", ", viewsWithFulfilledConditions.Select(x => x.ViewFunc));
                    throw new InvalidOperationException($"For region {regionName} is registered more views with fulfilled condition {views}");
                }

                contentControl.Content = viewsWithFulfilledConditions.Single().ViewFunc(EnsureServiceProvider());
                break;
            case ItemsControl itemsControl:
                // Captured before adding: a TabControl with no items yet gets its first tab
                // selected afterwards, while one that already had items keeps its selection.
                bool noViews = itemsControl is TabControl && itemsControl.Items?.Count == 0;
                // Unlike the ContentControl case, every view whose condition holds is created and
                // appended.
                foreach (var viewWithCondition in _registeredViews[regionName])
                {
                    if (viewWithCondition.Condition == null || viewWithCondition.Condition())
                    {
                        var view = viewWithCondition.ViewFunc(EnsureServiceProvider());
                        itemsControl.Items.Add(view);
                    }
                }

                if (noViews && itemsControl is TabControl tabControl)
                {
                    tabControl.SelectedIndex = 0;
                }

                break;
        }
    }

    /// <summary>
    /// Only Control targets are handled; any other DependencyObject carrying the property is
    /// ignored.
    /// </summary>
    private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not Control control)
        {
            return;
        }

        // Once a name is set, assigning another one, including null, throws.
        if (e.OldValue is not null)
            throw new InvalidOperationException("Region name cannot be changed");

        if (e.NewValue is not null)
            control.Initialized += Control_Initialized;
    }

    private static void Control_Initialized(object sender, EventArgs e)
    {
        if (sender is not Control control)
        {
            throw new InvalidOperationException();
        }

        var regionName = GetRegionName(control);
        // Regions with no registrations are skipped, so a named region can exist without any
        // views.
        if (!_registeredViews.ContainsKey(regionName))
        {
            return;
        }

        InitRegion(regionName, control);
    }

    /// <summary>
    /// Throws until Init has been called.
    /// </summary>
    private static IServiceProvider EnsureServiceProvider()
    {
        if (_serviceProvider is null)
        {
            throw new InvalidOperationException("InitServices first");
        }
        return _serviceProvider;
    }

    private static FrameworkElement CreateView<T>(IServiceProvider serviceProvider)
        where T : FrameworkElement
    {
        return serviceProvider.GetRequiredService<T>();
    }
}
