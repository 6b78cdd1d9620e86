/*
 * Lists field subtypes; the Log attribute with AttributeExclude excludes this type from logging
 * aspects.
 */
using System;
using PostSharp.Extensibility;
using PostSharp.Patterns;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.Beans.Structures
{
    [Log(AttributeExclude = true)]
    internal enum FieldSubTypes { String, Date, Time, Double, Int }
}
