/*
 * Collection of UoMGroupDefinition entries, exposed as a group's GroupDefinitions.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    using System.Collections;

    [SAP]
    public interface UoMGroupDefinitionCollection : IDisposable, IBaseSap
    {
        int Count { get; }

        UoMGroupDefinition Add();

        IEnumerator GetEnumerator();

        string GetXMLSchema();

        UoMGroupDefinition Item(object vtIndex);

        /// <summary>
        /// Remove takes the same object index as Item; unlike the params collections declared
        /// alongside it, this collection lets entries be removed.
        /// </summary>
        void Remove(object vtIndex);
        void ToXMLFile(string bstrFileName);

        string ToXMLString();
    }
}
