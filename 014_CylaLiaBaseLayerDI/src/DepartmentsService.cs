/*
 * Offers the full add, update, get, delete and list cycle for departments, with DepartmentParams
 * as the handle passed between calls. AddDepartment returns it, GetDepartment and DeleteDepartment
 * take it, and GetDepartmentList returns a collection of them.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DepartmentsService : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		object GetDataInterface (DepartmentsServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile (string bstrFileName);
		object GetDataInterfaceFromXMLString (string bstrXMLString);
		DepartmentParams AddDepartment (Department pIDepartment);
		void UpdateDepartment (Department pIDepartment);
		void DeleteDepartment (DepartmentParams pIDepartmentParams);
		Department GetDepartment (DepartmentParams pIDepartmentParams);
		DepartmentsParams GetDepartmentList ();
	}

	/// <summary>
	/// Departments interface types
	/// </summary>
	public enum DepartmentsServiceDataInterfaces
	{
		/// <summary>
		/// Values are 0, 1 and 2 in declaration order.
		/// </summary>
		dsDepartment = 0, 
		dsDepartmentsParams, 
		dsDepartmentParams
	}
}
