/*
 * Holds the field state, constructor, add check and lookup for the allergen master-data object.
 * The constructor sets the document type, empty child maps, the UDO code and the table name.
 * BeforeAdd uses that table name and Token to fill in a missing Code, then requires U_Code.
 * GetByAlgCode looks up the same table by U_Code and loads the matching record through GetByKey.
 * U_Remarks raises U_RemarksChanged when its value changes.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using System;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    /// <summary>
    /// Allergen (CT_PF_OALG) object
    /// TableName - CT_PF_OALG
    /// UDOCode - CT_PF_Allergen
    /// </summary>
    partial class Allergen : UDOBean, IAllergen
    {
        /// <summary>
        /// Backing delegate for U_RemarksChanged; the event's add and remove accessors combine
        /// subscribers into it, and the U_Remarks setter invokes it.
        /// </summary>
        private EventHandler unusedHandler16;
        public event EventHandler U_RemarksChanged
        {
            add
            {
                unusedHandler16 += value;
            }
            remove
            {
                unusedHandler16 -= value;
            }
        }
        private string _code = string.Empty;

        private string _name = string.Empty;
        
        private string _canceled = string.Empty;
        
        private string _object = string.Empty;
        
        private string _transfered = string.Empty;
        
        /// <summary>
        /// Create and update dates default to today's date, and the times to the moment the object
        /// is constructed.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        
        private DateTime _createTime = DateTime.Now;
        
        private DateTime _updateDate = DateTime.Today;
        
        private DateTime _updateTime = DateTime.Now;
        
        private string _dataSource = string.Empty;
        
        private string _u_PFVersion = string.Empty;
        
        private string _u_PFDBVersion = string.Empty;

        private string _u_Code = string.Empty;

        private string _u_Name = string.Empty;
        
        #region "UDF"
        private string _u_Remarks = string.Empty;
        public string U_Remarks
        {
            get
            {
                return _u_Remarks;
            }
            set
            {
                // Assigning the same text does nothing; a new value is stored and announced only
                // when a subscriber exists and RaiseEvents is true.
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (unusedHandler16 != null && RaiseEvents)
                        unusedHandler16(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        public Allergen()
        {
            this.DocumentType = UDOTypes.MasterData;
            Childs = new System.Collections.Generic.Dictionary<string, CylaLia.ProcessForce.API.Core.ChildBeans>();
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
            UDOCode = "CT_PF_Allergen";
            this.TableName = "CT_PF_OALG";
        }

        protected override bool BeforeAdd()
        {
            // Code generation runs before the U_Code check, so an empty U_Code throws a translated
            // UDOException carrying UDOCode even after a Code was generated, and base.BeforeAdd is
            // never reached.
            if (string.IsNullOrEmpty(this.Code))
            {
                CodeGenerator codeGenerator = new CodeGenerator(this.TableName);
                this.Code = codeGenerator.GenerateCode(this.Token);
            }
            if (string.IsNullOrEmpty(this.U_Code))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmptyAllergenCode"), this.UDOCode);
            }
            return base.BeforeAdd();
        }

        public int GetByAlgCode(string code)
        {
            QueryManager queryManager = new QueryManager();
            // Selects Code from rows whose U_Code equals the given code, passed as a parameter.
            queryManager.SimpleTableName = "@CT_PF_OALG";
            queryManager.SetSimpleResultFields(new string[] {"Code" });
            queryManager.SetSimpleWhereFields(new string[] {"U_Code"});
            var al = queryManager.ExecuteSimpleParameters(Token, code);
            try
            {
                // No match returns -1; otherwise the first row's Code is loaded through GetByKey
                // and its result returned, and the finally block releases the result set on every
                // path.
                if (al.RecordCount == 0)
                    return -1;

                return this.GetByKey(al.Fields.Item(0).Value);
            }
            finally
            {
                al.CleanMemory();
            }
        }
    }
}
