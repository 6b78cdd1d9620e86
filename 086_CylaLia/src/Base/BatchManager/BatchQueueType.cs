/*
 * Lists the batch selection orders FIFO, FEFO and FMFO, numbered from 1.
 */
using System.ComponentModel;

namespace CylaLia.Base.BatchManager
{
    public enum BatchQueueType
    {
        [Description("FIFO")]
        FIFO = 1,
        [Description("FEFO")]
        FEFO = 2,
        [Description("FMFO")]
        FMFO =3

    }
}
