/*
 * Declares an internal, assembly-only class record whose code, name, description, entity and
 * out-of-service flag are all settable strings.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.CommonMasterData.Class
{
    internal interface IClass:IUDOBean
    {
        string Code { get; set; }

        string Name { get; set; }

        string U_Description { get; set; }

        string U_Entity { get; set; }

        string U_OutOfService { get; set; }
    }
}
