/*
 * A TabControl that exposes the rendered height of its header panel as TabHeaderHeight, by binding
 * that property to the header panel's ActualHeight whenever a template is applied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media.Effects;

namespace VR.Tool.WpfApp.Controls;

public class TabControlWithHeaderHeight : TabControl
{
    public static readonly DependencyProperty TabHeaderHeightProperty =
        DependencyProperty.Register(nameof(TabHeaderHeight), typeof(double), typeof(TabControlWithHeaderHeight),
            new PropertyMetadata(0.0));

    private TabPanel _tabPanel;

    public double TabHeaderHeight
    {
        get { return (double)GetValue(TabHeaderHeightProperty); }
        set { SetValue(TabHeaderHeightProperty, value); }
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        _tabPanel = GetTemplateChild("PART_HeaderPanel") as TabPanel;
        var height = new Binding("ActualHeight") { Source = _tabPanel };
        // ActualHeight is read-only, so this binding only flows from the panel into
        // TabHeaderHeight, replacing any value set there before.
        SetBinding(TabHeaderHeightProperty, height);
    }
}
