using System.Numerics;

namespace VR.Tool.Common.Models;

/// <summary>
/// A random walk between min and max, for simulated readings that drift like real ones. It starts
/// at a random point, and each value moves from the previous one by at most step times the range.
/// </summary>
public class RandomSeries<T> where T : INumber<T>
{
    private readonly Random _random = new();
    private readonly double _min;
    private readonly double _max;
    private readonly double _maxChange;
    private double _current;

    public RandomSeries(T min, T max, double step)
    {
        _min = double.CreateChecked(min);
        _max = double.CreateChecked(max);
        _maxChange = (_max - _min) * step;
        _current = _min + _random.NextDouble() * (_max - _min);
    }

    public T Next()
    {
        _current = Math.Clamp(_current + (_random.NextDouble() * 2 - 1) * _maxChange, _min, _max);
        return T.CreateChecked(_current);
    }

    public IEnumerable<T> Next(int count)
    {
        return Enumerable.Range(0, count).Select(_ => Next()).ToArray();
    }
}
