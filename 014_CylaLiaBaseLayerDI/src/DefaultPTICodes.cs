/*
 * Holds lines of default PTI codes, each pairing a BoObjectTypes and a BoDocumentSubType with a
 * DefaultPTICode string. Add adds a line, SetCurrentLine takes a line number and Count reports the
 * lines. It has no UserFields property.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DefaultPTICodes : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		void Add ();
		void SetCurrentLine (int LineNum);

		// ================================================================
		// Properties
		// ================================================================

		int Count {get;}
		BoObjectTypes DocObjectCode {get; set;}
		BoDocumentSubType DocumentSubType {get; set;}
		string DefaultPTICode {get; set;}
	}
}
