/*
 * Bean for a weight document user-defined object, stored in table CT_PF_OWDC under UDO code
 * CT_PF_WeightDocument. Each header property is a thin view over the inherited FieldDictionary,
 * looked up by the property's own name, so the class keeps no field state of its own. Line data
 * lives in one child bean registered under the key "Lines", created in the constructor and exposed
 * through the Lines property. The constructor must run before Lines is used, because it builds the
 * Childs collection those accessors index into.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents._Production_Planing_._Manufacturing_Order_.WeightProcess
{
    /// <summary>
    /// Implements IWeightDocument on top of UDOBean; the base class supplies FieldDictionary,
    /// Childs and the UDO settings the constructor fills in.
    /// </summary>
    internal class WeightDocument : UDOBean, IWeightDocument
    {
        public string Canceled
        {
            get
            {
                // The key comes from nameof, so the property name is the field name; renaming a
                // property changes which entry it reads and writes.
                return FieldDictionary[nameof(Canceled)].Value;
            }

        }

        public DateTime CreateDate
        {
            get
            {
                return FieldDictionary[nameof(CreateDate)].Value;
            }
            set
            {
                FieldDictionary[nameof(CreateDate)].Value = value;
            }
        }

        /// <summary>
        /// CreateTime and UpdateTime carry the TimeType attribute while CreateDate and UpdateDate
        /// do not, so code that reads that attribute treats the two pairs differently.
        /// </summary>
        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime CreateTime
        {
            get
            {
                return FieldDictionary[nameof(CreateTime)].Value;
            }
            set
            {
                FieldDictionary[nameof(CreateTime)].Value = value;
            }
        }

        public string DataSource
        {
            get
            {
                return FieldDictionary[nameof(DataSource)].Value;
            }
            set
            {
                FieldDictionary[nameof(DataSource)].Value = value;
            }
        }

        public int DocEntry
        {
            get
            {
                return FieldDictionary[nameof(DocEntry)].Value;
            }
            set
            {
                FieldDictionary[nameof(DocEntry)].Value = value;
            }
        }

        public int DocNum
        {
            get
            {
                return FieldDictionary[nameof(DocNum)].Value;
            }
            set
            {
                FieldDictionary[nameof(DocNum)].Value = value;
            }
        }

        /// <summary>
        /// Handwrtten keeps this spelling because nameof turns it into the lookup key; changing the
        /// spelling changes the entry used.
        /// </summary>
        public string Handwrtten
        {
            get
            {
                return FieldDictionary[nameof(Handwrtten)].Value;
            }
            set
            {
                FieldDictionary[nameof(Handwrtten)].Value = value;
            }
        }

        /// <summary>
        /// Instance, like Canceled, Object, Period, Status and Transfered, has only a getter, so
        /// callers can read it but cannot assign it through this type.
        /// </summary>
        public int Instance
        {
            get
            {
                return FieldDictionary[nameof(Instance)].Value;
            }

        }

        public int LogInst
        {
            get
            {
                return FieldDictionary[nameof(LogInst)].Value;
            }
            set
            {
                FieldDictionary[nameof(LogInst)].Value = value;
            }
        }

        public string Object
        {
            get
            {
                return FieldDictionary[nameof(Object)].Value;
            }

        }

        public int Period
        {
            get
            {
                return FieldDictionary[nameof(Period)].Value;
            }

        }

        public int Series
        {
            get
            {
                return FieldDictionary[nameof(Series)].Value;
            }
            set
            {
                FieldDictionary[nameof(Series)].Value = value;
            }
        }

        public string Status
        {
            get
            {
                return FieldDictionary[nameof(Status)].Value;
            }

        }

        public string Transfered
        {
            get
            {
                return FieldDictionary[nameof(Transfered)].Value;
            }

        }

        public DateTime UpdateDate
        {
            get
            {
                return FieldDictionary[nameof(UpdateDate)].Value;
            }
            set
            {
                FieldDictionary[nameof(UpdateDate)].Value = value;
            }
        }

        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime UpdateTime
        {
            get
            {
                return FieldDictionary[nameof(UpdateTime)].Value;
            }
            set
            {
                FieldDictionary[nameof(UpdateTime)].Value = value;
            }
        }

        public int UserSign
        {
            get
            {
                return FieldDictionary[nameof(UserSign)].Value;
            }
            set
            {
                FieldDictionary[nameof(UserSign)].Value = value;
            }
        }

        /// <summary>
        /// Fields prefixed U_ go through the same FieldDictionary as the built-in header fields;
        /// this class draws no distinction between them.
        /// </summary>
        public int U_EmpID
        {
            get
            {
                return FieldDictionary[nameof(U_EmpID)].Value;
            }
            set
            {
                FieldDictionary[nameof(U_EmpID)].Value = value;
            }
        }

        public int U_MorEntry
        {
            get
            {
                return FieldDictionary[nameof(U_MorEntry)].Value;
            }
            set
            {
                FieldDictionary[nameof(U_MorEntry)].Value = value;
            }
        }

        public string U_Remarks
        {
            get
            {
                return FieldDictionary[nameof(U_Remarks)].Value;
            }
            set
            {
                FieldDictionary[nameof(U_Remarks)].Value = value;
            }
        }

        public string U_Source
        {
            get
            {
                return FieldDictionary[nameof(U_Source)].Value;
            }
            set
            {
                FieldDictionary[nameof(U_Source)].Value = value;
            }
        }

        public int U_BaseRscLineNum
        {
            get
            {
                return FieldDictionary[nameof(U_BaseRscLineNum)].Value;
            }
            set
            {
                FieldDictionary[nameof(U_BaseRscLineNum)].Value = value;
            }
        }

        public string U_TerminalID
        {
            get
            {
                return FieldDictionary[nameof(U_TerminalID)].Value;
            }
            set
            {
                FieldDictionary[nameof(U_TerminalID)].Value = value;
            }
        }

        /// <summary>
        /// U_Status is typed as the WeightDocumentStatus enum, so the stored Value must convert to
        /// that enum when read, and the setter hands the enum value straight to the field entry.
        /// </summary>
        public CylaLia.ProcessForce.API.Enumerators.WeightDocumentStatus U_Status
        {
            get
            {
                return FieldDictionary[nameof(U_Status)].Value;
            }
            set
            {
                FieldDictionary[nameof(U_Status)].Value = value;
            }
        }


        public IWeightDocumentLine Lines
        {
            // Both accessors index Childs with the literal "Lines", which must match the key added
            // in the constructor; the getter returns null if CurrentChild is not an
            // IWeightDocumentLine.
            get { return Childs["Lines"].CurrentChild as IWeightDocumentLine; }
            // Because of the as cast, a value that is not a ChildBeans is stored as null.
            set { Childs["Lines"].CurrentChild = value as ChildBeans; }

        }

        public WeightDocument()
        {
            NewMechanism = true;
            this.DocumentType = UDOTypes.Document;
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            // Maps the child table CT_PF_WDC1 to "Lines", the same key that Childs and the Lines
            // property use.
            ChildDictionary.Add("CT_PF_WDC1", "Lines");
            UDOCode = "CT_PF_WeightDocument";
            TableName = "CT_PF_OWDC";
            // The line bean gets a reference back to this document before it is registered under
            // "Lines".
            WeightDocumentLine t = new WeightDocumentLine(true, this);
            Childs.Add("Lines", t);
            // List_DynamicFields starts empty for each new weight document.
            List_DynamicFields = new Dictionary<string, string>();
        }
    }
}
