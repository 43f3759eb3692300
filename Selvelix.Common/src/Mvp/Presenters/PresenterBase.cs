/*
 * Base presenter that keeps the view passed to its constructor and shows it when ShowView is
 * called.
 */
using Selvelix.Common.Mvp.Views;

namespace Selvelix.Common.Mvp.Presenters;

public abstract class PresenterBase<TView> : IPresenter where TView : IView
{
    protected PresenterBase(TView view)
    {
        View = view;
    }

    protected TView View { get; }

    public void ShowView()
    {
        View.Show();
    }
}
