/*
 * Holds one row of an ingredient's daily-value child table as change-tracked properties. Every
 * property setter follows the same pattern: a new value is stored, the row is flagged with
 * NeedUpdate, and a per-property Changed event fires, but the flag and the event both depend on
 * the inherited RaiseEvents switch. Two read-only computed values, a one-based row number and a
 * nutrient description, are registered as dynamic fields in InitChild. A row counts as filled only
 * once its ingredient code is set. Enumeration walks the sibling rows through ChildBeansEnum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    /// <summary>
    /// One row of a child collection, built on ChildBeans for position, dirty tracking and row
    /// enumeration.
    /// </summary>
    [Log]
    internal class IngredientDailyValueIngredients : ChildBeans, IIngredientDailyValueIngredients
    {
        private string _code = string.Empty;
        public event EventHandler CodeChanged;
        public string Code
        {
            get { return _code; }
            set
            {
                // Assigning an equal value does nothing, so neither NeedUpdate nor CodeChanged is
                // triggered by a no-op write.
                if (_code != value)
                {
                    _code = value;

                    // When RaiseEvents is false, such as during bulk loading, the value still
                    // changes but the row is not flagged as modified.
                    if (RaiseEvents)
                        NeedUpdate = true;

                    // Handlers run only if at least one is attached and RaiseEvents is true, and
                    // they run after the field and NeedUpdate are already set.
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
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
                        LineIdChanged(this, EventArgs.Empty);
                }
            }
        }


        private string _object = string.Empty;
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
                        ObjectChanged(this, EventArgs.Empty);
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
                        LogInstChanged(this, EventArgs.Empty);
                }
            }
        }


        private string _u_IdgCode = string.Empty;
        public event EventHandler U_IdgCodeChanged;
        public string U_IdgCode
        {
            get { return _u_IdgCode; }
            set
            {
                if (_u_IdgCode != value)
                {
                    _u_IdgCode = value;

                    if (RaiseEvents)
                        NeedUpdate = true;

                    if (U_IdgCodeChanged != null && RaiseEvents)
                        U_IdgCodeChanged(this, EventArgs.Empty);
                }
            }
        }


        private double _u_DailyValue;
        public event EventHandler U_DailyValueChanged;
        public double U_DailyValue
        {
            get { return _u_DailyValue; }
            set
            {
                // The double is compared by exact inequality, so 2.5 replaced by 2.5000001 counts
                // as a change and marks the row dirty.
                if (_u_DailyValue != value)
                {
                    _u_DailyValue = value;

                    if (RaiseEvents)
                        NeedUpdate = true;

                    if (U_DailyValueChanged != null && RaiseEvents)
                        U_DailyValueChanged(this, EventArgs.Empty);
                }
            }
        }


        private string _u_Uom = string.Empty;
        public event EventHandler U_UomChanged;
        public string U_Uom
        {
            get { return _u_Uom; }
            set
            {
                if (_u_Uom != value)
                {
                    _u_Uom = value;

                    if (RaiseEvents)
                        NeedUpdate = true;

                    if (U_UomChanged != null && RaiseEvents)
                        U_UomChanged(this, EventArgs.Empty);
                }
            }
        }


        private string _u_Remarks = string.Empty;
        public event EventHandler U_RemarksChanged;
        public string U_Remarks
        {
            get { return _u_Remarks; }
            set
            {
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;

                    if (RaiseEvents)
                        NeedUpdate = true;

                    if (U_RemarksChanged != null && RaiseEvents)
                        U_RemarksChanged(this, EventArgs.Empty);
                }
            }
        }




        /// <summary>
        /// The enumerator is built over this instance, which acts as a cursor over its sibling rows
        /// rather than as a single item.
        /// </summary>
        public IEnumerator<IIngredientDailyValueIngredients> GetEnumerator()
        {
            return new ChildBeansEnum<IIngredientDailyValueIngredients>(this);
        }

        /// <summary>
        /// The non-generic form forwards to the generic enumerator and is excluded from logging.
        /// </summary>
        [Log(AttributeExclude = true)]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }


        /// <summary>
        /// CurrentPos is zero-based, so the first row (CurrentPos 0) reports "1", and the value is
        /// rebuilt on every read.
        /// </summary>
        public string DS_RowNo
        {
            get { return (CurrentPos + 1).ToString(); }
        }


        /// <summary>
        /// The description is looked up again on every read and is not cached.
        /// </summary>
        public string IgdName
        {
            get
            {
                // Without an ingredient code there is nothing to look up, so an empty string is
                // returned.
                if (!string.IsNullOrEmpty(U_IdgCode))
                {
                    // A Nutrient document is created with this row's Token and loaded by
                    // U_IdgCode, and its U_Desc becomes the displayed name.
                    INutrient tmpNutrient = Core.Factory.UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.Nutrient) as INutrient;
                    tmpNutrient.GetByCode(this.U_IdgCode);
                    return tmpNutrient.U_Desc;
                }
                return "";
            }
        }

    

        /// <summary>
        /// The flag is passed straight to ChildBeans, and its meaning is defined there.
        /// </summary>
        public IngredientDailyValueIngredients(bool master): base(master)
        {
        }

        /// <summary>
        /// Builds the row from an existing ChildBeans instance handed to the base constructor.
        /// </summary>
        public IngredientDailyValueIngredients(ChildBeans childBeans) : base(childBeans)
        {
        }

        /// <summary>
        /// Also passes the master bean that owns this child table to the base.
        /// </summary>
        public IngredientDailyValueIngredients(bool master, IUDOBean masterbean) : base(master, masterbean) { }

        /// <summary>
        /// There are no row-specific checks before insert, so the base result decides.
        /// </summary>
        public override bool BeforeAdd()
        {
           
            return base.BeforeAdd();
        }

        /// <summary>
        /// There are no row-specific checks before update, so the base result decides.
        /// </summary>
        public override bool BeforeUpdate()
        {
           
            return base.BeforeUpdate();
        }

        public override void InitChild()
        {
            // Each entry maps a computed property to a second name, and it is added before
            // base.InitChild so it is already registered when the base setup runs.
            List_DynamicFields.Add("DS_RowNo", "RowNoUds");
            List_DynamicFields.Add("IgdName", "IgdName");
            base.InitChild();
        }

        /// <summary>
        /// Only U_IdgCode decides fill state: a row with a daily value or remarks but no ingredient
        /// code is treated as empty.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(this.U_IdgCode))
                return true;
            return false;
        }
    }
}
