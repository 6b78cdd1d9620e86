/*
 * Holds child rows attached to a master bean, each row carrying Code, LineId, Object, LogInst and
 * U_AlgCode values plus two read-only display values. Every setter follows one pattern: a changed
 * value is stored, and only while RaiseEvents is true is the row flagged with NeedUpdate and its
 * matching change event fired. InitChild registers the display properties as dynamic fields before
 * the base initialization runs. DsAlgName is looked up in the database on each read rather than
 * cached.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [RequireLicence(RequiredLicenceType.ProPlanning)]
    internal class IngredientAllergens : ChildBeans, IIngredientAllergens, IUDOChildBean, IEnumerable<IIngredientAllergens>
    {
        #region Constructor

        public IngredientAllergens(ChildBeans childBeans) : base(childBeans)
        {
        }

        public IngredientAllergens(bool master) : base(master)
        {
        }

        public IngredientAllergens(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        #endregion Constructor

        #region Fields

        private string _code = string.Empty;
        private string _object = string.Empty;
        private string _u_AlgCode = string.Empty;

        #endregion Fields

        #region Properties

        public string DsRowNum
        {
            get
            {
                // CurrentPos is offset by one for display, so position 0 shows as "1" and position
                // 4 as "5".
                return (CurrentPos + 1).ToString();
            }
        }

        public string DsAlgName
        {
            get
            {
                // A null or empty code returns an empty string without touching the database.
                if (string.IsNullOrEmpty(U_AlgCode))
                    return string.Empty;
                else
                {
                    // A new query is built and run on every read, so repeated reads each cost a
                    // round trip.
                    QueryManager Qm = new QueryManager();
                    Qm.SimpleTableName = "@CT_PF_OALG";
                    Qm.SetSimpleResultFields(new string[] { "U_Name" });
                    Qm.SetSimpleWhereFields(new string[] { "U_Code" });

                    // The code is passed as the parameter matched against U_Code in @CT_PF_OALG,
                    // and the record set is disposed when the block ends.
                    using (var RsData = Qm.ExecuteSimpleParameters(Token, U_AlgCode))
                    {
                        // No matching row yields an empty string, the same result as an empty
                        // code.
                        if (RsData.RecordCount == 0) return "";

                        return RsData.Fields.Item("U_Name").Value;
                    }
                }
            }
        }

        #endregion Properties

        #region Methods

        public override void InitChild()
        {
            // DsRowNum is registered under the name "RowNoUds", while DsAlgName is registered
            // under its own name.
            List_DynamicFields.Add("DsRowNum", "RowNoUds");
            List_DynamicFields.Add("DsAlgName", nameof(DsAlgName));

            base.InitChild();
        }

        public override bool IsRowFilled()
        {
            // Only U_AlgCode decides whether a row counts as filled; a row with Code or Object set
            // but no U_AlgCode is treated as empty.
            return !string.IsNullOrEmpty(U_AlgCode);
        }

        public IEnumerator<IIngredientAllergens> GetEnumerator()
        {
            // Enumeration is delegated to ChildBeansEnum over this same instance.
            return new ChildBeansEnum<IIngredientAllergens>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }


        #endregion Methods

        #region Events

        public event EventHandler CodeChanged;

        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // Assigning an equal value does nothing, so no update flag is set and no event
                // fires.
                if (_code != value)
                {
                    _code = value;
                    // With RaiseEvents off the value is still stored, but NeedUpdate is left as it
                    // was and no event is raised.
                    if (RaiseEvents) NeedUpdate = true;

                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, new EventArgs());
                }
            }
        }

        public event EventHandler LineIdChanged;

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
                    // LineId follows the same rule: the new value is always kept, but the row is
                    // flagged and notified only when RaiseEvents is on.
                    if (RaiseEvents) NeedUpdate = true;

                    if (LineIdChanged != null && RaiseEvents)
                        LineIdChanged(this, new EventArgs());
                }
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
                if (_object != value)
                {
                    _object = value;
                    if (RaiseEvents) NeedUpdate = true;

                    if (ObjectChanged != null && RaiseEvents)
                        ObjectChanged(this, new EventArgs());
                }
            }
        }

        public event EventHandler LogInstChanged;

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
                    if (RaiseEvents) NeedUpdate = true;

                    if (LogInstChanged != null && RaiseEvents)
                        LogInstChanged(this, new EventArgs());
                }
            }
        }

        public event EventHandler U_AlgCodeChanged;

        public string U_AlgCode
        {
            get
            {
                return _u_AlgCode;
            }

            set
            {
                if (_u_AlgCode != value)
                {
                    _u_AlgCode = value;
                    // Changing U_AlgCode also changes what IsRowFilled and DsAlgName return,
                    // because both read it directly.
                    if (RaiseEvents) NeedUpdate = true;

                    if (U_AlgCodeChanged != null && RaiseEvents)
                        U_AlgCodeChanged(this, new EventArgs());
                }
            }
        }
        #endregion
    }
}
