/*
 * Holds one string constant that identifies business partner relations records.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations
{
    internal class BusinessPartnerRelationsConst
    {
        public const string BusinessPartnerRelations = "iprBPRel";
    }
}
