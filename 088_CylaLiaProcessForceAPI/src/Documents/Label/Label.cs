/*
 * Represents one label master-data record stored in table CT_PF_OLAB, with every field exposed as
 * a property that raises its own change event. The record's file content lives in blob storage,
 * reached through BlobManager by the record's Code, the company taken from ConnectionHolder for
 * the current Token, and UdoTableName. Adding a record requires U_LabelCode and then overwrites
 * Code and Name with a generated code. Updating only rechecks U_LabelCode. CanDelete removes the
 * blob as it answers, and GetData and LoadFromFile read and write the same blob.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.DI.Tools.Blob;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Label
{
    /// <summary>
    /// Marks the class with the Administration licence requirement; the attribute only declares the
    /// need and does no check itself.
    /// </summary>
    [RequireLicence(RequiredLicenceType.Administration)]
    internal class Label : UDOBean, ILabel
    {
        #region PozostaĹe proprerties
        /// <summary>
        /// String fields start empty rather than null, so a fresh record returns "" from every
        /// string getter until a setter assigns something else.
        /// </summary>
        private string _code = string.Empty, _name = string.Empty, _canceled = string.Empty, _object = string.Empty, _transfered = string.Empty;
        /// <summary>
        /// Initializers run per instance, so the dates hold midnight of the construction day and
        /// the times hold the exact construction moment.
        /// </summary>
        private DateTime _createDate = DateTime.Today, _createTime = DateTime.Now, _updateDate = DateTime.Today, _updateTime = DateTime.Now;
        private string _dataSource = string.Empty, _u_LabelCode = string.Empty, _u_LabelName = string.Empty, _u_Remarks = string.Empty;
        /// <summary>
        /// Every property in this region follows the same rule: the setter leaves at once if the
        /// value is unchanged, otherwise stores it and only then raises its event, so handlers see
        /// the new value; the event fires only when someone has subscribed and RaiseEvents is true.
        /// </summary>
        public event EventHandler CodeChanged;
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // String equality here compares content, so assigning an equal but separate string
                // raises nothing, while replacing "" with null counts as a change.
                if (_code == value) return;

                _code = value;

                if (CodeChanged != null && RaiseEvents)
                    CodeChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler NameChanged;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name == value) return;

                _name = value;

                if (NameChanged != null && RaiseEvents)
                    NameChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler DocEntryChanged;
        private int _docEntry = 0;
        public int DocEntry
        {
            get
            {
                return _docEntry;
            }
            set
            {
                if (_docEntry == value) return;

                _docEntry = value;

                if (DocEntryChanged != null && RaiseEvents)
                    DocEntryChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler CanceledChanged;
        public string Canceled
        {
            get
            {
                return _canceled;
            }
            set
            {
                if (_canceled == value) return;

                _canceled = value;

                if (CanceledChanged != null && RaiseEvents)
                    CanceledChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler ObjectChanged;
        public string Object
        {
            get
            {
                return _object;
            }
            set
            {
                if (_object == value) return;

                _object = value;

                if (ObjectChanged != null && RaiseEvents)
                    ObjectChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler LogInstChanged;
        private int _logInst = 0;
        public int LogInst
        {
            get
            {
                return _logInst;
            }
            set
            {
                if (_logInst == value) return;

                _logInst = value;

                if (LogInstChanged != null && RaiseEvents)
                    LogInstChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler UserSignChanged;
        private int _userSign = 0;
        public int UserSign
        {
            get
            {
                return _userSign;
            }
            set
            {
                if (_userSign == value) return;

                _userSign = value;

                if (UserSignChanged != null && RaiseEvents)
                    UserSignChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler TransferedChanged;
        public string Transfered
        {
            get
            {
                return _transfered;
            }
            set
            {
                if (_transfered == value) return;

                _transfered = value;

                if (TransferedChanged != null && RaiseEvents)
                    TransferedChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler CreateDateChanged;
        public DateTime CreateDate
        {
            get
            {
                return _createDate;
            }
            set
            {
                if (_createDate == value) return;

                _createDate = value;

                if (CreateDateChanged != null && RaiseEvents)
                    CreateDateChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler CreateTimeChanged;
        /// <summary>
        /// TimeType tags this DateTime as a time-of-day value, yet the equality check in the setter
        /// compares the full DateTime, date part included.
        /// </summary>
        [TimeType]
        public DateTime CreateTime
        {
            get
            {
                return _createTime;
            }
            set
            {
                if (_createTime == value) return;

                _createTime = value;

                if (CreateTimeChanged != null && RaiseEvents)
                    CreateTimeChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler UpdateDateChanged;
        public DateTime UpdateDate
        {
            get
            {
                return _updateDate;
            }
            set
            {
                if (_updateDate == value) return;

                _updateDate = value;

                if (UpdateDateChanged != null && RaiseEvents)
                    UpdateDateChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler UpdateTimeChanged;
        [TimeType]
        public DateTime UpdateTime
        {
            get
            {
                return _updateTime;
            }
            set
            {
                if (_updateTime == value) return;

                _updateTime = value;

                if (UpdateTimeChanged != null && RaiseEvents)
                    UpdateTimeChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler DataSourceChanged;
        public string DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                if (_dataSource == value) return;

                _dataSource = value;

                if (DataSourceChanged != null && RaiseEvents)
                    DataSourceChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler U_LabelCodeChanged;
        public string U_LabelCode
        {
            get
            {
                return _u_LabelCode;
            }
            set
            {
                if (_u_LabelCode == value) return;

                _u_LabelCode = value;

                if (U_LabelCodeChanged != null && RaiseEvents)
                    U_LabelCodeChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler U_LabelNameChanged;
        public string U_LabelName
        {
            get
            {
                return _u_LabelName;
            }
            set
            {
                if (_u_LabelName == value) return;

                _u_LabelName = value;

                if (U_LabelNameChanged != null && RaiseEvents)
                    U_LabelNameChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler U_RemarksChanged;
        public string U_Remarks
        {
            get
            {
                return _u_Remarks;
            }
            set
            {
                if (_u_Remarks == value) return;

                _u_Remarks = value;

                if (U_RemarksChanged != null && RaiseEvents)
                    U_RemarksChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Sets the metadata the base bean works from: master-data type, UDO code CT_PF_Label and
        /// table CT_PF_OLAB, with empty child collections, so no child tables are attached.
        /// </summary>
        public Label()
            : base()
        {
            DocumentType = UDOTypes.MasterData;
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_PF_Label";
            TableName = "CT_PF_OLAB";

            List_DynamicFields = new Dictionary<string, string>();
            // Registers one dynamic field; the key matches the DS_FileName property declared
            // below.
            List_DynamicFields.Add("DS_FileName", "FileNameDs");                                    
        }
        public string DS_FileName
        {
            get
            {
                // Nothing is cached, so each read asks BlobManager again with the current Code;
                // before BeforeAdd assigns a code the lookup runs with whatever Code holds, an
                // empty string on a new record.
                return BlobManager.GetFileName(this.Token, ConnectionHolder.GetCompany(Token), Code, UdoTableName);
            }
        }
        /// <summary>
        /// Order matters: U_LabelCode is checked first, then a code is generated for TableName, and
        /// base.BeforeAdd runs last so it sees the generated Code and Name.
        /// </summary>
        protected override bool BeforeAdd()
        {
            if (string.IsNullOrEmpty(U_LabelCode))
                throw new UDOException($"The code value must be defined.", UDOCode);

            CodeGenerator codeGenerator = new CodeGenerator(TableName);
            // Generation uses the Token's connection; a null or empty result stops the add with a
            // UDOException, so the record is never added without a code.
            string generatedCode = codeGenerator.GenerateCode(Token);
            if (String.IsNullOrEmpty(generatedCode))
                throw new UDOException("The code value could not be generated.", UDOCode);

            // Any Code set by the caller is replaced, and Name is set to the same value; for
            // example, a generated code of "00012" ends up in both Code and Name.
            Code = generatedCode;
            Name = generatedCode;
            return base.BeforeAdd();
        }

        /// <summary>
        /// Unlike BeforeAdd, no code is generated here, so an update keeps the existing Code and
        /// Name and only requires U_LabelCode to be non-empty.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(U_LabelCode))
                throw new UDOException($"The code value must be defined.", UDOCode);

            return base.BeforeUpdate();
        }

        /// <summary>
        /// The answer is whatever DeleteBlobData returns, so calling CanDelete removes the blob
        /// data for this Code as a side effect; any exception from the blob layer comes back
        /// wrapped in a UDOException.
        /// </summary>
        public override bool CanDelete()
        {
            try
            {
                return BlobManager.DeleteBlobData(this.Token, ConnectionHolder.GetCompany(Token), Code, UdoTableName);
            }
            catch (Exception ex)
            {
                throw new UDOException("Blob data could not be deleted.", ex);
            }            
        }
        
        /// <summary>
        /// Returns only the FileData part of the blob record for this Code; any failure, including
        /// the lookup itself, is rethrown as a general Exception that keeps the cause as its inner
        /// exception.
        /// </summary>
        public string GetData()
        {
            try
            {
                return BlobManager.GetBlobData(Token, ConnectionHolder.GetCompany(Token), Code, UdoTableName).FileData;
            }
            catch(Exception ex)
            {
                throw new Exception("Blob data could not be retrieved.", ex);
            }
        }
        /// <summary>
        /// Writes the file's content into the blob keyed by the current Code, so Code must already
        /// be set, normally by a completed add, before the load targets the right record.
        /// </summary>
        public bool LoadFromFile(string filePath)
        {
            try
            {
                BlobManager.LoadBlobFromFile(Token, ConnectionHolder.GetCompany(Token), Code, UdoTableName, filePath);
                // The method never returns false: success gives true and every failure throws a
                // UDOException carrying the original exception.
                return true;
            }
            catch (Exception ex)
            {
                throw new UDOException("File data could not be loaded to the database.", ex);
            }
        }
    }
}
