/*
 * Exposes a start time and the up time elapsed since then.
 */
namespace Selvelix.Common.Monitoring;
public interface IUptimeMonitor
{
    DateTimeOffset StartTime { get; }
    TimeSpan UpTime { get; }
}
