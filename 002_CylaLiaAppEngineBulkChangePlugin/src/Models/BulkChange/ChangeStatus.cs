/*
 * Reports the result for one child of a bulk change. It records where the child sits (BOM code,
 * base line, item and revision), its code, name, sequence and revision, a Status with error text,
 * and YesNoType new and deleted flags exposed as bools.
 */
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.AppEngine.BulkChangePlugin.Models.BulkChange
{
    public class ChangeStatus
    {
        public ChildType ChildType { get; set; }
        public int U_BCBaseLineNum { get; set; }
        public string U_BCBOMCode { get; set; }
        public string U_BOMItemCode { get; set; }
        public string U_BOMRevision { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int Sequence { get; set; }
        public string Revision { get; set; }
        public Status Status { get; set; }
        public string ErrorMessage { get; set; }
        public YesNoType IsNew { get; set; }
        public YesNoType IsDeleted { get; set; }
        /// <summary>
        /// True only when IsNew is YesNoType.Yes. Every other value maps to false, and Deleted
        /// follows the same rule.
        /// </summary>
        public bool New => GetYesNoBoolValue(IsNew);
        public bool Deleted => GetYesNoBoolValue(IsDeleted);
        public ManufacturingComponentType ComponentType { get; set; }

        protected bool GetYesNoBoolValue(YesNoType yesNo)
        {
            if (yesNo == YesNoType.Yes)
                return true;
            return false;
        }
    }
}
