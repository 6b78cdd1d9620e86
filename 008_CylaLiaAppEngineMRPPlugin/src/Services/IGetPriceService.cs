/*
 * Prices one item for a business partner; omitting UoMEntry passes -1.
 */
using CylaLia.AppEngine.MRPPlugin.Tools.Price;
using System;

namespace CylaLia.AppEngine.MRPPlugin.Services
{
    public interface IGetPriceService
    {
        DeterminedPrice GetPrice(string bpCode, string itemCode, decimal quantity, DateTime date,  int? BlanketAgreementNumber, int? BlanketAgreementLineNo, int UoMEntry = -1);
    }
}
