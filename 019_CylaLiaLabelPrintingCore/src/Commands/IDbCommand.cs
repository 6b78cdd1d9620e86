/*
 * A disposable query whose Execute runs it and returns an SAP Recordset.
 */
using System;
using SAPbobsCOM;

namespace CylaLia.LabelPrinting.Core.Commands
{
    public interface IDbCommand : IDisposable
    {
        Recordset Execute();
    }
}
