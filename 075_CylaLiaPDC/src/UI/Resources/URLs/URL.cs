/*
 * Maps each named server endpoint to a string kept in the URLs resource table. Every static
 * read-only property passes a fixed literal key to GetUrls, which asks the resource manager for
 * that entry each time the property is read. The class stores nothing itself, so the value always
 * comes from the resources for the current UI culture. A key with no entry yields null rather than
 * throwing. Callers only read properties, and no setup or call order is needed.
 */
using System.Text;

namespace CylaLia.PDC.UI.Resources.URLs
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly; it has no
    /// fields and only static members, so nothing depends on creating an instance.
    /// </summary>
    class URL
    {
        /// <summary>
        /// Resolves Name through the ResourceManager exposed by URLs, using the current UI culture.
        /// A name with no entry returns null, so a misspelled key shows up later as a null address
        /// in the caller, not here. Lookups are case-sensitive by default, so the literal keys
        /// below must match the resource entries exactly.
        /// </summary>
        private static string GetUrls(string Name)
        {

            return URLs.ResourceManager.GetString(Name );
        }
        /// <summary>
        /// Each property below returns the entry stored under its literal key. The value is fetched
        /// again on every read rather than cached, so reads under different UI cultures can return
        /// different strings.
        /// </summary>
        public static string GetCompanies
        {
            get
            {
                return GetUrls("GetCompanies");
            }
        }
        /// <summary>
        /// GetCompaniesOLD is a separate entry from GetCompanies; both stay readable side by side,
        /// and the property a caller reads decides which stored address it gets.
        /// </summary>
        public static string GetCompaniesOLD
        {
            get
            {
                return GetUrls("GetCompaniesOLD");
            }
        }
        
        public static string LoginToCompany
        {
            get
            {
                return GetUrls("LoginToCompany");
            }
        }
        
        /// <summary>
        /// Like the company pair above, login has its own OLD key, independent of LoginToCompany;
        /// changing one entry leaves the other untouched.
        /// </summary>
        public static string LoginToCompanyOLD
        {
            get
            {
                return GetUrls("LoginToCompanyOLD");
            }
        }
        
        /// <summary>
        /// Logging out has its own key and is not derived from either login entry.
        /// </summary>
        public static string LogoutFromCompany
        {
            get
            {
                return GetUrls("LogoutFromCompany");
            }
        }
        
        /// <summary>
        /// Query reads the generic entry named Query; nothing here adds parameters, so any query
        /// text is supplied by whoever uses the returned string.
        /// </summary>
        public static string Query
        {
            get
            {
                return GetUrls("Query");
            } 
        }
        
        public static string AllPDCSettings
        {
            get
            {
                return GetUrls("AllPDCSettings");
            } 
        }
                
        public static string GetPDCSettings
        {
            get
            {
                return GetUrls("GetPDCSettings");
            } 
        }

        public static string GetPluginVersion
        {
            get
            {
                return GetUrls("GetPluginVersion");
            } 
        }
        public static string GetTimeEntry
        {
            get
            {
                return GetUrls("GetTimeEntry");
            } 
        }
        public static string GetWeightDocument
        {
            get
            {
                return GetUrls("GetWeightDocument");
            } 
        }

        /// <summary>
        /// Creating and updating a temporary time entry use two distinct keys;
        /// RemoveTimeTempEntryLine further down is the matching key for deleting a single line.
        /// </summary>
        public static string CreateTimeTempEntry
        {
            get
            {
                return GetUrls("CreateTimeTempEntry"); ;
            }
        }

        public static string UpdateTimeTempEntry
        {
            get
            {
                return GetUrls("UpdateTimeTempEntry"); ;
            }
        }
        
        /// <summary>
        /// Time quantity registration, time booking and the down-time group below each read a key
        /// spelled exactly like the property.
        /// </summary>
        public static string CreateTimeQuantityRegistration
        {
            get
            {
                return GetUrls("CreateTimeQuantityRegistration"); ;
            }
        }

        public static string CreateTimeBooking
        {
            get
            {
                return GetUrls("CreateTimeBooking"); ;
            }
        }

        public static string CreateDownTime
        {
            get
            {
                return GetUrls("CreateDownTime"); ;
            }
        }

        public static string GetDownTime
        {
            get
            {
                return GetUrls("GetDownTime"); ;
            }
        }

        public static string UpdateDownTime
        {
            get
            {
                return GetUrls("UpdateDownTime"); ;
            }
        }

        /// <summary>
        /// Pick receipts have Get, Create and Update keys here; line removal uses the separate
        /// RemoveLinesFromPickReceipt key near the end of the class.
        /// </summary>
        public static string GetPickReceipt
        {
            get
            {
                return GetUrls("GetPickReceipt"); ;
            }
        }

        public static string CreatePickReceipt
        {
            get
            {
                return GetUrls("CreatePickReceipt"); ;
            }
        }

        public static string UpdatePickReceipt
        {
            get
            {
                return GetUrls("UpdatePickReceipt"); ;
            }
        }

        /// <summary>
        /// Pick orders follow the same three-key pattern as pick receipts, with
        /// RemoveLinesFromPickOrder near the end for deleting lines.
        /// </summary>
        public static string GetPickOrder
        {
            get
            {
                return GetUrls("GetPickOrder"); ;
            }
        }

        public static string CreatePickOrder
        {
            get
            {
                return GetUrls("CreatePickOrder"); ;
            }
        }

        public static string UpdatePickOrder
        {
            get
            {
                return GetUrls("UpdatePickOrder"); ;
            }
        }


        public static string GetUDFs
        {
            get
            {
                return GetUrls("GetUDFs"); ;
            }
        }

        public static string GetActiveSettings
        {
            get
            {
                return GetUrls("GetActiveSettings"); ;
            }
        }

        public static string GetTimeEntries
        {
            get
            {
                return GetUrls("GetTimeEntries"); ;
            }
        }

        /// <summary>
        /// This property reads the entry GetTaskInformation, not one spelled like the property
        /// name, so renaming either the property or the resource entry must keep the two paired.
        /// </summary>
        public static string GetAdditionalTaskInformation
        {
            get
            {
                return GetUrls("GetTaskInformation"); ;
            }
        }

        /// <summary>
        /// Unlike the property above, the base task information key matches the property name.
        /// </summary>
        public static string GetBaseTaskInformation
        {
            get
            {
                return GetUrls("GetBaseTaskInformation"); ;
            }
        }

        /// <summary>
        /// Reading batches for an item and generating a batch are two separate entries.
        /// </summary>
        public static string GetBatchesForItem
        {
            get
            {
                return GetUrls("GetBatchesForItem"); ;
            }
        }

        public static string GenerateBatch
        {
            get
            {
                return GetUrls("GenerateBatch"); ;
            }
        }

        public static string GetAttachments
        {
            get
            {
                return GetUrls("GetAttachments"); ;
            }
        }

        public static string GetWeightDocuments
        {
            get
            {
                return GetUrls("GetWeightDocuments"); ;
            }
        }
        public static string UpdateWeightDocument
        {
            get
            {
                return GetUrls("GetWeightDocuments"); ;
            }
        }

        public static string CreateWeightDocument
        {
            get
            {
                return GetUrls("GetWeightDocuments"); ;
            }
        }
        
        /// <summary>
        /// Weight logs have only a create key; no get or update entry is exposed for them.
        /// </summary>
        public static string CreateWeightLog
        {
            get
            {
                return GetUrls("CreateWeightLog"); ;
            }
        }
        
        public static string RemoveTimeTempEntryLine
        {
            get
            {
                return GetUrls("RemoveTimeTempEntryLine"); ;
            }
        }

        /// <summary>
        /// Passing a task to another resource is a single entry with no matching get or update.
        /// </summary>
        public static string PassTaskToOtherResource
        {
            get
            {
                return GetUrls("PassTaskToOtherResource"); ;
            }
        }

        /// <summary>
        /// GetDBType, GetDBName, GetAEVersion and GetSystemDateTime further down each read one
        /// standalone entry.
        /// </summary>
        public static string GetDBType
        {
            get
            {
                return GetUrls("GetDBType"); ;
            }
        }

        public static string GetQCTest
        {
            get
            {
                return GetUrls("GetQCTest"); ;
            }
        }

        public static string UpdateQCTest
        {
            get
            {
                return GetUrls("UpdateQCTest"); ;
            }
        }

        public static string CreateActivity
        {
            get
            {
                return GetUrls("CreateActivity"); ;
            }
        }

        /// <summary>
        /// Column type lookup and SaveColumnSettingsToEmployee further down are separate keys for
        /// reading and saving column data.
        /// </summary>
        public static string GetColumnsType
        {
            get
            {
                return GetUrls("GetColumnsType"); ;
            }
        }

        public static string GetReportDocument
        {
            get
            {
                return GetUrls("GetReportDocument"); ;
            }
        }

        public static string SaveColumnSettingsToEmployee
        {
            get
            {
                return GetUrls("SaveColumnSettingsToEmployee"); ;
            }
        }

        /// <summary>
        /// UpdatePDCSettings pairs with AllPDCSettings and GetPDCSettings near the top, each under
        /// its own key.
        /// </summary>
        public static string UpdatePDCSettings
        {
            get
            {
                return GetUrls("UpdatePDCSettings"); ;
            }
        }

        public static string SaveFieldsSettings
        {
            get
            {
                return GetUrls("SaveFieldsSettings"); ;
            }
        }

        /// <summary>
        /// Four check-list kinds follow: item property, operation, resource and input/output. Each
        /// has Get, Create and Update keys, twelve entries in all, and every key is spelled like
        /// its property.
        /// </summary>
        public static string GetItemPropertyCheckList
        {
            get
            {
                return GetUrls("GetItemPropertyCheckList"); ;
            }
        }
        public static string CreateItemPropertyCheckList
        {
            get
            {
                return GetUrls("CreateItemPropertyCheckList"); ;
            }
        }
        public static string UpdateItemPropertyCheckList
        {
            get
            {
                return GetUrls("UpdateItemPropertyCheckList"); ;
            }
        }



        /// <summary>
        /// Operation check lists repeat the Get, Create and Update pattern used for item property
        /// check lists above.
        /// </summary>
        public static string GetOperationCheckList
        {
            get
            {
                return GetUrls("GetOperationCheckList"); ;
            }
        }
        public static string CreateOperationCheckList
        {
            get
            {
                return GetUrls("CreateOperationCheckList"); ;
            }
        }
        public static string UpdateOperationCheckList
        {
            get
            {
                return GetUrls("UpdateOperationCheckList"); ;
            }
        }

        /// <summary>
        /// Resource check lists use the same three-key pattern.
        /// </summary>
        public static string GetResourceCheckList
        {
            get
            {
                return GetUrls("GetResourceCheckList"); ;
            }
        }
        public static string CreateResourceCheckList
        {
            get
            {
                return GetUrls("CreateResourceCheckList"); ;
            }
        }
        public static string UpdateResourceCheckList
        {
            get
            {
                return GetUrls("UpdateResourceCheckList"); ;
            }
        }

        /// <summary>
        /// Input/output check lists complete the fourth group of the same pattern.
        /// </summary>
        public static string GetInputOutputCheckList
        {
            get
            {
                return GetUrls("GetInputOutputCheckList"); ;
            }
        }
        public static string CreateInputOutputCheckList
        {
            get
            {
                return GetUrls("CreateInputOutputCheckList"); ;
            }
        }
        public static string UpdateInputOutputCheckList
        {
            get
            {
                return GetUrls("UpdateInputOutputCheckList"); ;
            }
        }

        /// <summary>
        /// Updating an employee's RFID value is a single standalone entry.
        /// </summary>
        public static string UpdateRFIDForEmpl
        {
            get
            {
                return GetUrls("UpdateRFIDForEmpl"); ;
            }
        }

        public static string GetServerInstances
        {
            get
            {
                return GetUrls("GetServerInstances"); ;
            }
        }

        /// <summary>
        /// Generating serials and reading serial data are two separate keys.
        /// </summary>
        public static string GenerateSerials
        {
            get
            {
                return GetUrls("GenerateSerials"); ;
            }
        }

        public static string GetSerialsData
        {
            get
            {
                return GetUrls("GetSerialsData"); ;
            }
        }

        public static string SetLabelSettings
        {
            get
            {
                return GetUrls("SetLabelSettings"); ;
            }
        }

        public static string GetAEVersion
        {
            get
            {
                return GetUrls("GetAEVersion"); ;
            }
        }
        
        public static string GetDBName
        {
            get
            {
                return GetUrls("GetDBName"); ;
            }
        }

        /// <summary>
        /// Fetching an attachment as Base64 has its own key apart from GetAttachments above, so the
        /// two can name different entries.
        /// </summary>
        public static string GetAttachmentAsBase64
        {
            get
            {
                return GetUrls("GetAttachmentAsBase64"); ;
            }
        }


        public static string GetSystemDateTime
        {
            get
            {
                return GetUrls("GetSystemDateTime"); ;
            }
        }

        /// <summary>
        /// The two line-removal keys below pair with the pick receipt and pick order groups above.
        /// </summary>
        public static string RemoveLinesFromPickReceipt
        {
            get
            {
                return GetUrls("RemoveLinesFromPickReceipt"); ;
            }
        }

        public static string RemoveLinesFromPickOrder
        {
            get
            {
                return GetUrls("RemoveLinesFromPickOrder"); ;
            }
        }
        
        /// <summary>
        /// SetManagementBoardFilter is the last entry and, like every other property here, returns
        /// null if the resource table lacks its key.
        /// </summary>
        public static string SetManagementBoardFilter
        {
            get
            {
                return GetUrls("SetManagementBoardFilter"); ;
            }
        }
    }
}
