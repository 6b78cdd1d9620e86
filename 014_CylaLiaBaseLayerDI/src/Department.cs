/*
 * Holds one department with a read-only int Code and a settable Name and Description, and
 * round-trips through XML. DepartmentsService takes it for add and update calls; the code is
 * settable only through DepartmentParams.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface Department : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		void ToXMLFile (string bstrFileName);
		string ToXMLString ();
		string GetXMLSchema ();
		void FromXMLFile (string bstrFileName);
		void FromXMLString (string bstrXML);

		// ================================================================
		// Properties
		// ================================================================

		int Code {get;}
		string Name {get; set;}
		string Description {get; set;}
	}
}
