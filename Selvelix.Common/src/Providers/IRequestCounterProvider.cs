/*
 * Counts requests: Add records one, and counts can be read in total or over a time span.
 */
namespace Selvelix.Common.Providers;
public interface IRequestCounterProvider
{
    void Add();

    int GetRequests(TimeSpan maxDateTime);

    int TotalRequestsCount { get; }
}
