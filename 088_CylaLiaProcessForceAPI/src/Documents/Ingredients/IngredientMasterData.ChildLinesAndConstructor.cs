/*
 * Holds part of an ingredient master-data record: a remarks field that raises a change event,
 * typed access to four child line collections, the field defaults, and the constructor that
 * registers those children and the table names. The constructor also hooks a row-delete handler,
 * so deleting a classification line also deletes its certificate lines. Before add or update the
 * record is validated, with a code generated first on add if none is set. GetByIgdCode finds a
 * record by its U_Code value and then loads it by key.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientMasterData : UDOBean, IIngredientMasterData
    {
        /// <summary>
        /// Subscribers are stored in reservedEventHandler19, which the U_Remarks setter invokes.
        /// </summary>
        public event EventHandler U_RemarksChanged
        {
            add { reservedEventHandler19 += value; }
            remove { reservedEventHandler19 -= value; }
        }

        public string U_Remarks
        {
            get { return _u_Remarks; }
            set
            {
                // The event fires only when the value really changes and RaiseEvents is true, so
                // assigning the same text raises nothing.
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (reservedEventHandler19 != null && RaiseEvents)
                        reservedEventHandler19(this, EventArgs.Empty);
                }
            }
        }

        public IIngredientAllergens Allergens
        {
            // The key must match one registered in the constructor; the "as" cast gives null if
            // the current child does not implement this interface.
            get => (Childs["mtxAlg"].CurrentChild) as IIngredientAllergens;
            set => Childs["mtxAlg"].CurrentChild = value;
        }

        public IIngredientClassifications Classifications
        {
            get => (Childs["mtxClass"].CurrentChild) as IIngredientClassifications;
            set => Childs["mtxClass"].CurrentChild = value;
        }

        public IIngredientCertificates Certificates
        {
            get => (Childs["mtxCerts"].CurrentChild) as IIngredientCertificates;
            set => Childs["mtxCerts"].CurrentChild = value;
        }

        public IIngredientSpecifications Specifications
        {
            get => (Childs["mtxSpec"].CurrentChild) as IIngredientSpecifications;
            set => Childs["mtxSpec"].CurrentChild = value;
        }

        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = string.Empty;

        private string _u_PFVersion = string.Empty;
        private string _u_PFDBVersion = string.Empty;
        private string _u_Code = string.Empty;

        private string _u_AltCode = string.Empty;
        private string _u_Desc = string.Empty;
        private string _u_Category = string.Empty;
        private string _u_UoM = string.Empty;
        private string _u_Remarks = string.Empty;

        public IIngredientCategory IngredientCategory
        {
            get
            {
                // LoadIngredientCategory runs on every read, before _igdCategory is returned.
                LoadIngredientCategory();
                return _igdCategory;
            }
        }

        public IngredientMasterData()
        {
            this.DocumentType = UDOTypes.MasterData;

            // These keys are the ones the typed properties above look up, so renaming one here
            // means changing its property too.
            this.Childs = new Dictionary<string, ChildBeans>();
            this.Childs.Add("mtxAlg", new IngredientAllergens(true, this));
            this.Childs.Add("mtxClass", new IngredientClassifications(true, this));
            this.Childs.Add("mtxCerts", new IngredientCertificates(true, this));
            this.Childs.Add("mtxSpec", new IngredientSpecifications(true, this));

            // Maps each child table name to the key of its entry in Childs.
            this.ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_IMD1", "mtxAlg");
            ChildDictionary.Add("CT_PF_IMD2", "mtxClass");
            ChildDictionary.Add("CT_PF_IMD3", "mtxCerts");
            ChildDictionary.Add("CT_PF_IMD4", "mtxSpec");
            this.UDOCode = "CT_PF_IngredientMD";
            this.TableName = "CT_PF_OIMD";
            this.BeforeDeleteRow += new BeforeRowDeleted_del(IngredientMasterData_BeforeDeleteRow);
        }

        /// <summary>
        /// Always sets canel to false, so the delete goes ahead. For a classification row, every
        /// certificate row with the same U_ClassCode is removed first.
        /// </summary>
        private void IngredientMasterData_BeforeDeleteRow(UdoEventArguments e, out bool canel)
        {
            canel = false;
            if (e.ObjectName == "mtxClass")
            {
                // Moves Classifications to the row being deleted, so the loop compares
                // certificates against that row's U_ClassCode.
                Classifications.SetCurrentLine(e.RowNumber);
                List<int> certslist = new List<int>();
                for (int i = 0; i < Certificates.Count; i++)
                {
                    // Moving the current line changes which row Certificates.U_ClassCode reads.
                    Certificates.SetCurrentLine(i);
                    if (Certificates.U_ClassCode == Classifications.U_ClassCode)
                    {
                        certslist.Add(i);
                    }
                }
                // Deleting from the highest position down keeps the lower positions valid. With
                // matches at 1 and 3, row 3 goes first, then row 1. In the other order, the old
                // row 3 would shift to position 2.
                certslist.Reverse();
                foreach (int tmp in certslist)
                {
                    Certificates.DelRowAtPos(tmp);
                }
            }
        }

        protected override bool BeforeAdd()
        {
            // A code is generated from TableName and Token only when none is set, and this happens
            // before validation.
            if (string.IsNullOrEmpty(Code))
            {
                CodeGenerator code = new CodeGenerator(TableName);
                Code = code.GenerateCode(Token);
            }
            ValidateObject();
            return base.BeforeAdd();
        }

        protected override bool BeforeUpdate()
        {
            ValidateObject();
            return base.BeforeUpdate();
        }

        public int GetByIgdCode(string code)
        {
            var queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_PF_OIMD";
            queryManager.SetSimpleResultFields("Code");
            queryManager.SetSimpleWhereFields("U_Code");
            // The using block disposes the record set on both return paths.
            using (var recordSet = queryManager.ExecuteSimpleParameters(Token, code))
            {
                // Returns -1 when no record has this U_Code; otherwise it returns GetByKey's
                // result for the Code read from the record set.
                if (recordSet.RecordCount == 0)
                    return -1;
                var value = recordSet.Fields.Item("Code").Value;
                return GetByKey(value);
            }
        }

    }
}
