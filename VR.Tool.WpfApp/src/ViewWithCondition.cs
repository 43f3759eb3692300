/*
 * One region entry: the view factory, the view type, and an optional condition (null means the
 * view is always shown).
 */
using System;
using System.Windows;

namespace VR.Tool.WpfApp;

public record ViewWithCondition(Func<IServiceProvider, FrameworkElement> ViewFunc, Type ViewType, Func<bool> Condition);
