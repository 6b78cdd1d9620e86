/*
 * Declares the contracts for importing a dashboard package. The caller fills a
 * DashboardPackageImportParams, passes it to DashboardPackagesService.ImportDashboardPackage, and
 * gets back a DashboardPackageParams whose only property is AbsEntry. DashboardPackagesParams is a
 * collection of those params objects. GetDataInterface takes one of the three
 * DashboardPackagesServiceDataInterfaces values and returns object, so the caller casts the
 * result. Every interface here can write itself to XML, and all but the collection and the service
 * can also load from XML.
 */
using System;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DashboardPackageImportParams : System.IDisposable, IBaseSap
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
        string PackageFilePath {get; set;}
        /// <summary>
        /// All three switches are BoYesNoEnum values rather than bool.
        /// </summary>
        BoYesNoEnum ForceOverwritePackage {get; set;}
        BoYesNoEnum ImportQueries {get; set;}
        BoYesNoEnum ForceOverwriteQuery {get; set;}
    }

	[SAP]
	public interface DashboardPackageParams : System.IDisposable, IBaseSap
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
        int AbsEntry {get; set;}
    }

	[SAP]
	public interface DashboardPackagesParams : System.IDisposable, IBaseSap
	{
        // ================================================================
        // Methods
        // ================================================================
        System.Collections.IEnumerator GetEnumerator ();
        /// <summary>
        /// Item takes an object index, and the enumerator is non-generic, so enumerated entries
        /// arrive as object and need a cast to DashboardPackageParams.
        /// </summary>
        DashboardPackageParams Item (object vtIndex);
        DashboardPackageParams Add ();
        void ToXMLFile (string bstrFileName);
        string ToXMLString ();
        string GetXMLSchema ();

        // ================================================================
        // Properties
        // ================================================================
        int Count {get;}

    }

	[SAP]
	public interface DashboardPackagesService : System.IDisposable, IBaseSap
	{
        // ================================================================
        // Methods
        // ================================================================
        object GetDataInterface (DashboardPackagesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile (string bstrFileName);
        object GetDataInterfaceFromXMLString (string bstrXMLString);
        /// <summary>
        /// Besides creating data interfaces, this is the only operation on the service; it has no
        /// get, list or delete.
        /// </summary>
        DashboardPackageParams ImportDashboardPackage (DashboardPackageImportParams pIDashboardPackageImportParams);
    }



	/// <summary>
	/// Dashboard Packages interface types
	/// </summary>
	public enum DashboardPackagesServiceDataInterfaces
	{
		/// <summary>
		/// dpsDashboardPackagesParams is 0, so dpsDashboardPackageParams is implicitly 1 and
		/// dpsDashboardPackageImportParams is implicitly 2.
		/// </summary>
		dpsDashboardPackagesParams = 0, 
		dpsDashboardPackageParams, 
		dpsDashboardPackageImportParams
	}
}
