/*
 * Checks three helpers of Selvelix.Common. Guard hands a valid value back and throws on a bad one.
 * BindableBase.SetProperty raises change notifications and reports whether the value changed.
 * ManualAwaiter stays pending until it is released.
 */
using Selvelix.Common;
using Selvelix.Common.Bindable;
using Selvelix.Common.Threading.Tasks;
using Xunit;

namespace Selvelix.Common.Tests;

public class BaseLibraryTests
{
    [Fact]
    public void Guard_HandsTheValueBack_OrThrows()
    {
        string? missing = null;
        int? missingNumber = null;

        Assert.Equal("value", Guard.IsNotNull("value"));
        Assert.Equal(3, Guard.IsNotNullInContext((int?)3));
        // The reported ParamName is the caller's variable name, not a fixed name.
        Assert.Equal("missing", Assert.Throws<ArgumentNullException>(() => Guard.IsNotNull(missing)).ParamName);
        // The InContext check throws InvalidOperationException rather than ArgumentNullException,
        // for a null reference and a null Nullable<int> alike.
        Assert.Throws<InvalidOperationException>(() => Guard.IsNotNullInContext(missing));
        Assert.Throws<InvalidOperationException>(() => Guard.IsNotNullInContext(missingNumber));
        Assert.Throws<ArgumentException>(() => Guard.IsNotNullOrEmpty(""));
        Assert.Throws<ArgumentException>(() => Guard.IsTrue(false));
        Assert.Throws<ArgumentException>(() => Guard.IsEqual(1, 2));
    }

    private sealed class Model : BindableBase
    {
        private int _width;
        private int _height;
        public int ChangeCount;

        /// <summary>
        /// "others" makes one Width change also raise Area, which depends on it.
        /// </summary>
        public int Width { get => _width; set => SetProperty(ref _width, value, others: [nameof(Area)]); }
        public int Height { get => _height; set => SetProperty(ref _height, value, onChanged: () => ChangeCount++); }
        public int Area => _width * _height;

        public bool SetWidth(int value) => SetProperty(ref _width, value, nameof(Width));
    }

    [Fact]
    public void SetProperty_RaisesTheNames_AndReportsAChange()
    {
        var model = new Model();
        var raised = new List<string?>();
        model.PropertyChanged += (_, e) => raised.Add(e.PropertyName);

        model.Width = 2;
        model.Height = 3;
        // Assigning the same 3 again raises nothing and skips onChanged. That is why only three
        // names are raised and ChangeCount is 1.
        model.Height = 3;

        Assert.Equal(["Width", "Area", "Height"], raised);
        Assert.Equal(1, model.ChangeCount);
        Assert.True(model.IsDirty);
        // SetProperty returns false when the value is unchanged (Width is already 2) and true when
        // it changes (5).
        Assert.False(model.SetWidth(2));
        Assert.True(model.SetWidth(5));
    }

    [Fact]
    public async Task ManualAwaiter_CompletesOnlyAfterContinue()
    {
        using var awaiter = new ManualAwaiter();
        // Even with TimeSpan.Zero, the wait stays pending until ContinueAsync is called, as the
        // 100 ms check shows.
        var wait = awaiter.WaitAsync(TimeSpan.Zero);

        await Task.Delay(100);
        Assert.False(wait.IsCompleted);

        _ = awaiter.ContinueAsync();
        // The five-second bound makes a missed release fail the test instead of hanging it.
        await wait.WaitAsync(TimeSpan.FromSeconds(5));
    }
}
