/*
 * Holds the defect rows of an Ncmr transaction as a child collection whose typed properties read
 * and write same-named entries in the inherited FieldDictionary. InitChild registers a row-number
 * column and two UDS-backed columns and then runs the base setup. IsRowFilled judges a row by its
 * defect code alone, and enumeration yields each row typed as INcmrTransactionDefects.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Core.Structures;
using System.Collections;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction
{
    [PostSharp.Patterns.Diagnostics.Log]
    class NcmrTransactionDefects : ChildBeans, INcmrTransactionDefects
    {
        #region  Fields
        /// <summary>
        /// Each property is a pass-through to the FieldDictionary entry whose key matches the
        /// property name, so a renamed key breaks only that property.
        /// </summary>
        public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } set { FieldDictionary["DocEntry"].Value = value; } }
        public string DS_DefectName { get { return FieldDictionary["DS_DefectName"].Value; } set { FieldDictionary["DS_DefectName"].Value = value; } }
        public string DS_DefectTableCode { get { return FieldDictionary["DS_DefectTableCode"].Value; } set { FieldDictionary["DS_DefectTableCode"].Value = value; } }
        public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public string U_DefCode { get { return FieldDictionary["U_DefCode"].Value; } set { FieldDictionary["U_DefCode"].Value = value; } }
        public int U_NcmrNo { get { return FieldDictionary["U_NcmrNo"].Value; } set { FieldDictionary["U_NcmrNo"].Value = value; } }
        public int VisOrder { get { return FieldDictionary["VisOrder"].Value; } set { FieldDictionary["VisOrder"].Value = value; } }
        #endregion

        /// <summary>
        /// The new modifier hides the base enumerator so foreach over this type yields
        /// INcmrTransactionDefects rows; the non-generic version below forwards here.
        /// </summary>
        public new IEnumerator<INcmrTransactionDefects> GetEnumerator() => new ChildBeansEnum<INcmrTransactionDefects>(this);
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public NcmrTransactionDefects(bool master) : base(master)
        { }

        public NcmrTransactionDefects(ChildBeans childBeans) : base(childBeans)
        {
        }

        public NcmrTransactionDefects(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        public override void InitChild()
        {
            // The row-number column and the declarations mapping DS_DefectTableCode and
            // DS_DefectName to their string-typed UDS names are set before base.InitChild, which
            // runs last.
            RowNumUDS = "DefRowNoDs";
            UDSDeclaration.Add(new UDSDeclaration("DS_DefectTableCode", "DefTCodeDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_DefectName", "DefNameDs", typeof(string)));
            base.InitChild();
        }

        public override bool IsRowFilled()
        {
            // A row with an empty or null U_DefCode is reported as unfilled even if DS_DefectName
            // or other fields hold values.
            return !string.IsNullOrEmpty(U_DefCode);
        }
    }
}
