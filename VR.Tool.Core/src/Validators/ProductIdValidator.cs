/*
 * Accepts product IDs of at most 16 characters; an empty string passes because there is no
 * NotEmpty rule.
 */
using FluentValidation;

namespace VR.Tool.Core.Validators;

public class ProductIdValidator : AbstractValidator<string>
{
	public ProductIdValidator()
	{
		RuleFor(x => x)
			.Must((x) => x.Length <= 16)
			.WithMessage("Product ID has maximum size of 16 characters");
	}
}
