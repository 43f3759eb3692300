/*
 * Maps each branch key to an array of firmware entries and starts with an empty dictionary.
 */
namespace VR.Tool.Core.Dtos;

public sealed class AllMrFirmwaresResponse
{
    public IDictionary<string, NewFirmwareResponseDto[]> Branches { get; set; }
        = new Dictionary<string, NewFirmwareResponseDto[]>();
}
