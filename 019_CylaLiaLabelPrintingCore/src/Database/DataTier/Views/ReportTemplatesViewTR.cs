/*
 * Record for rows of CT_LP_SELECTPRINTTEMPLATE, marked as a procedure entity on an SQL target,
 * holding rule, requester, document, printer, report and e-mail settings in plain backing fields.
 * Besides its typed properties it has a string indexer that reads or writes any public property by
 * name through reflection, and a shallow Clone. None of its properties carries IsDbKeyAttribute or
 * DbColumnAttribute, so BaseTR's reflection gives empty key and column lists for this table.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Database.DataTier.Views
{
    public class ReportTemplatesViewTR : BaseTR, ICloneable
    {
        private int _DocEntry;
        private int _code;
        private string _ruleName;
        private string _TransactionType;
        private string _requester;
        private int _EmpID;
        private int _UserSign;
        private string _documentType;
        private string _cardCode;
        private string _cardGroup;
        private string _printerCode;
        private string _printerQuery;
        private string _report;
        private string _sendEmail;
        private string _attachPDFToReqDoc;
        private int _emailAccount;
        private string _mTo;
        private string _mToQuery;
        private string _mCC;
        private string _mCCQuery;
        private string _mSubject;
        private string _mSubjectQuery;
        private string _mBody;
        private string _enabled;

        /// <summary>
        /// The base constructor has already set ObjectState to NewInstance; TargetDbType is
        /// assigned SQL here as well, so both constructors agree.
        /// </summary>
        public ReportTemplatesViewTR()
        {
            // TableName is also the cache key BaseTR uses for this type's key and column lists.
            this.TableName = "CT_LP_SELECTPRINTTEMPLATE";
            this.TypeOfEntity = DataTier.Enumerations.BaseModelTypes.ProcedureEntity;
            this.TargetDbType = DataStructure.Enumerations.TargetDbType.SQL;
        }
        /// <summary>
        /// Every property below only reads or stores its backing field and calls no base member, so
        /// setting a value has no other effect.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return _DocEntry;
            }
            set
            {
                _DocEntry = value;

            }
        }
        public int Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;

            }
        }
        public string RuleName
        {
            get
            {
                return _ruleName;
            }
            set
            {
                _ruleName = value;
            }
        }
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
        public string Requester
        {
            get
            {
                return _requester;
            }
            set
            {
                _requester = value;
            }
        }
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
        public string DocumentType
        {
            get
            {
                return _documentType;
            }
            set
            {
                _documentType = value;
            }
        }
        public string CardCode
        {
            get
            {
                return _cardCode;
            }
            set
            {
                _cardCode = value;
            }
        }
        public string CardGroup
        {
            get
            {
                return _cardGroup;
            }
            set
            {
                _cardGroup = value;
            }
        }
        public string PrinterCode
        {
            get
            {
                return _printerCode;
            }
            set
            {
                _printerCode = value;
            }
        }
        public string PrinterQuery
        {
            get
            {
                return _printerQuery;
            }
            set
            {
                _printerQuery = value;
            }
        }
        public string Report
        {
            get
            {
                return _report;
            }
            set
            {
                _report = value;
            }
        }
        /// <summary>
        /// SendEmail, AttachPDFToReqDoc and Enabled are strings, so whatever flag text the row
        /// holds is kept as it is, with no conversion to bool.
        /// </summary>
        public string SendEmail
        {
            get
            {
                return _sendEmail;
            }
            set
            {
                _sendEmail = value;
            }
        }
        public string AttachPDFToReqDoc
        {
            get
            {
                return _attachPDFToReqDoc;
            }
            set
            {
                _attachPDFToReqDoc = value;
            }
        }
        /// <summary>
        /// EmailAccount, like DocEntry, Code, EmpID and UserSign, is an int and reads 0 until
        /// assigned.
        /// </summary>
        public int EmailAccount
        {
            get
            {
                return _emailAccount;
            }
            set
            {
                _emailAccount = value;
            }
        }
        /// <summary>
        /// To, CC and Subject each have a matching Query string; the two are stored independently
        /// and nothing here chooses between them.
        /// </summary>
        public string MTo
        {
            get
            {
                return _mTo;
            }
            set
            {
                _mTo = value;
            }
        }
        public string MToQuery
        {
            get
            {
                return _mToQuery;
            }
            set
            {
                _mToQuery = value;
            }
        }
        public string MCC
        {
            get
            {
                return _mCC;
            }
            set
            {
                _mCC = value;
            }
        }
        public string MCCQuery
        {
            get
            {
                return _mCCQuery;
            }
            set
            {
                _mCCQuery = value;
            }
        }
        public string MSubject
        {
            get
            {
                return _mSubject;
            }
            set
            {
                _mSubject = value;
            }
        }
        public string MSubjectQuery
        {
            get
            {
                return _mSubjectQuery;
            }
            set
            {
                _mSubjectQuery = value;
            }
        }
        public string MBody
        {
            get
            {
                return _mBody;
            }
            set
            {
                _mBody = value;
            }
        }
        public string Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }

        /// <summary>
        /// Lookup uses typeof(ReportTemplatesViewTR), not GetType(), so it finds this type's own
        /// and inherited public properties but not those a subclass adds, and names match
        /// case-sensitively. For an unknown name GetProperty returns null and the access throws
        /// NullReferenceException. Example: this["EmpID"] returns the int boxed as object, while
        /// this["EmpID"] = "5" throws ArgumentException because a string cannot be assigned to an
        /// int property.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                Type myType = typeof(ReportTemplatesViewTR);
                System.Reflection.PropertyInfo myPropInfo = myType.GetProperty(propertyName);
                return myPropInfo.GetValue(this, null);
            }
            set
            {
                Type myType = typeof(ReportTemplatesViewTR);
                System.Reflection.PropertyInfo myPropInfo = myType.GetProperty(propertyName);
                myPropInfo.SetValue(this, value, null);
            }
        }

        /// <summary>
        /// MemberwiseClone copies every field, including ObjectState, TableName and the other
        /// BaseTR values; the string fields are immutable, so changing the copy's properties leaves
        /// the original unchanged.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
