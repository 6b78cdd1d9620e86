/*
 * Holds the attachment rows of a quality-control complaint as child beans, with each row's values
 * kept in a field dictionary keyed by field name. After InitChild subscribes to value changes,
 * setting U_FullPath splits that path into U_Path and U_FileName and stamps U_AttDate with the
 * company date. IsRowFilled decides whether a row has enough data to count as filled, and the
 * enumerators yield the rows typed as IComplaintAttachments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;


using CylaLia.Core.Connection;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Complaint
{
    internal class ComplaintAttachments : ChildBeans, IComplaintAttachments
    {
        public override void InitChild()
        {
            RowNumUDS = "AttRowDs";
            base.InitChild();
            // The subscription is made after base initialization, so each later field change on
            // this bean reaches the handler below.
            ValueChanged += ComplaintAttachments_ValueChanged;
        }



        void ComplaintAttachments_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Only U_FullPath changes are acted on; every other property name falls through and is
            // ignored.
            switch (eventArgs.PropertyName)
            {
                case "U_FullPath":
                    OnU_FullPathChanged(sender, eventArgs);
                    break;
            }
        }

        private void OnU_FullPathChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            string path = U_FullPath;

            // For example, "C:\Docs\report.pdf" gives U_Path "C:\Docs" and U_FileName
            // "report.pdf". A null or empty path clears both parts but leaves U_AttDate unchanged.
            if (!String.IsNullOrEmpty(path))
            {
                U_Path = Path.GetDirectoryName(path);
                // The date comes from the company connection for this bean's Token, not from the
                // local clock.
                U_AttDate = ConnectionHolder.GetCompanyDate(Token);
                U_FileName = Path.GetFileName(path);
            }
            else
            {
                U_Path = "";
                U_FileName = "";
            }
        }

        public ComplaintAttachments(ChildBeans childBeans) : base(childBeans) { }
        public ComplaintAttachments(bool master) : base(master) { }
        public ComplaintAttachments(bool master, IUDOBean masterbean) : base(master, masterbean) { }

        #region IComplaintAttachments Members

        /// <summary>
        /// Each property reads and writes the field dictionary entry under its own name.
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

        #endregion




        public override bool IsRowFilled()
        {
            // A row counts as filled only with a path, a file name, and a date that is neither
            // DateTime.MinValue nor MaxValue. The date also must not match 30 December 1899,
            // compared by the first ten characters of each date's default string form.
            return !String.IsNullOrEmpty(U_Path) && !String.IsNullOrEmpty(U_FileName) && U_AttDate != DateTime.MinValue && U_AttDate != DateTime.MaxValue && U_AttDate.ToString().Substring(0, 10) != (new DateTime(1899, 12, 30)).ToString().Substring(0, 10);
        }


        #region IEnumerable<IComplaintAttachments> Members

        /// <summary>
        /// Hides the base enumerator, so a foreach over this type yields IComplaintAttachments
        /// rows.
        /// </summary>
        public new IEnumerator<IComplaintAttachments> GetEnumerator()
        {
            return new ChildBeansEnum<IComplaintAttachments>(this);
        }
        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic interface forwards to the typed enumerator, so both ways of
            // enumerating walk the same rows.
            return GetEnumerator();
        }

        #endregion
    }
}
