using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Models
{
    /// <summary>
    /// A company the service serves (CT_LP_COMPANIES).
    /// </summary>
    public class CompanyTR : BaseTR, ICloneable
    {
        public CompanyTR()
        {
            TableName = "CT_LP_COMPANIES";
            TypeOfEntity = BaseModelTypes.DataEntity;
            // TargetDbType.SQL sets this apart from the SAP-side classes, which use
            // TargetDbType.SAP.
            TargetDbType = TargetDbType.SQL;
        }

        /// <summary>
        /// The key is the database name as a string, not a generated number.
        /// </summary>
        [IsDbKey(true)]
        [DbColumn("CompanyDatabase")]
        public string CompanyDatabase { get; set; }
        [DbColumn("CompanyName")]
        public string CompanyName { get; set; }
        [DbColumn("IsActive")]
        public bool IsActive { get; set; }
        [DbColumn("IsInstalled")]
        public bool IsInstalled { get; set; }
        [DbColumn("InstallationVersion")]
        public string InstallationVersion { get; set; }


        /// <summary>
        /// A shallow copy is enough because there are only bools and immutable strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
