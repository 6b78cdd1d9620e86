/*
 * Levels Describe accepts from a file, matched regardless of case.
 */
namespace CylaLia.LabelPrinting.Manager.Logs.Models
{
    public enum LogLevelsEnum { Trace, Debug, Info, Warn, Error }
}
