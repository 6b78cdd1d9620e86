/*
 * Checks one counted line for three things: an item code unless an SU code is given, a warehouse,
 * and never both a batch and a serial number.
 */
using FluentValidation;

namespace CylaLia.WMS.API.Services.InventoryCounting.Validators
{
    public class StockCountingLineValidator : AbstractValidator<StockCountingLine>
    {
        public StockCountingLineValidator()
        {
            // For example, a line with SUCode set and ItemCode null passes, while a line with both
            // of them empty fails.
            RuleFor(x => x.ItemCode)
                .NotNull()
                .When(x => string.IsNullOrEmpty(x.SUCode))
                .WithMessage("Please Specify ItemCode");

            RuleFor(x => x.Whs)
                .NotNull()
                .WithMessage("Please Specify Warehouse");

            // The two rules mirror each other, so a line with both a batch and a serial set gets
            // both messages.
            RuleFor(x => x.InternalSerialNumber)
                .Empty()
                .When(x => !string.IsNullOrEmpty(x.BatchNumber))
                .WithMessage("Serial number must be null when batch specified.");

            RuleFor(x => x.BatchNumber)
                .Empty()
                .When(x => !string.IsNullOrEmpty(x.InternalSerialNumber))
                .WithMessage("Batch number must be null when serial specified.");
        }
    }
}
