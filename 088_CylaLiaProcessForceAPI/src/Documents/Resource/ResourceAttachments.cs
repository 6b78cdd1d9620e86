/*
 * Represents attachment rows for a resource as child beans. Each typed property reads and writes a
 * named entry of FieldDictionary. InitChild wires the ValueChanged handler, so assigning
 * U_FullPath afterwards fills U_Path, U_FileName and U_AttDate automatically. IsRowFilled then
 * decides whether a row carries a complete attachment. Enumeration walks the rows through
 * ChildBeansEnum.
 */
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace CylaLia.ProcessForce.API.Documents.Resource
{
    internal class ResourceAttachments : ChildBeans, IResourceAttachments, IUDOChildBean, IEnumerable<IResourceAttachments>
    {


        /// <summary>
        /// Every property below stores its value in FieldDictionary under its own name, and each
        /// getter casts the stored object, so a value of a different type fails the cast.
        /// </summary>
        public string Code
        {
            get => (string)FieldDictionary["Code"].Value;

            set => FieldDictionary["Code"].Value = value;
        }

        public int LineId
        {
            get => (int)FieldDictionary["LineId"].Value;

            set => FieldDictionary["LineId"].Value = value;
        }

        public string Object
        {
            get => (string)FieldDictionary["Object"].Value;

            set => FieldDictionary["Object"].Value = value;
        }

        public int LogInst
        {
            get => (int)FieldDictionary["LogInst"].Value;

            set => FieldDictionary["LogInst"].Value = value;
        }

        public string U_FullPath
        {
            get => (string)FieldDictionary["U_FullPath"].Value;

            set => FieldDictionary["U_FullPath"].Value = value;
        }

        public string U_Path
        {
            get => (string)FieldDictionary["U_Path"].Value;

            set => FieldDictionary["U_Path"].Value = value;
        }

        public string U_FileName
        {
            get => (string)FieldDictionary["U_FileName"].Value;

            set => FieldDictionary["U_FileName"].Value = value;
        }

        public DateTime U_AttDate
        {
            get => (DateTime)FieldDictionary["U_AttDate"].Value;

            set => FieldDictionary["U_AttDate"].Value = value;
        }


        public IEnumerator<IResourceAttachments> GetEnumerator()
        {
            return new ChildBeansEnum<IResourceAttachments>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }


        public ResourceAttachments(bool master) : base(master) { }



        public ResourceAttachments(ChildBeans childBeans) : base(childBeans) { }


        public ResourceAttachments(bool master, IUDOBean masterbean) : base(master, masterbean) { }



        /// <summary>
        /// CurrentPos counts from zero, so the first row shows "1".
        /// </summary>
        public string DsRowNum => (this.CurrentPos + 1).ToString();


        /// <summary>
        /// The handler is attached here rather than in a constructor, so the derived path fields
        /// update only after InitChild has run.
        /// </summary>
        public override void InitChild()
        {
            List_DynamicFields.Add("DsRowNum", "RowNumDS2");
            this.ValueChanged += ResourceAttachments_ValueChanged;
        }

        private void ResourceAttachments_ValueChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {

                // Only U_FullPath triggers work; changes to the fields it sets fall through the
                // switch without action.
                case "U_FullPath": this.OnU_FullPathChanged(sender, eventArgs);
                    break;


            }
        }

        private void OnU_FullPathChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            string path = U_FullPath;

            // For example, a path of "C:\docs\a.pdf" gives U_Path "C:\docs" and U_FileName
            // "a.pdf", and U_AttDate is stamped with the company date for this Token.
            if (!string.IsNullOrEmpty(path))
            {
                U_Path = Path.GetDirectoryName(path);
                U_AttDate = ConnectionHolder.GetCompanyDate(Token);
                U_FileName = Path.GetFileName(path);
            }
            else
            {
                // Clearing the path empties the directory and name but leaves U_AttDate as it was.
                U_Path = "";
                U_FileName = "";
            }
        }

        public override bool IsRowFilled()
        {
            // A row counts as filled only with a non-empty path and file name and a date that is
            // not MinValue, MaxValue or 1899-12-30.
            return !string.IsNullOrEmpty(U_Path)
                               && !string.IsNullOrEmpty(U_FileName)
                               && U_AttDate != DateTime.MinValue
                               && U_AttDate != DateTime.MaxValue
                               && U_AttDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) != "1899-12-30";
        }

    }
}
