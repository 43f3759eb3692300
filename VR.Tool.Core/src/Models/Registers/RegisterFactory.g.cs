using VR.Tool.Core.Models.Registers.ArrayRegisters;
using VR.Tool.Core.Services.Registers;
using FluentValidation;
using Selvelix.Common;
using System;

namespace VR.Tool.Core.Models.Registers
{
    internal class RegisterFactory : IRegisterFactory
    {
        private readonly IRegisterCommunicationService _registerCommunicationService;

        public RegisterFactory(IRegisterCommunicationService registerCommunicationService)
        {
            _registerCommunicationService = registerCommunicationService;
        }

        public EnumRegister<TEnum> CreateEnum<TEnum>(string key, bool discrete = false)
            where TEnum : struct, Enum
        {
            return new EnumRegister<TEnum>(key, _registerCommunicationService, discrete);
        }

        public IDoubleRegister CreateDouble(string key, int decimalPlaces)
        {
            return new DoubleRegister(key, decimalPlaces, _registerCommunicationService);
        }

        public IDoubleRegister CreateDouble(string key)
        {
            return new DoubleRegister(key, default, _registerCommunicationService);
        }

        public IIntegerRegister CreateInteger(string key)
        {
            return new IntegerRegister(key, _registerCommunicationService);
        }

        public FlagsRegister<T> CreateFlags<T>(string key)
            where T : struct, Enum
        {
            return new FlagsRegister<T>(key, _registerCommunicationService);
        }

        public BoolRegister CreateBool(string key)
        {
            return new BoolRegister(key, _registerCommunicationService);
        }

        public StringRegister CreateString(string key)
        {
            return new StringRegister(key, _registerCommunicationService);
        }

        public StringRegister CreateString(
            string key,
            IValidator<string> validator)
        {
            return new StringRegister(key, _registerCommunicationService, validator);
        }

        public NullableStringRegister CreateNullableString(string key)
        {
            return new NullableStringRegister(key, _registerCommunicationService);
        }

        public IEnumArrayRegister<TEnum> CreateEnumArray<TEnum>(string key)
            where TEnum : struct, Enum
        {
            return new EnumArrayRegister<TEnum>(key, _registerCommunicationService);
        }

        public IArrayRegister<TValue> CreateArray<TValue>(string key)
        {
            return new ArrayRegister<TValue>(key, _registerCommunicationService);
        }
    }
}
