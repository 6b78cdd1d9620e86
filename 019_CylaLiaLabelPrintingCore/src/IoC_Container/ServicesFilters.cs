/*
 * Extension filters that narrow a services implementation collection by type. Each filter wraps
 * the incoming collection's types in a new ServicesImplementationCollection whose Actual is a
 * deferred LINQ query, so calls can be chained, for example
 * FromAssembly(...).Implementing<T>().Except(...). Generic overloads just pass typeof(T) to the
 * Type-based overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.LabelPrinting.Core.IoC_Container
{
    public static class ServicesFilters
    {
        /// <summary>
        /// Enumerable.Except is a set difference, so besides dropping the listed types it also
        /// collapses any duplicate types in the source into one.
        /// </summary>
        public static IServicesImplementationCollection Except(this IServicesImplementationCollection @this, IEnumerable<Type> except)
        {
            return new ServicesImplementationCollection()
            {
                Actual = Enumerable.Except(@this, except)
            };
        }

        /// <summary>
        /// The cast picks the IEnumerable overload; without it this call would resolve back to
        /// itself.
        /// </summary>
        public static IServicesImplementationCollection Except(this IServicesImplementationCollection @this, params Type[] except)
        {
            return @this.Except((IEnumerable<Type>)except);
        }

        public static IServicesImplementationCollection NotImplementing<TService>(this IServicesImplementationCollection @this)
        {
            return @this.NotImplementing(typeof(TService));
        }

        /// <summary>
        /// Keeps only types that cannot be assigned to tService, the inverse of Implementing.
        /// </summary>
        public static IServicesImplementationCollection NotImplementing(this IServicesImplementationCollection @this, Type tService)
        {
            return new ServicesImplementationCollection()
            {
                Actual = @this.Where(s => !tService.IsAssignableFrom(s))
            };
        }

        public static IServicesImplementationCollection Implementing<TService>(this IServicesImplementationCollection @this)
        {
            return @this.Implementing(typeof(TService));
        }

        /// <summary>
        /// IsAssignableFrom also matches tService itself, so a concrete class passed as tService
        /// stays in the result alongside its subclasses and implementers.
        /// </summary>
        public static IServicesImplementationCollection Implementing(this IServicesImplementationCollection @this, Type tService)
        {
            return new ServicesImplementationCollection()
            {
                Actual = @this.Where(s => tService.IsAssignableFrom(s))
            };
        }
    }
}
