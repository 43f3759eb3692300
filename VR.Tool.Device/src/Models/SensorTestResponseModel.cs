/*
 * Combines three board results. Both success and SetStep use all three, so none of them may be
 * null when either is used.
 */
namespace VR.Tool.Device.Models;

public class SensorTestResponseModel
{
    public bool IsSuccessful => Cb.IsSuccessful && Le.IsSuccessful && Re.IsSuccessful;

    public BoardResultModel Cb { get; set; }

    public BoardResultModel Le { get; set; }

    public BoardResultModel Re { get; set; }

    public void SetStep(int step)
    {
        this.Cb.SetStep(step);
        this.Le.SetStep(step);
        this.Re.SetStep(step);
    }
}
