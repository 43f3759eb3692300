/*
 * Accepts non-empty strings that parse as an unsigned 32-bit hex number: "1A2B3C4D" passes, while
 * "0x1A" and any nine-digit value fail.
 */
using FluentValidation;
using System.Globalization;

namespace VR.Tool.Core.Validators;

public class SerialNumberValidator : AbstractValidator<string>
{
	public SerialNumberValidator()
	{
		RuleFor(x => x)
			.NotEmpty()
			.Must((val) => uint.TryParse(val, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var number))
			.WithMessage("Serial number must be valid 32bit Hexadecimal integer.");
	}
}
