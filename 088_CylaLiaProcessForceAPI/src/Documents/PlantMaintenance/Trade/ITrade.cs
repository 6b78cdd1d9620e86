/*
 * Declares the trade master record, keyed by Code, holding rates and qualifications as child
 * collections.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "Trade", ObjectCode = "CT_PF_Trade", TableName = "@CT_PF_OTRD")]
    public interface ITrade : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; set; }

        string U_Description { get; set; }

        string U_Class { get; set; }

        /// <summary>
        /// Rates and Qualifications are typed as single child objects, but each child interface
        /// enumerates itself, so iterating one yields every line.
        /// </summary>
        IRate Rates { get; set; }

        IQualification Qualifications { get; set; }

    }
}
