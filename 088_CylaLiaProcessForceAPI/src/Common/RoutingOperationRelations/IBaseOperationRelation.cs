/*
 * Declares a routing operation's relation fields: operation code and sequence, overlay id, code
 * and quantity, whether relations exist, and the relation type.
 */
namespace CylaLia.ProcessForce.API.Common.RoutingOperationRelations
{

    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Enumerators;


    public interface IBaseOperationRelation: IUDOChildBean 
    {
        string U_OprCode { get; set; }
        int U_OprSequence { get; set; }
        int U_OprOverlayId { get; set; }
        string U_OprOverlayCode { get; set; }
        double U_OprOverlayQty { get; set; }
        YesNoType U_HasRelations { get; set; }
        OperationRelationType U_RelationType { get; set; }
    }
}
