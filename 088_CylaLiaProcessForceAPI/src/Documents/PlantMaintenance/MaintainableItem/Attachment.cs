/*
 * Represents the attachment rows of a maintainable item as a child collection, where each property
 * reads and writes the field-dictionary entry of the same name. InitChild maps the row number to
 * the MIT2_RowNo field and subscribes to value changes. When U_FullPath changes, the handler
 * splits it into directory and file name and stamps the attachment date with the company date for
 * the current token. IsRowFilled decides whether a row holds a usable attachment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;



namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    internal class Attachment : ChildBeans, IAttachment
    {
        public Attachment(bool master, IUDOBean bean)
            : base(master, bean)
        {
        }

        public Attachment(bool master)
            : base(master)
        {
        }

        public Attachment(ChildBeans b)
            : base(b)
        {
        }

        /// <summary>
        /// One-based row number: a CurrentPos of 0 gives "1".
        /// </summary>
        public string UdsRowNo { get { return (CurrentPos + 1).ToString(); } }

        /// <summary>
        /// Hides the base enumerator so that iteration yields IAttachment items.
        /// </summary>
        public new IEnumerator<IAttachment> GetEnumerator()
        {
            return new ChildBeansEnum<IAttachment>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
             // Registers UdsRowNo as a dynamic field backed by MIT2_RowNo, which is also set as
             // the row-number field.
             List_DynamicFields.Add("UdsRowNo", "MIT2_RowNo");
             RowNumUDS = "MIT2_RowNo";
             ValueChanged += MaintainableItemAttachments_ValueChanged;
        }

        private void MaintainableItemAttachments_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {

            // Only U_FullPath changes trigger derived updates; other properties are ignored.
            switch (eventArgs.PropertyName)
            {
                case ("U_FullPath"):
                    OnU_FullPathChanged(sender, eventArgs);
                    break;
            }

        }

        private void OnU_FullPathChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // For example, "C:\docs\a.pdf" sets U_Path to "C:\docs" and U_FileName to "a.pdf".
            var fileFullPath = U_FullPath;
            if (!string.IsNullOrEmpty(fileFullPath))
            {
                U_Path = Path.GetDirectoryName(fileFullPath);
                U_AttDate = ConnectionHolder.GetCompanyDate(Token);
                U_FileName = Path.GetFileName(fileFullPath);

            }
            else
            {
                // Clearing the path blanks the directory and file name but leaves U_AttDate
                // unchanged.
                U_Path = "";
                U_FileName = "";
            }
        }

        public override bool IsRowFilled()
        {
            // A row is filled only with a path, a file name, and a date other than MinValue or
            // MaxValue whose first ten formatted characters are not "1899-12-30".
            return (!String.IsNullOrEmpty(U_Path) && !String.IsNullOrEmpty(U_FileName) && (U_AttDate != DateTime.MinValue) && (U_AttDate != DateTime.MaxValue) && (  U_AttDate.ToString().Substring(0,10) != "1899-12-30"));
        }


        #region IAttachment implementation

        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }
        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        public string U_FullPath { get { return FieldDictionary["U_FullPath"].Value; } set { FieldDictionary["U_FullPath"].Value = value; } }
        public string U_Path { get { return FieldDictionary["U_Path"].Value; } set { FieldDictionary["U_Path"].Value = value; } }
        public string U_FileName { get { return FieldDictionary["U_FileName"].Value; } set { FieldDictionary["U_FileName"].Value = value; } }
        public DateTime U_AttDate { get { return FieldDictionary["U_AttDate"].Value; } set { FieldDictionary["U_AttDate"].Value = value; } }


        #endregion


    }
}
