using System.Collections.Generic;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;

namespace CylaLia.ProcessForce.API.Documents.ItemProperty
{
    partial class ItemProperty : UDOBean, IItemProperty
    {
        /// <summary>
        /// Child beans are registered under their keys before the table names are mapped, so every
        /// name in ChildDictionary points at a key already in Childs.
        /// </summary>
        public ItemProperty()
        {
            DocumentType = UDOTypes.MasterData;
            // The Words and BusinessPartnerRelations properties look up these keys; ChildDictionary maps
            // the child tables CT_PF_IPR1 and CT_PF_IPR2 to them.
            Childs = new Dictionary<string, ChildBeans>();
            Childs.Add(ItemPropertyConst.Words, new ItemPropertyWords(true, this));
            Childs.Add("iprBPRel", new Documents.BusinessPartnerRelations.BusinessPartnerRelations(true, this));
            ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_IPR1", ItemPropertyConst.Words);
            ChildDictionary.Add("CT_PF_IPR2", "iprBPRel");
            UDOCode = "CT_PF_ItemPrp";
            TableName = "CT_PF_OIPR";
        }

        /// <summary>
        /// U_PrpCode is checked first, so an empty property code throws before any code is
        /// generated.
        /// </summary>
        protected override bool BeforeAdd()
        {
            if (string.IsNullOrEmpty(U_PrpCode))
                throw new UDOException("The code value for an item property must be defined.", UDOCode);
            // Code and Name both get the generated key, as for the other master data objects.
            string code = new CodeGenerator(TableName).GenerateCode(Token);
            // A null or empty generated code stops the add before Code and Name are touched.
            if (string.IsNullOrEmpty(code))
                throw new UDOException("The code value could not be generated.", UDOCode);
            Code = code;
            Name = code;
            // The base checks run only after Code and Name hold the new key.
            return base.BeforeAdd();
        }

        public IItemPropertyWords Words
        {
            get { return Childs[ItemPropertyConst.Words].CurrentChild as IItemPropertyWords; }
            set { Childs[ItemPropertyConst.Words].CurrentChild = value as ChildBeans; }
        }

        public IBusinessPartnerRelations BusinessPartnerRelations
        {
            get { return Childs["iprBPRel"].CurrentChild as IBusinessPartnerRelations; }
            set { Childs["iprBPRel"].CurrentChild = value as ChildBeans; }
        }

        /// <summary>
        /// Group and subgroup values are read from the item property group named by U_GrpCode and
        /// its subgroup line U_SubGrpLineNo.
        /// </summary>
        public string DS_GrpName { get { return string.IsNullOrEmpty(U_GrpCode) ? string.Empty : CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemDetailPropertyGroupName(Token, U_GrpCode); } }

        public string DS_GrpDesc { get { return string.IsNullOrEmpty(U_GrpCode) ? string.Empty : CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemDetailPropertyGroupDscription(Token, U_GrpCode); } }

        /// <summary>
        /// With U_GrpCode set, the subgroup lookups run even when U_SubGrpLineNo is still 0. Only
        /// an empty U_GrpCode skips them and returns an empty string.
        /// </summary>
        public string DS_SubGrpCode { get { return string.IsNullOrEmpty(U_GrpCode) ? string.Empty : CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemDetailPropertySubGroupCode(Token, U_GrpCode, U_SubGrpLineNo); } }

        public string DS_SubGrpName { get { return string.IsNullOrEmpty(U_GrpCode) ? string.Empty : CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemDetailPropertySubGroupName(Token, U_GrpCode, U_SubGrpLineNo); } }

        public string DS_SubGrpDesc { get { return string.IsNullOrEmpty(U_GrpCode) ? string.Empty : CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemDetailPropertySubGroupDscription(Token, U_GrpCode, U_SubGrpLineNo); } }
    }
}
