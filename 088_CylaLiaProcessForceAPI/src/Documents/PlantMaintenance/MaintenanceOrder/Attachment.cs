/*
 * Holds one attachment row of a maintenance order as a child bean whose values are read and
 * written through FieldDictionary. InitChild registers the row-number field and subscribes to
 * ValueChanged, so a change to U_FullPath is split into directory and file name and stamped with
 * the company date. IsRowFilled then counts a row as complete only when the path, the file name
 * and a usable date are all present. Enumeration yields the rows typed as IAttachment.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    internal class Attachment : Core.ChildBeans, IAttachment
    {
        public Attachment(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public Attachment(bool master) : base(master)
        {
        }

        public Attachment(ChildBeans b) : base(b)
        {
        }

        public string UdsRowNo
        {
            // One-based row number built from the zero-based CurrentPos, so position 0 gives "1".
            get => (CurrentPos + 1).ToString();
        }

        public new IEnumerator<IAttachment> GetEnumerator()
        {
            return new ChildBeansEnum<IAttachment>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator forwards to the typed one, so both walk the same rows.
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // Registers UdsRowNo under the MTR5_RowNo field name, and RowNumUDS uses that same
            // name.
            List_DynamicFields.Add(nameof(UdsRowNo), "MTR5_RowNo");
            RowNumUDS = "MTR5_RowNo";
            // Without this handler, setting U_FullPath would leave U_Path, U_FileName and
            // U_AttDate untouched.
            ValueChanged += MaintenanceOrderAttachments_ValueChanged;
        }

        private void MaintenanceOrderAttachments_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            var parameterName = eventArgs.PropertyName;
            switch (parameterName)
            {
                case nameof(U_FullPath):
                    OnU_FullPathChanged(sender, eventArgs);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// For example, a full path of C:\Docs\a.pdf gives U_Path C:\Docs and U_FileName a.pdf.
        /// </summary>
        private void OnU_FullPathChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            var val = U_FullPath;
            if (!string.IsNullOrEmpty(val))
            {
                U_Path = Path.GetDirectoryName(val);
                U_AttDate = CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(Token);
                U_FileName = Path.GetFileName(val);
            }
            else
            {
                // An empty path clears only the path and the file name, so U_AttDate keeps its
                // last value.
                U_Path = "";
                U_FileName = "";
            }
        }

        public override bool IsRowFilled()
        {
            // MinValue, MaxValue and 1899-12-30 are all treated as no date, so a row with any of
            // them counts as unfilled.
            if (!(string.IsNullOrEmpty(U_Path) || string.IsNullOrEmpty(U_FileName) || U_AttDate == DateTime.MinValue || U_AttDate == DateTime.MaxValue || U_AttDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) == "1899-12-30"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The key and bookkeeping fields from here to LogInst have getters only.
        /// </summary>
        public int DocEntry
        {
            get { return FieldDictionary["DocEntry"].Value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
        }

        public int VisOrder
        {
            get { return FieldDictionary["VisOrder"].Value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
        }

        public string U_FullPath
        {
            get { return FieldDictionary["U_FullPath"].Value; }
            set { FieldDictionary["U_FullPath"].Value = value; }
        }

        public string U_Path
        {
            get { return FieldDictionary["U_Path"].Value; }
            set { FieldDictionary["U_Path"].Value = value; }
        }

        public string U_FileName
        {
            get { return FieldDictionary["U_FileName"].Value; }
            set { FieldDictionary["U_FileName"].Value = value; }
        }

        public DateTime U_AttDate
        {
            get { return FieldDictionary["U_AttDate"].Value; }
            set { FieldDictionary["U_AttDate"].Value = value; }
        }
    }
}
