/*
 * Exposes price lookup as a secured service: GetPrice forwards the session token and all of its
 * arguments unchanged to PriceTools.GetSapDeterminedPrice and returns that DeterminedPrice.
 */
using System;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.AppEngine.MRPPlugin.Tools.Price;
using static CylaLia.AppEngine.MRPPlugin.Tools.Tools;
using StructureMap;

namespace CylaLia.AppEngine.MRPPlugin.Services
{
    public class GetPriceService : BaseSecureService, IGetPriceService
    {
        public GetPriceService(Session session, IContainer container) : base(session, container)
        {
        }

        public DeterminedPrice GetPrice(string bpCode, string itemCode, decimal quantity, DateTime date, int? BlanketAgreementNumber, int? BlanketAgreementLineNo, int UoMEntry)
        {
            try
            {
                return PriceTools.GetSapDeterminedPrice(Session.Token, bpCode, itemCode, quantity, date, BlanketAgreementNumber, BlanketAgreementLineNo, UoMEntry);
            }
            catch (Exception e)
            {
                // Any failure is rethrown as an AppEngineException built from the message text
                // alone, so callers see one exception type; the original type and stack trace are
                // not passed on.
                throw new AppEngineException(e.Message);
            }
        }
    }
}
