/*
 * Child list of menu entries with Count, Add, object-indexed Item and Remove; it nests inside
 * UserMenuItem.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    using System.Collections;

    [SAP]
    public interface UserMenuItems : IDisposable, IBaseSap
    {
        int Count { get; }

        UserMenuItem Add();

        /// <summary>
        /// Non-generic: foreach yields object, so cast each element to UserMenuItem.
        /// </summary>
        IEnumerator GetEnumerator();

        string GetXMLSchema();

        UserMenuItem Item(object vtIndex);

        void Remove(object vtIndex);
        void ToXMLFile(string bstrFileName);

        string ToXMLString();
    }
}
