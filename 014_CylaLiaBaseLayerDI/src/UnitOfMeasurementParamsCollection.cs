/*
 * List of UnitOfMeasurementParams keys, the type the units service's GetList returns.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    using System.Collections;

    [SAP]
    public interface UnitOfMeasurementParamsCollection : IDisposable, IBaseSap
    {
        int Count { get; }

        UnitOfMeasurementParams Add();

        /// <summary>
        /// Non-generic: foreach yields object, so each element must be cast.
        /// </summary>
        IEnumerator GetEnumerator();

        string GetXMLSchema();

        UnitOfMeasurementParams Item(object vtIndex);

        void ToXMLFile(string bstrFileName);

        string ToXMLString();
    }
}
