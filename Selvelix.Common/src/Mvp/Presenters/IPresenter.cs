namespace Selvelix.Common.Mvp.Presenters;
/// <summary>
/// Presenter Inteface
/// </summary>
public interface IPresenter
{
    /// <summary>
    /// Shows the view.
    /// </summary>
    void ShowView();
}
