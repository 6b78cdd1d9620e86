/*
 * Declares the expense type service and its two-value data-interface enum. It offers Get, Add and
 * Update only, with no Delete or GetList, so expense types cannot be removed or listed through
 * this interface.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IExpenseTypeService", "N/A", "BO_IExpenseTypeService")]
    public interface ExpenseTypeService : IDisposable, IBaseSap 
    {
        Object GetDataInterface(ExpenseTypeServiceDataInterfaces enumMSDI);
        Object GetDataInterfaceFromXMLFile(string bstrFileName);
        Object GetDataInterfaceFromXMLString(string bstrXMLString);
        ExpenseTypeData Get(ExpenseTypeParams pIExpenseTypeParams);
        ExpenseTypeParams Add(ExpenseTypeData pIExpenseTypeData);
        void Update(ExpenseTypeData pIExpenseTypeData);
    }
    /// <summary>
    /// Puts etsExpenseTypeParams at 1, whereas the other services here use 1 for the collection and
    /// 2 for params.
    /// </summary>
    public enum ExpenseTypeServiceDataInterfaces 
    { 
        etsExpenseTypeData = 0,
        etsExpenseTypeParams = 1
    }
}
