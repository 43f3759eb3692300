/*
 * Window that reports whether it has closed. The flag is set before base.OnClosed, so Closed
 * handlers already see it.
 */
using System;
using System.Windows;

namespace Selvelix.WPF.Utils.Windows;

public class BaseWindow : Window
{
    private bool _isClosed;

    public bool IsClosed => _isClosed;

    protected override void OnClosed(EventArgs e)
    {
        _isClosed = true;
        base.OnClosed(e);
    }
}
