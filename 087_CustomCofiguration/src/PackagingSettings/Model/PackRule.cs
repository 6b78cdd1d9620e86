/*
 * Lists the packing rule choices, each carrying display text in a Description attribute and a
 * short code in a StringValue attribute.
 */
using CylaLia.Tools;
using System;
using System.ComponentModel;

namespace CustomCofiguration.PackagingSettings.Model
{
    public enum PackRule
    {
        [Description("None")]
        [StringValue("N")]
        None,
        [Description("Single Batch")]
        [StringValue("SB")]
        SingleBatch,
        [Description("Single Item")]
        [StringValue("SI")]
        SingleItem
    }
}
