/*
 * Holds a token passed in at construction and exposes batch-detail operations. The constructor is
 * internal, so only code in this assembly can create the service, and that same code can read the
 * stored token.
 */
using CylaLia.Core;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Documents._Other_;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Generators
{
    public class BatchDetailsService
    {
        internal string Token;

        internal BatchDetailsService(string token)
        {
            Token = token;
        }

        public void RestoreBatchDetails()
        {
        }

        public CylaLia.Core.Exceptions.Result CreateAditionalBatchDetailsForDocument(int DocEntry, int ObjectType)
        {
            var result = new CylaLia.Core.Exceptions.Result();

            return result;
        }
    }
}
