/*
 * Chooses which date orders SUs first in, first out: the SU's creation date or its content's
 * creation date.
 */
using System.ComponentModel;

public enum SUFIFOTypeEnum
{
    [Description("Use SU creation date")]
    SUCreateDate = 0,
    [Description("Use SU content creation date")]
    SUContent = 1,
}
