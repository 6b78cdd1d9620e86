/*
 * Adds to the adjustment inputs a DoAction that takes a DI API recordset and operation type and
 * returns a bool.
 */
using static CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.AdjustmentEnums;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    internal interface ICreateGoodsIssueAdjustment : IPFAction, ICreateAdjustment
    {
        bool DoAction(SAPbobsCOM.Recordset rs, string operationType);
    }
}
