/*
 * Defines two internal string constants within the work registration namespace.
 */
namespace CylaLia.ProcessForce.API.Documents.WorkRegistration
{
    class WorkRegistrationConst
    {
        public const string ManufacturingOrders = "wrgMOrMtx";
        public const string Employees = "wrgEmpMtx";
    }
}
