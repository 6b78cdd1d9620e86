/*
 * Holds the attachment rows of a bill of material as a child collection whose columns are read and
 * written through FieldDictionary by column name. InitChild subscribes to ValueChanged so that
 * setting U_FullPath fills in the directory and file name columns and stamps the company date, or
 * clears the directory and file name when the path is empty. IsRowFilled then uses those derived
 * columns to decide whether a row counts as filled. Enumeration walks the rows through
 * ChildBeansEnum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using System.IO;
using CylaLia.Core;
using CylaLia.Core.Connection;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    class BillOfMaterialAttachments : ChildBeans, IBillOfMaterialAttachments
    {
        IBillOfMaterial baseBillOfMaterial;
        public IBillOfMaterial BaseBillOfMaterial { get { return baseBillOfMaterial; } set { baseBillOfMaterial = value; } }

        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }
        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        public string U_AttPath { get { return FieldDictionary["U_AttPath"].Value; } set { FieldDictionary["U_AttPath"].Value = value; } }
        public string U_FullPath { get { return FieldDictionary["U_FullPath"].Value; } set { FieldDictionary["U_FullPath"].Value = value; } }
        public string U_AttFileName { get { return FieldDictionary["U_AttFileName"].Value; } set { FieldDictionary["U_AttFileName"].Value = value; } }
        public DateTime U_AttDate { get { return FieldDictionary["U_AttDate"].Value; } set { FieldDictionary["U_AttDate"].Value = value; } }

        public IEnumerator<IBillOfMaterialAttachments> GetEnumerator()
        {
            return new ChildBeansEnum<IBillOfMaterialAttachments>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public BillOfMaterialAttachments(bool master, IUDOBean bean)
            : base(master, bean)
        {

        }
        public BillOfMaterialAttachments(bool master)
            : base(master)
        {

        }
        public BillOfMaterialAttachments(ChildBeans b)
            : base(b)
        {

        }
        /// <summary>
        /// One-based row number taken from the zero-based CurrentPos, so position 0 yields "1".
        /// </summary>
        public string DsRowNum
        {
            get
            {
                return (this.CurrentPos + 1).ToString();
            }
        }
        /// <summary>
        /// Registers DsRowNum as a dynamic field named "RowNumDA" and uses that name for row
        /// numbering.
        /// </summary>
        public override void InitChild()
        {

            List_DynamicFields.Add("DsRowNum", "RowNumDA");
            this.RowNumUDS = "RowNumDA";

            // Without this subscription, editing U_FullPath would leave U_AttPath, U_AttFileName
            // and U_AttDate unchanged.
            ValueChanged += BillOfMaterialAttachments_ValueChanged;
        }

        private void BillOfMaterialAttachments_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_FullPath":
                    OnU_FullPathChanged(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// For example, "C:\Docs\spec.pdf" gives U_AttPath "C:\Docs" and U_AttFileName "spec.pdf",
        /// with U_AttDate set to the company date for this Token.
        /// </summary>
        private void OnU_FullPathChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            var fullPath = this.U_FullPath;
            if (!string.IsNullOrEmpty(fullPath))
            {
                this.U_AttPath = System.IO.Path.GetDirectoryName(fullPath);
                this.U_AttDate = ConnectionHolder.GetCompanyDate(Token);
                this.U_AttFileName = Path.GetFileName(fullPath);
            }
            else
            {
                // On an empty or null path, only the directory and file name are cleared, and
                // U_AttDate keeps its previous value.
                this.U_AttPath = "";
                this.U_AttFileName = "";
            }
        }

        public override bool IsRowFilled()
        {
            // A row counts as filled only when the path and file name are non-empty and the date
            // is not MinValue, not MaxValue and not 1899-12-30. The date is compared as
            // invariant-culture yyyy-MM-dd text, so the time of day does not matter.
            return !String.IsNullOrEmpty(U_AttPath) && !String.IsNullOrEmpty(U_AttFileName) && U_AttDate != DateTime.MinValue && U_AttDate != DateTime.MaxValue && U_AttDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) != "1899-12-30";
        }
    }


}
