/*
 * Exposes an SAPbobsCOM.ColumnsPreferences COM object through the
 * CylaLia.BaseLayer.DI.ColumnsPreferences interface by forwarding each call to the held object.
 * Item and Add wrap the returned ColumnPreferences with Wrapper.GetWrapper, passing this as the
 * parent. They then record a DisposeDecriptor and call Execute with the method name. ToXMLString
 * and GetXMLSchema return the COM result directly, without Execute. After DisposeImp nulls the
 * field, Count and the other forwarding members throw NullReferenceException.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
#pragma warning disable PS0013
#pragma warning disable PS0018

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ColumnsPreferences))]


    class ColumnsPreferencesSap : BaseCOMBridge,CylaLia.BaseLayer.DI.ColumnsPreferences
    {
        private SAPbobsCOM.ColumnsPreferences _columnspreferences;
        
        public SAPbobsCOM.ColumnsPreferences OriginalSapObject
        {
            get { return this._columnspreferences; }
            private set { this._columnspreferences = value; }
        }
        public ColumnsPreferencesSap(SAPbobsCOM.ColumnsPreferences __columnspreferences)
        { this._columnspreferences = __columnspreferences; }
        #region Interface Imp

        private string _Token;

        public string Token
        {
            get { return _Token; }
            set { _Token = value; }
        }

                                        public int Count
        {
            get 
			{ 
			return _columnspreferences.Count; 
			}
        }

						public CylaLia.BaseLayer.DI.ColumnPreferences Item(object vtIndex) 
        { 
			object methodResult = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ColumnPreferences>(_columnspreferences.Item(vtIndex),this);
                        // The lambda calls Item(vtIndex) again, so fetching the original value
                        // through this descriptor makes a fresh COM call instead of returning the
                        // object wrapped above.
                        disposables.Add(new DisposeDecriptor() { BaseObject = methodResult, GetOriginSAPValueMethod = () => { return _columnspreferences.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");

                        return ((CylaLia.BaseLayer.DI.ColumnPreferences)(methodResult));
        }
		
								
						public CylaLia.BaseLayer.DI.ColumnPreferences Add() 
        { 
			object methodResult = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ColumnPreferences>(_columnspreferences.Add(),this);
                        // This lambda invokes the COM Add once more each time it runs, rather than
                        // returning the object already added above.
                        disposables.Add(new DisposeDecriptor() { BaseObject = methodResult, GetOriginSAPValueMethod = () => { return _columnspreferences.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");

                        return ((CylaLia.BaseLayer.DI.ColumnPreferences)(methodResult));
        }
		
									public void ToXMLFile(string bstrFileName) 
        { 
			_columnspreferences.ToXMLFile( bstrFileName);
                        Execute(OriginalSapObject,"ToXMLFile");

                        
        }
		
									public string ToXMLString() 
        { 
			string _result = _columnspreferences.ToXMLString();


                        return (string)(_result);
        }
		
									public string GetXMLSchema() 
        { 
			string _result = _columnspreferences.GetXMLSchema();


                        return (string)(_result);
        }
		
        public override void DisposeImp()
        {
            // The release has to come before the null assignment, because OriginalSapObject reads
            // the same field.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            _columnspreferences = null;
        }

        public override object GetOriginalSapObject()
        { return this._columnspreferences; }

        /// <summary>
        /// The dynamic conversion is checked only at runtime, so an object that is not a
        /// ColumnsPreferences fails here, not at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        { this._columnspreferences = (dynamic)newObject; }

        #endregion

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Every call throws, so a foreach over this wrapper fails; iterate with Count and Item
            // instead.
            throw new System.NotSupportedException();
        }
    }
}
