/*
 * Token-based price lookup with optional blanket agreement references; the unit of measure
 * defaults to -1.
 */
using CylaLia.AppEngine.MRPPlugin.Tools.Price;
using System;

namespace CylaLia.AppEngine.MRPPlugin.Tools
{
    interface IPriceTools
    {
        DeterminedPrice GetSapDeterminedPrice(string Token, string bpCode, string itemCode, decimal quantity,
             DateTime date, int? BlanketAgreementNumber, int? BlanketAgreementLineNo, int uom = -1);
    }
}
