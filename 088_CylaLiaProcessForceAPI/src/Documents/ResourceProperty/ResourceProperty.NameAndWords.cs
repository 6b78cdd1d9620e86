/*
 * Holds a resource property master-data record with its code, name and remarks, plus one child
 * collection of words. The constructor registers that child collection under the key "iprWrdMtx"
 * and maps the child table to it, and the Words property reads and writes the current child
 * through the same key. The name and remarks setters store a changed value and notify subscribers
 * only when RaiseEvents is set. GetByRscPrpCode looks up the record's Code by its U_RscPrpCode and
 * then loads the record through GetByKey.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.ResourceProperty
{
    internal partial class ResourceProperty : UDOBean, IResourceProperty
    {
        /// <summary>
        /// Backing delegates for the two change events: updatingHandler serves U_RscPrpNameChanged
        /// and updatedHandler serves U_RscPrpRemarksChanged.
        /// </summary>
        private EventHandler updatedHandler;
        private EventHandler updatingHandler;
        #region Fields
        int _docEntry;
        int _logInst;
        int _userSign;
        string _code = String.Empty;
        string _name = string.Empty;
        string _canceled = string.Empty;
        string _object = string.Empty;
        string _transfered = string.Empty;
        /// <summary>
        /// Date fields default to today at midnight, and time fields default to the moment the
        /// object is constructed.
        /// </summary>
        DateTime _createDate = DateTime.Today;
        DateTime _createTime = DateTime.Now;
        DateTime _updateDate = DateTime.Today;
        DateTime _updateTime = DateTime.Now;
        string _dataSource = String.Empty;
        string _u_RscPrpCode = String.Empty;
        string _u_RscPrpName = String.Empty;
        string _u_RscPrpRemarks = String.Empty;
        #endregion Fields

        #region Properties
        public event EventHandler U_RscPrpNameChanged
        {
            add { updatingHandler += value; }
            remove { updatingHandler -= value; }
        }
        public string U_RscPrpName
        {
            get { return _u_RscPrpName; }
            set
            {
                // Assigning the value already held, including the empty default, neither stores
                // anything nor fires the event.
                if (_u_RscPrpName != value)
                {
                    _u_RscPrpName = value;
                    if ((updatingHandler != null) && (RaiseEvents))
                        updatingHandler(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler U_RscPrpRemarksChanged
        {
            add { updatedHandler += value; }
            remove { updatedHandler -= value; }
        }
        public string U_RscPrpRemarks
        {
            get { return _u_RscPrpRemarks; }
            set
            {
                if (_u_RscPrpRemarks != value)
                {
                    _u_RscPrpRemarks = value;
                    if ((updatedHandler != null) && (RaiseEvents))
                        updatedHandler(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Yields null if the current child does not implement IResourcePropertyWords, because of
        /// the as cast.
        /// </summary>
        public IResourcePropertyWords Words { get { return Childs["iprWrdMtx"].CurrentChild as IResourcePropertyWords; } set { Childs["iprWrdMtx"].CurrentChild = value; } }
        #endregion Properties


        #region Constructor
        public ResourceProperty()
        {
            this.DocumentType = UDOTypes.MasterData;
            this.Childs = new Dictionary<string, CylaLia.ProcessForce.API.Core.ChildBeans>();
            this.Childs.Add("iprWrdMtx", new CylaLia.ProcessForce.API.Documents.ResourceProperty.ResourcePropertyWords(true, this));
            this.ChildDictionary = new Dictionary<string, string>();
            this.UDOCode = "CT_PF_ResourceProp";
            // The child table name must map to the same "iprWrdMtx" key added to Childs, so child
            // rows and the Words property resolve to one collection.
            this.ChildDictionary.Add("CT_PF_PRR1", "iprWrdMtx");
            this.TableName = "CT_PF_OPRR";
        }

        #endregion Constructor

        public int GetByRscPrpCode(string code)
        {
            try
            {
                QueryManager qry = new QueryManager();
                // Selects Code from rows whose U_RscPrpCode equals the given code, which is passed
                // as a parameter value rather than built into the query text.
                qry.SimpleTableName = "@CT_PF_OPRR";
                qry.SetSimpleResultFields(new string[] { "Code" });
                qry.SetSimpleWhereFields(new string[] { "U_RscPrpCode" });
                CTRecordset reader = qry.ExecuteSimpleParameters(Token, new object[] { code });
                // The reader is disposed on both branches. With no matching row the method returns
                // -1 and loads nothing; otherwise it loads by the reader's Code field and returns
                // whatever GetByKey returns.
                using (reader)
                    if (reader.RecordCount > 0) return this.GetByKey(reader.Fields.Item("Code").Value);
                    else return -1;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
