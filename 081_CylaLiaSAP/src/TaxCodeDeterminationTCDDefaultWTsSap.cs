using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute maps this class to the SAPbobsCOM collection type it wraps.
    /// </summary>
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDeterminationTCDDefaultWTs))]



    
  class TaxCodeDeterminationTCDDefaultWTsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, global::CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDDefaultWTs, global::System.IDisposable, global::CylaLia.BaseLayer.IBaseSap
  {
	
	private global::SAPbobsCOM.TaxCodeDeterminationTCDDefaultWTs taxcodedeterminationtcddefaultwts;
	
	public  global::SAPbobsCOM.TaxCodeDeterminationTCDDefaultWTs OriginalSapObject
	{
	get { return taxcodedeterminationtcddefaultwts; }
	private set {taxcodedeterminationtcddefaultwts = value;}
	}
	/// <summary>
	/// The constructor stores the COM object as given and performs no null check; a null argument
	/// surfaces on first use.
	/// </summary>
	public TaxCodeDeterminationTCDDefaultWTsSap( SAPbobsCOM.TaxCodeDeterminationTCDDefaultWTs __taxcodedeterminationtcddefaultwts)
	{
	    taxcodedeterminationtcddefaultwts = __taxcodedeterminationtcddefaultwts;
	}
    	private string token  ;
	/// <summary>
	/// Gets or sets the token.
	/// </summary>
	/// <value>
	/// The token.
	/// </value>
	/// <remarks>
	/// For management use only. Do not change value of this field.
	/// </remarks>
	public  string Token
	{
		get
		{
			
			return token;
			}
		set
		{
			
			token = value;
			}
	}


	/// <summary>
	/// Returns the number of members in a collection.
	/// </summary>
	/// <remarks>
	/// RTYPE: INTEGER
	/// </remarks>
	public  int Count
	{
		get
		{
			
		return taxcodedeterminationtcddefaultwts.Count;
		}
	}


	/// <summary>
	/// Returns the item at the queried index.<para/>
	/// (Collections always use base-1 NOT base-0)
	/// </summary>
	/// <param name="vtIndex">
	/// REQUIRED [Variant]<para />
		/// This is normally the index number into the collection. However, some collections allow referring to members by a unique string identifier and/or other types. E.g. Collection.Item(1) or Collection.Item("MyObject").
	/// </param>
	/// <remarks>
	/// RTYPE: DIObject
	/// </remarks>
	public  global::CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDDefaultWT Item(object  vtIndex)
	{
		dynamic retValue= CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDDefaultWT>( 
		taxcodedeterminationtcddefaultwts.Item(vtIndex),
		this);
		// The getter re-calls Item with the same captured index, so the descriptor can fetch the
		// live COM row again later rather than holding only the wrapper.
		disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor(){BaseObject =retValue, GetOriginSAPValueMethod = () => taxcodedeterminationtcddefaultwts.Item(vtIndex), NameMethod = "Item" });
		// Execute runs after the wrapper and its descriptor exist, so whatever it does with the
		// collection already sees the new child tracked.
		Execute(OriginalSapObject, "Item");
		return retValue;
	}


	/// <summary>
	/// Adds a new row to the end of this table and returns the added row.
	/// </summary>
	/// <remarks>
	/// RTYPE: DIObject
	/// </remarks>
	public  global::CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDDefaultWT Add()
	{
		dynamic retValue= CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDDefaultWT>( 
		taxcodedeterminationtcddefaultwts.Add(),
		this);
		// The captured lambda calls Add again, so invoking GetOriginSAPValueMethod appends another
		// row instead of returning the one created here.
		disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor(){BaseObject =retValue, GetOriginSAPValueMethod = () => taxcodedeterminationtcddefaultwts.Add(), NameMethod = "Add" });
		Execute(OriginalSapObject, "Add");
		return retValue;
	}


	/// <summary>
	/// Persist the contents of the GeneralData object to an empty XML file.
	/// </summary>
	/// <param name="bstrFileName">
	/// REQUIRED [System::String]<para />
	///          name of XML file to create
	/// </param>
	public  void ToXMLFile( string bstrFileName )
	{
		taxcodedeterminationtcddefaultwts.ToXMLFile(bstrFileName);
		Execute(OriginalSapObject, "ToXMLFile");
		
	}


	/// <summary>
	/// Returns the value of the entire contents of the designated collection.
	/// </summary>
	/// <remarks>
	/// RTYPE: System::String
	/// </remarks>
	public  string ToXMLString()
	{
		// ToXMLString and GetXMLSchema skip Execute, unlike the other COM calls here.
		string retValue= taxcodedeterminationtcddefaultwts.ToXMLString();
		return retValue;
	}


	/// <summary>
	/// Returns the XML schema for the unbound object collection in an empty System::String object.
	/// </summary>
	/// <remarks>
	/// RTYPE: System::String
	/// </remarks>
	public  string GetXMLSchema()
	{
		string retValue= taxcodedeterminationtcddefaultwts.GetXMLSchema();
		return retValue;
	}


	/// <summary>
	/// Removes the row (record) at the specified index (location in the collection).
	/// </summary>
	/// <param name="vtIndex">
	/// REQUIRED [Variant]<para />
		/// number of row to delete from this table
	/// </param>
	public  void Remove( object  vtIndex )
	{
		// Per the summary, the index counts from 1, not 0.
		taxcodedeterminationtcddefaultwts.Remove(vtIndex);
		Execute(OriginalSapObject, "Remove");
		
	}
	public override void DisposeImp()
	{
	    // Releases the COM collection and clears the reference, so any later member call on this
	    // wrapper fails on a null object.
	    CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
	    OriginalSapObject = null;
	}

	public override object GetOriginalSapObject()
	{
	    return taxcodedeterminationtcddefaultwts;
	}

	/// <summary>
	/// The cast throws InvalidCastException when newObject is not a
	/// TaxCodeDeterminationTCDDefaultWTs, leaving the old reference in place.
	/// </summary>
	public override void SetOriginalSapObject(object newObject)
	{
		taxcodedeterminationtcddefaultwts =  (SAPbobsCOM.TaxCodeDeterminationTCDDefaultWTs)(newObject);
	}

	/// <summary>
	/// Enumeration is not supported; callers iterate with Count and Item.
	/// </summary>
	public System.Collections.IEnumerator GetEnumerator()
	{
		throw new System.NotSupportedException();
	}
}
}
