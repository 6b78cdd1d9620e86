/*
 * Links a required item line to a picked item line by their line numbers.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Assigners
{
    public interface IRelations : IUDOChildBean, IEnumerable<IRelations>
    {
        int U_ReqItemLineNo { get; set; }
        int U_PickItemLineNo { get; set; }
    }
}
