/*
 * Wraps a SAPbobsCOM AccrualTypeParams COM object and forwards the Code property and the XML
 * methods to it. The void XML methods then call the base bridge's Execute with the wrapped object
 * and the method name. Disposal releases the COM object and clears the reference, and the wrapped
 * object can be read or replaced through the base-class overrides.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AccrualTypeParams))]
	internal class AccrualTypeParamsSap : BaseCOMBridge, AccrualTypeParams
	{
		public SAPbobsCOM.AccrualTypeParams OriginalSapObject
		{
			get	{	return accrualtypeparams;}
			private set {	accrualtypeparams = value;}
		}
		/// <summary>
		/// Every forwarding member reads this one field, so after DisposeImp nulls it, those
		/// members would throw a NullReferenceException.
		/// </summary>
		SAPbobsCOM.AccrualTypeParams accrualtypeparams;
		/// <summary>
		/// Kept only in the wrapper, so setting Token never reaches the COM object.
		/// </summary>
		string token;
		public AccrualTypeParamsSap(SAPbobsCOM.AccrualTypeParams __accrualtypeparams)
		{
			accrualtypeparams = __accrualtypeparams ;
		}
		override public void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			// Nulled only after the release, because the release call receives the object through
			// this same property.
			OriginalSapObject = null;
		}

		public string Token
		{
			get	{	return token;}
			set {	token= value;}
		}			


		public string Code
		{
			get	{	return accrualtypeparams.Code;}
			set {	accrualtypeparams.Code= value;}
		}			


		#region CoreAPI
		public void ToXMLFile(string bstrFileName)
		{
			accrualtypeparams.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject,"ToXMLFile");
		}

		/// <summary>
		/// Returns the COM result directly, without the Execute call that the void XML methods
		/// make.
		/// </summary>
		public String ToXMLString()
		{
			return accrualtypeparams.ToXMLString();
		}

		public String GetXMLSchema()
		{
			return accrualtypeparams.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			accrualtypeparams.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject,"FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			accrualtypeparams.FromXMLString(bstrXML);
			Execute(OriginalSapObject,"FromXMLString");
		}

		#endregion

		#region SAP Wrapper implementation
		public override object GetOriginalSapObject()
		{
			return accrualtypeparams;
		}

		public override void SetOriginalSapObject(object newObject)
		{
            // A non-null object of another type throws InvalidCastException here, while null
            // passes the cast and clears the wrapped object.
            accrualtypeparams = (SAPbobsCOM.AccrualTypeParams) newObject;
		}
		#endregion
	}
}
