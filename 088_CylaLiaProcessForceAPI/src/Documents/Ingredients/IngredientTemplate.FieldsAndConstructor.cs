/*
 * Defines a master-data bean whose two child collections are registered under matrix keys, with
 * table names mapped to those keys. It also exposes a remarks field that raises a change event,
 * and rejects an add or update when U_Code is empty. On add it fills Code and Name from a
 * generated code, and it can load a record by looking up its U_Code.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientTemplate : UDOBean, IIngredientTemplate
    {
        /// <summary>
        /// ybm holds the handler list behind U_RemarksChanged; the event accessors replace it
        /// atomically instead of locking.
        /// </summary>
        private EventHandler ybm;
        #region "Private Variables"

        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        /// <summary>
        /// Date fields start at today's midnight and time fields at the moment of construction.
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
        private string _u_Remarks = string.Empty;

        #endregion

        #region "Contructors"

        public IngredientTemplate()
        {
            DocumentType = UDOTypes.MasterData;
            List_DynamicFields = new Dictionary<string, string>();
            // The keys "mtxIgd" and "mtxNut" must match the ChildDictionary values and the
            // property lookups below; renaming one place only makes those dictionary lookups
            // throw.
            Childs = new Dictionary<string, ChildBeans>();
            Childs.Add("mtxIgd", new IngredientTemplateIngredients(true, this));
            Childs.Add("mtxNut", new IngredientTemplateNutrients(true, this));
            ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_IGT1", "mtxIgd");
            ChildDictionary.Add("CT_PF_IGT2", "mtxNut");
            UDOCode = "CT_PF_IgdTemplate";
            TableName = "CT_PF_OIGT";
        }

        #endregion

        #region "Public Properties"

        #region "Document UserFields"

        public event EventHandler U_RemarksChanged
        {
            add
            {
                // If another thread swaps ybm between the read and the exchange, CompareExchange
                // returns that newer list, which differs from previous, so the loop retries
                // combining onto it.
                EventHandler current = ybm;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref ybm, combined, previous);
                } while (current != previous);
            }
            remove
            {
                // Same retry loop as add; removing a handler that is not subscribed leaves the
                // list as it was, and removing the last one leaves ybm null.
                EventHandler current = ybm;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref ybm, reduced, previous);
                } while (current != previous);
            }
        }

        public string U_Remarks
        {
            get => _u_Remarks;
            set
            {
                // Assigning an equal string raises nothing, so handlers see only real changes.
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    // The event fires only when a handler is attached and RaiseEvents is true.
                    if (ybm != null && RaiseEvents)
                    {
                        ybm(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion

        #endregion

        #region "Public Bean Properties and Childs"

        public IIngredientTemplateIngredients Ingredients
        {
            // The as cast yields null when the current child is not of this interface.
            get => Childs["mtxIgd"].CurrentChild as IIngredientTemplateIngredients;
            set => Childs["mtxIgd"].CurrentChild = value;
        }
        public IIngredientTemplateNutrients Nutrients
        {
            get => Childs["mtxNut"].CurrentChild as IIngredientTemplateNutrients;
            set => Childs["mtxNut"].CurrentChild = value;
        }

        #endregion

        #region "UDO Methods"

        protected override bool BeforeAdd()
        {
            // This check runs before code generation, so an empty template code never uses up a
            // generated code.
            if (string.IsNullOrEmpty(U_Code))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmptyIngredeintTemplateCode"), UDOCode);
            }

            string code = new CodeGenerator("CT_PF_OIGT").GenerateCode(Token);
            if (string.IsNullOrEmpty(code))
            {
                throw new UDOException("The code value could not be generated.", "CT_PF_IgdTemplate");
            }

            // Code and Name both receive the generated value, so a generated "A1" gives Code "A1"
            // and Name "A1".
            Code = code;
            Name = code;

            // The base step runs only after both checks pass.
            return base.BeforeAdd();
        }

        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(U_Code))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmptyIngredeintTemplateCode"), UDOCode);
            }

            return base.BeforeUpdate();
        }

        public int GetByTmplCode(string code)
        {
            // Looks up the Code of the row in @CT_PF_OIGT whose U_Code equals the given value.
            QueryManager queryManager = new QueryManager {SimpleTableName = "@CT_PF_OIGT"};
            queryManager.SetSimpleResultFields("Code");
            queryManager.SetSimpleWhereFields("U_Code");
            using (var recordSet = queryManager.ExecuteSimpleParameters(Token, new object[] { code }))
            {
                // -1 means no template has that code; otherwise the result of GetByKey is
                // returned.
                if (recordSet.RecordCount == 0)
                {
                    return -1;
                }
                // The record set stays open until GetByKey returns, because the using block
                // disposes it only afterward.
                dynamic docEntry = recordSet.Fields.Item("Code").Value;
                return GetByKey(docEntry);
            }
        }
        #endregion     
    }
}
