/*
 * Holds string keys, most of them naming configuration values such as scale, scanner, printer,
 * timeout and per-document warehouse defaults. When these are passed to Utils' app-settings
 * methods, a key matches only by its exact, case-sensitive text. SetConfigAppSettingsValue updates
 * only keys already present in the file. So changing a string's text here would stop it matching
 * entries stored under the old text, even though the member name stays the same.
 */
namespace CylaLia.Tools
{
    public class WMSConstants
    {
        /// <summary>
        /// Unlike every other member, this is a mutable static field read at run time, so any code
        /// can reassign it. The const members are copied into calling assemblies at compile time,
        /// and those assemblies must be rebuilt before a changed value takes effect.
        /// </summary>
        public static string MainWorkspace = "WS:MainWorkspace";
        public const string AppDescription = "App:description";

        public const string ServerAddressKey = "serverAddress";

        public const string ScaleComPort = "scaleComPort";
        /// <summary>
        /// The stored key text is "scaleBaundRate", exactly as written, and it is that text that
        /// settings lookups compare.
        /// </summary>
        public const string ScaleBaundRate = "scaleBaundRate";
        public const string ScaleParity = "scaleParity";
        public const string ScaleStopBits = "scaleStopBits";
        public const string ScaleDataBits = "scaleDataBits";
        public const string PrinterAddress = "printerAddress";


        public const string ScaleType = "scaleType";
        public const string UILanguage = "uiLanguage";

        public const string DefaultLplWhs = "defaultLplWhs";

        public const string DefaultContainersWhs = "defaultContainersWhs";
        /// <summary>
        /// The stored key is just "scale", not the member name.
        /// </summary>
        public const string ScaleConnected = "scale";
        /// <summary>
        /// The key text "scalConnectionType" is what gets compared, not the member name.
        /// </summary>
        public const string ScaleConnectionType = "scalConnectionType";
        public const string ScaleConnectionInterface = "scaleConnectionInterface";

        /// <summary>
        /// Warehouse keys come in Show/Default pairs, one pair per document flow, and stock
        /// transfer has separate source and destination pairs.
        /// </summary>
        public const string ShowWarehousesForGRPO = "ShowWarehousesForGRPO";
        /// <summary>
        /// The stored text is "DefualtWhsForGRPO". The other keys spelled "Defualt" likewise differ
        /// from their member names, and only the text must match the file.
        /// </summary>
        public const string DefaultWhsForGRPO = "DefualtWhsForGRPO";

        public const string ShowWarehousesForGoodsReceipt = "ShowWarehousesForGoodsReceipt";
        public const string DefaultWhsForGoodsReceipt = "DefaultWhsForGoodsReceipt";

        public const string DefaultWhsForSTSource = "DefualtWhsForST";
        public const string ShowWarehousesForSTSource = "ShowWarehousesForST";

        public const string DefaultWhsForSTDestination = "DefualtWhsForSTDestination";
        public const string ShowWarehousesForSTDestination = "ShowWarehousesForSTDestination";

        /// <summary>
        /// The key text is used exactly as written, including the "DefaulTo" spelling.
        /// </summary>
        public const string DefaulToBinCodeForSTRequestSearch = "DefaulToBinCodeForSTRequestSearch";


        public const string DefaultWhsForDelivery = "DefualtWhsForDelivery";
        public const string ShowWarehousesForDelivery = "ShowWarehousesForDelivery";

        public const string DefaultWhsForGoodsIssue = "DefualtWhsForGoodsIssue";
        public const string ShowWarehousesForGoodsIssue = "ShowWarehousesForGoodsIssue";

        public const string ShowWarehousesForStockCounting = "ShowWarehousesForStockCounting";
        public const string DefaultWhsForStockCounting = "DefaultWhsForStockCounting";
        public const string DefaultWhsForProductionReceipt = "DefaultWhsForProductionReceipt";
        public const string ShowWarehousesForProductionReceipt = "ShowWarehousesForProductionReceipt";


        public const string DefaultWhsForPickAndPack = "DefaultWhsForPickAndPack";
        public const string ShowWarehousesForPickAndPack = "ShowWarehousesForPickAndPack";

        public const string DefaultWhsForSUPickAndPack = "DefaultWhsForSUPickAndPack";
        public const string ShowWarehousesForSUPickAndPack = "ShowWarehousesForSUPickAndPack";


        public const string PrinterName = "PrinterName";

        public const string FullScreen = "FullScreen";
        public const string FullScreenForLoginPanel = "FullScreenForLoginPanel";
        public const string FullScreenCalculator = "FullScreenCalculator";
        public const string ShowButtonsBorder = "ShowButtonsBorder";

        public const string ScannerPrefix = "ScannerPrefix";
        public const string ScannerSufix = "ScannerSufix";
        public const string ScannerGroupSeparator = "ScannerGroupSeparator";

        /// <summary>
        /// Three timeout keys, one each for get, put and post requests.
        /// </summary>
        public const string TimeoutGet = "TimeoutGet";
        public const string TimeoutPut = "TimeoutPut";
        public const string TimeoutPost = "TimeoutPost";

        public const string WeightScaleID = "WeightScaleID";
        public const string WeightScaleName = "WeightScaleName";

        /// <summary>
        /// The key text starts in lower case, so a lookup must use "builtinScanner" with that exact
        /// casing.
        /// </summary>
        public const string BuiltInScannerKey = "builtinScanner";
        public const string ScannerPort = "scannerPort";
        public const string ScannerVendor = "scannerVendor";
        public const string ScannerDecoders = "scannerDecoders";
    }
}
