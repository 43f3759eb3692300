/*
 * Bool-typed register; all of its behaviour comes from RegisterBase<bool>, given the key and the
 * communication service.
 */
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Services.Registers;

namespace VR.Tool.Core.Models.Registers;

public class BoolRegister : RegisterBase<bool>, IBoolRegister
{
    public BoolRegister(string key, IRegisterCommunicationService registerCommunicationService)
        : base(key, registerCommunicationService)
    {
    }
}
