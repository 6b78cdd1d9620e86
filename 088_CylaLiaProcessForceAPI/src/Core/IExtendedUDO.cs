/*
 * Extends IUDOBean with formula recalculation and a check of whether it is needed, either overall
 * or for one table, field and row.
 */
using System;

namespace CylaLia.ProcessForce.API.Core
{
    public interface IExtendedUDO : IUDOBean, IDisposable
    {
        void RecalcFormulas();
        void RecalcFormulasNew();
        bool RecalcRequired();
        bool RecalcRequired(string tableName, string Fieldname, int Row);
    }
}
