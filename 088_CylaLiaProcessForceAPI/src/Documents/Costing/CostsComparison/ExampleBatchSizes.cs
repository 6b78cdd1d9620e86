/*
 * Holds the fields of one costs-comparison batch-size row: key values, a batch size, a description
 * and five cost figures. Each property setter stores a new value only when it differs from the
 * current one. While RaiseEvents is set, the setter also sets NeedUpdate and raises that
 * property's own change event. The type inherits ChildBeans and enumerates itself as
 * IExampleBatchSizes through ChildBeansEnum. InitChild maps the computed row number to a dynamic
 * field name, and IsRowFilled decides whether the row carries enough data to count.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostsComparison
{
    internal class ExampleBatchSizes : ChildBeans, IExampleBatchSizes
    {
        #region CodeChanged Event
        /// <summary>
        /// Raised after Code takes a new value, only while RaiseEvents is true; it is never raised
        /// when the same value is assigned again.
        /// </summary>
        public event EventHandler CodeChanged;
        #endregion

        #region string _code
        string _code = string.Empty;
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // Strings compare by value here, so assigning an equal string leaves NeedUpdate
                // and the event untouched. Values assigned while RaiseEvents is false are stored
                // silently, which lets rows be filled without marking them changed.
                if (_code != value)
                {
                    _code = value;
                    // NeedUpdate is only ever set to true by this class; nothing here clears it
                    // again.
                    if (RaiseEvents)
                        NeedUpdate = true;
                    // The null check matters because invoking an event with no subscribers would
                    // throw a NullReferenceException. Every other setter below repeats this same
                    // compare, store, flag, notify sequence.
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region LineIdChanged Event
        public event EventHandler LineIdChanged;
        #endregion

        #region int _lineId
        /// <summary>
        /// Starts at 0 until a value is assigned.
        /// </summary>
        int _lineId = 0;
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
        #endregion

        #region ObjectChanged Event
        public event EventHandler ObjectChanged;
        #endregion

        #region string _object
        string _object = string.Empty;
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
        #endregion

        #region LogInstChanged Event
        public event EventHandler LogInstChanged;
        #endregion

        #region int _logInst
        /// <summary>
        /// Starts at 0 and follows the same change-tracking pattern as the other properties.
        /// </summary>
        int _logInst = 0;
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
        #endregion

        #region U_IsDefaultChanged Event
        public event EventHandler U_IsDefaultChanged;
        #endregion

        #region string _u_IsDefault
        /// <summary>
        /// Kept as a string rather than a bool; this class never interprets its contents.
        /// </summary>
        string _u_IsDefault = string.Empty;
        public string U_IsDefault
        {
            get
            {
                return _u_IsDefault;
            }
            set
            {
                if (_u_IsDefault != value)
                {
                    _u_IsDefault = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_IsDefaultChanged != null && RaiseEvents)
                        U_IsDefaultChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region U_BatchSizeChanged Event
        public event EventHandler U_BatchSizeChanged;
        #endregion

        #region double _u_BatchSize
        /// <summary>
        /// Defaults to 1 rather than 0, so a new row already passes the batch-size half of
        /// IsRowFilled; only an empty description keeps it unfilled.
        /// </summary>
        double _u_BatchSize = 1;
        public double U_BatchSize
        {
            get
            {
                return _u_BatchSize;
            }
            set
            {
                if (_u_BatchSize != value)
                {
                    _u_BatchSize = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_BatchSizeChanged != null && RaiseEvents)
                        U_BatchSizeChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region U_DescriptionChanged Event
        public event EventHandler U_DescriptionChanged;
        #endregion

        #region string _u_Description
        /// <summary>
        /// Defaults to empty, so IsRowFilled reports false for a row until a description is
        /// assigned.
        /// </summary>
        string _u_Description = string.Empty;
        public string U_Description
        {
            get
            {
                return _u_Description;
            }
            set
            {
                if (_u_Description != value)
                {
                    _u_Description = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_DescriptionChanged != null && RaiseEvents)
                        U_DescriptionChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region U_TCMaterialChanged Event
        public event EventHandler U_TCMaterialChanged;
        #endregion

        #region double _u_TCMaterial
        /// <summary>
        /// The cost fields all default to 0 and are plain stored values with no validation of sign
        /// or range.
        /// </summary>
        double _u_TCMaterial = 0;
        public double U_TCMaterial
        {
            get
            {
                return _u_TCMaterial;
            }
            set
            {
                if (_u_TCMaterial != value)
                {
                    _u_TCMaterial = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_TCMaterialChanged != null && RaiseEvents)
                        U_TCMaterialChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region U_TCResourcesChanged Event
        public event EventHandler U_TCResourcesChanged;
        #endregion

        #region double _u_TCResources
        double _u_TCResources = 0;
        public double U_TCResources
        {
            get
            {
                return _u_TCResources;
            }
            set
            {
                if (_u_TCResources != value)
                {
                    _u_TCResources = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_TCResourcesChanged != null && RaiseEvents)
                        U_TCResourcesChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region U_TCFixOHChanged Event
        public event EventHandler U_TCFixOHChanged;
        #endregion

        #region double _u_TCFixOH
        double _u_TCFixOH = 0;
        public double U_TCFixOH
        {
            get
            {
                return _u_TCFixOH;
            }
            set
            {
                if (_u_TCFixOH != value)
                {
                    _u_TCFixOH = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_TCFixOHChanged != null && RaiseEvents)
                        U_TCFixOHChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region U_TCVarOHChanged Event
        public event EventHandler U_TCVarOHChanged;
        #endregion

        #region double _u_TCVarOH
        double _u_TCVarOH = 0;
        public double U_TCVarOH
        {
            get
            {
                return _u_TCVarOH;
            }
            set
            {
                if (_u_TCVarOH != value)
                {
                    _u_TCVarOH = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_TCVarOHChanged != null && RaiseEvents)
                        U_TCVarOHChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region U_TCTotalChanged Event
        public event EventHandler U_TCTotalChanged;
        #endregion

        #region double _u_TCTotal
        /// <summary>
        /// U_TCTotal is stored independently: changing the material, resources or overhead figures
        /// does not recompute it here, and setting it does not touch them.
        /// </summary>
        double _u_TCTotal = 0;
        public double U_TCTotal
        {
            get
            {
                return _u_TCTotal;
            }
            set
            {
                if (_u_TCTotal != value)
                {
                    _u_TCTotal = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_TCTotalChanged != null && RaiseEvents)
                        U_TCTotalChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Computed on every read from the base position with no backing field, no event and no
        /// NeedUpdate; for example, CurrentPos 0 gives "1" and CurrentPos 4 gives "5".
        /// </summary>
        public string DS_RowNo
        {
            get
            {
                return (CurrentPos + 1).ToString();
            }

        }
        #endregion

        #region Constructors
        /// <summary>
        /// Each constructor forwards its arguments unchanged to the matching ChildBeans
        /// constructor; this class adds nothing beyond its field defaults.
        /// </summary>
        public ExampleBatchSizes(bool master) : base(master)
        {
        }

        public ExampleBatchSizes(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ExampleBatchSizes(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }
        #endregion

        /// <summary>
        /// Registers DS_RowNo against the name "CMP1RowNo" so the computed row number is available
        /// as a dynamic field alongside the stored ones.
        /// </summary>
        public override void InitChild()
        {
            List_DynamicFields.Add("DS_RowNo", "CMP1RowNo");
        }

        /// <summary>
        /// A row counts as filled only when both conditions hold. Batch size 0 or -1 fails, and a
        /// null or empty description fails. A description of a single space passes, because
        /// IsNullOrEmpty does not trim. Batch size 2.5 with description "Small" returns true.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (U_BatchSize <= 0 || string.IsNullOrEmpty(U_Description))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Declared with new, so it hides the base GetEnumerator rather than overriding it. Code
        /// holding the object through a ChildBeans-typed reference still gets the base enumerator,
        /// while foreach over this type yields IExampleBatchSizes items.
        /// </summary>
        public new IEnumerator<IExampleBatchSizes> GetEnumerator()
        {
            return new ChildBeansEnum<IExampleBatchSizes>(this);
        }
        /// <summary>
        /// The explicit non-generic implementation forwards to the typed method, so enumeration
        /// through IEnumerable uses the same ChildBeansEnum.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
