// Stand-in for the SAP Business One client's UI API (SAPbouiCOM): common base of its objects.
using System;

namespace SAPbouiCOM
{
    public abstract class StandIn
    {
        protected NotSupportedException NotOffered(string member)
        {
            return new NotSupportedException("The SAPbouiCOM stand-in does not offer " + GetType().Name + "." + member);
        }
    }
}
