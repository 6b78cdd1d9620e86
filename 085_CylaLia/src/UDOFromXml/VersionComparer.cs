/*
 * Orders Version objects by Number in ascending order. Equal numbers compare as 0, a smaller
 * number returns -1 and a larger one returns 1.
 */
using System.Collections.Generic;

namespace UDOFromXml
{
    internal class VersionComparer : IComparer<Version>
    {
        public int Compare(Version x, Version y)
        {
            if (x.Number == y.Number)
            {
                return 0;
            }

            if (x.Number < y.Number)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
    }
}
