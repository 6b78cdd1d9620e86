/*
 * Models the attachment rows of a manufacturing order as a child collection whose properties read
 * and write entries in the inherited FieldDictionary. InitChild registers the row-number field and
 * subscribes to ValueChanged, so that a change to U_FullPath fills in U_AttPath, U_AttFileName and
 * U_AttDate. IsRowFilled then uses those derived fields to decide whether a row counts as filled.
 * Enumeration yields each row typed as IManufacturingOrderAttachments.
 */
using System;
using System.Collections.Generic;
using System.IO;

using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;

using System.Collections;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal class ManufacturingOrderAttachments : ChildBeans, IManufacturingOrderAttachments
    {
        /// <summary>
        /// DocEntry, LineId, VisOrder and Object only have getters here, while LogInst and the U_
        /// fields can also be set.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return FieldDictionary["DocEntry"].Value;
            }
        }

        public int LineId
        {
            get
            {
                return FieldDictionary["LineId"].Value;
            }
         
        }

        public int VisOrder
        {
            get
            {
                return FieldDictionary["VisOrder"].Value;
            }

        }

        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }
        }

        public int LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }

        public string U_FullPath
        {
            get
            {
                return FieldDictionary["U_FullPath"].Value;
            }
            set
            {
                FieldDictionary["U_FullPath"].Value = value;
            }
        }

        public string U_AttPath
        {
            get
            {
                return FieldDictionary["U_AttPath"].Value;
            }
            set
            {
                FieldDictionary["U_AttPath"].Value = value;
            }
        }

        public string U_AttFileName
        {
            get
            {
                return FieldDictionary["U_AttFileName"].Value;
            }
            set
            {
                FieldDictionary["U_AttFileName"].Value = value;
            }
        }
        public DateTime U_AttDate
        {
            get
            {
                return FieldDictionary["U_AttDate"].Value;
            }
            set
            {
                FieldDictionary["U_AttDate"].Value = value;
            }
        }

        /// <summary>
        /// Hides the base enumerator so a foreach over this collection yields
        /// IManufacturingOrderAttachments rows.
        /// </summary>
        public new IEnumerator<IManufacturingOrderAttachments> GetEnumerator()
        {
            return new ChildBeansEnum<IManufacturingOrderAttachments>(this);
        }

      
        /// <summary>
        /// The non-generic enumerator hands back the typed one, so both kinds of foreach walk the
        /// same rows.
        /// </summary>
        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public ManufacturingOrderAttachments(bool master) : base(master) { }
        public ManufacturingOrderAttachments(bool master, IUDOBean bean) : base(master, bean) { }
        public ManufacturingOrderAttachments(ChildBeans childBeans) : base(childBeans) { }
        /// <summary>
        /// Maps DsRowNum to the AttRowNo field and hooks the change handler, so a path change is
        /// only split once this has run.
        /// </summary>
        public override void InitChild()
        {
            List_DynamicFields.Add("DsRowNum", "AttRowNo");
            RowNumUDS = "AttRowNo";
            ValueChanged += ManufacturingOrderAttachments_ValueChanged;
        }


        /// <summary>
        /// Only a change to U_FullPath is acted on, and changes to every other field are ignored.
        /// </summary>
        void ManufacturingOrderAttachments_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_FullPath": OnU_FullPathChanged(sender, eventArgs); break;
                default: break;
            }
        }

        void OnU_FullPathChanged(object sender, PropertyChangedEventArgs eventArgs)
        {

            string FullPath = U_FullPath;

            if (!string.IsNullOrEmpty(FullPath))
            {
                // For example, "C:\docs\plan.pdf" gives the directory "C:\docs" here and the file
                // name "plan.pdf" below.
                U_AttPath = Path.GetDirectoryName(FullPath);
                // The date comes from the company connection for this Token, not from the local
                // clock.
                U_AttDate = ConnectionHolder.GetCompanyDate(Token);
                U_AttFileName = Path.GetFileName(FullPath);
            }
            else
            {
                // Clearing the path blanks the directory and file name but leaves U_AttDate as it
                // was, and IsRowFilled already fails on the empty strings.
                U_AttPath = "";
                U_AttFileName = "";
            }



        }

        public string DsRowNum
        {
            get
            {
                // CurrentPos counts from zero, so the row at position 0 reports "1".
                return (CurrentPos + 1).ToString();
            }
        }

        public override bool IsRowFilled()
        {
            // A row is filled only when it has a directory and a file name, and when the date is
            // neither MinValue nor MaxValue and its string form does not begin with "1899-12-30".
            return (!string.IsNullOrEmpty(U_AttPath) && !string.IsNullOrEmpty(U_AttFileName) && U_AttDate != DateTime.MinValue && U_AttDate != DateTime.MaxValue && U_AttDate.ToString().Substring(0, 10) != "1899-12-30");
           
        }

    }
}
