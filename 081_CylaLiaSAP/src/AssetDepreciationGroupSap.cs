/*
 * Adapts a SAPbobsCOM.AssetDepreciationGroup COM object to the AssetDepreciationGroup interface by
 * forwarding property reads, writes and XML calls to the one wrapped object. Three XML methods
 * pass that object and their own name to base.Execute after the COM call returns, while the two
 * string-returning ones do not. DisposeImp releases the COM object and clears the field, so
 * forwarded members used afterwards dereference null.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.Common;


    [Wraps(WrapperType = typeof(SAPbobsCOM.AssetDepreciationGroup))]
    internal class AssetDepreciationGroupSap : BaseCOMBridge, AssetDepreciationGroup
    {
        private SAPbobsCOM.AssetDepreciationGroup assetdepreciationgroup;
        /// <summary>
        /// Kept only in this wrapper; nothing here passes it to the COM object.
        /// </summary>
        private string _token;
        
        public SAPbobsCOM.AssetDepreciationGroup OriginalSapObject
        {
	        get { return assetdepreciationgroup;}
	        private set{assetdepreciationgroup=value;}
        }

        /// <summary>
        /// A null argument is not checked and surfaces on first use of a forwarded member.
        /// </summary>
        public AssetDepreciationGroupSap(SAPbobsCOM.AssetDepreciationGroup __assetdepreciationgroup)
        {
            assetdepreciationgroup = __assetdepreciationgroup;
        }

        public string Token
        {
	        get { return _token;}
	        set{_token=value;}
        }



        public string Code
        {
	        get { return assetdepreciationgroup.Code;}
	        set{assetdepreciationgroup.Code=value;}
        }


        public string Description
        {
	        get { return assetdepreciationgroup.Description;}
	        set{assetdepreciationgroup.Description=value;}
        }


        public string Group
        {
	        get { return assetdepreciationgroup.Group;}
	        set{assetdepreciationgroup.Group=value;}
        }


        public  void ToXMLFile( string bstrFileName)
        {
            assetdepreciationgroup.ToXMLFile( bstrFileName);
            // Runs only if the COM export returned without throwing.
            base.Execute(OriginalSapObject,"ToXMLFile");
         }

        public  string ToXMLString()
        {
            string _result= assetdepreciationgroup.ToXMLString();
            return _result;
         }

        public  string GetXMLSchema()
        {
            string _result= assetdepreciationgroup.GetXMLSchema();
            return _result;
         }

        public  void FromXMLFile( string bstrFileName)
        {
            assetdepreciationgroup.FromXMLFile( bstrFileName);
            base.Execute(OriginalSapObject,"FromXMLFile");
         }

        public  void FromXMLString( string bstrXML)
        {
            assetdepreciationgroup.FromXMLString( bstrXML);
            base.Execute(OriginalSapObject,"FromXMLString");
         }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, because the release call
            // still needs that reference.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return assetdepreciationgroup;
        }



        public override void SetOriginalSapObject(object newObject)
        {
	        // The dynamic cast defers the type check to run time, so an object not convertible to
	        // the COM type throws here instead of failing to compile.
	        assetdepreciationgroup=(dynamic)newObject;
        }

    }

}
