using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation
{
    /// <summary>
    /// An event trigger of an employee or department (@CT_LP_ETRG).
    /// </summary>
    public class EventTriggersTR : BaseTR, ICloneable
    {
        public EventTriggersTR()
        {
            // This holds the name without the '@' shown in the summary. TargetDbType.SAP differs
            // from the TargetDbType.SQL models.
            TableName = "CT_LP_ETRG";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SAP;
        }

        [IsDbKey(true)]
        [DbColumn("DocEntry")]
        public int DocEntry { get; set; }
        /// <summary>
        /// U_Employee and U_EmployeeDepartment are ints, so they can't be null. A new instance
        /// holds 0 until they are set.
        /// </summary>
        [DbColumn("U_Employee")]
        public int U_Employee { get; set; }
        [DbColumn("U_EmployeeDepartment")]
        public int U_EmployeeDepartment { get; set; }
        [DbColumn("U_ObjectType")]
        public string U_ObjectType { get; set; }
        [DbColumn("U_SAP")]
        public string U_SAP { get; set; }
        [DbColumn("U_PDC")]
        public string U_PDC { get; set; }
        [DbColumn("U_WMS")]
        public string U_WMS { get; set; }
        [DbColumn("U_PF")]
        public string U_PF { get; set; }
        [DbColumn("U_PrintLayout")]
        public string U_PrintLayout { get; set; }


        /// <summary>
        /// A shallow copy is enough because there are only ints and immutable strings, so the clone
        /// is independent of the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
