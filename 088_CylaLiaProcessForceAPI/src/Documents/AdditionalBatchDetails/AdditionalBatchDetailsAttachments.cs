/*
 * Exposes one attachment row of an additional batch details document as typed properties, each
 * read from and written to the inherited FieldDictionary under its own key. InitChild must run
 * first: it sets the row-number key and subscribes to ValueChanged. After that, a change to
 * U_FullPath derives the directory, file name and attachment date. IsRowFilled decides whether a
 * row holds a usable attachment, and the enumerators walk the rows through ChildBeansEnum.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.Core.Connection;
using System.IO;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails
{
    [Log]
    internal class AdditionalBatchDetailsAttachments : ChildBeans, IAdditionalBatchDetailsAttachments
    {
        #region UDS Properties

        public string Code
        {
            // The getter returns the stored Value with no conversion of its own, so the stored
            // value must already fit the declared property type.
            get { return FieldDictionary["Code"].Value; }

            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }

            set { FieldDictionary["LineId"].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }

            set { FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }

            set { FieldDictionary["LogInst"].Value = value; }
        }

        public string U_FullPath
        {
            get { return FieldDictionary["U_FullPath"].Value; }

            set { FieldDictionary["U_FullPath"].Value = value;  }
        }

        public string U_AttPath
        {
            get { return FieldDictionary["U_AttPath"].Value; }

            set { FieldDictionary["U_AttPath"].Value = value; }
        }

        public string U_AttFileName
        {
            get { return FieldDictionary["U_AttFileName"].Value; }

            set { FieldDictionary["U_AttFileName"].Value = value; }
        }

        public DateTime U_AttDate
        {
            get { return FieldDictionary["U_AttDate"].Value; }

            set { FieldDictionary["U_AttDate"].Value = value; }
        }

        public string U_BPCode
        {
            get { return FieldDictionary["U_BPCode"].Value; }

            set { FieldDictionary["U_BPCode"].Value = value; }
        }

        public string U_BPName
        {
            get { return FieldDictionary["U_BPName"].Value; }

            set { FieldDictionary["U_BPName"].Value = value; }
        }

        public string U_CertificateNo
        {
            get { return FieldDictionary["U_CertificateNo"].Value; }

            set { FieldDictionary["U_CertificateNo"].Value = value; }
        }

        public DateTime U_CertificateDate
        {
            get { return FieldDictionary["U_CertificateDate"].Value; }

            set { FieldDictionary["U_CertificateDate"].Value = value; }
        }

        #endregion

        /// <summary>
        /// Enumeration is built on this same instance, so moving through rows changes which row the
        /// properties read and write.
        /// </summary>
        public IEnumerator<IAdditionalBatchDetailsAttachments> GetEnumerator()
        {
            return new ChildBeansEnum<IAdditionalBatchDetailsAttachments>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public AdditionalBatchDetailsAttachments(bool master) : base(master)
        {
        }

        public AdditionalBatchDetailsAttachments(ChildBeans childBeans) : base(childBeans)
        {
        }

        public AdditionalBatchDetailsAttachments(bool p, AdditionalBatchDetails additionalBatchDetails) : base(p,
            additionalBatchDetails)
        {
        }

        public string DsRowNum
        {
            // Converts the zero-based CurrentPos to a one-based string, so position 0 gives "1".
            get { return (CurrentPos + 1).ToString(); }
        }

        public override void InitChild()
        {
            // Sets the row-number key before the handler is hooked, so it is in place before any
            // value change is handled.
            RowNumUDS = "RowNumDA";

            ValueChanged += AdditionalBatchDetailsAttachments_ValueChanged;
        }

        void AdditionalBatchDetailsAttachments_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {       
            // Only U_FullPath is acted on; changes to any other property name fall through with no
            // effect.
            switch (eventArgs.PropertyName)
            {
                case "U_FullPath":
                    OnU_FullPathChanged(sender, eventArgs);
                    break;                
            }
           
        }

        void OnU_FullPathChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            string fullPath = this.U_FullPath;
            if (!string.IsNullOrEmpty(fullPath))
            {
                // For a path such as C:\docs\a.pdf this sets U_AttPath to C:\docs and
                // U_AttFileName to a.pdf.
                this.U_AttPath = Path.GetDirectoryName(fullPath);
                // The attachment date comes from the company connection for this Token, not from
                // the local clock.
                this.U_AttDate = ConnectionHolder.GetCompanyDate(Token);
                this.U_AttFileName = Path.GetFileName(fullPath);
            }
            else
            {
                // An empty or null path clears both parts but leaves U_AttDate at its previous
                // value.
                this.U_AttPath = "";
                this.U_AttFileName = "";
            }
        }

        public override bool IsRowFilled()
        {
            // A row counts as filled only with a path, a file name and a real date. MinValue,
            // MaxValue and 1899-12-30 count as unset, and the date is formatted with the invariant
            // culture so the comparison does not depend on locale.
            return !string.IsNullOrEmpty(U_AttPath) && !string.IsNullOrEmpty(U_AttFileName) && U_AttDate != DateTime.MinValue
                && U_AttDate != DateTime.MaxValue && U_AttDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) != "1899-12-30";
        }
    }
}
