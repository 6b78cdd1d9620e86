/*
 * Carries connection and token lists together as one diagnostics object.
 */
using System.Collections.Generic;

namespace CylaLia.BaseLayer.Diagnostics
{
    public class ConnectionsModel
    {
        /// <summary>
        /// Both lists stay null until assigned.
        /// </summary>
        public List<ConnectionModel> CoreConnection { get; set; }
        public List<TokenModel> Tokens { get; set; }
    }
}
