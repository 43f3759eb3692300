namespace Selvelix.WPF.Utils.Localization
{
    using System.Globalization;
    using System.Collections.Generic;

    /// <summary>
    /// Provides method for retrieving translations.
    /// </summary>
    public interface ITranslationProvider
    {
        /// <summary>
        /// Gets the supported languages.
        /// </summary>
        /// <value>
        /// The languages.
        /// </value>
        IEnumerable<CultureInfo> Languages { get; }

        /// <summary>
        /// Finds the translation from specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="args">Optional arguments</param>
        /// <returns>Translated text or <c>null</c> if translation for key does not exist.</returns>
        string FindTranslation(string key, params object[] args);

        /// <summary>
        /// Gets the translation form specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="args">Optional arguments</param>
        /// <returns>Translated text or
        /// <para><c>Key</c> if the key does not exist.</para></returns>
        string GetTranslation(string key, params object[] args);
    }
}
