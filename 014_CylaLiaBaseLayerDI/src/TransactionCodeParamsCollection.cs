/*
 * Collection of TransactionCodeParams keys, the type the transaction codes service's GetList
 * returns, with XML export of the whole list.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    using System.Collections;

    [SAP]
    public interface TransactionCodeParamsCollection : IDisposable, IBaseSap
    {
        int Count { get; }

        TransactionCodeParams Add();

        /// <summary>
        /// Non-generic, so foreach yields object and each element must be cast to
        /// TransactionCodeParams.
        /// </summary>
        IEnumerator GetEnumerator();

        string GetXMLSchema();

        TransactionCodeParams Item(object vtIndex);

        void ToXMLFile(string bstrFileName);

        string ToXMLString();
    }
}
