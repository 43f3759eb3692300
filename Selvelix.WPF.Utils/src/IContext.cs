namespace Selvelix.WPF.Utils
{
    using System;

    /// <summary>
    /// Context interface providing inter-thread invocation methods.
    /// </summary>
    public interface IContext
    {
        /// <summary>
        /// Invokes the action.
        /// </summary>
        /// <param name="action">The action.</param>
        void Invoke(Action action);

        /// <summary>
        /// Invokes the specified action and returns TResult.
        /// </summary>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="action">The action.</param>
        /// <returns>
        ///   <c>TResult.</c>
        /// </returns>
        TResult Invoke<TResult>(Func<TResult> action);

        /// <summary>
        /// Begins the invoke.
        /// </summary>
        /// <param name="action">The action.</param>
        void BeginInvoke(Action action);
    }
}
