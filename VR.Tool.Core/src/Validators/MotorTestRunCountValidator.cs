/*
 * Validates a motor test run count, accepting 1 through 100000 inclusive, so 0 fails.
 */
using FluentValidation;

namespace VR.Tool.Core.Validators;

public class MotorTestRunCountValidator : AbstractValidator<int>
{
	public MotorTestRunCountValidator()
	{
		RuleFor(x => x)
			.InclusiveBetween(1, 100000)
			.WithMessage("Motor test run count must be between 1 and 100 000.");
	}
}
