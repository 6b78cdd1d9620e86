using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation
{
    /// <summary>
    /// The company's label printing configuration (@CT_LP_CONF).
    /// </summary>
    public class SAPConfigurationTR : BaseTR, ICloneable
    {
        public SAPConfigurationTR()
        {
            // This holds the name without the '@' shown in the summary, and the table lives on the
            // SAP side.
            TableName = "CT_LP_CONF";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SAP;
        }

        [IsDbKey(true)]
        [DbColumn("DocEntry")]
        public int DocEntry { get; set; }
        [DbColumn("U_CurrentVersion")]
        public string U_CurrentVersion { get; set; }
        [DbColumn("U_PrintingServer")]
        public string U_PrintingServer { get; set; }
        /// <summary>
        /// U_UseProcedures and U_IsEnabled are ints here, while CompanyTR keeps its flags as bool,
        /// so they are tested against numbers.
        /// </summary>
        [DbColumn("U_UseProcedures")]
        public int U_UseProcedures { get; set; }
        [DbColumn("U_IsEnabled")]
        public int U_IsEnabled { get; set; }


        /// <summary>
        /// A shallow copy is enough because there are only ints and immutable strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
