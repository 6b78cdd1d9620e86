/*
 * Holds one finding's codes, description and general flag, together with the follow-up maintenance
 * order settings (template, status, priority, memo) and a selection flag. Equality and hashing use
 * only Code, Description, ClassCode, CategoryCode and General. Two instances that differ only in
 * Selected or the order settings are therefore equal. Every property is settable, so changing a
 * key property after the object is stored in a hash set or dictionary leaves it under its old
 * hash.
 */
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    [Log("extreeme")]
    class FindingRepresentation
    {
        /// <summary>
        /// Only the five identity values are required; the order settings default to empty strings
        /// and WorkRequest status, and the finding starts unselected.
        /// </summary>
        public FindingRepresentation(string code, string description,string classCode, string categoryCode, bool general, string templateMO = "", MaintenanceOrderStatus moStatus = MaintenanceOrderStatus.WorkRequest, string moPriority = "", string memoFolluwUp = "", bool selected = false)
        {
            Code = code;
            Description = description;
            ClassCode = classCode;
            CategoryCode = categoryCode;
            TemplateMO = templateMO;
            MOStatus = moStatus;
            MOPriority = moPriority;
            MemoFolluwUp = memoFolluwUp;
            General = general;
            Selected = selected;
        }
        public string Code { get; set; }
        public string Description { get; set; }
        public string ClassCode { get; set; }
        public string CategoryCode { get; set; }
        public bool General { get; set; }
        public bool Selected { get; set; }
        public string TemplateMO { get; set; }
        public MaintenanceOrderStatus MOStatus { get; set; }
        public string MOPriority { get; set; }
        public string MemoFolluwUp { get; set; }
        public override bool Equals(object obj)
        {
            // The as cast yields null for a null argument or another type, so Equals then returns
            // false.
            var rep = obj as FindingRepresentation;
            return rep != null &&
                   Code == rep.Code &&
                   Description == rep.Description &&
                   ClassCode == rep.ClassCode &&
                   CategoryCode == rep.CategoryCode &&
                   General == rep.General;
        }

        public override int GetHashCode()
        {
            // The hash mixes the same five fields that Equals compares, so equal findings always
            // hash alike. EqualityComparer tolerates null strings.
            var hashCode = 1039648646;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Code);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ClassCode);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CategoryCode);
            hashCode = hashCode * -1521134295 + General.GetHashCode();
            return hashCode;
        }
    }
}
