using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Contract lines are a row cursor: SetCurrentLine selects the row the other properties read
    /// and write, and Add appends a row. LineNum reports the row and Count bounds it. ItemGroupName
    /// is read-only and follows ItemGroup. StartDate, EndDate and TerminationDate are per line,
    /// separate from the contract-level dates.
    /// </summary>
    [Log]
    [SAP]
    //An interface for service contract lines in SAP Business One.
    public interface ServiceContract_Lines : IDisposable, IBaseSap
    {
        //Returns the user fields of a service add-on contract lines.
        UserFields UserFields { get; }

        //Returns the number of rows in the service add-on contract lines collection.
        Int32 Count { get; }

        //Returns the current row in the service add-on contract lines collection.
        Int32 LineNum { get; }

        //Returns or sets the manufacturing serial number.
        String ManufacturerSerialNum { get; set; }

        //Returns or sets the internal serial number.
        String InternalSerialNum { get; set; }

        //Returns or sets the item code.
        String ItemCode { get; set; }

        //Returns or sets the item description.
        String ItemName { get; set; }

        //Returns or sets the item group.
        Int32 ItemGroup { get; set; }

        //Returns or sets the start date of the service add-on contract.
        DateTime StartDate { get; set; }

        //Returns or sets the end date of the service add-on contract.
        DateTime EndDate { get; set; }

        //(Read-only) Returns the name of the item group.
        String ItemGroupName { get; }

        //Returns or sets the termination date of the service add-on contract.
        DateTime TerminationDate { get; set; }

        //Sets the current row in the service add-on contract lines collection by the row number.
        void SetCurrentLine(Int32 LineNum);

        //Creates a new contract lines collection.
        void Add();
    }
}
