/*
 * Abstracts clock reads: the current time with offset, and local time.
 */
namespace Selvelix.Common.Providers;
public interface IDateTimeProvider
{
    DateTimeOffset Now { get; }
    DateTime LocalNow { get; }
}
