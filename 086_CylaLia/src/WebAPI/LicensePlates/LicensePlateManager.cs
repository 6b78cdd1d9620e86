/*
 * Keeps a case-insensitive table that maps storage-unit status codes to user-facing messages, and
 * registers two shared code generators when the type is first used. The static constructor puts
 * each generator in the RootWorkItem item collection under its own name. Other code can then fetch
 * a generator from that collection by key.
 */
using CylaLia.AppEngine;

namespace CylaLia.WebAPI.LicensePlates
{
    using CylaLia.WebAPI.Tools;
    using OpenNETCF.IoC;
    using System;
    using System.Collections.Generic;
    using System.Linq;



    public partial class LicensePlateManager
    {
        /// <summary>
        /// Lookups ignore case, so "pr" finds the "PR" entry. Some messages hold an embedded "\n"
        /// that splits them over two lines.
        /// </summary>
        private static readonly Dictionary<string, string> SUForbiddenStatuses = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
                                    {
                                        {
                                            "C", "SU is closed"
                                        },
                                        {
                                            "CR",
                                            "This SU is currently in the production stage. " +"\n"+ " Please complete the Production Receipt before proceeding."
                                        },
                                        {
                                            "PR",
                                            "This SU is currently in the production stage. " + "\n"+ " Please complete the Pick Order in which this SU has been used before proceeding."
                                        },
                                        {
                                            "DR",  "This SU is currently in Draft mode (U_Status = 'DR')"
                                        },
                                        {
                                            "BL",  "SU is blocked (U_Status = 'BL')"
                                        }
                                    };

        /// <summary>
        /// Runs once, before the type's first use, and writes into the RootWorkItem item collection
        /// that the whole application shares.
        /// </summary>
        static LicensePlateManager()
        {
            // The Contains guard keeps any generator already stored under this key and does not
            // add a second one.
            if (!RootWorkItem.Items.Contains("CT_WMS_OSTU"))
                RootWorkItem.Items.Add(new CodeGenerator("CT_WMS_OSTU", 30), "CT_WMS_OSTU");

            // Same guard for the second key, so each key is registered at most once.
            if (!RootWorkItem.Items.Contains("CT_WMS_OIRG"))
                RootWorkItem.Items.Add(new CodeGenerator("CT_WMS_OIRG", 30), "CT_WMS_OIRG");
        }
    }
}
