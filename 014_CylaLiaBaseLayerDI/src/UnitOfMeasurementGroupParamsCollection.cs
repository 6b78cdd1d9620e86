/*
 * List of UnitOfMeasurementGroupParams keys, the type the groups service's GetList returns.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    using System.Collections;

    [SAP]
    public interface UnitOfMeasurementGroupParamsCollection : IDisposable, IBaseSap
    {
        int Count { get; }

        UnitOfMeasurementGroupParams Add();

        /// <summary>
        /// Non-generic: foreach yields object, so cast each element to
        /// UnitOfMeasurementGroupParams.
        /// </summary>
        IEnumerator GetEnumerator();

        string GetXMLSchema();

        UnitOfMeasurementGroupParams Item(object vtIndex);

        void ToXMLFile(string bstrFileName);

        string ToXMLString();
    }
}
