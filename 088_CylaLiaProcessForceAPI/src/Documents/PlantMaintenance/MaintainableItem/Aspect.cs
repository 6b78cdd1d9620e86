using CylaLia.ProcessForce.API.Core;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Documents.CommonMasterData.Class;
using class_ = CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Method;
using asp = CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Aspect;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    /// <summary>
    /// PlantMaintenance Maintainable Item Aspect Upload Object Structure
    /// </summary>
    internal class Aspect : ChildBeans, IAspect
    {
        #region << Constructors >>

        /// <summary>
        /// Default Class Constructor
        /// </summary>
        public Aspect(bool master, IUDOBean bean)
            : base(master, bean)
        { }

        /// <summary>
        /// Default Class Constructor
        /// </summary>
        public Aspect(bool master)
            : base(master)
        { }

        /// <summary>
        /// Default Class Constructor
        /// </summary>
        public Aspect(ChildBeans b)
            : base(b)
        { }

        #endregion

        #region << Public Properties >>

        /// <summary>
        /// One-based row number derived from the zero-based cursor position. For example,
        /// CurrentPos 0 gives "1" and CurrentPos 4 gives "5".
        /// </summary>
        public string UdsRowNo
        {
            get
            {
                return (this.CurrentPos + 1).ToString();
            }
        }

        #endregion

        #region << IEnumerable implementation >>

        /// <summary>
        /// Enumerates the rows typed as IAspect. This hides the base enumerator so that foreach
        /// over this object yields IAspect items.
        /// </summary>
        public new IEnumerator<IAspect> GetEnumerator()
        {
            return new ChildBeansEnum<IAspect>(this);

        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        #region << Overrides >>

        /// <summary>
        /// Common Constructor Part to Init Child
        /// </summary>
        public override void InitChild()
        {
            // Exposes UdsRowNo as the dynamic field MIT5_RowNo, which is also registered as the
            // row-number field.
            List_DynamicFields.Add("UdsRowNo", "MIT5_RowNo");
            RowNumUDS = "MIT5_RowNo";
            // Subscribes the lookup handlers, so code changes fill their dependent columns only
            // after this runs.
            ValueChanged += OnValueChanged;
        }

        /// <summary>
        /// A row counts as filled only when it has an aspect code. Limits, method or unit alone do
        /// not make a row filled.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_Aspect);
        }

        #endregion

        #region << Custom Methods >>

        /// <summary>
        /// Routes every field change to a handler by property name. Only the four code fields
        /// trigger master-data lookups; changes to all other fields are ignored.
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_Aspect":
                    OnU_AspectCodeChanged(sender, eventArgs);
                    break;
                case "U_AspectClassCode":
                    OnU_AspectClassCodeChanged(sender, eventArgs);
                    break;
                case "U_MethodCode":
                    OnU_MethodCodeChanged(sender, eventArgs);
                    break;
                case "U_MethodClassCode":
                    OnU_MethodClassCodeChanged(sender, eventArgs);
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Sets additional columns after U_Aspect code is changed
        /// </summary>
        private void OnU_AspectCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // An empty code is skipped so that clearing the field in the catch block below, which
            // raises ValueChanged again, ends here instead of starting another lookup.
            if (string.IsNullOrEmpty(U_Aspect))
            { return; }

            try
            {
                // A fresh inspection aspect document is created for each lookup, using this row's
                // token.
                var aspect = UdoFactoryClass.CreateDocument(
                    Token,
                    ObjectTypes.InspectionAspect)
                as asp.IAspect;

                // GetByKey returns 0 only when the aspect was found. Any other result leaves the
                // description, class and unit as they were.
                if (aspect.GetByKey(U_Aspect) == 0)
                {
                    this.U_AspectDescription = aspect.U_Description;
                    // Assigning the class code raises ValueChanged for U_AspectClassCode, so the
                    // class lookup runs next and fills U_AspectClassDescription from the same
                    // change.
                    this.U_AspectClassCode = aspect.U_ClassCode;
                    this.U_Uom = aspect.U_MeterUnit;
                }
            }
            catch (System.Exception)
            {
                // Any failure in creating or reading the aspect clears the code. The row then
                // counts as empty in IsRowFilled and the dependent columns keep their old values.
                this.U_Aspect = "";
            }
        }

        /// <summary>
        /// Sets additional columns after U_AspectClassCode code is changed
        /// </summary>
        private void OnU_AspectClassCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Returning on empty lets the catch block below clear the code without a second
            // lookup. The same early return also runs when the aspect lookup assigns an empty
            // class code.
            if (string.IsNullOrEmpty(U_AspectClassCode))
            { return; }

            try
            {
                // Aspect classes are read from the common Class master data, the same source the
                // method class lookup uses.
                var aspectClass = UdoFactoryClass.CreateDocument(
                Token,
                ObjectTypes.Class)
                as IClass;

                // Only the description is filled here. The class code itself stays as it was set,
                // whether typed directly or copied from the aspect.
                if (aspectClass.GetByKey(U_AspectClassCode) == 0)
                {
                    this.U_AspectClassDescription = aspectClass.U_Description;
                }
            }
            catch (System.Exception)
            {
                // Clearing the code re-enters this handler through ValueChanged, which then
                // returns at the empty-check.
                this.U_AspectClassCode = "";
            }
        }

        /// <summary>
        /// Sets additional columns after U_Method code is changed
        /// </summary>
        private void OnU_MethodCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MethodCode))
            { return; }

            try
            {
                // A fresh inspection method document is created for each change of the method
                // code.
                var method = UdoFactoryClass.CreateDocument(
                    Token,
                    ObjectTypes.InspectionMethod)
                as class_.IMethod;

                // GetByKey returns 0 only when the method was found. Any other result leaves the
                // description and class unchanged.
                if (method.GetByKey(U_MethodCode) == 0)
                {
                    this.U_MethodDescription = method.U_Description;
                    // Assigning the class code raises ValueChanged for U_MethodClassCode, which
                    // fills U_MethodClassDescription by a second lookup.
                    this.U_MethodClassCode = method.U_ClassCode;
                }
            }
            catch (System.Exception)
            {
                // On failure the code is cleared. The empty-check above stops the resulting change
                // event from looking it up again.
                this.U_MethodCode = "";
            }
        }

        /// <summary>
        /// Sets additional columns after U_MethodClassCode code is changed
        /// </summary>
        private void OnU_MethodClassCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // An empty method class code needs no lookup. Returning here also ends the change
            // event raised when the catch block clears the field.
            if (string.IsNullOrEmpty(U_MethodClassCode))
            { return; }

            try
            {
                // Method classes are read from the same Class master data as aspect classes.
                var methodClass = UdoFactoryClass.CreateDocument(
                Token,
                ObjectTypes.Class)
                as IClass;

                // Only a found class, where GetByKey returns 0, updates the description.
                if (methodClass.GetByKey(U_MethodClassCode) == 0)
                {
                    this.U_MethodClassDescription = methodClass.U_Description;
                }
            }
            catch (System.Exception)
            {
                // Clearing re-enters this handler through ValueChanged and stops at the
                // empty-check above.
                this.U_MethodClassCode = "";
            }
        }

        #endregion

        #region << public properties and fields >>



        public string Code
        {
            get
            {
                // Every property reads and writes through FieldDictionary. Assigning a value there
                // is what raises ValueChanged for the lookups above.
                return this.FieldDictionary["Code"].Value;
            }
            set
            {
                this.FieldDictionary["Code"].Value = value;
            }
        }

        public int LineId
        {
            get
            {
                return this.FieldDictionary["LineId"].Value;
            }
            set
            {
                this.FieldDictionary["LineId"].Value = value;
            }
        }

        public string Object
        {
            get
            {
                return this.FieldDictionary["Object"].Value;
            }
            set
            {
                this.FieldDictionary["Object"].Value = value;
            }
        }

        public int LogInst
        {
            get
            {
                return this.FieldDictionary["LogInst"].Value;
            }
            set
            {
                this.FieldDictionary["LogInst"].Value = value;
            }
        }


        ///<summary>
        /// User field: "U_Aspect" - "Aspect Code"
        ///<para>Data Type: Alpha | Size: 20</para>
        ///</summary>
        public string U_Aspect
        {
            get
            {
                return this.FieldDictionary["U_Aspect"].Value;
            }
            set
            {
                this.FieldDictionary["U_Aspect"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_AspectDescription" - "Aspect Description"
        ///<para>Data Type: Alpha | Size: 50</para>
        ///</summary>
        public string U_AspectDescription
        {
            get
            {
                return this.FieldDictionary["U_AspectDescription"].Value;
            }
            set
            {
                this.FieldDictionary["U_AspectDescription"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_AspectClassCode" - "Aspect Class Code"
        ///<para>Data Type: Alpha | Size: 20</para>
        ///</summary>
        public string U_AspectClassCode
        {
            get
            {
                return this.FieldDictionary["U_AspectClassCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_AspectClassCode"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_AspectClassDescription" - "Aspect Class Description"
        ///<para>Data Type: Alpha | Size: 50</para>
        ///</summary>
        public string U_AspectClassDescription
        {
            get
            {
                return this.FieldDictionary["U_AspectClassDescription"].Value;
            }
            set
            {
                this.FieldDictionary["U_AspectClassDescription"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_MethodCode" - "Method Code"
        ///<para>Data Type: Alpha | Size: 20</para>
        ///</summary>
        public string U_MethodCode
        {
            get
            {
                return this.FieldDictionary["U_MethodCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_MethodCode"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_MethodDescription" - "Method Description"
        ///<para>Data Type: Alpha | Size: 50</para>
        ///</summary>
        public string U_MethodDescription
        {
            get
            {
                return this.FieldDictionary["U_MethodDescription"].Value;
            }
            set
            {
                this.FieldDictionary["U_MethodDescription"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_MethodClassCode" - "Method Class Code"
        ///<para>Data Type: Alpha | Size: 20</para>
        ///</summary>
        public string U_MethodClassCode
        {
            get
            {
                return this.FieldDictionary["U_MethodClassCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_MethodClassCode"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_MethodClassDescription" - "Method Class Description"
        ///<para>Data Type: Alpha | Size: 50</para>
        ///</summary>
        public string U_MethodClassDescription
        {
            get
            {
                return this.FieldDictionary["U_MethodClassDescription"].Value;
            }
            set
            {
                this.FieldDictionary["U_MethodClassDescription"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_NominalValue" - "Nominal Value"
        ///<para>Data Type: Float  Sub Type: Quantity</para>
        ///</summary>
        public double U_NominalValue
        {
            get
            {
                return this.FieldDictionary["U_NominalValue"].Value;
            }
            set
            {
                this.FieldDictionary["U_NominalValue"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_Uom" - "Meter Unit"
        ///<para>Data Type: Alpha | Size: 20</para>
        ///</summary>
        public string U_Uom
        {
            get
            {
                return this.FieldDictionary["U_Uom"].Value;
            }
            set
            {
                this.FieldDictionary["U_Uom"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_MinExtreme" - "Min Extreme"
        ///<para>Data Type: Float  Sub Type: Quantity</para>
        ///</summary>
        public double U_MinExtreme
        {
            get
            {
                return this.FieldDictionary["U_MinExtreme"].Value;
            }
            set
            {
                this.FieldDictionary["U_MinExtreme"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_MinCritical" - "Min Critical"
        ///<para>Data Type: Float  Sub Type: Quantity</para>
        ///</summary>
        public double U_MinCritical
        {
            get
            {
                return this.FieldDictionary["U_MinCritical"].Value;
            }
            set
            {
                this.FieldDictionary["U_MinCritical"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_MinPreventive" - "Min Preventive"
        ///<para>Data Type: Float  Sub Type: Quantity</para>
        ///</summary>
        public double U_MinPreventive
        {
            get
            {
                return this.FieldDictionary["U_MinPreventive"].Value;
            }
            set
            {
                this.FieldDictionary["U_MinPreventive"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_MinStdWO" - "Min Standard"
        ///<para>Data Type: Alpha | Size: 20</para>
        ///</summary>
        public string U_MinStdWO
        {
            get
            {
                return this.FieldDictionary["U_MinStdWO"].Value;
            }
            set
            {
                this.FieldDictionary["U_MinStdWO"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_MinPrevWO" - "Min Preventive WO"
        ///<para>Data Type: Alpha | Size: 20</para>
        ///</summary>
        public string U_MinPrevWO
        {
            get
            {
                return this.FieldDictionary["U_MinPrevWO"].Value;
            }
            set
            {
                this.FieldDictionary["U_MinPrevWO"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_MinExtremeWO" - "Min Extreme WO"
        ///<para>Data Type: Alpha | Size: 20</para>
        ///</summary>
        public string U_MinExtremeWO
        {
            get
            {
                return this.FieldDictionary["U_MinExtremeWO"].Value;
            }
            set
            {
                this.FieldDictionary["U_MinExtremeWO"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_MaxExtreme" - "Max Extreme"
        ///<para>Data Type: Float  Sub Type: Quantity</para>
        ///</summary>
        public double U_MaxExtreme
        {
            get
            {
                return this.FieldDictionary["U_MaxExtreme"].Value;
            }
            set
            {
                this.FieldDictionary["U_MaxExtreme"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_MaxCritical" - "Max Critical"
        ///<para>Data Type: Float  Sub Type: Quantity</para>
        ///</summary>
        public double U_MaxCritical
        {
            get
            {
                return this.FieldDictionary["U_MaxCritical"].Value;
            }
            set
            {
                this.FieldDictionary["U_MaxCritical"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_MaxPreventive" - "Max Preventive"
        ///<para>Data Type: Float  Sub Type: Quantity</para>
        ///</summary>
        public double U_MaxPreventive
        {
            get
            {
                return this.FieldDictionary["U_MaxPreventive"].Value;
            }
            set
            {
                this.FieldDictionary["U_MaxPreventive"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_MaxStdWO" - "Max Standard"
        ///<para>Data Type: Alpha | Size: 20</para>
        ///</summary>
        public string U_MaxStdWO
        {
            get
            {
                return this.FieldDictionary["U_MaxStdWO"].Value;
            }
            set
            {
                this.FieldDictionary["U_MaxStdWO"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_MaxPrevWO" - "Max Preventive WO"
        ///<para>Data Type: Alpha | Size: 20</para>
        ///</summary>
        public string U_MaxPrevWO
        {
            get
            {
                return this.FieldDictionary["U_MaxPrevWO"].Value;
            }
            set
            {
                this.FieldDictionary["U_MaxPrevWO"].Value = value;
            }
        }

        ///<summary>
        /// User field: "U_MaxExtremeWO" - "Max Extreme WO"
        ///<para>Data Type: Alpha | Size: 20</para>
        ///</summary>
        public string U_MaxExtremeWO
        {
            get
            {
                return this.FieldDictionary["U_MaxExtremeWO"].Value;
            }
            set
            {
                this.FieldDictionary["U_MaxExtremeWO"].Value = value;
            }
        }

        #endregion
    }
}
