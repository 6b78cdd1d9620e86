/*
 * Holds the attachment rows of an NcmrTransaction document, with each column kept in
 * FieldDictionary under its own field name. InitChild names the row-number field and then
 * subscribes to value changes. From then on, assigning U_FullPath splits it into U_Path and
 * U_FileName and stamps U_AttDate with the company date. IsRowFilled accepts a row only when it
 * has a path, a file name and a usable date. Enumeration returns the rows typed as
 * INcmrTransactionAttachments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.Connection;
using System.Collections;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction
{
    internal class NcmrTransactionAttachments : ChildBeans, INcmrTransactionAttachments
    {
        public NcmrTransactionAttachments(bool master) : base(master)
        {
        }

        public NcmrTransactionAttachments(ChildBeans childBeans) : base(childBeans)
        {
        }

        public NcmrTransactionAttachments(bool master, IUDOBean masterbean) : base(master, masterbean)
        { }



        public override void InitChild()
        {
            try
            {
                // Set ahead of base.InitChild so the value is already in place while the base
                // initialises.
                RowNumUDS = "AttRowNoDs";
                base.InitChild();
                // Subscribed only after base initialisation, so changes made during InitChild do
                // not reach the handler.
                this.ValueChanged += NcmrTransactionAttachments_ValueChanged;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void NcmrTransactionAttachments_ValueChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                // Only U_FullPath is routed; changes to every other field are ignored here.
                case nameof(this.U_FullPath):
                    this.OnU_FullPathChanged(sender, eventArgs);
                    break;
            }
        }

        private void OnU_FullPathChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            var fullPath = this.U_FullPath;
            // For example, a full path of C:\Docs\report.pdf gives U_Path C:\Docs and U_FileName
            // report.pdf, and the date is taken from the connection for this row's Token.
            if (!string.IsNullOrEmpty(fullPath))
            {
                this.U_Path = Path.GetDirectoryName(fullPath);
                this.U_AttDate = ConnectionHolder.GetCompanyDate(Token);
                this.U_FileName = Path.GetFileName(fullPath);
            }
            else
            {
                // A null or empty full path clears the directory and file name but leaves
                // U_AttDate at whatever it held before.
                this.U_Path = "";
                this.U_FileName = "";
            }
        }

        #region Methods

        public override bool IsRowFilled()
        {
            try
            {
                // A row counts as empty if the path or file name is empty, or if the date is
                // MinValue or MaxValue. It is also empty if the first ten characters of the date's
                // default string form read 1899-12-30.
                var result = !(string.IsNullOrEmpty(this.U_Path) || string.IsNullOrEmpty(this.U_FileName)
                               || this.U_AttDate == DateTime.MinValue || this.U_AttDate == DateTime.MaxValue
                               || this.U_AttDate.ToString().Substring(0, 10).Equals("1899-12-30"));
                return result;
            }
            catch (Exception e)
            {
                throw;
            }
        }
        #endregion

        #region Properties Methods and Event Handlers

        /// <summary>
        /// Each property below reads and writes the field of the same name in FieldDictionary,
        /// converting its Value to the declared type.
        /// </summary>
        public int DocEntry
        {
            get { return this.FieldDictionary["DocEntry"].Value; }
            set { this.FieldDictionary["DocEntry"].Value = value; }
        }


        public int LineId
        {
            get { return this.FieldDictionary["LineId"].Value; }
            set { this.FieldDictionary["LineId"].Value = value; }
        }


        public int LogInst
        {
            get { return this.FieldDictionary["LogInst"].Value; }
            set { this.FieldDictionary["LogInst"].Value = value; }
        }


        public string Object
        {
            get { return this.FieldDictionary["Object"].Value; }
            set { this.FieldDictionary["Object"].Value = value; }
        }


        public System.DateTime U_AttDate
        {
            get { return this.FieldDictionary["U_AttDate"].Value; }
            set { this.FieldDictionary["U_AttDate"].Value = value; }
        }


        public string U_FileName
        {
            get { return this.FieldDictionary["U_FileName"].Value; }
            set { this.FieldDictionary["U_FileName"].Value = value; }
        }


        public string U_Path
        {
            get { return this.FieldDictionary["U_Path"].Value; }
            set { this.FieldDictionary["U_Path"].Value = value; }
        }


        public string U_FullPath
        {
            get { return this.FieldDictionary["U_FullPath"].Value; }
            set { this.FieldDictionary["U_FullPath"].Value = value; }
        }


        public int VisOrder
        {
            get { return this.FieldDictionary["VisOrder"].Value; }
            set { this.FieldDictionary["VisOrder"].Value = value; }
        }

        /// <summary>
        /// Hides the base enumerator so foreach yields typed rows; the explicit non-generic version
        /// at the end routes to this one.
        /// </summary>
        public new IEnumerator<INcmrTransactionAttachments> GetEnumerator()
        {
            return new ChildBeansEnum<INcmrTransactionAttachments>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

    }
}
