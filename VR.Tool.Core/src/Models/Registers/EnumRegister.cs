/*
 * Register holding an enum-model value with an IsEditable flag fixed at construction; ToString
 * prints the key, the value and that flag.
 */
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Services.Registers;

namespace VR.Tool.Core.Models.Registers;

public class EnumRegister<TEnumModel>(string key, IRegisterCommunicationService registerCommunicationService, bool isEditable)
    : RegisterBase<TEnumModel>(key, registerCommunicationService), IEnumRegister<TEnumModel>
{
    public bool IsEditable { get; } = isEditable;

    public override string ToString() => $"{Key} : {Value} IsEditable : {IsEditable}";
}
