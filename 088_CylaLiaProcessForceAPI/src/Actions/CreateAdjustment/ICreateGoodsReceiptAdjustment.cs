/*
 * Mirrors the goods issue variant: DoAction runs over a recordset and operation type.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    internal interface ICreateGoodsReceiptAdjustment : IPFAction, ICreateAdjustment
    {
        bool DoAction(SAPbobsCOM.Recordset rs, string operationType);
    }
}
