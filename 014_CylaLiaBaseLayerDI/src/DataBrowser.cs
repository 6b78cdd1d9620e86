/*
 * Navigates a set of records. The Move methods step through them, BoF and EoF report the ends,
 * RecordCount gives the size, and GetByKeys looks a record up by a key string and returns a bool.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DataBrowser : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		void MoveFirst ();
		void MovePrevious ();
		void MoveNext ();
		void MoveLast ();
		void Refresh ();
		void ReadXml (string XmlFileStr, int Index);
		bool GetByKeys (string keysStr);

		// ================================================================
		// Properties
		// ================================================================

		Recordset Recordset {set;}
		int RecordCount {get;}
		bool BoF {get;}
		bool EoF {get;}
	}
}
