/*
 * Outcome of a setting validation: valid exactly when no exception was recorded.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

namespace CylaLia.AppEngine.Base.Infrastructure.Configuration
{
    public class ValidationResult
    {
        public bool IsValid => ValidationException == null;
        public AppEngineException ValidationException { get; set; }
    }

}
