/*
 * Identifies a department in DepartmentsService get and delete calls: Code is settable here and
 * Name is read-only. AddDepartment returns one for the new department, and GetDepartmentList
 * returns a collection of them.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DepartmentParams : System.IDisposable, IBaseSap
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

		int Code {get; set;}
		string Name {get;}
	}
}
