/*
 * Two choices numbered 0 and 1: issue primarily by serial and batch numbers, or by bin locations.
 */
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    public enum IssuePrimarilyByEnum
    {

        ipbSerialAndBatchNumbers = 0, 
        ipbBinLocations = 1
    }//enum
}//namespace
