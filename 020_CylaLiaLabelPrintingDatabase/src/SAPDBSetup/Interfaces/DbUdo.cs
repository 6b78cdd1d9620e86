/*
 * Bundles the settings for registering one user-defined object: its main and log tables, code,
 * name, object kind, yes/no capability flags, and its find columns and fields.
 */
using SAPbobsCOM;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Database.SAPDBSetup.Interfaces
{
    public struct DbUdo
    {
        public string TableName { get; set; }
        public string LogTableName { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public BoUDOObjType ObjectType { get; set; }
        public BoYesNoEnum CanCancel { get; set; }
        public BoYesNoEnum CanClose { get; set; }
        public BoYesNoEnum ManageSeries { get; set; }
        public BoYesNoEnum CanFind { get; set; }
        public BoYesNoEnum CanLog { get; set; }
        public UserObjectMD_FindColumns FindColumns { get; set; }
        /// <summary>
        /// The struct is copied on assignment, but every copy points to this same list instance.
        /// </summary>
        public IList<DbFindField> FindFields { get; set; }
    }
}
