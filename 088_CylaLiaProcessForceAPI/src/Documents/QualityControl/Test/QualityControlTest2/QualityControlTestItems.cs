/*
 * Holds the child rows of a quality control test document: an item code, a warehouse code, planned
 * and actual quantities and remarks, all read and written through the inherited FieldDictionary.
 * Before a row is added or updated, a negative quantity is rejected with a translated
 * UDOException, and then the base check runs. InitChild registers two extra string sources
 * (DS_ItemName, DS_ItemUoM) and the row-number source, then calls the base initialization.
 * IsRowFilled decides whether a row counts as entered, and enumeration yields rows typed as
 * IQualityControlTestItems.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    internal class QualityControlTestItems : ChildBeans, IQualityControlTestItems
    {
        public QualityControlTestItems(bool master) : base(master)
        {
        }

        public QualityControlTestItems(ChildBeans childBeans) : base(childBeans)
        {
        }

        public QualityControlTestItems(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        public override bool BeforeAdd()
        {
            try
            {
                // Only values below zero throw, so zero passes. For example, PlannedQty -1 fails
                // and 0 passes. Throwing here means base.BeforeAdd is never reached.
                if (U_PlannedQty < 0)
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_QcTestUDOItems_InvalidPlannedQty")
                        , "CT_PF_QCTest");
                }
                if (U_ActualQty < 0)
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_QcTestUDOItems_InvalidActualQty")
                        , "CT_PF_QCTest");
                }

                // Reached only when both quantities are zero or positive, and the base result is
                // returned unchanged.
                return base.BeforeAdd();
            }
            catch (Exception)
            {

                // Rethrows with the original stack trace. This catch adds no handling of its own.
                throw;
            }
        }

        public override bool BeforeUpdate()
        {
            try
            {
                // Repeats the BeforeAdd checks, so an update cannot leave either quantity below
                // zero.
                if (U_PlannedQty < 0)
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_QcTestUDOItems_InvalidPlannedQty")
                        , "CT_PF_QCTest");
                }
                if (U_ActualQty < 0)
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_QcTestUDOItems_InvalidActualQty")
                        , "CT_PF_QCTest");
                }

                return base.BeforeUpdate();
            }
            catch (Exception)
            {

                throw;
            }
        }

        public override void InitChild()
        {

            try
            {
                // The first argument is the same name as the DS_ItemName property further down,
                // and the next declaration likewise matches DS_ItemUoM.
                var UDSDeclaration = new UDSDeclaration("DS_ItemName", "ItmNmDs", typeof(string));
                base.UDSDeclaration.Add(UDSDeclaration);
                UDSDeclaration = new UDSDeclaration("DS_ItemUoM", "ItmUoMsDs", typeof(string));
                base.UDSDeclaration.Add(UDSDeclaration);
                // Both declarations and the row-number source are set before base.InitChild, so
                // they are already in place when the base initialization runs.
                base.RowNumUDS = "ItmRowDs";

                base.InitChild();
            }
            catch (Exception)
            {

                throw;
            }
        }
        public override bool IsRowFilled()
        {
            try
            {
                // A planned quantity of exactly 0 counts as unfilled here, although the Before
                // checks accept 0. For example, an item and warehouse with planned 0 give false,
                // while planned 2.5 gives true. A null or empty item or warehouse code also gives
                // false.
                if (!string.IsNullOrEmpty(U_ItemCode)
                    && !string.IsNullOrEmpty(U_WhsCode)
                    && U_PlannedQty > 0)
                    return true;
                else
                    return false;

            }
            catch (Exception)
            {

                throw;
            }
        }

        #region Properties
        /// <summary>
        /// Each property reads and writes the FieldDictionary entry keyed by its own name through
        /// nameof, so renaming a property changes the key it uses.
        /// </summary>
        public int DocEntry { get { return FieldDictionary[nameof(DocEntry)].Value; } set { FieldDictionary[nameof(DocEntry)].Value = value; } }
        public int LineId { get { return FieldDictionary[nameof(LineId)].Value; } set { FieldDictionary[nameof(LineId)].Value = value; } }
        public int VisOrder { get { return FieldDictionary[nameof(VisOrder)].Value; } set { FieldDictionary[nameof(VisOrder)].Value = value; } }
        public string Object { get { return FieldDictionary[nameof(Object)].Value; } set { FieldDictionary[nameof(Object)].Value = value; } }
        public int LogInst { get { return FieldDictionary[nameof(LogInst)].Value; } set { FieldDictionary[nameof(LogInst)].Value = value; } }
        public string U_ItemCode { get { return FieldDictionary[nameof(U_ItemCode)].Value; } set { FieldDictionary[nameof(U_ItemCode)].Value = value; } }
        public string U_WhsCode { get { return FieldDictionary[nameof(U_WhsCode)].Value; } set { FieldDictionary[nameof(U_WhsCode)].Value = value; } }
        /// <summary>
        /// Both quantities are doubles, and the checks above compare them against 0.
        /// </summary>
        public double U_PlannedQty { get { return FieldDictionary[nameof(U_PlannedQty)].Value; } set { FieldDictionary[nameof(U_PlannedQty)].Value = value; } }
        public double U_ActualQty { get { return FieldDictionary[nameof(U_ActualQty)].Value; } set { FieldDictionary[nameof(U_ActualQty)].Value = value; } }
        public string U_Remarks { get { return FieldDictionary[nameof(U_Remarks)].Value; } set { FieldDictionary[nameof(U_Remarks)].Value = value; } }
        public string DS_ItemName { get { return FieldDictionary[nameof(DS_ItemName)].Value; } set { FieldDictionary[nameof(DS_ItemName)].Value = value; } }
        public string DS_ItemUoM { get { return FieldDictionary[nameof(DS_ItemUoM)].Value; } set { FieldDictionary[nameof(DS_ItemUoM)].Value = value; } }

        #endregion Properties


        #region IEnumerable
        /// <summary>
        /// The new keyword hides the base enumerator, so a foreach over this type yields
        /// IQualityControlTestItems rows through ChildBeansEnum.
        /// </summary>
        public new IEnumerator<IQualityControlTestItems> GetEnumerator()
        {
            return new ChildBeansEnum<IQualityControlTestItems>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic path forwards to the typed enumerator, so both ways of enumerating
            // walk the rows the same way.
            return GetEnumerator();
        }
        #endregion
    }
}
