/*
 * Presents any Type sequence as an ITypeCollection by enumerating Actual directly; the subclass
 * only adds the second interface.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Core.IoC_Container
{
    internal class TypeCollection : ITypeCollection
    {
        /// <summary>
        /// Must be set before enumerating, or both enumerators throw on null.
        /// </summary>
        internal IEnumerable<Type> Actual { get; set; }

        public IEnumerator<Type> GetEnumerator()
        {
            return Actual.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return Actual.GetEnumerator();
        }
    }
    internal class ServicesImplementationCollection : TypeCollection, IServicesImplementationCollection
    {
    }
}
