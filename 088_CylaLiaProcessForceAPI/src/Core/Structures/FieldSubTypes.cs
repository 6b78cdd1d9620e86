/*
 * Internal enum of five field value kinds, from String at 0 to Int at 4.
 */
using System;

namespace CylaLia.ProcessForce.API.Core.Structures
{
    enum FieldSubTypes
    {
        String ,
        Date,
        Time,
        Double,
        Int ,
    }
}
