/*
 * Returns the calling thread's current culture, read again on each access.
 */
using System.Globalization;
using System.Threading;

namespace Selvelix.Common.Providers;

public sealed class ThreadCultureProvider : ICultureProvider
{
    public CultureInfo CurrentCulture => Thread.CurrentThread.CurrentCulture;
}
