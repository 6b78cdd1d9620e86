/*
 * Collects the properties of a type. For an interface it walks every inherited interface
 * breadth-first, because GetProperties on an interface returns only the members that interface
 * declares itself.
 */
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CylaLia.ProcessForce.API.Costing.New {
    public static class ReflectionExtensions {

        [Log(AttributePriority = 0, AttributeTargetMemberAttributes = MulticastAttributes.Public), Log]
        public static PropertyInfo[] GetPublicProperties(this Type type) {
            // Each dequeued interface queues its unseen parents and then adds its own properties,
            // so the result lists the starting interface's properties first.
            if (type.IsInterface) {
                var propertyInfos = new List<PropertyInfo>();
                var considered = new List<Type>();
                var queue = new Queue<Type>();

                considered.Add(type);
                queue.Enqueue(type);

                while (queue.Count > 0) {
                    var subType = queue.Dequeue();

                    foreach (var subInterface in subType.GetInterfaces()) {
                        // The considered list stops an interface reached along two inheritance
                        // paths from being queued twice and its properties from being added twice.
                        if (considered.Contains(subInterface)) continue;
                        considered.Add(subInterface);
                        queue.Enqueue(subInterface);
                    }
                   
                    propertyInfos.AddRange(subType.GetProperties());
                }
               
                return propertyInfos.ToArray();
            }

            // Class and struct types already get inherited public properties from GetProperties,
            // so they need no walk.
            return type.GetProperties();
        }
    }
}
