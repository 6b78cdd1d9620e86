/*
 * Four time kinds valued 0 to 3 in declaration order, Queue first.
 */
using System.Collections.Generic;

namespace CylaLia.PDC.Data.Model
{
    public enum TimeTypes
    {
        Queue,
       Setup,
       Run,
       Stock
    }
}
