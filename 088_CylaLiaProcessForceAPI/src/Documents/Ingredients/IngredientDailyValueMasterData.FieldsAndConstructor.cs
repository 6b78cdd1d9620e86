/*
 * Defines a master-data document bean stored in table CT_PF_OIDV, with one child collection of
 * ingredients registered under the key "mtxIdg". The constructor sets up this child and maps child
 * table CT_PF_IDV1 to the same key, so the Ingredients property and table-based lookups reach one
 * entry. The U_Remarks setter raises U_RemarksChanged only when the value really changes and
 * RaiseEvents is true. Before an add, a missing Code is generated from the table name, and an
 * empty U_Code stops the add with an exception.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.Translations;
using CylaLia.Core.DI.Attributes;
namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientDailyValueMasterData : UDOBean, IIngredientDailyValueMasterData
    {
        /// <summary>
        /// Backing delegate for U_RemarksChanged; the U_Remarks setter is the only place it is
        /// invoked.
        /// </summary>
        private EventHandler yau;
        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        /// <summary>
        /// Date fields default to today at midnight, while time fields hold the full moment the
        /// object was built.
        /// </summary>
        private DateTime _createDate = System.DateTime.Today;
        private DateTime _createTime = System.DateTime.Now;
        private DateTime _updateDate = System.DateTime.Today;
        private DateTime _updateTime = System.DateTime.Now;
        private string _dataSource = string.Empty;
        private string _u_PFVersion = string.Empty;
        private string _u_PFDBVersion = string.Empty;
        private string _u_Code = string.Empty;
        private string _u_Name = string.Empty;
        private string _u_Remarks = string.Empty;

        public event EventHandler U_RemarksChanged
        {
            add { yau += value; }
            remove { yau -= value; }
        }

        public string U_Remarks
        {
            get { return _u_Remarks; }
            set
            {
                // Assigning the current value again changes nothing and raises no event.
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (yau != null && RaiseEvents == true)
                        yau(this, EventArgs.Empty);
                }
            }
        }

        public IIngredientDailyValueIngredients Ingredients
        {
            get
            {
                // The "as" cast yields null when the current child is not an
                // IIngredientDailyValueIngredients.
                return (Childs[IngredientsConsts.IngredientDailyValueIngredients].CurrentChild as IIngredientDailyValueIngredients);
            }
            set
            {
                Childs[IngredientsConsts.IngredientDailyValueIngredients].CurrentChild = value;
            }
        }

        public IngredientDailyValueMasterData()
        {
            DocumentType = UDOTypes.MasterData;
            Childs = new Dictionary<string, ChildBeans>();
            // The child entry is created here, so the Ingredients property can index Childs
            // without a missing key.
            Childs.Add(IngredientsConsts.IngredientDailyValueIngredients, new IngredientDailyValueIngredients(true, this));
            ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_IDV1", IngredientsConsts.IngredientDailyValueIngredients);
            UDOCode = "CT_PF_IgdDailyValue";
            TableName = "CT_PF_OIDV";
        }

        public override void Clone()
        {
            // Code and Name are cleared before base.Clone, so a cloned document added later gets a
            // fresh Code from BeforeAdd.
            Code = string.Empty;
            Name = string.Empty;
            base.Clone();
        }

        protected override bool BeforeAdd()
        {
            if (string.IsNullOrEmpty(Code))
            {
                // Code is generated before U_Code is checked, so an add that fails on U_Code has
                // already filled Code.
                CodeGenerator codeGenerator = new CodeGenerator(TableName);
                Code = codeGenerator.GenerateCode(Token);
            }
            if (string.IsNullOrEmpty(U_Code)) throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_EmptyIngredeintDailyValueCode"), UDOCode);
            return base.BeforeAdd();
        }
    }
}
