/*
 * Adapts an SAPbobsCOM.ExtendedTranslationParams COM object to the CylaLia
 * ExtendedTranslationParams interface. DocEntry, ID and SecondaryID read and write straight
 * through to the wrapped object. Category does the same after converting between the two enum
 * types. Loading from or writing to XML calls the COM method first, then hands the wrapped object
 * and the method's name to the inherited Execute. DisposeImp releases the COM object and clears
 * the field that every other member reads.
 */
using System;

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ExtendedTranslationParams))]
	class ExtendedTranslationParamsSap : BaseCOMBridge, ExtendedTranslationParams
	{
		/// <summary>
		///     Retrieves the original Sap object that this class wraps.
		/// </summary>
		public new SAPbobsCOM.ExtendedTranslationParams OriginalSapObject
		{
			get { return extendedtranslationparams; }
			private set { extendedtranslationparams = value; }
		}
		private SAPbobsCOM.ExtendedTranslationParams extendedtranslationparams;

		public ExtendedTranslationParamsSap(SAPbobsCOM.ExtendedTranslationParams e)
			: base()
		{
			extendedtranslationparams = e;
		}

		public string Token
		{
			get
			{
				return token;
			}
			set { token = value; }
		}
		/// <summary>
		/// Token lives only in this wrapper and is never passed to the COM object, so ToXMLString
		/// leaves it out and SetOriginalSapObject keeps it.
		/// </summary>
		private string token;

		public int DocEntry
		{
			get
			{
				return extendedtranslationparams.DocEntry;
			}
			set { extendedtranslationparams.DocEntry = value; }
		}

		public CylaLia.BaseLayer.DI.TranslationCategoryEnum Category
		{
			get
			{
				// ConvertEnum maps the COM enum to the CylaLia enum here and back again in the
				// setter, and the getter casts its result to the property type.
				return (TranslationCategoryEnum)Wrapper.Wrapper.ConvertEnum<TranslationCategoryEnum>(extendedtranslationparams.Category);
			}
			set { extendedtranslationparams.Category = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TranslationCategoryEnum>(value); }
		}

		public string ID
		{
			get
			{
				return extendedtranslationparams.ID;
			}
			set { extendedtranslationparams.ID = value; }
		}

		public string SecondaryID
		{
			get
			{
				return extendedtranslationparams.SecondaryID;
			}
			set { extendedtranslationparams.SecondaryID = value; }
		}




		public void ToXMLFile(string bstrFileName)
		{

			extendedtranslationparams.ToXMLFile(bstrFileName);
			// The name Execute receives comes from reflection, so renaming this method changes
			// what Execute is given.
			Execute(OriginalSapObject, System.Reflection.MethodBase.GetCurrentMethod().Name);
		}

		public string ToXMLString()
		{
			string ret;
			ret = extendedtranslationparams.ToXMLString();
			return ret;
		}
		public string GetXMLSchema()
		{
			string ret;
			ret = extendedtranslationparams.GetXMLSchema();
			return ret;
		}
		public void FromXMLFile(string bstrFileName)
		{

			extendedtranslationparams.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, System.Reflection.MethodBase.GetCurrentMethod().Name);
		}
		public void FromXMLString(string bstrXML)
		{

			extendedtranslationparams.FromXMLString(bstrXML);
			Execute(OriginalSapObject, System.Reflection.MethodBase.GetCurrentMethod().Name);
		}
		public override void DisposeImp()
		{

			// The field is set to null after release, so later calls find no object rather than a
			// released COM object.
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			object ret;
			ret = extendedtranslationparams;
			return ret;
		}
		public override void SetOriginalSapObject(object newObject)
		{

			// Because of the dynamic cast, the type is checked only at run time, so an object of
			// the wrong type fails here with a binder exception.
			extendedtranslationparams = (dynamic)newObject;
		}
	}
}
