/*
 * Tracks one CPU thread across snapshots and turns its cumulative run time into a share of each
 * interval. The constructor copies the first snapshot and picks a random display color. Each
 * Update computes the time delta from the stored baseline and then replaces that baseline.
 */
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Models;

public class RecalculatedCpuThread
{
    public RecalculatedCpuThread(CpuThread cpuThread)
    {
        Color = string.Format("#{0:X6}", new Random().Next(0x1000000));

        Id = cpuThread.Id;
        Name = cpuThread.Name;
        State = cpuThread.State;
        BasePrio = cpuThread.BasePrio;
        Prio = cpuThread.Prio;
        StackDepth = cpuThread.StackDepth;
        StackFree = cpuThread.StackFree;
        Time = cpuThread.Time;
    }

    public int Id { get; set; }

    public string Name { get; set; }

    public string State { get; set; }

    public int BasePrio { get; set; }

    public int Prio { get; set; }

    public int StackFree { get; set; }

    public int StackDepth { get; set; }

    public string Color { get; }

    public long Time { get; set; }

    public long RecomputedTime { get; set; }

    public double TimePercentage { get; set; }

    public double StackFilledPercentage { get; set; }

    public void Update(CpuThread thread, double cpuTotalTime)
    {
        // For example, with a stored time of 1000, a new time of 1500 and a total of 2000, the
        // delta is 500 and the share is 0.25. With 256 of 1024 stack free, the filled share is
        // 0.75.
        RecomputedTime = thread.Time - Time;
        TimePercentage = RecomputedTime / cpuTotalTime;
        StackFilledPercentage = 1 - thread.StackFree / (double)thread.StackDepth;
        Time = thread.Time;
    }
}
