/*
 * Exposes a SAPbobsCOM ExtendedTranslation object through the CylaLia ExtendedTranslation
 * interface by forwarding most members to the wrapped COM object. The category is converted
 * between the two libraries' enum types on each read and write. The item-lines collection is
 * wrapped on first access, cached, and registered in disposables. The XML import methods and
 * ToXMLFile call Execute after the COM call, while the string exports return the COM result
 * directly. DisposeImp releases the COM object and clears the reference.
 */
using System;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{ 
	using System;
	using CylaLia.BaseLayer.DI;
	using CylaLia.SAP.BaseCom;
	using CylaLia.SAP.Wrapper;

	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ExtendedTranslation))]
	 
	internal class ExtendedTranslationSap : BaseCOMBridge ,CylaLia.BaseLayer.DI.ExtendedTranslation, IDisposable ,IBaseSap
	{
		private SAPbobsCOM.ExtendedTranslation extendedtranslation;
		/// <summary>
		/// Held only by this wrapper: the Token property neither reads nor writes the wrapped COM
		/// object.
		/// </summary>
		private string token;
		/// <summary>
		/// Cached wrapper for the item lines, null until ExtendedTranslation_ItemLines is first
		/// read.
		/// </summary>
		private CylaLia.BaseLayer.DI.ExtendedTranslation_ItemLines extendedtranslation_itemlines; 
		public SAPbobsCOM.ExtendedTranslation OriginalSapObject {
			get { return extendedtranslation; }
			private set{
				extendedtranslation	= value;
			}
		}
		
		public ExtendedTranslationSap(SAPbobsCOM.ExtendedTranslation __extendedtranslation)
		{
			extendedtranslation	=	__extendedtranslation;
		}
	
		/// <summary>
		/// Token of Item Lines
		/// </summary>
		
		public string Token
		{
			get	{ return this.token; }
			set	{
				this.token	= value;
			}
		}
	
		/// <summary>
		/// Unique ID of Translation document
		/// </summary>
		
		public int DocEntry
		{
			get	{ return extendedtranslation.DocEntry; }
		}
	
		/// <summary>
		/// Category
		/// </summary>
		/// <example>Item, Business Partner, Product structure</example>
		public TranslationCategoryEnum Category
		{
			// Each read and write converts the enum by the ConvertEnum extension, so both enum
			// types must have matching members.
			get	{ return extendedtranslation.Category.ConvertEnum<TranslationCategoryEnum>(); }
			set	{
				extendedtranslation.Category	=	value.ConvertEnum<SAPbobsCOM.TranslationCategoryEnum>();
			}
		}
	
		/// <summary>
		/// Primary ID
		/// </summary>
		
		public string ID
		{
			get	{ return extendedtranslation.ID; }
			set	{
				extendedtranslation.ID	=	value;
			}
		}
	
		/// <summary>
		/// Secondary ID
		/// </summary>
		
		public string SecondaryID
		{
			get	{ return extendedtranslation.SecondaryID; }
			set	{
				extendedtranslation.SecondaryID	=	value;
			}
		}
	
		/// <summary>
		/// Source language
		/// </summary>
		///<remarks>Translated From <see cref="ISAPLanguages" /> Number</remarks>
		public int SourceLanguage
		{
			get	{ return extendedtranslation.SourceLanguage; }
			set	{
				extendedtranslation.SourceLanguage	=	value;
			}
		}
	
		/// <summary>
		/// Date and time when the item was updated for last time.
		/// </summary>
		 
		public DateTime UpdateDate
		{
			get	{ return extendedtranslation.UpdateDate; }
		}
	
		/// <summary>
		/// Date and time when the item was created.
		/// </summary>
		 
		public DateTime CreateDate
		{
			get	{ return extendedtranslation.CreateDate; }
		}
	
		/// <summary>
		/// Extended collection of item lines.
		/// </summary>
		
		public CylaLia.BaseLayer.DI.ExtendedTranslation_ItemLines ExtendedTranslation_ItemLines
		{
			get
			{
				// Builds the wrapper once, so later reads return the same wrapper instance.
				if (this.extendedtranslation_itemlines == null)
				{
					this.extendedtranslation_itemlines = extendedtranslation.ExtendedTranslation_ItemLines.GetWrapper<SAPbobsCOM.ExtendedTranslation_ItemLines>(this) ;
					// The lambda reads the extendedtranslation field when it is called, not when
					// it is registered, so it returns the item lines of whichever COM object the
					// field holds at that moment.
					disposables.Add(new DisposeDecriptor(){BaseObject = extendedtranslation_itemlines,GetOriginSAPValueMethod = () => extendedtranslation.ExtendedTranslation_ItemLines,NameProperty = "ExtendedTranslation_ItemLines"}); 
				}
				return this.extendedtranslation_itemlines ;
			}
		}
		

		public void ToXMLFile(string bstrFileName) 
		{
			extendedtranslation .ToXMLFile(bstrFileName);
			// Execute runs after the COM call and receives the wrapped object and the method name.
			Execute(this.OriginalSapObject,"ToXMLFile");
		}

		public string ToXMLString() 
		{
			return extendedtranslation .ToXMLString();
		}

		public string GetXMLSchema() 
		{
			return extendedtranslation .GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName) 
		{
			extendedtranslation .FromXMLFile(bstrFileName);
			Execute(this.OriginalSapObject,"FromXMLFile");
		}

		public void FromXMLString(string bstrXML) 
		{
			extendedtranslation .FromXMLString(bstrXML);
			Execute(this.OriginalSapObject,"FromXMLString");
		}

		public override void DisposeImp()
		{
			// The object is released before the field is cleared, so the release call still
			// receives the live reference.
			Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject	=	null;
		}

		public override object GetOriginalSapObject() 
		{
			return extendedtranslation	;
		}

		public override void SetOriginalSapObject(object newObject) 
		{
			// The cast throws InvalidCastException when newObject is not a
			// SAPbobsCOM.ExtendedTranslation.
			extendedtranslation	= (SAPbobsCOM.ExtendedTranslation)newObject;
		}
	}
}
