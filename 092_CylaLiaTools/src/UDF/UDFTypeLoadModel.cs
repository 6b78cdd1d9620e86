/*
 * Four load modes, Display 0 to ProcessingChanges 3; Display is the default.
 */
namespace CylaLia.Tools.UDF
{
    public enum UDFTypeLoadModel
    {
        Display,
        Required,
        AutoSelect,
        ProcessingChanges,
    }
}
