/*
 * A disposable command whose Execute yields SAP UserFieldsMD metadata rather than a Recordset.
 */
using System;
using SAPbobsCOM;

namespace CylaLia.LabelPrinting.Core.Database.Commands
{
    public interface ISAPUserFieldsMD : IDisposable
    {
        UserFieldsMD Execute();
    }
}
