using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Pick-list document. AbsoluteEntry, OwnerName, Status and ObjectType are get-only, so they
    /// are filled when the document is read. Add, Update, Close and UpdateReleasedAllocation return
    /// an int result code and do not throw a typed error, so callers must check that code. GetByKey
    /// returns false when the entry is not loaded, and the fields should not be read in that case.
    /// </summary>
    [SAP]
    public interface PickLists : IDisposable, IBaseSap
    {
        #region Properties
        /// <summary>
        /// Browser
        /// </summary>
        DataBrowser Browser { get; }

        /// <summary>
        /// UserFields
        /// </summary>
        UserFields UserFields { get; }

        /// <summary>
        /// AbsoluteEntry
        /// </summary>
        int AbsoluteEntry { get; }

        /// <summary>
        /// Name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// OwnerCode
        /// </summary>
        int OwnerCode { get; set; }

        /// <summary>
        /// OwnerName
        /// </summary>
        string OwnerName { get; }

        /// <summary>
        /// PickDate
        /// </summary>
        System.DateTime PickDate { get; set; }

        /// <summary>
        /// Remarks
        /// </summary>
        string Remarks { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        BoPickStatus Status { get; }

        /// <summary>
        /// ObjectType
        /// </summary>
        string ObjectType { get; }

        /// <summary>
        /// Lines
        /// </summary>
        PickLists_Lines Lines { get; }

        /// <summary>
        /// UseBaseUnits
        /// </summary>
        BoYesNoEnum UseBaseUnits { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Method SaveToFile
        /// </summary>
        void SaveToFile(string bstrFileName);

        /// <summary>
        /// Method SaveXML
        /// </summary>
        void SaveXML(ref string pbstrFileName);

        /// <summary>
        /// Method GetAsXML
        /// </summary>
        string GetAsXML();

        /// <summary>
        /// Method GetByKey
        /// </summary>
        bool GetByKey(int lAbsEntry);

        /// <summary>
        /// Method Add
        /// </summary>
        int Add();

        /// <summary>
        /// Method Update
        /// </summary>
        int Update();

        /// <summary>
        /// Method Close
        /// </summary>
        int Close();

        /// <summary>
        /// GetReleasedAllocation
        /// </summary>
        /// <param name="lAbsEntry">
        /// Input parameter type is int
        /// </param>
        bool GetReleasedAllocation(int lAbsEntry);

        /// <summary>
        /// UpdateReleasedAllocation
        /// </summary>
        int UpdateReleasedAllocation();
        #endregion

    }
}
