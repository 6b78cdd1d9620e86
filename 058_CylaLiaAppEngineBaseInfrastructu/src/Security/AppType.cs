/*
 * Three application kinds with fixed values; SAP is zero, so it is the enum's default.
 */
namespace CylaLia.AppEngine.Base.Infrastructure.Security
{
    public enum AppType
    {
        SAP = 0,
        Bus = 1,
        Admin = 2
    }
}
