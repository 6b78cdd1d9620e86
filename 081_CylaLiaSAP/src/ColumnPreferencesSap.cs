/*
 * Wraps a SAP Business One DI API column-preferences COM object behind the CylaLia base-layer
 * interface. Nearly every property reads and writes straight through to the wrapped object. Yes/no
 * flags are converted between the two enum types on each get and set. The XML methods call the COM
 * object first, and those that load or save also report the method name to the bridge's Execute.
 * DisposeImp releases the COM object and clears the field that every member depends on.
 */
using System;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ColumnPreferences))]
    class ColumnPreferencesSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ColumnPreferences, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Shares its storage with the columnpreferences field, so both always refer to the same
        /// COM object; the private setter lets DisposeImp clear it.
        /// </summary>
        public SAPbobsCOM.ColumnPreferences OriginalSapObject { get => columnpreferences; private set => columnpreferences = value; }
        private SAPbobsCOM.ColumnPreferences columnpreferences;

        public ColumnPreferencesSap(SAPbobsCOM.ColumnPreferences __columnpreferences)
        {
            columnpreferences = __columnpreferences;
        }

        /// <summary>
        /// Token lives only in this wrapper and is never copied to or read from the COM object.
        /// </summary>
        private string token;
        public string Token { get => token; set { token = value; } }
        public string FormID { get => columnpreferences.FormID; set { columnpreferences.FormID = value; } }
        public string ItemNumber { get => columnpreferences.ItemNumber; set { columnpreferences.ItemNumber = value; } }
        public string Column { get => columnpreferences.Column; set { columnpreferences.Column = value; } }
        public int Width { get => columnpreferences.Width; set { columnpreferences.Width = value; } }
        /// <summary>
        /// ConvertEnum is called in both directions: to the base-layer enum on read and to the SAP
        /// enum on write. The other three yes/no properties follow the same pattern.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum VisibleInForm { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(columnpreferences.VisibleInForm); set { columnpreferences.VisibleInForm = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
        public int TabsLayout { get => columnpreferences.TabsLayout; set { columnpreferences.TabsLayout = value; } }
        public CylaLia.BaseLayer.DI.BoYesNoEnum EditableInForm { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(columnpreferences.EditableInForm); set { columnpreferences.EditableInForm = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
        public CylaLia.BaseLayer.DI.BoYesNoEnum VisibleInExpanded { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(columnpreferences.VisibleInExpanded); set { columnpreferences.VisibleInExpanded = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
        public int ExpandedIndex { get => columnpreferences.ExpandedIndex; set { columnpreferences.ExpandedIndex = value; } }
        public CylaLia.BaseLayer.DI.BoYesNoEnum EditableInExpanded { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(columnpreferences.EditableInExpanded); set { columnpreferences.EditableInExpanded = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
        public int User { get => columnpreferences.User; set { columnpreferences.User = value; } }
        public void ToXMLFile(string bstrFileName)
        {
            columnpreferences.ToXMLFile(bstrFileName);
            // Execute runs only after the COM export returns, so an exception thrown by the COM
            // call skips it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike the file and load methods, this method and GetXMLSchema return the COM result
        /// without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return columnpreferences.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return columnpreferences.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            columnpreferences.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            columnpreferences.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// After this call the field is null, so any later property or method access throws
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return columnpreferences;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an argument of another type fails
            // here rather than at compile time.
            columnpreferences = (dynamic)newObject;
        }
    }
}
