/*
 * Reports whether branches are enabled, using a session token.
 */
namespace CylaLia.AppEngine.MRPPlugin.Tools
{
    interface IQueryTools
    {
        bool BranchesEnabled(string Token);
    }
}
