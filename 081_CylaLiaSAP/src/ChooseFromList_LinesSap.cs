/*
 * Exposes an SAP DI API choose-from-list lines COM object through the CylaLia DI interface by
 * forwarding each property and call to the held COM object. Enum properties are translated in both
 * directions with Wrapper.ConvertEnum, while UserFields is wrapped lazily once and registered with
 * the base class's disposables. Add and SetCurrentLine call the COM method first and then pass the
 * object and method name to Execute. After DisposeImp releases and nulls the COM object, the
 * members that forward to it would throw a NullReferenceException, so disposal must come last.
 */
namespace CylaLia.SAP
{
    using System;
    using System.Runtime.CompilerServices;
    using CylaLia.BaseLayer.DI;
    using PostSharp.Patterns.Diagnostics;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    [Wraps(WrapperType = typeof(SAPbobsCOM.ChooseFromList_Lines))]
    class ChooseFromList_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ChooseFromList_Lines
    {
        private SAPbobsCOM.ChooseFromList_Lines choosefromlist_lines;
        public SAPbobsCOM.ChooseFromList_Lines OriginalSapObject
        {
            get { return this.choosefromlist_lines; }
            private set { this.choosefromlist_lines = value; }
        }

        public ChooseFromList_LinesSap(SAPbobsCOM.ChooseFromList_Lines __choosefromlist_lines)
        {
            this.choosefromlist_lines = __choosefromlist_lines;
        }
        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
        #region Properties

      
        public string Token
        {
            get { return this.token; }
            set { this.token = value; }
        }
        public int Count
        {
            get { return this.choosefromlist_lines.Count; }
        }

        private CylaLia.BaseLayer.DI.UserFields userfields;

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is built on first access only, so repeated reads return the same
                // instance and add a single disposables entry.
                if (this.userfields == null)
                {
                    this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.choosefromlist_lines.UserFields, this);
                    // The lambda reads the field when it is invoked, so after SetOriginalSapObject
                    // it returns the new object's UserFields rather than the one wrapped here.
                    this.disposables.Add(new DisposeDecriptor() { BaseObject = this.userfields, GetOriginSAPValueMethod = () => { return this.choosefromlist_lines.UserFields; }, NameProperty = "UserFields" });
                }
                return this.userfields;
            }
        }

        public string FieldNo
        {
            get { return this.choosefromlist_lines.FieldNo; }
            set { this.choosefromlist_lines.FieldNo = value; }
        }

        public string DisplayedName
        {
            get { return this.choosefromlist_lines.DisplayedName; }
            set { this.choosefromlist_lines.DisplayedName = value; }
        }


        public CylaLia.BaseLayer.DI.BoYesNoEnum GroupBy
        {
            // Reads convert the SAP enum value to the CylaLia enum and writes convert back;
            // Visible, ShowType and SortOrder follow the same pattern.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.choosefromlist_lines.GroupBy); }
            set { this.choosefromlist_lines.GroupBy = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }


        public CylaLia.BaseLayer.DI.BoYesNoEnum Visible
        {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.choosefromlist_lines.Visible); }
            set { this.choosefromlist_lines.Visible = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum ShowType
        {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.choosefromlist_lines.ShowType); }
            set { this.choosefromlist_lines.ShowType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public CylaLia.BaseLayer.DI.SortOrderEnum SortOrder
        {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.SortOrderEnum>(this.choosefromlist_lines.SortOrder); }
            set { this.choosefromlist_lines.SortOrder = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SortOrderEnum>(value); }
        }

        public int VisualIndex
        {
            get { return this.choosefromlist_lines.VisualIndex; }
            set { this.choosefromlist_lines.VisualIndex = value; }
        }

        #endregion


        #region Methods

        public void Add()
        {
            this.choosefromlist_lines.Add();
            // The COM call runs before Execute, so if Add throws, Execute is not reached.
            this.Execute(this.OriginalSapObject, "Add");
        }

        public void SetCurrentLine(int LineNum)
        {
            // LineNum goes to the COM object unchanged, with no range check made here.
            this.choosefromlist_lines.SetCurrentLine(LineNum);
            this.Execute(this.OriginalSapObject, "SetCurrentLine");
        }



        #endregion

        public override void DisposeImp()
        {
            // Setting the property to null afterwards keeps later GetOriginalSapObject calls from
            // returning the released object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

  
        public override object GetOriginalSapObject()
        {
            return this.choosefromlist_lines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an object that is not a
            // ChooseFromList_Lines fails here instead of at compile time. The cached userfields
            // wrapper is not replaced.
            this.choosefromlist_lines = (dynamic)newObject;
        }

    }
}
