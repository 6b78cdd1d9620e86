/*
 * Validates one activity or a sequence, and returns a result of the same shape.
 */
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public interface IActivityValidator<T>
    {
        ValidationResult<T> Validate(T activity);
        ValidationResult<IEnumerable<T>> Validate(IEnumerable<T> activity);
    }
}
