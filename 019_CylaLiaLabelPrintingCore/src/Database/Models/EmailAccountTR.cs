/*
 * Maps one row of CT_LP_EMAILS in the service's SQL database. The DbColumn attributes bind each
 * stored property to its column, with Id as the key, while Code lives only in memory.
 * GetAutoIncrementColumn and SaveObjectID together place a generated id into Id.
 */
using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Models
{
    /// <summary>
    /// An SMTP account reports are mailed from (CT_LP_EMAILS).
    /// </summary>
    public class EmailAccountTR : BaseTR, ICloneable
    {
        public EmailAccountTR()
        {
            TableName = "CT_LP_EMAILS";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SQL;
        }

        [IsDbKey(true)]
        [DbColumn("Id")]
        public long Id { get; set; }
        /// <summary>
        /// Not stored: the manager marks an account added in its list and not yet saved with -1, a saved one with 0.
        /// </summary>
        public int Code { get; set; }
        [DbColumn("Name")]
        public string Name { get; set; }
        [DbColumn("Email")]
        public string Email { get; set; }
        [DbColumn("Server")]
        public string Server { get; set; }
        /// <summary>
        /// ServerPort, EnableSsl and Enable are held as text, just as read; nothing here converts
        /// them.
        /// </summary>
        [DbColumn("ServerPort")]
        public string ServerPort { get; set; }
        [DbColumn("EnableSsl")]
        public string EnableSsl { get; set; }
        [DbColumn("Enable")]
        public string Enable { get; set; }
        [DbColumn("Login")]
        public string Login { get; set; }
        [DbColumn("Password")]
        public string Password { get; set; }


        /// <summary>
        /// Names Id as the generated column of this table.
        /// </summary>
        public override string GetAutoIncrementColumn()
        {
            return "Id";
        }

        public override void SaveObjectID(object id)
        {
            // Convert.ToInt64 takes an int, decimal or numeric string alike: a decimal 12 becomes
            // 12, while null gives 0.
            Id = Convert.ToInt64(id);
        }

        public object Clone()
        {
            // A shallow copy, so it can be edited apart from the original.
            return MemberwiseClone();
        }
    }
}
