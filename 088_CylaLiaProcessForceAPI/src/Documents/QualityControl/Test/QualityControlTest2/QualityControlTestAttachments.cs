/*
 * Represents attachment rows of a quality control test as a child bean, where each property reads
 * or writes an entry of the inherited FieldDictionary. InitChild sets the row-number data source
 * name, runs the base initialization and then subscribes to ValueChanged. From then on, a change
 * to U_FullPath is split into U_Path and U_FileName, and U_AttDate is stamped with the company
 * date for Token. IsRowFilled uses those derived fields to decide whether a row counts as filled,
 * and the enumerators yield the rows typed as IQualityControlTestAttachments.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.Connection;
using CylaLia.Core.DI;
using PostSharp.Patterns.Diagnostics;
using System.IO;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.Core;
using CylaLia.ProcessForce.API.Core.Annotations;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    class QualityControlTestAttachments : CylaLia.ProcessForce.API.Core.ChildBeans, IQualityControlTestAttachments
    {
        public QualityControlTestAttachments(ChildBeans childBeans) : base(childBeans) { }
        public QualityControlTestAttachments(bool master) : base(master) { }
        public QualityControlTestAttachments(bool master, IUDOBean masterbean) : base(master, masterbean) { }
        public override void InitChild()
        {
            RowNumUDS = "AttRowDs";
            base.InitChild();
            // The handler is attached only after base.InitChild, so field changes made before
            // InitChild runs are not seen by it.
            ValueChanged += new PropertyChangedEventHandler(QualityControlTestAttachments_ValueChanged);
        }
        void QualityControlTestAttachments_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Only U_FullPath has a reaction; changes to any other property name fall through the
            // switch and are ignored.
            switch (eventArgs.PropertyName)
            {
                case "U_FullPath":
                    OnU_FullPathChanged(sender, eventArgs);
                    break;
            }
        }
        /// <summary>
        /// For example, "C:\Docs\report.pdf" yields U_Path "C:\Docs" and U_FileName "report.pdf". A
        /// null or empty path clears both strings but leaves U_AttDate as it was, so IsRowFilled
        /// then returns false.
        /// </summary>
        private void OnU_FullPathChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            string filePath = U_FullPath;
            if (string.IsNullOrEmpty(filePath))
            {
                U_Path = "";
                U_FileName = "";
            }
            else
            {
                U_Path = System.IO.Path.GetDirectoryName(filePath);
                // The date is taken at the moment of the change, through ConnectionHolder for this
                // row's Token, rather than from the file itself.
                U_AttDate = ConnectionHolder.GetCompanyDate(Token);
                U_FileName = Path.GetFileName(filePath);
            }
        }
        public override bool IsRowFilled()
        {
            // A row is filled only when path and file name are non-empty and the date is neither
            // MinValue nor MaxValue nor on 1899-12-30. Because only the formatted day is compared,
            // any time of day on 1899-12-30 also counts as unfilled.
            return (!string.IsNullOrEmpty(U_Path) && !string.IsNullOrEmpty(U_FileName) && U_AttDate != DateTime.MinValue && U_AttDate != DateTime.MaxValue && U_AttDate.ToString("yyyy-MM-dd") != "1899-12-30");
        }

        public int DocEntry
        {
            get
            {
                return FieldDictionary["DocEntry"].Value;
            }
            set
            {
                FieldDictionary["DocEntry"].Value = value;

            }
		}




        public int LineId
        {
            get
            {
                return FieldDictionary["LineId"].Value;
            }
            set
            {
                FieldDictionary["LineId"].Value = value;

            }
		}




        public int VisOrder
        {
            get
            {
                return FieldDictionary["VisOrder"].Value;
            }
            set
            {
                FieldDictionary["VisOrder"].Value = value;

            }
		}




        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }
            set
            {
                FieldDictionary["Object"].Value = value;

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



        [FieldInfo(InternalFieldName: "U_Path", DefaultValue: "", Size: 254)]
        public string U_Path
        {
            get
            {
                return FieldDictionary["U_Path"].Value;
            }
            set
            {
                FieldDictionary["U_Path"].Value = value;

            }
		}



        [FieldInfo(InternalFieldName: "U_FileName", DefaultValue: "", Size: 254)]
        public string U_FileName
        {
            get
            {
                return FieldDictionary["U_FileName"].Value;
            }
            set
            {
                FieldDictionary["U_FileName"].Value = value;

            }
		}



        [FieldInfo(InternalFieldName: "U_AttDate", DefaultValue: "", Size: 8)]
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
        /// This value is the source from which the ValueChanged handler derives U_Path, U_FileName
        /// and U_AttDate.
        /// </summary>
        [FieldInfo(InternalFieldName: "U_FullPath", DefaultValue: "", Size: 254)]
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



        /// <summary>
        /// The new keyword hides the base enumerator, so a foreach over this type yields rows typed
        /// as the interface.
        /// </summary>
        public new IEnumerator<IQualityControlTestAttachments> GetEnumerator()
        {
            return new ChildBeansEnum<IQualityControlTestAttachments>(this);
        }
        /// <summary>
        /// The non-generic enumerator delegates to the typed one, so both forms of enumeration go
        /// through ChildBeansEnum.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
