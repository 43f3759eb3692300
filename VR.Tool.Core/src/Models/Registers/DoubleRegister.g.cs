using System;
using Selvelix.Common;
using VR.Tool.Core.Services.Registers;

namespace VR.Tool.Core.Models.Registers
{
    public class DoubleRegister : NumericRegister<double>, IDoubleRegister
    {
        public DoubleRegister(string key, int? decimalPlaces, IRegisterCommunicationService registerCommunicationService)
            : base(key, registerCommunicationService)
        {
            DecimalPlaces = decimalPlaces;
            Resolution =
                decimalPlaces is null ? null : Math.Pow(10, -decimalPlaces.Value);
        }

        public int? DecimalPlaces { get; }
        public double? Resolution { get; }

        public override double Value
        {
            get => base.Value;
            set
            {
                if (DecimalPlaces is not null)
                {
                    value = Math.Round(value, DecimalPlaces.Value);
                }

                base.Value = value;
            }
        }
    }
}
