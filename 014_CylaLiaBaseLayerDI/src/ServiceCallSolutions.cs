using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Solutions are a row cursor: SetCurrentLine picks the row that SolutionID, UserFields and
    /// Delete act on. LineNum reports that row and Count bounds it. The Log attribute makes
    /// PostSharp trace every member call, so a hot loop over rows produces one log entry per
    /// property access.
    /// </summary>
    [Log]
    [SAP]
    //An interface to communicatation with service call solution in SAP Business One.
    public interface ServiceCallSolutions : IDisposable, IBaseSap
    {
        //Returns the user fields of a service call solution.
        UserFields UserFields { get; }

        //Returns the number of solutions in the collection of ServiceCall solutions.
        Int32 Count { get; }

        //Returns the current position in the solutions collection of service call.
        Int32 LineNum { get; }

        //Returns or sets the solution identifier.
        Int32 SolutionID { get; set; }

        //Sets the current position in the service call solutions collection.
        void SetCurrentLine(Int32 LineNum);

        //Creates a new solution in the solutions collection of service call.
        void Add();

        //Deletes a row from the service call solutions collection.
        void Delete();

    }
}
