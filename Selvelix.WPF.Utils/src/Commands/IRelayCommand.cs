namespace Selvelix.WPF.Utils.Commands
{
    using System.Windows.Input;

    /// <summary>
    /// Generic interface for the <see cref="CanExecuteChanged" /> event of <see cref="ICommand" />
    /// </summary>
    public interface IRelayCommand : ICommand
    {
        /// <summary>
        /// Raises the can execute changed.
        /// </summary>
        void RaiseCanExecuteChanged();
    }
}
