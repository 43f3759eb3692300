/*
 * Builds an OK-only popup model from a sensor test response by converting its three board results
 * into board view models.
 */
using VR.Tool.Common.Enums;
using VR.Tool.Device.Models;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.ViewModels.PopupWindow;

namespace VR.Tool.WpfApp.ViewModels.FullTool;

public sealed class SensorResultViewModel
{
    public string Text { get; set; } = null!;
}

public sealed class SensorTestResponseViewModel : InteractivePopupViewModelBase
{
    public BoardResultViewModel CentralBoard { get; set; } = new BoardResultViewModel();

    public BoardResultViewModel LeftEyee { get; set; } = new BoardResultViewModel();

    public BoardResultViewModel Righteye { get; set; } = new BoardResultViewModel();

    /// <summary>
    /// The constructor replaces the board instances created by the property initializers.
    /// </summary>
    public SensorTestResponseViewModel(SensorTestResponseModel model)
    {
        ConfirmButtonType = PopupButtonType.Ok;

        CentralBoard = model.Cb.ToViewModel();
        LeftEyee = model.Le.ToViewModel();
        Righteye = model.Re.ToViewModel();
    }
}
