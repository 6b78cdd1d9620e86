/*
 * Presents one row of additional batch detail properties as typed properties over the
 * FieldDictionary inherited from ChildBeans, with each getter and setter reading or writing the
 * entry under its own key. The same object also enumerates rows through ChildBeansEnum. InitChild
 * registers extra data-source columns before handing off to the base initialisation, and
 * IsRowFilled decides whether a row counts as filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails
{
    #region ADDITIONAL

    /// <summary>
    /// Implements both the single-row interface and IEnumerable of that interface, so one instance
    /// can be used as a row and iterated as a collection of rows.
    /// </summary>
    class AdditionalBatchDetailsProperties : ChildBeans, IAdditionalBatchDetailsProperties, IEnumerable<IAdditionalBatchDetailsProperties>
    {
        #region IDMBean Members

        // mandatory fields
        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        /// <summary>
        /// The key strings must match the FieldDictionary entries exactly, and a mistyped key
        /// compiles fine, so check new or renamed properties by running the code.
        /// </summary>
        public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }
        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }

        // UDO fields
        public string U_PrpCode { get { return FieldDictionary["U_PrpCode"].Value; } set { FieldDictionary["U_PrpCode"].Value = value; } }
        /// <summary>
        /// DefaultValue from System.ComponentModel is metadata only and does not itself store Equal
        /// in the field.
        /// </summary>
        [DefaultValue(ConditionType.Equal)]
        public CylaLia.ProcessForce.API.Enumerators.ConditionType U_Expression { get { return FieldDictionary["U_Expression"].Value; } set { FieldDictionary["U_Expression"].Value = value; } }
        public double U_RangeValueFrom { get { return FieldDictionary["U_RangeValueFrom"].Value; } set { FieldDictionary["U_RangeValueFrom"].Value = value; } }
        public double U_RangeValueTo { get { return FieldDictionary["U_RangeValueTo"].Value; } set { FieldDictionary["U_RangeValueTo"].Value = value; } }
        public string U_WordCode { get { return FieldDictionary["U_WordCode"].Value; } set { FieldDictionary["U_WordCode"].Value = value; } }
        public string U_ActualWordValue { get { return FieldDictionary["U_ActualWordValue"].Value; } set { FieldDictionary["U_ActualWordValue"].Value = value; } }
        public double U_ActualValue { get { return FieldDictionary["U_ActualValue"].Value; } set { FieldDictionary["U_ActualValue"].Value = value; } }

        #endregion

        #region UserDefined fields

        /// <summary>
        /// DS_RowNumber is not among the UDSDeclaration entries added in InitChild, which sets
        /// RowNumUDS separately instead.
        /// </summary>
        public int DS_RowNumber { get { return FieldDictionary["DS_RowNumber"].Value; } set { FieldDictionary["DS_RowNumber"].Value = value; } }
        public string DS_PrpName { get { return FieldDictionary["DS_PrpName"].Value; } set { FieldDictionary["DS_PrpName"].Value = value; } }
        public string DS_PrpUoM { get { return FieldDictionary["DS_PrpUoM"].Value; } set { FieldDictionary["DS_PrpUoM"].Value = value; } }
        public string DS_WordName { get { return FieldDictionary["DS_WordName"].Value; } set { FieldDictionary["DS_WordName"].Value = value; } }
        public string DS_ActiveWordName { get { return FieldDictionary["DS_ActiveWordName"].Value; } set { FieldDictionary["DS_ActiveWordName"].Value = value; } }
        public string DS_PrpAddDate { get { return FieldDictionary["DS_PrpAddDate"].Value; } set { FieldDictionary["DS_PrpAddDate"].Value = value; } }
        public string DS_PrpUpdateDate { get { return FieldDictionary["DS_PrpUpdateDate"].Value; } set { FieldDictionary["DS_PrpUpdateDate"].Value = value; } }

        #endregion

        #region Constructors

        /// <summary>
        /// The three constructors add no logic and pass their arguments straight to the ChildBeans
        /// constructors.
        /// </summary>
        public AdditionalBatchDetailsProperties(bool master) : base(master) { }
        public AdditionalBatchDetailsProperties(ChildBeans childBeans) : base(childBeans) { }
        public AdditionalBatchDetailsProperties(bool p, AdditionalBatchDetails additionalBatchDetails) : base(p, additionalBatchDetails)
        { }

        #endregion

        #region IEnumerable methods

        /// <summary>
        /// The new modifier hides the base GetEnumerator and returns a typed enumerator over the
        /// rows held by this instance.
        /// </summary>
        public new IEnumerator<IAdditionalBatchDetailsProperties> GetEnumerator()
        {
            return new ChildBeansEnum<IAdditionalBatchDetailsProperties>(this);
        }

        /// <summary>
        /// The non-generic enumerator forwards to the typed one, so both paths iterate the same
        /// way.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// The declarations and RowNumUDS are set before base.InitChild is called, so they are
        /// already in place when the base initialisation runs.
        /// </summary>
        public override void InitChild()
        {
            // Each declaration pairs a DS_ property name with a short column name and a type, and
            // all six use string, including the two date fields.
            UDSDeclaration.Add(new UDSDeclaration("DS_PrpName", "PrpNameDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_PrpUoM", "PrpUoMDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_WordName", "WrdNameDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ActiveWordName", "AWrdNameD", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_PrpUpdateDate", "PrpUpDtDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_PrpAddDate", "PrpAdDtDs", typeof(string)));
            RowNumUDS = "PrpRowNoDs";
            base.InitChild();
        }

        /// <summary>
        /// Only U_PrpCode decides this, so null or "" gives false and "P1" gives true, whatever the
        /// other fields hold.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_PrpCode);
        }
    }

    #endregion
}
