/*
 * Represents the attachment rows of a plant maintenance task as a child row collection, and maps
 * each typed property onto the FieldDictionary entry of the same name. InitChild subscribes a
 * ValueChanged handler. When U_FullPath changes, the handler splits it into U_Path and U_FileName
 * and stamps U_AttDate with the company date for the current token. IsRowFilled then judges a row
 * by those derived fields.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task
{
    [Log(AttributeExclude = false)]
    internal class Attachment : ChildBeans, IAttachment
    {
        /// <summary>
        /// Converts the zero-based CurrentPos to a one-based string, so CurrentPos 0 gives "1".
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();

        new public IEnumerator<IAttachment> GetEnumerator()
        {
            return new ChildBeansEnum<IAttachment>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public Attachment(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public Attachment(bool master) : base(master)
        {
        }

        public Attachment(ChildBeans b) : base(b)
        {
        }

        public override void InitChild()
        {
            List_DynamicFields.Add("UdsRowNo", "TSK4_RowNo");
            RowNumUDS = "TSK4_RowNo";
            // Without this subscription, setting U_FullPath would leave U_Path, U_FileName and
            // U_AttDate untouched.
            ValueChanged += TaskAttachments_ValueChanged;
        }

        private void TaskAttachments_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            var properyName = eventArgs.PropertyName;
            // Only U_FullPath changes are acted on; every other property name falls through the
            // switch.
            switch (properyName)
            {
                case nameof(U_FullPath):
                    OnU_FullPathChanged(sender, eventArgs);
                    break;
            }
        }

        private void OnU_FullPathChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            var fullPath = U_FullPath;

            if (!string.IsNullOrEmpty(fullPath))
            {
                // For example, a full path of "C:\docs\a.pdf" yields U_Path "C:\docs" and
                // U_FileName "a.pdf".
                U_Path = Path.GetDirectoryName(fullPath);
                U_AttDate = CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(Token);
                U_FileName = Path.GetFileName(fullPath);
            }
            else
            {
                // A null or empty full path blanks the path and file name but keeps the existing
                // U_AttDate.
                U_Path = "";
                U_FileName = "";
            }
        }

        public override bool IsRowFilled()
        {
            // A row is filled only when path and file name are non-empty and the date is neither
            // MinValue nor MaxValue, and its formatted text does not start with "1899-12-30".
            return !string.IsNullOrEmpty(U_Path) && !string.IsNullOrEmpty(U_FileName)
                                                 && U_AttDate != DateTime.MinValue &&
                                                 U_AttDate != DateTime.MaxValue &&
                                                 U_AttDate.ToString().Substring(0, 10) != "1899-12-30";
        }

        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }

        public int LineId { get => FieldDictionary["LineId"].Value; set => FieldDictionary["LineId"].Value = value; }

        public string Object { get => FieldDictionary["Object"].Value; set => FieldDictionary["Object"].Value = value; }

        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }

        public string U_FullPath { get => FieldDictionary["U_FullPath"].Value; set => FieldDictionary["U_FullPath"].Value = value; }

        public string U_Path { get => FieldDictionary["U_Path"].Value; set => FieldDictionary["U_Path"].Value = value; }

        public string U_FileName { get => FieldDictionary["U_FileName"].Value; set => FieldDictionary["U_FileName"].Value = value; }

        public DateTime U_AttDate { get => FieldDictionary["U_AttDate"].Value; set => FieldDictionary["U_AttDate"].Value = value; }
    }
}
