/*
 * Requires a count cache to have header information and a line list, and checks each line with
 * StockCountingLineValidator.
 */
using FluentValidation;

namespace CylaLia.WMS.API.Services.InventoryCounting.Validators
{
    public class InventoryCountingCacheValidator : AbstractValidator<InventoryCountingCacheObject>
    {
        public InventoryCountingCacheValidator()
        {
            RuleFor(x => x.HeaderInformation)
                .NotNull()
                .WithMessage("PleaseSpecify Header");

            RuleFor(x => x.DocumentLines)
                .NotNull()
                .WithMessage("PleaseSpecify at least one Item.");

            // Failures from each line are reported together with those of the header and list
            // rules.
            RuleForEach(x => x.DocumentLines).SetValidator(new StockCountingLineValidator());
        }
    }
}
