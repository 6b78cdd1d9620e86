/*
 * Holds the collection returned by DepartmentsService.GetDepartmentList. Its non-generic
 * enumerator yields object, so each entry needs a cast to DepartmentParams. Item takes an object
 * index and Add returns a DepartmentParams. The collection supports XML output only.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DepartmentsParams : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		IEnumerator GetEnumerator ();
		DepartmentParams Item (object vtIndex);
		DepartmentParams Add ();
		void ToXMLFile (string bstrFileName);
		string ToXMLString ();
		string GetXMLSchema ();

		// ================================================================
		// Properties
		// ================================================================

		int Count {get;}
	}
}
