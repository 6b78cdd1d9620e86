/*
 * Manages the attachment rows of a supplier score card as child beans, keeping each row's values
 * in FieldDictionary under the same names as its properties. InitChild sets the row-number field
 * name, runs the base setup and then subscribes to value changes. Setting U_FullPath splits it
 * into U_Path and U_FileName and stamps U_AttDate with the company date. IsRowFilled uses those
 * derived values to decide whether a row holds an attachment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Other.SupplierScoreCard
{
    internal class SupplierScoreCardAttachments : ChildBeans, ISupplierScoreCardAttachments
    {
        public const string AttachmentsMatrix = "SSCAttMtx";

        public SupplierScoreCardAttachments(ChildBeans childBeans) : base(childBeans)
        {
        }

        public SupplierScoreCardAttachments(bool master) : base(master)
        {
        }

        public SupplierScoreCardAttachments(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        public override void InitChild()
        {
            // Set before base.InitChild so the value is already in place when the base
            // initialisation runs.
            RowNumUDS = "AttRowDs";
            base.InitChild();
            ValueChanged += SupplierScoreCardAttachments_ValueChanged;
        }

        private void SupplierScoreCardAttachments_ValueChanged(object sender,
            Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Only U_FullPath changes are acted on; changes to any other field pass through with
            // no effect.
            switch (eventArgs.PropertyName)
            {
                case "U_FullPath":
                    OnU_FullPathChanged(sender, eventArgs);
                    break;
            }
        }

        private void OnU_FullPathChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            var path = U_FullPath;
            // For "C:\Docs\a.pdf" the row gets U_Path "C:\Docs", U_FileName "a.pdf" and today's
            // company date.
            if (!string.IsNullOrEmpty(path))
            {

                U_Path = System.IO.Path.GetDirectoryName(path);
                U_AttDate = CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(Token);
                U_FileName = System.IO.Path.GetFileName(path);
            }
            else
            {
                // Clearing the full path blanks the path and file name, but U_AttDate keeps its
                // earlier value.
                U_Path = "";
                U_FileName = "";
            }
        }

        public override bool IsRowFilled()
        {
            // A row counts as filled only with a non-empty path and file name and a date that is
            // neither DateTime.MinValue nor MaxValue and whose text does not begin with
            // "1899-12-30".
            return !(string.IsNullOrEmpty(U_Path)) && !(string.IsNullOrEmpty(U_FileName)) && U_AttDate != DateTime.MinValue && U_AttDate != DateTime.MaxValue && U_AttDate.ToString().Substring(0, 10) != "1899-12-30";
        }


        /// <summary>
        /// Each property reads and writes the FieldDictionary entry of the same name, with no
        /// checking in this class.
        /// </summary>
        public int DocEntry
        {
            get { return FieldDictionary["DocEntry"].Value; }
            set { FieldDictionary["DocEntry"].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public DateTime U_AttDate
        {
            get { return FieldDictionary["U_AttDate"].Value; }
            set { FieldDictionary["U_AttDate"].Value = value; }
        }

        public string U_FileName
        {
            get { return FieldDictionary["U_FileName"].Value; }
            set { FieldDictionary["U_FileName"].Value = value; }
        }

        public string U_Path
        {
            get { return FieldDictionary["U_Path"].Value; }
            set { FieldDictionary["U_Path"].Value = value; }
        }

        public string U_FullPath
        {
            get { return FieldDictionary["U_FullPath"].Value; }
            set { FieldDictionary["U_FullPath"].Value = value; }
        }

        public int VisOrder
        {
            get { return FieldDictionary["VisOrder"].Value; }
            set { FieldDictionary["VisOrder"].Value = value; }
        }
        /// <summary>
        /// Enumerates the rows through ChildBeansEnum, yielding each one as
        /// ISupplierScoreCardAttachments.
        /// </summary>
        public IEnumerator<ISupplierScoreCardAttachments> GetEnumerator() => new ChildBeansEnum<ISupplierScoreCardAttachments>(this);
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
