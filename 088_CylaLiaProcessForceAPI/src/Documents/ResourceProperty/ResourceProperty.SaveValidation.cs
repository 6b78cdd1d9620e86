/*
 * Validates resource property records before they are saved or deleted. Add and update both
 * require the code and name fields and reject repeated word codes among filled word rows. Add then
 * assigns a generated key. Update looks up the previously stored property code and refuses a
 * rename while that old code is still referenced. Save checks throw UDOException, whereas the
 * delete checks return false and leave a translated message in _Error.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries;
using SAPbobsCOM;
using System;
using System.Linq;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.ResourceProperty
{
    internal partial class ResourceProperty : UDOBean, IResourceProperty
    {
        public override bool CanDelete()
        {
            // Any row returned by the usage query means the current property code is referenced,
            // so deletion is refused.
            if (new BaseTechnologyQueries().IsResourcePropertyUsed(Token, U_RscPrpCode).RecordCount > 0)
            {
                _Error = Translation.GetTranslatedMessage("CT_PF_Prop_DELMsg");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Performs the same usage check as the parameterless overload, but for a given code;
        /// BeforeUpdate uses it to test the previously stored code.
        /// </summary>
        public bool CanDelete(string cod)
        {
            if (new BaseTechnologyQueries().IsResourcePropertyUsed(Token, cod).RecordCount > 0)
            {
                _Error = Translation.GetTranslatedMessage("CT_PF_Prop_DELMsg");
                return false;
            }
            return true;
        }

        protected override bool BeforeAdd()
        {
            if (string.IsNullOrEmpty(U_RscPrpCode))
            {
                throw new UDOException("Please fill the U_RscPrpCode field.", "ResourceProperty");
            }

            if (string.IsNullOrEmpty(U_RscPrpName))
            {
                throw new UDOException("Please fill the U_RscPrpName field.", "ResourceProperty");
            }

            DetectDuplicatesOfWordCodesException();

            // The key is generated only after every check has passed, and the same value becomes
            // both Code and Name.
            var code = GenerateCode();
            Code = code;
            Name = code;

            return base.BeforeAdd();
        }

        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(U_RscPrpCode))
            {
                throw new UDOException("Please fill the U_RscPrpCode field.", "ResourceProperty");
            }

            if (string.IsNullOrEmpty(U_RscPrpName))
            {
                throw new UDOException("Please fill the U_RscPrpName field.", "ResourceProperty");
            }

            DetectDuplicatesOfWordCodesException();

            var oldValue = ItemUtils.GetOldValueFromDataBase(Token, Code, "@CT_PF_OPRR", "U_RscPrpCode");
            // A changed code is accepted only if the old code is unused; for example, renaming P1
            // to P2 fails while P1 is still referenced.
            if (!U_RscPrpCode.Equals(oldValue) && !CanDelete(oldValue))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResProp_CodeChanged"), UDOCode);
            }

            return base.BeforeUpdate();
        }

        private void DetectDuplicatesOfWordCodesException()
        {                                    
            // Only filled rows are compared, grouped by U_WordCode, so codes A, B, A give one
            // group A with count 2, which is reported.
            var duplicates = Words.Where(p => (p as ResourcePropertyWords).IsRowFilled())
                                .GroupBy(p => p.U_WordCode)
                                .Where(p => p.Count() > 1)
                                .Select(p => p.Key);
            
            if (duplicates.Any())
            {
                // Only the first duplicate code found is named in the message.
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResProp_DuplicatesDetected", new object[]{ duplicates.First()}), UDOCode);
            }
        }
            
        private string GenerateCode()
        {
            return new CodeGenerator(TableName).GenerateCode(Token);
        }
    }
}
