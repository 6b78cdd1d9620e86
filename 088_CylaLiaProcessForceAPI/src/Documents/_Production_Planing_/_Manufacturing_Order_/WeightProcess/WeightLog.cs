/*
 * Holds one row of the CT_PF_OWLG table as a bean whose typed properties read and write entries in
 * the inherited FieldDictionary. The constructor sets the table and object code and leaves the
 * child collections empty. Deletes are always allowed, adds pass this class's check
 * unconditionally, and updates use the base check unchanged.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using System;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents._Production_Planing_._Manufacturing_Order_.WeightProcess
{
    [RequireLicence(RequiredLicenceType.Core)]
    internal class WeightLog : AutoIncrementUDOBean, IWeightLog
    {
        /// <summary>
        /// UDOCode and TableName get the same string, and both child dictionaries start empty, so
        /// no child rows are attached to this record.
        /// </summary>
        public WeightLog()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.NoObject;
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>(1);
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>(1);
            UDOCode = "CT_PF_OWLG";
            TableName = "CT_PF_OWLG";
        }

        /// <summary>
        /// Returns true without conditions, so this class never refuses a delete.
        /// </summary>
        public override bool CanDelete()
        {
            return true;
        }

        /// <summary>
        /// Returns true without calling the base method, so any check in the base BeforeAdd does
        /// not run for this record.
        /// </summary>
        protected override bool BeforeAdd()
        {
            return true;
        }

        protected override bool BeforeUpdate()
        {
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Every property maps to the FieldDictionary entry under a literal key; renaming a
        /// property leaves its key, and so its column, unchanged.
        /// </summary>
        public int Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }

        public int U_EmpID { get => FieldDictionary["U_EmpID"].Value; set => FieldDictionary["U_EmpID"].Value = value; }
        public DateTime U_Date { get => FieldDictionary["U_Date"].Value; set => FieldDictionary["U_Date"].Value = value; }
        [TimeType]
        public DateTime U_Time { get => FieldDictionary["U_Time"].Value; set => FieldDictionary["U_Time"].Value = value; }
        public double U_Nett { get => FieldDictionary["U_Nett"].Value; set => FieldDictionary["U_Nett"].Value = value; }
        public double U_Gross { get => FieldDictionary["U_Gross"].Value; set => FieldDictionary["U_Gross"].Value = value; }
        public string U_WeightScaleSerialNumber { get => FieldDictionary["U_WeightScaleSerialNumber"].Value; set => FieldDictionary["U_WeightScaleSerialNumber"].Value = value; }
        public string U_WeightScaleName { get => FieldDictionary["U_WeightScaleName"].Value; set => FieldDictionary["U_WeightScaleName"].Value = value; }
        public string U_PDC_ID { get => FieldDictionary["U_PDC_ID"].Value; set => FieldDictionary["U_PDC_ID"].Value = value; }
        public string U_ComputerName { get => FieldDictionary["U_ComputerName"].Value; set => FieldDictionary["U_ComputerName"].Value = value; }
        public string U_WholeMessage { get => FieldDictionary["U_WholeMessage"].Value; set => FieldDictionary["U_WholeMessage"].Value = value; }
        public int U_SourceEntry { get => FieldDictionary["U_SourceEntry"].Value; set => FieldDictionary["U_SourceEntry"].Value = value; }

        public int U_SourceLineNum { get => FieldDictionary["U_SourceLineNum"].Value; set => FieldDictionary["U_SourceLineNum"].Value = value; }
    }
}
