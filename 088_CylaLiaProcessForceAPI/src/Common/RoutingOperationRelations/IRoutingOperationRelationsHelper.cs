/*
 * Declares a relation row that enumerates rows of its own type. FillLinesForOperation loads rows
 * for a base line, and OprCode, OprSeq and OprName are read-only.
 */
namespace CylaLia.ProcessForce.API.Common.RoutingOperationRelations
{
    using CylaLia.ProcessForce.API.Core;
    using System.Collections.Generic;


    public  interface IRoutingOperationRelationsHelper : IUDOChildBean, IEnumerable<IRoutingOperationRelationsHelper>
    {
        int U_BaseLine { get; set; }
        int U_POprLine { get; set; }
        string OprCode { get; }
        int OprSeq { get; }
        string OprName { get; }

        void FillLinesForOperation(int U_BaseLine);


    }
}
