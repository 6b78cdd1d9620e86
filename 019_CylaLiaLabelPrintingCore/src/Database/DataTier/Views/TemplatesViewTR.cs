/*
 * Holds the inputs and results of a print-template selection as one mutable object, set up in its
 * constructor as a procedure entity for an SQL target named CT_LP_SELECTPRINTTEMPLATE. Each value
 * sits in a private field behind a plain get/set property, and most properties carry a DbColumn
 * name equal to the property name. The string indexer reads or writes any public property by name
 * through reflection, so callers can walk paramlist and fetch each value without naming properties
 * in code. Clone gives a shallow copy for reuse with changed values.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CRI = CylaLia.LabelPrinting.Core.Database.DataTier;

namespace CylaLia.LabelPrinting.Core.Database.DataTier.Views
{
    /// <summary>
    /// Instances are plain value holders: no property validates or converts, so an unset int or
    /// decimal reads as 0 and an unset string as null.
    /// </summary>
    public class TemplatesViewTR : BaseTR, ICloneable
    {
        /// <summary>
        /// Backing fields; some names differ from their property (_CompanyDB backs CompanyDatabase,
        /// _DocType backs DocumentType), so go by the property names when using the indexer or
        /// DbColumn names.
        /// </summary>
        string _TemplateCode;
        string _TemplateName;
        string _CompanyDB;
        string _Printer;
        string _PrinterCode;
        string _Status;
        string _TransactionType;
        string _Requester;
        int _EmpID;
        int _UserSign;
        string _DocType;
        int _DocKey;
        int _DocSubKey;
        string _ItemCode;
        string _ItemName;
        string _ItemGroup;
        decimal _Weight;
        string _DistNumber;
        string _CardCode;
        string _CardGroup;
        decimal _Quantity;
        string _Header;
        string _UoM;
        string _WhsCode;
        string _Branch;
        long _RequestId;
        int _RuleEntry;

        /// <summary>
        /// Names match both the DbColumn names and the property names, so each entry works as a key
        /// for the indexer below. TemplateCode, TemplateName, PrinterCode, RequestId and RuleEntry
        /// are not listed. Being an instance field, a Clone shares this same list object with the
        /// original.
        /// </summary>
        public readonly List<string> paramlist = new List<string>()
        {
             "CompanyDatabase",
             "Printer",
             "Status",
             "TransactionType",
             "Requester",
             "EmpID",
             "UserSign",
             "DocumentType",
             "DocumentKey",
             "DocumentSubKey",
             "ItemCode",
             "ItemGroup",
             "ItemName",
             "Weight",
             "DistNumber",
             "CardCode",
             "CardGroup",
             "Quantity",
             "Header",
             "UoM",
             "WhsCode",
             "Branch"
        };

        /// <summary>
        /// The three assignments set values inherited from BaseTR, so every new instance starts as
        /// the same procedure entity on the same SQL target.
        /// </summary>
        public TemplatesViewTR()
        {
            TableName = "CT_LP_SELECTPRINTTEMPLATE";
            TypeOfEntity = CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations.BaseModelTypes.ProcedureEntity;
            TargetDbType = CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations.TargetDbType.SQL;
        }



        [DbColumn("TemplateCode")]
        public string TemplateCode
        {
            get
            {
                return _TemplateCode;
            }
            set
            {
                _TemplateCode = value;
            }
        }


        [DbColumn("TemplateName")]
        public string TemplateName
        {
            get
            {
                return _TemplateName;
            }
            set
            {
                _TemplateName = value;
            }
        }

        /// <summary>
        /// The column name is CompanyDatabase even though the field is _CompanyDB, so callers and
        /// paramlist use the longer name.
        /// </summary>
        [DbColumn("CompanyDatabase")]
        public string CompanyDatabase
        {
            get
            {
                return _CompanyDB;
            }
            set
            {
                _CompanyDB = value;
            }
        }

        [DbColumn("Printer")]
        public string Printer
        {
            get
            {
                return _Printer;
            }
            set
            {
                _Printer = value;
            }
        }

        /// <summary>
        /// Unlike the properties around it, PrinterCode has no DbColumn attribute and is not in
        /// paramlist.
        /// </summary>
        public string PrinterCode
        {
            get
            {
                return _PrinterCode;
            }
            set
            {
                _PrinterCode = value;
            }
        }

        [DbColumn("Status")]
        public string Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
            }
        }

        [DbColumn("TransactionType")]
        public string TransactionType
        {
            get
            {
                return _TransactionType;
            }
            set
            {
                _TransactionType = value;
            }
        }

        [DbColumn("Requester")]
        public string Requester
        {
            get
            {
                return _Requester;
            }
            set
            {
                _Requester = value;
            }
        }

        [DbColumn("EmpID")]
        public int EmpID
        {
            get
            {
                return _EmpID;
            }
            set
            {
                _EmpID = value;
            }
        }

        [DbColumn("UserSign")]
        public int UserSign
        {
            get
            {
                return _UserSign;
            }
            set
            {
                _UserSign = value;
            }
        }

        [DbColumn("DocumentType")]
        public string DocumentType
        {
            get
            {
                return _DocType;
            }
            set
            {
                _DocType = value;
            }
        }

        [DbColumn("DocumentKey")]
        public int DocumentKey
        {
            get
            {
                return _DocKey;
            }
            set
            {
                _DocKey = value;
            }
        }

        [DbColumn("DocumentSubKey")]
        public int DocumentSubKey
        {
            get
            {
                return _DocSubKey;
            }
            set
            {
                _DocSubKey = value;
            }
        }

        [DbColumn("ItemCode")]
        public string ItemCode
        {
            get
            {
                return _ItemCode;
            }
            set
            {
                _ItemCode = value;
            }
        }

        [DbColumn("ItemGroup")]
        public string ItemGroup
        {
            get
            {
                return _ItemGroup;
            }
            set
            {
                _ItemGroup = value;
            }
        }

        [DbColumn("ItemName")]
        public string ItemName
        {
            get
            {
                return _ItemName;
            }
            set
            {
                _ItemName = value;
            }
        }

        /// <summary>
        /// Decimal, as is Quantity, so the indexer setter needs a decimal value here; a string such
        /// as "1.5" cannot be assigned through it.
        /// </summary>
        [DbColumn("Weight")]
        public decimal Weight
        {
            get
            {
                return _Weight;
            }
            set
            {
                _Weight = value;
            }
        }

        [DbColumn("DistNumber")]
        public string DistNumber
        {
            get
            {
                return _DistNumber;
            }
            set
            {
                _DistNumber = value;
            }
        }

        [DbColumn("CardCode")]
        public string CardCode
        {
            get
            {
                return _CardCode;
            }
            set
            {
                _CardCode = value;
            }
        }

        [DbColumn("CardGroup")]
        public string CardGroup
        {
            get
            {
                return _CardGroup;
            }
            set
            {
                _CardGroup = value;
            }
        }

        [DbColumn("Quantity")]
        public decimal Quantity
        {
            get
            {
                return _Quantity;
            }
            set
            {
                _Quantity = value;
            }
        }

        [DbColumn("Header")]
        public string Header
        {
            get
            {
                return _Header;
            }
            set
            {
                _Header = value;
            }
        }

        [DbColumn("UoM")]
        public string UoM
        {
            get
            {
                return _UoM;
            }
            set
            {
                _UoM = value;
            }
        }

        [DbColumn("WhsCode")]
        public string WhsCode
        {
            get
            {
                return _WhsCode;
            }
            set
            {
                _WhsCode = value;
            }
        }

        [DbColumn("Branch")]
        public string Branch
        {
            get
            {
                return _Branch;
            }
            set
            {
                _Branch = value;
            }
        }
        /// <summary>
        /// RequestId and RuleEntry carry no DbColumn attribute and are not in paramlist, so they
        /// stay out of any name list built from them.
        /// </summary>
        public long RequestId
        {
            get
            {
                return _RequestId;
            }
            set
            {
                _RequestId = value;
            }
        }

        public int RuleEntry
        {
            get { return _RuleEntry; }
            set { _RuleEntry = value; }
        }

        /// <summary>
        /// Name lookup is case-sensitive and must match a public property name exactly; for example
        /// this["Weight"] returns a boxed decimal, while this["weight"] matches nothing.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                // The lookup uses the static type, not GetType(), so a property declared only on a
                // derived class is not found even when the instance is of that class.
                Type type = typeof(TemplatesViewTR);

                // GetProperty returns null for an unknown name, and the next line then throws
                // NullReferenceException rather than returning null.
                PropertyInfo property = type.GetProperty(propertyName);
                return property.GetValue(this, null);
            }
            set
            {
                Type type = typeof(TemplatesViewTR);

                PropertyInfo property = type.GetProperty(propertyName);
                // The value goes to SetValue unconverted; a string for an int property such as
                // EmpID makes SetValue throw ArgumentException. A null passed for an int or
                // decimal property is stored as that type's default.
                property.SetValue(this, value, null);
            }
        }

        /// <summary>
        /// MemberwiseClone copies each field, so value types and strings are independent in the
        /// copy, but reference fields, including paramlist and any reference fields in BaseTR,
        /// point to the same objects in both instances.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
