/*
 * Holds one nutrient row of an ingredient template as a child bean. It has six stored fields with
 * change tracking, and read-only display values looked up by nutrient code. Each setter stores a
 * value only when it differs; if RaiseEvents is on, it also sets NeedUpdate and raises that
 * field's own change event. InitChild pairs each display property name with a field name in
 * List_DynamicFields. The display values call MasterDataHelper on every read, keyed by U_NutCode
 * and using Token, and CategoryName chains two such lookups.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using SAPbobsCOM;
using CylaLia.Core.DI.Tools;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [NonClientAccessible]
    internal class IngredientTemplateNutrients : ChildBeans, IIngredientTemplateNutrients
    {
        private string _code = String.Empty;
        public event EventHandler CodeChanged;

        public string Code
        {
            get { return _code; }
            set
            {
                // Assigning an equal value returns without effect, so it never flags the row or
                // raises the event; with RaiseEvents false, the value still changes but the row
                // stays unflagged and no event fires.
                if (_code != value)
                {
                    _code = value;
                    if(RaiseEvents)
                        NeedUpdate = true;
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, new EventArgs());
                };
            }
        }

        private int _lineId;
        public event EventHandler LineIdChanged;

        public int LineId
        {
            get { return _lineId; }
            set
            {
                if (_lineId != value)
                {
                    _lineId = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (LineIdChanged != null && RaiseEvents)
                        LineIdChanged(this, new EventArgs());
                }
            }
        }

        private string _object = String.Empty;
        public event EventHandler ObjectChanged;

        public string Object
        {
            get { return _object; }
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (ObjectChanged != null && RaiseEvents)
                        ObjectChanged(this, new EventArgs());
                }
            }
        }


        private int _logInst;
        public event EventHandler LogInstChanged;

        public int LogInst
        {
            get { return _logInst; }
            set
            {
                if (_logInst != value)
                {
                    _logInst = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (LogInstChanged != null && RaiseEvents)
                        LogInstChanged(this, new EventArgs());
                }
            }
        }


        private string _u_NutCode = String.Empty;
        public event EventHandler U_NutCodeChanged;

        public string U_NutCode
        {
            get { return _u_NutCode; }
            set
            {
                if (_u_NutCode != value)
                {
                    _u_NutCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_NutCodeChanged != null && RaiseEvents)
                        U_NutCodeChanged(this, new EventArgs());
                }
            }
        }

        private double _u_Value;
        public event EventHandler U_ValueChanged;

        public double U_Value
        {
            get { return _u_Value; }
            set
            {
                // The double is compared with exact inequality, so even a tiny rounding difference
                // counts as a change and marks the row for update.
                if (_u_Value != value)
                {
                    _u_Value = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_ValueChanged != null && RaiseEvents)
                        U_ValueChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// All three constructors only forward to the ChildBeans base and set no field here, so
        /// strings start empty and numbers start at zero.
        /// </summary>
        public IngredientTemplateNutrients(bool master)
            : base(master)
        {

        }

        public IngredientTemplateNutrients(ChildBeans childBeans)
            : base(childBeans)
        {

        }


        public IngredientTemplateNutrients(bool master, CylaLia.ProcessForce.API.Core.IUDOBean masterbean)
            : base(master, masterbean)
        {

        }

        /// <summary>
        /// Adds no checks of its own and returns whatever the base BeforeAdd returns; BeforeUpdate
        /// below does the same.
        /// </summary>
        public override bool BeforeAdd()
        {

            bool ret = base.BeforeAdd();
            return ret;
        }


        public override bool BeforeUpdate()
        {

            bool ret = base.BeforeUpdate();

            return ret;
        }

        public override void InitChild()
        {
            // Keys are this class's computed property names and values are the paired field names,
            // for example Description with "NutDesc" and UoM with "NutUoM".
            List_DynamicFields.Add("DS_RowNo", "nutRowNo");
            List_DynamicFields.Add("Description", "NutDesc");
            List_DynamicFields.Add("AlternativeCode", "NutACode");
            List_DynamicFields.Add("Category", "NutCat");
            List_DynamicFields.Add("CategoryName", "NutCatN");
            List_DynamicFields.Add("UoM", "NutUoM");
            List_DynamicFields.Add("Remarks", "NutRemks");
        }

        public IEnumerator<IIngredientTemplateNutrients> GetEnumerator()
        {
            // Rows are walked through ChildBeansEnum over this bean; the non-generic GetEnumerator
            // below forwards here.
            return new ChildBeansEnum<IIngredientTemplateNutrients>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }



        public string DS_RowNo
        {
            // Adds one to CurrentPos before formatting, so position 0 shows as "1" and position 4
            // as "5".
            get { return (CurrentPos + 1).ToString(); }
        }



        public string Description
        {
            // Reads U_Desc from @CT_PF_ONUT in the row whose U_Code equals U_NutCode;
            // AlternativeCode, Category, UoM and Remarks use the same table and key with a
            // different column.
            get { return MasterDataHelper.GetMasterDataSingleValue(Token, "@CT_PF_ONUT", "U_Desc", "U_Code", U_NutCode); }
        }


        public string AlternativeCode
        {
            get { return MasterDataHelper.GetMasterDataSingleValue(Token, "@CT_PF_ONUT", "U_AltCode", "U_Code", U_NutCode); }
        }


        public string Category
        {
            get { return MasterDataHelper.GetMasterDataSingleValue(Token, "@CT_PF_ONUT", "U_CatCode", "U_Code", U_NutCode); }
        }

        public string CategoryName
        {
            get
            {
                // Its key is the Category property, itself a lookup on @CT_PF_ONUT, so each read
                // makes two lookups and the name follows whatever category code the first one
                // returns.
                return MasterDataHelper.GetMasterDataSingleValue(Token,
                    "@CT_PF_OIGC",
                    "U_Name",
                    "U_Code",
                    Category);
            }
        }



        public string UoM
        {
            get { return MasterDataHelper.GetMasterDataSingleValue(Token, "@CT_PF_ONUT", "U_UoM", "U_Code", U_NutCode); }
        }


        public string Remarks
        {
            get { return MasterDataHelper.GetMasterDataSingleValue(Token, "@CT_PF_ONUT", "U_Remarks", "U_Code", U_NutCode); }
        }

        public override bool IsRowFilled()
        {
            // A row counts as filled only when U_NutCode is neither null nor empty; a row with
            // U_Value 5 but no nutrient code is not filled.
            return !String.IsNullOrEmpty(U_NutCode);
        }
    }
}
