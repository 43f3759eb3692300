/*
 * Accepts non-empty strings with exactly three dots that IPAddress.TryParse accepts, so "10.1"
 * fails even though TryParse alone accepts it.
 */
using FluentValidation;
using System;
using System.Linq;

namespace VR.Tool.Core.Validators;

public class IpV4Validator : AbstractValidator<string>
{
	public IpV4Validator()
	{
		RuleFor(x => x)
			.NotEmpty()
			.Must((x) => x.Count(c => c == '.') == 3 && System.Net.IPAddress.TryParse(x, out var ip))
			.WithMessage("Must be valid IPv4 address.");
	}
}
