using Selvelix.Common.Mvp.Classes;

namespace Selvelix.Common.Mvp.Views;
/// <summary>
/// View interface.
/// </summary>
public interface IView
{
    #region [ Events ]
    #region Close events
    /// <summary>
    /// Occurs when a form is closing and prior to firing the Closed event.
    /// </summary>
    event EventHandler ViewClosing;
    #endregion
    #endregion

    #region [ Series ]
    #region Load events
    /// <summary>
    /// Gets or sets the loaded event handler.
    /// </summary>
    /// <value>
    /// The loaded event handler.
    /// </value>
    event EventHandler? Loaded;
    #endregion
    #endregion
    #region [ Properties ]
    /// <summary>
    /// Gets or sets the view location.
    /// </summary>
    /// <value>
    /// The view location.
    /// </value>
    Point ViewLocation { get; set; }
    #endregion

    /// <summary>
    /// Shows the view non-modally.
    /// </summary>
    void Show();

    /// <summary>
    /// Shows the form as a modal dialog box.
    /// </summary>
    void ShowDialog();

    /// <summary>
    /// Closes this instance.
    /// </summary>
    void Close();
}
