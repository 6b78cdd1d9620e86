/*
 * Represents a substitute record saved as a user-defined object with two child tables, revisions
 * and BOM configurations; its header fields live in the base field dictionary. Before an add or
 * update, three validations run in order and throw a translated exception at the first failing
 * row, so the base save step runs only when all of them pass. When form data sources are filled,
 * item codes from the header and both child tables are collected without duplicates. Their names
 * are fetched in one lookup and copied onto the header and onto each matching row.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.Inventory.Substitute
{
    class Substitute : UDOBean, ISubstitute
    {
        public string Code
        {
            get { return base.FieldDictionary["Code"].Value; }
            set { base.FieldDictionary["Code"].Value = value; }
        }

        public string Name
        {
            get { return base.FieldDictionary["Name"].Value; }
            set { base.FieldDictionary["Name"].Value = value; }
        }

        public string U_Remarks
        {
            get { return base.FieldDictionary["U_Remarks"].Value; }
            set { base.FieldDictionary["U_Remarks"].Value = value; }
        }


        public string ItemName
        {
            get { return base.FieldDictionary["ItemName"].Value; }
            set { base.FieldDictionary["ItemName"].Value = value; }
        }

        /// <summary>
        /// Both accessors return the child table's current row, yet the code below also enumerates
        /// them with foreach to walk every row.
        /// </summary>
        public ISubstituteRevision Revisions { get { return base.Childs[SubstituteConstants.Revisions].CurrentChild as ISubstituteRevision; } set { base.Childs[SubstituteConstants.Revisions].CurrentChild = value; } }
        public ISubstituteBomConfiguration BomConfigurations { get { return base.Childs[SubstituteConstants.BomConfigurations].CurrentChild as ISubstituteBomConfiguration; } set { base.Childs[SubstituteConstants.BomConfigurations].CurrentChild = value; } }

        public Substitute()
        {
            NewMechanism = true;
            base.UDOCode = "CT_PF_Substitutes";
            base.TableName = "CT_PF_OSIT";
            // A capacity of one is only the starting size; two children are added below.
            base.Childs = new Dictionary<string, CylaLia.ProcessForce.API.Core.ChildBeans>(1);
            base.Childs.Add(SubstituteConstants.Revisions, new SubstituteRevision(true, this));
            base.Childs.Add(SubstituteConstants.BomConfigurations, new SubstituteBomConfiguration(true, this));
            base.ChildDictionary = new Dictionary<string, string>(1);
            base.ChildDictionary.Add(SubstituteConstants.Revisions, SubstituteConstants.Revisions);
            base.ChildDictionary.Add(SubstituteConstants.BomConfigurations, SubstituteConstants.BomConfigurations);
            // ItemName is declared as a string user data source, which FillAllUserDataSource fills
            // from the item name lookup.
            UDSDeclaration itemNameUDS = new UDSDeclaration("ItemName", "ItemName", typeof(string));
            base.UDSDeclaration.Add(itemNameUDS);
            base.List_DynamicFields = new Dictionary<string, string>(1);
            base.List_DynamicFields.Add("DS_ItemName", "ItmNamDs");
        }

        protected override bool BeforeAdd()
        {
            // Validation throws instead of returning false, so a failure stops the add before the
            // base handler runs.
            Validate();

            return base.BeforeAdd();
        }

        protected override bool BeforeUpdate()
        {
            Validate();

            return base.BeforeUpdate();
        }

        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            // Every code goes into one lookup; a code missing from the result leaves that name
            // unchanged.
            Dictionary<string, string> itemNames = CylaLia.Core.DI.Tools.ItemUtils.GetItemNames(base.Token, GetItemCodes());

            if (itemNames.ContainsKey(Code))
                ItemName = itemNames[Code];

            // Revision rows get the substitute item's name, and BOM configuration rows below get
            // the BOM item's name.
            foreach (SubstituteRevision node in this.Revisions)
            {
                if (itemNames.ContainsKey(node.U_SItemCode))
                    node.SItemName = itemNames[node.U_SItemCode];
            }

            foreach (SubstituteBomConfiguration node in this.BomConfigurations)
            {
                if (itemNames.ContainsKey(node.U_BomCode))
                    node.BItemName = itemNames[node.U_BomCode];
            }
        }

        private List<string> GetItemCodes()
        {
            // The header code comes first, and child codes are added only if not already present,
            // so a code shared by a revision row and a BOM row appears once. Empty or null codes
            // are not filtered out.
            List<string> itemCodes = new List<string>(1);

            itemCodes.Add(this.Code);

            foreach (ISubstituteRevision node in this.Revisions)
            {
                if (!itemCodes.Contains(node.U_SItemCode))
                    itemCodes.Add(node.U_SItemCode);
            }

            foreach (ISubstituteBomConfiguration node in this.BomConfigurations)
            {
                if (!itemCodes.Contains(node.U_BomCode))
                    itemCodes.Add(node.U_BomCode);
            }

            return itemCodes;
        }

        private void Validate()
        {
            ValidateItemRevisionsAndSubstituteCodes();
            ValidateNotDefaultRevisions();
            ValidateIfReplaceWithIsSelected();
        }

        private void ValidateItemRevisionsAndSubstituteCodes()
        {
            // At least one revision row must have a revision code, so an entirely empty revision
            // grid fails here before the per-row checks.
            if (!Revisions.Any(x => !string.IsNullOrEmpty(x.U_Revision)))
                throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("Substitutes_SubstituteHasntAtleastOneRevisionCodeFilled"));

            // rowId advances for every row, blank ones included, so it matches the row's position
            // in the revision collection.
            int rowId = 1;
            foreach (ISubstituteRevision node in this.Revisions)
            {
                // Rows with both fields empty are skipped; a row with only one of the two filled
                // fails, for example a substitute item code without a revision.
                if (!string.IsNullOrEmpty(node.U_Revision) || !string.IsNullOrEmpty(node.U_SItemCode))
                {
                    if (string.IsNullOrEmpty(node.U_Revision))
                    {
                        throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("Substitutes_RowHasntRevisionCodeFilled", rowId));
                    }
                    if (string.IsNullOrEmpty(node.U_SItemCode))
                    {
                        throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("Substitutes_RevisionHasntSubstituteCodeFilled", node.U_Revision, rowId));

                    }
                }
                rowId++;
            }
        }

        private void ValidateNotDefaultRevisions()
        {
            // Unlike the previous check, rowId here advances only for rows that have a revision
            // code, so blank rows are not counted.
            int rowId = 1;
            foreach (ISubstituteRevision revision in this.Revisions)
            {
                if (!string.IsNullOrEmpty(revision.U_Revision))
                {
                    if (revision.U_IsDefault == YesNoType.No)
                    {
                        // BOM configuration rows point to their revision by storing its line
                        // number, as a string, in U_ParentLineNo.
                        string parentLineNo = revision.U_LineNum.ToString();
                        int findParentBomCodes = 0;
                        // Only linked rows with a non-empty BOM code count; linked rows left blank
                        // do not satisfy the check.
                        foreach (ISubstituteBomConfiguration bomConfiguration in this.BomConfigurations.Where(x => x.U_ParentLineNo == parentLineNo))
                        {
                            if (!string.IsNullOrEmpty(bomConfiguration.U_BomCode))
                                findParentBomCodes++;
                        }
                        if (findParentBomCodes == 0)
                        {
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("Substitutes_RevisionIsSetNotForAllBomsButItDoesNotHaveBomsDefined", revision.U_Revision, rowId));
                        }
                    }
                    rowId++;
                }
            }
        }

        private void ValidateIfReplaceWithIsSelected()
        {
            // As in the previous check, rowId counts only rows that have a revision code.
            int rowId = 1;
            foreach (ISubstituteRevision revision in this.Revisions)
            {
                if (!string.IsNullOrEmpty(revision.U_Revision))
                {
                    // At least one of the three replace-with flags must be Yes; one, two or all
                    // three set will pass.
                    int numberOfSelectedReplaceWiths = 0;
                    if (revision.U_RplItm == YesNoType.Yes)
                        numberOfSelectedReplaceWiths++;
                    if (revision.U_RplCp == YesNoType.Yes)
                        numberOfSelectedReplaceWiths++;
                    if (revision.U_RplSc == YesNoType.Yes)
                        numberOfSelectedReplaceWiths++;

                    if (numberOfSelectedReplaceWiths == 0)
                        throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("Substitutes_RevisionReplaceWithIsNotSelected", revision.U_Revision, rowId));
                    rowId++;
                }
            }
        }
    }
}
