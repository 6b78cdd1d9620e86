/*
 * Internal session access by string id, plus an existence check and a parameterless expiry logout
 * call.
 */
namespace CylaLia.AppEngine.Base.Infrastructure.Security
{
    internal interface IAuthenticationManager
    {
        Session GetSession(string sessionId);

        bool CheckIfSessionExists(string sessionId);

        void LogOutexpirySessions();
    }
}
