namespace Selvelix.WPF.Utils.Helpers
{
    using System;
    using System.ComponentModel;
    using System.Windows;

    /// <summary>
    /// Provides methods for usage in designer.
    /// </summary>
    public static class DesignerHelper
    {
        /// <summary>
        /// Indicates whether code runs in designer mode.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if in designer mode; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsInDesignMode()
        {
            // A new object with no parent is used, so no existing element is needed to ask whether
            // a design tool is hosting the code.
            return DesignerProperties.GetIsInDesignMode(new DependencyObject());
        }

        /// <summary>
        /// Throws <see cref="InvalidOperationException"/> if
        /// not in designer.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">
        /// Thrown if methods is called in runtime, not in designer.
        /// </exception>
        public static void ThrowIfNotInDesigner()
        {
            // Guards designer-only paths: at runtime this always throws.
            if (!IsInDesignMode())
            {
                throw new InvalidOperationException("Method should be called only in designer.");
            }
        }
    }
}
