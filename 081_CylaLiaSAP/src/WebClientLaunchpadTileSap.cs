/*
 * Wraps an SAP Business One DI COM WebClientLaunchpadTile behind the CylaLia
 * WebClientLaunchpadTile interface. Each property and XML method forwards to the wrapped COM
 * object, except Token, which lives only in this wrapper. After a file or string import, or a file
 * export, the wrapper calls the inherited Execute with the COM object and the method name.
 * DisposeImp releases the COM object and clears the reference.
 */
using System;
using System.Runtime.InteropServices;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.WebClientLaunchpadTile))]
	internal class WebClientLaunchpadTileSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientLaunchpadTile, IDisposable, IBaseSap
	{
		private SAPbobsCOM.WebClientLaunchpadTile webclientlaunchpadtile;
		/// <summary>
		/// Held only here and never written to the COM object, so it does not appear in XML output.
		/// </summary>
		private string token;

	   [Log]
	   public SAPbobsCOM.WebClientLaunchpadTile OriginalSapObject
	   {
	      get
	      {
	         return this.webclientlaunchpadtile;
	      }
	      private set
	      {
	         this.webclientlaunchpadtile = value;
	      }
	   }
		[Log]
		public WebClientLaunchpadTileSap(SAPbobsCOM.WebClientLaunchpadTile __webclientlaunchpadtile)
		{
			 this.webclientlaunchpadtile=__webclientlaunchpadtile; 
		}
	
		[Log]
		public string Token
		{
			get
			{
			return this.token;
			}
			set
			{
				this.token = value;
			}
		}
	
		[Log]
		public string Guid
		{
			get
			{
			return this.webclientlaunchpadtile.Guid;
			}
			set
			{
				this.webclientlaunchpadtile.Guid = value;
			}
		}
	
		[Log]
		public int Order
		{
			get
			{
			return this.webclientlaunchpadtile.Order;
			}
			set
			{
				this.webclientlaunchpadtile.Order = value;
			}
		}
	
		[Log]
		public string TileId
		{
			get
			{
			return this.webclientlaunchpadtile.TileId;
			}
			set
			{
				this.webclientlaunchpadtile.TileId = value;
			}
		}
	
		[Log]
		public void ToXMLFile(string bstrFileName)
		{
			this.webclientlaunchpadtile.ToXMLFile(bstrFileName);
			// Runs after the COM call has finished; ToXMLString and GetXMLSchema only return a
			// value and skip this step.
			Execute(  OriginalSapObject, "ToXMLFile" );
		}
	
		[Log]
		public string ToXMLString()
		{
			return this.webclientlaunchpadtile.ToXMLString();
		}
	
		[Log]
		public string GetXMLSchema()
		{
			return this.webclientlaunchpadtile.GetXMLSchema();
		}
	
		[Log]
		public void FromXMLFile(string bstrFileName)
		{
			this.webclientlaunchpadtile.FromXMLFile(bstrFileName);
			Execute(  OriginalSapObject, "FromXMLFile" );
		}
	
		[Log]
		public void FromXMLString(string bstrXML)
		{
			this.webclientlaunchpadtile.FromXMLString(bstrXML);
			Execute(  OriginalSapObject, "FromXMLString" );
		}
		[Log]
		public override void DisposeImp()
		{
			// The release comes before the field is cleared, so the live reference is what gets
			// released; later forwarding calls then reach a null field.
			Common.Memory.ReleaseCOMObject( OriginalSapObject );
			OriginalSapObject = null;
		}
      [Log]
      public override object GetOriginalSapObject()
      {
         return OriginalSapObject;
      }
      [Log]
      public override void SetOriginalSapObject(object newObject)
      {
         // The dynamic cast defers the type check to run time, so an object that cannot convert to
         // WebClientLaunchpadTile fails here, not at compile time.
         this.webclientlaunchpadtile = (dynamic)newObject;
      }
	}
}
