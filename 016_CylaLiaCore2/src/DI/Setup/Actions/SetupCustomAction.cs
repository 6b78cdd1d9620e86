/*
 * Declares an abstract base class whose only member is a settable string Token.
 */
namespace CylaLia.Core2.DI.Setup.Actions
{
    public abstract class SetupCustomAction
    {
        public string Token { get; set; }
    }
}
