/*
 * Embedded COM interop enum with two transaction options.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    [Guid("03CD9D32-EB3B-4BB3-B28D-195AD0B032E9"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoWfTransOpt")]
    public enum BoWfTransOpt
    {
        /// <summary>
        /// Both values are explicit, commit 0 and rollback 1, so declaration order does not affect
        /// them.
        /// </summary>
        wf_RollBack = 1,
        wf_Commit = 0
    }
}
