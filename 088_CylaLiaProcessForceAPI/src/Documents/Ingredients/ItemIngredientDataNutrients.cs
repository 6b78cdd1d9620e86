/*
 * Represents the nutrient lines of an item's ingredient data, where each line stores a nutrient
 * code and a value. The editable fields share one setter pattern: a changed value marks the row
 * for update and fires its change event, but only while RaiseEvents is on. The read-only
 * properties work out their values on demand. They look up nutrient and category master data by
 * U_NutCode, and they derive a daily value through the parent document's intake code. InitChild
 * exposes these computed properties as dynamic fields, and IsRowFilled decides whether a line
 * holds data.
 */
using System;
using System.Collections.Generic;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;

using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [Log]
    internal class ItemIngredientDataNutrients : ChildBeans, IItemIngredientDataNutrients
    {
        #region Properties

        #region Code
        private string _code = string.Empty;
        

        public string Code
        {
            get
            {
                return _code;
            }
            // Assigning the current value again does nothing. When RaiseEvents is off, the field
            // changes silently: NeedUpdate stays untouched and no handler runs. The other editable
            // properties below follow the same pattern.
            set
            {
                if (_code != value)
                {
                    _code = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CodeChanged;
        #endregion

        #region LineId
        private int _lineId;

        public int LineId
        {
            get
            {
                return _lineId;
            }
            set
            {
                if (_lineId != value)
                {
                    _lineId = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (LineIdChanged != null && RaiseEvents)
                        LineIdChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler LineIdChanged;
        #endregion

        #region Object
        private string _object = string.Empty;

        public string Object
        {
            get
            {
                return _object;
            }
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (ObjectChanged != null && RaiseEvents)
                        ObjectChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ObjectChanged;
        #endregion

        #region LogInst
        private int _logInst;

        public int LogInst
        {
            get
            {
                return _logInst;
            }
            set
            {
                if (_logInst != value)
                {
                    _logInst = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (LogInstChanged != null && RaiseEvents)
                        LogInstChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler LogInstChanged;
        #endregion

        #region U_NutCode
        private string _u_NutCode = string.Empty;

        /// <summary>
        /// U_NutCode is the key for every master data lookup in this class. While it is null or
        /// empty, each computed property returns "" or 0 without querying.
        /// </summary>
        public string U_NutCode
        {
            get
            {
                return _u_NutCode;
            }
            set
            {
                if (_u_NutCode != value)
                {
                    _u_NutCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_NutCodeChanged != null && RaiseEvents)
                        U_NutCodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_NutCodeChanged;
        #endregion

        #region U_Value
        private double _u_Value;

        /// <summary>
        /// U_Value is the numerator of DailyValuePercentage, so a change here changes that
        /// percentage.
        /// </summary>
        public double U_Value
        {
            get
            {
                return _u_Value;
            }
            set
            {
                if (_u_Value != value)
                {
                    _u_Value = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_ValueChanged != null && RaiseEvents)
                        U_ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_ValueChanged;
        #endregion


        

        /// <summary>
        /// This is a one-based display number taken from the cursor position, so CurrentPos 0 gives
        /// "1". It has no backing field and no setter.
        /// </summary>
        public string DS_RowNo
        {
            get
            {
                return (CurrentPos + 1).ToString();
            }
        }

        




        public string Description
        {
            get
            {
                if (string.IsNullOrEmpty(U_NutCode))
                {
                    return "";
                }
                else
                {
                    return CylaLia.Core.DI.Tools.MasterDataHelper.GetMasterDataSingleValue(Token, "@CT_PF_ONUT", "U_Desc", "U_Code", U_NutCode);
                }

            }
        }

        
        public string AlternativeCode
        {
            get
            {
                if (string.IsNullOrEmpty(U_NutCode))
                {
                    return "";
                }
                else
                {
                    return CylaLia.Core.DI.Tools.MasterDataHelper.GetMasterDataSingleValue(Token, "@CT_PF_ONUT", "U_AltCode", "U_Code", U_NutCode);
                }

            }
        }

        public string CategoryCode
        {
            get
            {
                if (string.IsNullOrEmpty(U_NutCode))
                {
                    return "";
                }
                else
                {
                    return CylaLia.Core.DI.Tools.MasterDataHelper.GetMasterDataSingleValue(Token, "@CT_PF_ONUT", "U_CatCode", "U_Code", U_NutCode);
                }

            }
        }

        public string CategoryDescription
        {
            get
            {
                if (string.IsNullOrEmpty(U_NutCode))
                {
                    return "";
                }
                else
                {
                    // This property takes two lookups. It first resolves CategoryCode from
                    // @CT_PF_ONUT, then reads U_Name from @CT_PF_OIGC for that category. It only
                    // checks U_NutCode for emptiness, not the category code it gets back.
                    return CylaLia.Core.DI.Tools.MasterDataHelper.GetMasterDataSingleValue(Token, "@CT_PF_OIGC", "U_Name", "U_Code", CategoryCode);
                }

            }
        }

        public string UoM
        {
            get
            {
                if (string.IsNullOrEmpty(U_NutCode))
                {
                    return "";
                }
                else
                {
                    return CylaLia.Core.DI.Tools.MasterDataHelper.GetMasterDataSingleValue(Token, "@CT_PF_ONUT", "U_UoM", "U_Code", U_NutCode);
                }

            }
        }

        public string Remarks
        {
            get
            {
                if (string.IsNullOrEmpty(U_NutCode))
                {
                    return "";
                }
                else
                {
                    return CylaLia.Core.DI.Tools.MasterDataHelper.GetMasterDataSingleValue(Token, "@CT_PF_ONUT", "U_Remarks", "U_Code", U_NutCode);
                }

            }
        }

        /// <summary>
        /// The daily value for this nutrient comes from the daily-value master data chosen by the
        /// parent's intake code. It returns 0 when the nutrient code is empty, the parent has no
        /// intake code, or no ingredient line in that master data matches.
        /// </summary>
        public double DailyValue
        {
            get
            {
                if (string.IsNullOrEmpty(U_NutCode))
                {
                    return 0;
                }
               
                // The parent bean is expected to implement IItemIngredientData, since the intake
                // code is read from it through an as-cast.
                string parentIntakeCode = (BaseUdo as IItemIngredientData).U_IntakeCode;

                if (string.IsNullOrEmpty(parentIntakeCode))
                {
                    return 0;
                }

                // This resolves the key of the @CT_PF_OIDV record whose U_Code equals the parent's
                // intake code. That key is passed to GetByKey below.
                string parentIDVCode = CylaLia.Core.DI.Tools.MasterDataHelper.GetMasterDataCode(Token, "@CT_PF_OIDV", "U_Code", parentIntakeCode);


                // A new daily-value document is created and loaded on every read of this property.
                // Nothing is kept between calls.
                IIngredientDailyValueMasterData idv = UdoFactoryClass.CreateDocument(Token, ObjectTypes.IngredientDailyValue) as IIngredientDailyValueMasterData;
                (idv as CylaLia.ProcessForce.API.Core.IUDOBean).GetByKey(parentIDVCode);

                // This is a linear scan of the master data's ingredient lines. SetCurrentLine
                // moves the cursor, so U_IdgCode and U_DailyValue then refer to line i. The first
                // line whose code matches U_NutCode wins.
                for (int i=0;i<idv.Ingredients.Count;++i)
                {
                    idv.Ingredients.SetCurrentLine(i);
                    
                    if(idv.Ingredients.U_IdgCode == U_NutCode)
                    {
                        return idv.Ingredients.U_DailyValue;
                    }
                }


                return 0;

            }
        }

        
        /// <summary>
        /// The stored value is expressed as a percentage of the daily value. For example, U_Value
        /// 12.5 against a DailyValue of 50 gives 12.5 / 50 * 100 = 25. A daily value of 0 returns 0
        /// instead of dividing by zero.
        /// </summary>
        public double DailyValuePercentage
        {
            get
            {

                double dailyValue = DailyValue;

                if(dailyValue == 0) { return 0; }

                return (U_Value / dailyValue) * 100.0;

             }
        }




        #endregion

        #region CTOR
        /// <summary>
        /// All three constructors pass their arguments straight to ChildBeans and add no setup of
        /// their own.
        /// </summary>
        public ItemIngredientDataNutrients(bool master)
            : base(master)
        {

        }

        public ItemIngredientDataNutrients(ChildBeans childBeans)
            : base(childBeans)
        {

        }

        public ItemIngredientDataNutrients(bool master, IUDOBean masterbean)
            : base(master, masterbean)
        {

        }

        /// <summary>
        /// Both hooks only defer to the base behaviour, and this class adds no checks of its own.
        /// </summary>
        public override bool BeforeAdd()
        {
            return base.BeforeAdd();
        }

        public override bool BeforeUpdate()
        {
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Each computed property is registered under a short field name. The first argument must
        /// match the property name above exactly, otherwise the mapping points at nothing.
        /// </summary>
        public override void InitChild()
        {

            List_DynamicFields.Add("DS_RowNo", "nutRowNo");
            List_DynamicFields.Add("Description", "NutDesc");
            List_DynamicFields.Add("AlternativeCode", "NutAltCode");
            List_DynamicFields.Add("CategoryCode", "NutCatCde");
            List_DynamicFields.Add("CategoryDescription", "NutCatDesc");
            List_DynamicFields.Add("UoM", "NutUoM");
            List_DynamicFields.Add("Remarks", "NutRmks");
            List_DynamicFields.Add("DailyValue", "NutDayVal");
            List_DynamicFields.Add("DailyValuePercentage", "NutDayPerc");

        }

        /// <summary>
        /// A line counts as filled only when it has a nutrient code. A line with a U_Value but no
        /// code is treated as empty.
        /// </summary>
        public override bool IsRowFilled()
        {
            bool rowFilled = false;
            

            if (!string.IsNullOrEmpty(U_NutCode)) { rowFilled = true; }
            


            return rowFilled;
        }

        #endregion

        /// <summary>
        /// This enumerates the nutrient lines of this collection through ChildBeansEnum, typed as
        /// IItemIngredientDataNutrients.
        /// </summary>
        public IEnumerator<IItemIngredientDataNutrients> GetEnumerator()
        {
            return new ChildBeansEnum<IItemIngredientDataNutrients>(this);
        }

        /// <summary>
        /// The non-generic enumerator forwards to the generic one, so both walk the same lines.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
