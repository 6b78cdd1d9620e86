namespace CylaLia.ProcessForce.API
{
    /// <summary>
    /// Creates the ProcessForce company of a program; connect it with Connect() (its own DI
    /// connection from the logon properties) or Connect(token) (a connection the program holds).
    /// </summary>
    public static class ProcessForceCompanyInitializator
    {
        public static IProcessForceCompany CreateCompany()
        {
            return new ProcessForceCompany();
        }
    }
}
