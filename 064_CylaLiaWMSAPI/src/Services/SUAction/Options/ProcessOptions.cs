/*
 * Base options for the storage-unit actions; AddItemToSU, NewSU and PickFromExistingSU cast it to
 * their own subclass and return an Error result when the cast fails.
 */
using CylaLia.Tools.Translations;
using CylaLia.WMS.API.DBTools;
using CylaLia.WMS.API.Tools;

namespace CylaLia.WMS.API.Services.SUAction.Options
{
    public class ProcessOptions
    {
        public Translator Translator { get; set; }

        public IPickAndPackDocumentsTools DocumentsTools { get; set; }

        public bool AllowPickListWithEmptyBinLocation { get; set; }

    }
}
