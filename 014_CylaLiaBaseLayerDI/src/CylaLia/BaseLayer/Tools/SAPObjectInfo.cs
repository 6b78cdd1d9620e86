/*
 * Maps DI object types to a description of the database table behind each: its table name and the
 * ordered list of columns that make up its key. The static constructor fills one private
 * dictionary once, and after that the two public lookups only read it. GetTableInfoForSAPObjType
 * throws when a type has no entry. TryGetTableInfoForSAPObjType wraps that call and turns any
 * exception into a false result with a null description. No call order is needed from callers,
 * because the runtime runs the static constructor before the first call to either lookup.
 */
namespace CylaLia.BaseLayer.Tools
{
    using CylaLia.BaseLayer.DI;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A static-only lookup table keyed by BoObjectTypes. Every entry is written by hand in the
    /// static constructor, so a type is known only if it is listed there. Several types share a
    /// table: oDrafts and oStockTransferDraft both map to "ODRF". Many document types share the
    /// single key column "DocEntry". Some types have composite keys of two, three or four columns,
    /// such as oDynamicSystemStrings.
    /// </summary>
    public class SAPObjectInfo
    {
        /// <summary>
        /// Written only by the static constructor and read only by GetTableInfoForSAPObjType in the
        /// code shown here. The lookup uses the default equality of the enum, so each distinct
        /// BoObjectTypes value can have at most one entry. Each stored SapObjDescription is a
        /// single shared object. Every lookup for the same type hands back a reference to that same
        /// instance and its same key list, not a copy, so a caller that changes it changes it for
        /// all later lookups.
        /// </summary>
        private static Dictionary<BoObjectTypes, SapObjDescription> tableInfoForObj;

        /// <summary>
        /// Non-throwing form of the lookup. It returns true and the shared description when the
        /// type is listed, and false with a null description otherwise. For example, oSpecialPrices
        /// gives true, with TableName "OSPP" and key fields CardCode then ItemCode. An exception
        /// raised while the static constructor fills the table is not caught here: the runtime runs
        /// that constructor before this method's body starts, so the caller receives a
        /// TypeInitializationException at the call itself.
        /// </summary>
        public static bool TryGetTableInfoForSAPObjType(BoObjectTypes ObjType, out SapObjDescription sapObjDescription)
        {
            // The out parameter must be assigned on every path before the method returns,
            // including the catch path. Setting it to null first means a failed lookup always
            // gives the caller null, never a stale value.
            sapObjDescription = null;
            // Any exception from the inner lookup, including the plain Exception it raises for an
            // unlisted type, is mapped to false here. A caller therefore cannot tell a missing
            // entry apart from any other failure inside GetTableInfoForSAPObjType.
            try
            {
                // The assignment happens only if the inner call returns normally. If it throws,
                // the null set above stays in place.
                sapObjDescription = GetTableInfoForSAPObjType(ObjType);
                // This is reached only when the inner lookup found an entry, so the description
                // here is never null on a true result. Each value in the table is built with new
                // in the constructor.
                return true;
            }
            catch (Exception)
            {
                // Both false cases, an unlisted type or any other exception, end here with the out
                // value still null. Callers should test the bool before using the description.
                return false;
            }
        }

        /// <summary>
        /// Throwing form of the lookup, and the one the Try variant builds on. It does one
        /// dictionary probe and gives back the stored instance itself. For example, oJournalEntries
        /// yields TableName "OJDT" with the single key "TransId". oJournalVouchers yields "OBTF"
        /// with the two keys "BatchNum" and "TransId", in that order.
        /// </summary>
        public static SapObjDescription GetTableInfoForSAPObjType(BoObjectTypes ObjType)
        {
            // TryGetValue probes the hash table only once. A plain indexer would throw
            // KeyNotFoundException on a miss, so this lets the method raise its own message that
            // names the type.
            if (!tableInfoForObj.TryGetValue(ObjType, out SapObjDescription result))
            {
                // The interpolated enum prints its member name, for example "oPriceLists". A value
                // cast from an int that has no named member prints as its number instead. The type
                // thrown is plain System.Exception, so callers that catch it must catch Exception
                // itself, as TryGetTableInfoForSAPObjType does.
                throw new Exception($"Table Info for given Object Type: {ObjType} not found");
            }
            // The result is the instance held in the dictionary, shared with every other caller.
            // It is not null, because each entry is constructed directly in the static
            // constructor.
            return result;
        }

        /// <summary>
        /// The runtime runs this exactly once, before the first access to any static member of the
        /// class. Filling the table here means both lookups can assume the dictionary exists and
        /// never check the field for null. If this constructor throws, the type stays unusable:
        /// every later access to the class throws TypeInitializationException, and neither lookup
        /// can recover from that.
        /// </summary>
        static SAPObjectInfo()
        {
            // The collection initializer calls Add for each pair in the order written. A pair
            // whose key is already present makes Add throw ArgumentException, which fails the
            // whole type initializer. Any new type must therefore appear only once. Two types
            // pointing at the same table name is fine, as oDrafts and oStockTransferDraft both
            // using "ODRF" shows, because only the key must be unique. Each description's
            // ObjectType repeats its dictionary key, so a holder of the description alone can
            // still tell which type it describes. Each key-field list keeps the column order
            // written here, which is the order callers see when they read TablePrimaryKeyFields.
            tableInfoForObj = new Dictionary<BoObjectTypes, SapObjDescription> { 
                { 
                    BoObjectTypes.oChartOfAccounts, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oChartOfAccounts,
                        TableName = "OACT",
                        TablePrimaryKeyFields = new List<string> { "AcctCode" }
                    }
                },
                { 
                    BoObjectTypes.oBusinessPartners, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oBusinessPartners,
                        TableName = "OCRD",
                        TablePrimaryKeyFields = new List<string> { "CardCode" }
                    }
                },
                { 
                    BoObjectTypes.oBanks, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oBanks,
                        TableName = "ODSC",
                        TablePrimaryKeyFields = new List<string> { "AbsEntry" }
                    }
                },
                { 
                    BoObjectTypes.oItems, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oItems,
                        TableName = "OITM",
                        TablePrimaryKeyFields = new List<string> { "ItemCode" }
                    }
                },
                { 
                    BoObjectTypes.oVatGroups, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oVatGroups,
                        TableName = "OVTG",
                        TablePrimaryKeyFields = new List<string> { "Code" }
                    }
                },
                { 
                    BoObjectTypes.oPriceLists, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oPriceLists,
                        TableName = "OPLN",
                        TablePrimaryKeyFields = new List<string> { "ListNum" }
                    }
                },
                { 
                    BoObjectTypes.oSpecialPrices, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oSpecialPrices,
                        TableName = "OSPP",
                        TablePrimaryKeyFields = new List<string> { "CardCode", "ItemCode" }
                    }
                },
                { 
                    BoObjectTypes.oItemProperties, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oItemProperties,
                        TableName = "OITG",
                        TablePrimaryKeyFields = new List<string> { "ItmsTypCod" }
                    }
                },
                { 
                    BoObjectTypes.oBusinessPartnerGroups, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oBusinessPartnerGroups,
                        TableName = "OCRG",
                        TablePrimaryKeyFields = new List<string> { "GroupCode" }
                    }
                },
                { 
                    BoObjectTypes.oUsers, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oUsers,
                        TableName = "OUSR",
                        TablePrimaryKeyFields = new List<string> { "USERID" }
                    }
                },
                { 
                    BoObjectTypes.oInvoices, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oInvoices,
                        TableName = "OINV",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oCreditNotes, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oCreditNotes,
                        TableName = "ORIN",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oDeliveryNotes, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oDeliveryNotes,
                        TableName = "ODLN",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oReturns, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oReturns,
                        TableName = "ORDN",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oOrders, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oOrders,
                        TableName = "ORDR",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oPurchaseInvoices, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oPurchaseInvoices,
                        TableName = "OPCH",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oPurchaseCreditNotes, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oPurchaseCreditNotes,
                        TableName = "ORPC",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oPurchaseDeliveryNotes, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oPurchaseDeliveryNotes,
                        TableName = "OPDN",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oPurchaseReturns, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oPurchaseReturns,
                        TableName = "ORPD",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oPurchaseOrders, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oPurchaseOrders,
                        TableName = "OPOR",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oQuotations, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oQuotations,
                        TableName = "OQUT",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oIncomingPayments, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oIncomingPayments,
                        TableName = "ORCT",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oJournalVouchers, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oJournalVouchers,
                        TableName = "OBTF",
                        TablePrimaryKeyFields = new List<string> { "BatchNum", "TransId" }
                    }
                },
                { 
                    BoObjectTypes.oJournalEntries, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oJournalEntries,
                        TableName = "OJDT",
                        TablePrimaryKeyFields = new List<string> { "TransId" }
                    }
                },
                { 
                    BoObjectTypes.oStockTakings, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oStockTakings,
                        TableName = "OITW",
                        TablePrimaryKeyFields = new List<string> { "ItemCode", "WhsCode" }
                    }
                },
                { 
                    BoObjectTypes.oContacts, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oContacts,
                        TableName = "OCLG",
                        TablePrimaryKeyFields = new List<string> { "ClgCode" }
                    }
                },
                { 
                    BoObjectTypes.oCreditCards, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oCreditCards,
                        TableName = "OCRC",
                        TablePrimaryKeyFields = new List<string> { "CreditCard" }
                    }
                },
                { 
                    BoObjectTypes.oCurrencyCodes, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oCurrencyCodes,
                        TableName = "OCRN",
                        TablePrimaryKeyFields = new List<string> { "CurrCode" }
                    }
                },
                { 
                    BoObjectTypes.oPaymentTermsTypes, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oPaymentTermsTypes,
                        TableName = "OCTG",
                        TablePrimaryKeyFields = new List<string> { "GroupNum" }
                    }
                },
                { 
                    BoObjectTypes.oBankPages, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oBankPages,
                        TableName = "OBNK",
                        TablePrimaryKeyFields = new List<string> { "AcctCode", "Sequence" }
                    }
                },
                { 
                    BoObjectTypes.oManufacturers, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oManufacturers,
                        TableName = "OMRC",
                        TablePrimaryKeyFields = new List<string> { "FirmCode" }
                    }
                },
                { 
                    BoObjectTypes.oVendorPayments, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oVendorPayments,
                        TableName = "OVPM",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oLandedCostsCodes, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oLandedCostsCodes,
                        TableName = "OALC",
                        TablePrimaryKeyFields = new List<string> { "AlcCode" }
                    }
                },
                { 
                    BoObjectTypes.oShippingTypes, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oShippingTypes,
                        TableName = "OSHP",
                        TablePrimaryKeyFields = new List<string> { "TrnspCode" }
                    }
                },
                { 
                    BoObjectTypes.oLengthMeasures, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oLengthMeasures,
                        TableName = "OLGT",
                        TablePrimaryKeyFields = new List<string> { "UnitCode" }
                    }
                },
                { 
                    BoObjectTypes.oWeightMeasures, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oWeightMeasures,
                        TableName = "OWGT",
                        TablePrimaryKeyFields = new List<string> { "UnitCode" }
                    }
                },
                { 
                    BoObjectTypes.oItemGroups, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oItemGroups,
                        TableName = "OITB",
                        TablePrimaryKeyFields = new List<string> { "ItmsGrpCod" }
                    }
                },
                { 
                    BoObjectTypes.oSalesPersons, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oSalesPersons,
                        TableName = "OSLP",
                        TablePrimaryKeyFields = new List<string> { "SlpCode" }
                    }
                },
                { 
                    BoObjectTypes.oCustomsGroups, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oCustomsGroups,
                        TableName = "OARG",
                        TablePrimaryKeyFields = new List<string> { "CstGrpCode" }
                    }
                },
                { 
                    BoObjectTypes.oChecksforPayment, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oChecksforPayment,
                        TableName = "OCHO",
                        TablePrimaryKeyFields = new List<string> { "CheckKey" }
                    }
                },
                { 
                    BoObjectTypes.oInventoryGenEntry, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oInventoryGenEntry,
                        TableName = "OIGN",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oInventoryGenExit, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oInventoryGenExit,
                        TableName = "OIGE",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oWarehouses, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oWarehouses,
                        TableName = "OWHS",
                        TablePrimaryKeyFields = new List<string> { "WhsCode" }
                    }
                },
                { 
                    BoObjectTypes.oCommissionGroups, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oCommissionGroups,
                        TableName = "OCOG",
                        TablePrimaryKeyFields = new List<string> { "GroupCode" }
                    }
                },
                { 
                    BoObjectTypes.oProductTrees, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oProductTrees,
                        TableName = "OITT",
                        TablePrimaryKeyFields = new List<string> { "Code" }
                    }
                },
                { 
                    BoObjectTypes.oStockTransfer, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oStockTransfer,
                        TableName = "OWTR",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oWorkOrders, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oWorkOrders,
                        TableName = "OWKO",
                        TablePrimaryKeyFields = new List<string> { "OrderNum" }
                    }
                },
                { 
                    BoObjectTypes.oCreditPaymentMethods, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oCreditPaymentMethods,
                        TableName = "OCRP",
                        TablePrimaryKeyFields = new List<string> { "CrTypeCode" }
                    }
                },
                { 
                    BoObjectTypes.oCreditCardPayments, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oCreditCardPayments,
                        TableName = "OCDT",
                        TablePrimaryKeyFields = new List<string> { "Code" }
                    }
                },
                { 
                    BoObjectTypes.oAlternateCatNum, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oAlternateCatNum,
                        TableName = "OSCN",
                        TablePrimaryKeyFields = new List<string> { "CardCode", "ItemCode", "Substitute" }
                    }
                },
                { 
                    BoObjectTypes.oBudget, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oBudget,
                        TableName = "OBGT",
                        TablePrimaryKeyFields = new List<string> { "AbsId" }
                    }
                },
                { 
                    BoObjectTypes.oBudgetDistribution, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oBudgetDistribution,
                        TableName = "OBGD",
                        TablePrimaryKeyFields = new List<string> { "BgdCode" }
                    }
                },
                { 
                    BoObjectTypes.oMessages, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oMessages,
                        TableName = "OALR",
                        TablePrimaryKeyFields = new List<string> { "Code" }
                    }
                },
                { 
                    BoObjectTypes.oBudgetScenarios, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oBudgetScenarios,
                        TableName = "OBGS",
                        TablePrimaryKeyFields = new List<string> { "AbsId" }
                    }
                },
                { 
                    BoObjectTypes.oUserDefaultGroups, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oUserDefaultGroups,
                        TableName = "OUDG",
                        TablePrimaryKeyFields = new List<string> { "Code" }
                    }
                },
                { 
                    BoObjectTypes.oSalesOpportunities, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oSalesOpportunities,
                        TableName = "OOPR",
                        TablePrimaryKeyFields = new List<string> { "OpprId" }
                    }
                },
                { 
                    BoObjectTypes.oSalesStages, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oSalesStages,
                        TableName = "OOST",
                        TablePrimaryKeyFields = new List<string> { "Num" }
                    }
                },
                { 
                    BoObjectTypes.oActivityTypes, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oActivityTypes,
                        TableName = "OCLT",
                        TablePrimaryKeyFields = new List<string> { "Code" }
                    }
                },
                { 
                    BoObjectTypes.oActivityLocations, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oActivityLocations,
                        TableName = "OCLO",
                        TablePrimaryKeyFields = new List<string> { "Code" }
                    }
                },
                { 
                    BoObjectTypes.oDrafts, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oDrafts,
                        TableName = "ODRF",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oDeductionTaxHierarchies, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oDeductionTaxHierarchies,
                        TableName = "ODDT",
                        TablePrimaryKeyFields = new List<string> { "Numerator" }
                    }
                },
                { 
                    BoObjectTypes.oDeductionTaxGroups, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oDeductionTaxGroups,
                        TableName = "ODDG",
                        TablePrimaryKeyFields = new List<string> { "Numerator" }
                    }
                },
                { 
                    BoObjectTypes.oAdditionalExpenses, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oAdditionalExpenses,
                        TableName = "OEXD",
                        TablePrimaryKeyFields = new List<string> { "ExpnsCode" }
                    }
                },
                { 
                    BoObjectTypes.oSalesTaxAuthorities, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oSalesTaxAuthorities,
                        TableName = "OSTA",
                        TablePrimaryKeyFields = new List<string> { "Code", "Type" }
                    }
                },
                { 
                    BoObjectTypes.oSalesTaxAuthoritiesTypes, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oSalesTaxAuthoritiesTypes,
                        TableName = "OSTT",
                        TablePrimaryKeyFields = new List<string> { "AbsId" }
                    }
                },
                { 
                    BoObjectTypes.oSalesTaxCodes, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oSalesTaxCodes,
                        TableName = "OSTC",
                        TablePrimaryKeyFields = new List<string> { "Code" }
                    }
                },
                { 
                    BoObjectTypes.oQueryCategories, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oQueryCategories,
                        TableName = "OQCN",
                        TablePrimaryKeyFields = new List<string> { "CategoryId" }
                    }
                },
                { 
                    BoObjectTypes.oFactoringIndicators, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oFactoringIndicators,
                        TableName = "OIDC",
                        TablePrimaryKeyFields = new List<string> { "Code" }
                    }
                },
                { 
                    BoObjectTypes.oPaymentsDrafts, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oPaymentsDrafts,
                        TableName = "OPDF",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oAccountSegmentations, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oAccountSegmentations,
                        TableName = "OASG",
                        TablePrimaryKeyFields = new List<string> { "AbsId" }
                    }
                },
                { 
                    BoObjectTypes.oAccountSegmentationCategories, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oAccountSegmentationCategories,
                        TableName = "OASC",
                        TablePrimaryKeyFields = new List<string> { "Code", "SegmentId" }
                    }
                },
                { 
                    BoObjectTypes.oWarehouseLocations, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oWarehouseLocations,
                        TableName = "OLCT",
                        TablePrimaryKeyFields = new List<string> { "Code" }
                    }
                },
                { 
                    BoObjectTypes.oForms1099, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oForms1099,
                        TableName = "OTNN",
                        TablePrimaryKeyFields = new List<string> { "FormCode" }
                    }
                },
                { 
                    BoObjectTypes.oInventoryCycles, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oInventoryCycles,
                        TableName = "OCYC",
                        TablePrimaryKeyFields = new List<string> { "Code" }
                    }
                },
                { 
                    BoObjectTypes.oWizardPaymentMethods, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oWizardPaymentMethods,
                        TableName = "OPYM",
                        TablePrimaryKeyFields = new List<string> { "PayMethCod" }
                    }
                },
                { 
                    BoObjectTypes.oBPPriorities, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oBPPriorities,
                        TableName = "OBPP",
                        TablePrimaryKeyFields = new List<string> { "PrioCode" }
                    }
                },
                { 
                    BoObjectTypes.oDunningLetters, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oDunningLetters,
                        TableName = "ODUN",
                        TablePrimaryKeyFields = new List<string> { "LineNum" }
                    }
                },
                { 
                    BoObjectTypes.oUserFields, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oUserFields,
                        TableName = "CUFD",
                        TablePrimaryKeyFields = new List<string> { "FieldID", "TableID" }
                    }
                },
                { 
                    BoObjectTypes.oUserTables, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oUserTables,
                        TableName = "OUTB",
                        TablePrimaryKeyFields = new List<string> { "TableName" }
                    }
                },
                { 
                    BoObjectTypes.oPickLists, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oPickLists,
                        TableName = "OPKL",
                        TablePrimaryKeyFields = new List<string> { "AbsEntry" }
                    }
                },
                { 
                    BoObjectTypes.oPaymentRunExport, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oPaymentRunExport,
                        TableName = "OPEX",
                        TablePrimaryKeyFields = new List<string> { "AbsEntry" }
                    }
                },
                { 
                    BoObjectTypes.oUserQueries, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oUserQueries,
                        TableName = "OUQR",
                        TablePrimaryKeyFields = new List<string> { "IntrnalKey", "QCategory" }
                    }
                },
                { 
                    BoObjectTypes.oMaterialRevaluation, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oMaterialRevaluation,
                        TableName = "OMRV",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oCorrectionPurchaseInvoice, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oCorrectionPurchaseInvoice,
                        TableName = "OCPI",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oCorrectionPurchaseInvoiceReversal, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oCorrectionPurchaseInvoiceReversal,
                        TableName = "OCPV",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oCorrectionInvoice, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oCorrectionInvoice,
                        TableName = "OCSI",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oCorrectionInvoiceReversal, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oCorrectionInvoiceReversal,
                        TableName = "OCSV",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oContractTemplates, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oContractTemplates,
                        TableName = "OCTT",
                        TablePrimaryKeyFields = new List<string> { "TmpltName" }
                    }
                },
                { 
                    BoObjectTypes.oEmployeesInfo, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oEmployeesInfo,
                        TableName = "OHEM",
                        TablePrimaryKeyFields = new List<string> { "empID" }
                    }
                },
                { 
                    BoObjectTypes.oCustomerEquipmentCards, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oCustomerEquipmentCards,
                        TableName = "OINS",
                        TablePrimaryKeyFields = new List<string> { "insID" }
                    }
                },
                { 
                    BoObjectTypes.oWithholdingTaxCodes, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oWithholdingTaxCodes,
                        TableName = "OWHT",
                        TablePrimaryKeyFields = new List<string> { "WTCode" }
                    }
                },
                { 
                    BoObjectTypes.oBillOfExchangeTransactions, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oBillOfExchangeTransactions,
                        TableName = "OBOT",
                        TablePrimaryKeyFields = new List<string> { "AbsEntry" }
                    }
                },
                { 
                    BoObjectTypes.oKnowledgeBaseSolutions, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oKnowledgeBaseSolutions,
                        TableName = "OSLT",
                        TablePrimaryKeyFields = new List<string> { "SltCode" }
                    }
                },
                { 
                    BoObjectTypes.oServiceContracts, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oServiceContracts,
                        TableName = "OCTR",
                        TablePrimaryKeyFields = new List<string> { "ContractID" }
                    }
                },
                { 
                    BoObjectTypes.oServiceCalls, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oServiceCalls,
                        TableName = "OSCL",
                        TablePrimaryKeyFields = new List<string> { "callID" }
                    }
                },
                { 
                    BoObjectTypes.oUserKeys, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oUserKeys,
                        TableName = "OUKD",
                        TablePrimaryKeyFields = new List<string> { "KeyId", "TableName" }
                    }
                },
                { 
                    BoObjectTypes.oQueue, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oQueue,
                        TableName = "OQUE",
                        TablePrimaryKeyFields = new List<string> { "queueID" }
                    }
                },
                { 
                    BoObjectTypes.oSalesForecast, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oSalesForecast,
                        TableName = "OFCT",
                        TablePrimaryKeyFields = new List<string> { "AbsID" }
                    }
                },
                { 
                    BoObjectTypes.oTerritories, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oTerritories,
                        TableName = "OTER",
                        TablePrimaryKeyFields = new List<string> { "territryID" }
                    }
                },
                { 
                    BoObjectTypes.oIndustries, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oIndustries,
                        TableName = "OOND",
                        TablePrimaryKeyFields = new List<string> { "IndCode" }
                    }
                },
                { 
                    BoObjectTypes.oProductionOrders, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oProductionOrders,
                        TableName = "OWOR",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oDownPayments, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oDownPayments,
                        TableName = "ODPI",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oPurchaseDownPayments, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oPurchaseDownPayments,
                        TableName = "ODPO",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oPackagesTypes, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oPackagesTypes,
                        TableName = "OPKG",
                        TablePrimaryKeyFields = new List<string> { "PkgCode" }
                    }
                },
                { 
                    BoObjectTypes.oUserObjectsMD, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oUserObjectsMD,
                        TableName = "OUDO",
                        TablePrimaryKeyFields = new List<string> { "Code" }
                    }
                },
                { 
                    BoObjectTypes.oTeams, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oTeams,
                        TableName = "OHTM",
                        TablePrimaryKeyFields = new List<string> { "teamID" }
                    }
                },
                { 
                    BoObjectTypes.oRelationships, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oRelationships,
                        TableName = "OORL",
                        TablePrimaryKeyFields = new List<string> { "OrlCode" }
                    }
                },
                { 
                    BoObjectTypes.oUserPermissionTree, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oUserPermissionTree,
                        TableName = "OUPT",
                        TablePrimaryKeyFields = new List<string> { "AbsId" }
                    }
                },
                { 
                    BoObjectTypes.oActivityStatus, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oActivityStatus,
                        TableName = "OCLA",
                        TablePrimaryKeyFields = new List<string> { "statusID" }
                    }
                },
                { 
                    BoObjectTypes.oChooseFromList, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oChooseFromList,
                        TableName = "OCHF",
                        TablePrimaryKeyFields = new List<string> { "ObjName" }
                    }
                },
                { 
                    BoObjectTypes.oFormattedSearches, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oFormattedSearches,
                        TableName = "CSHS",
                        TablePrimaryKeyFields = new List<string> { "IndexID" }
                    }
                },
                { 
                    BoObjectTypes.oAttachments2, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oAttachments2,
                        TableName = "OATC",
                        TablePrimaryKeyFields = new List<string> { "AbsEntry" }
                    }
                },
                { 
                    BoObjectTypes.oUserLanguages, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oUserLanguages,
                        TableName = "OLNG",
                        TablePrimaryKeyFields = new List<string> { "Code" }
                    }
                },
                { 
                    BoObjectTypes.oMultiLanguageTranslations, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oMultiLanguageTranslations,
                        TableName = "OMLT",
                        TablePrimaryKeyFields = new List<string> { "TranEntry" }
                    }
                },
                { 
                    BoObjectTypes.oDynamicSystemStrings, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oDynamicSystemStrings,
                        TableName = "SDIS",
                        TablePrimaryKeyFields = new List<string> { "ColumnId", "FormId", "ItemId", "Language" }
                    }
                },
                { 
                    BoObjectTypes.oHouseBankAccounts, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oHouseBankAccounts,
                        TableName = "DSC1",
                        TablePrimaryKeyFields = new List<string> { "AbsEntry" }
                    }
                },
                { 
                    BoObjectTypes.oBusinessPlaces, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oBusinessPlaces,
                        TableName = "OBPL",
                        TablePrimaryKeyFields = new List<string> { "BPLId" }
                    }
                },
                { 
                    BoObjectTypes.oLocalEra, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oLocalEra,
                        TableName = "OJPE",
                        TablePrimaryKeyFields = new List<string> { "Code" }
                    }
                },
                { 
                    BoObjectTypes.oNotaFiscalCFOP, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oNotaFiscalCFOP,
                        TableName = "OCFP",
                        TablePrimaryKeyFields = new List<string> { "ID" }
                    }
                },
                { 
                    BoObjectTypes.oNotaFiscalCST, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oNotaFiscalCST,
                        TableName = "OTSC",
                        TablePrimaryKeyFields = new List<string> { "ID" }
                    }
                },
                { 
                    BoObjectTypes.oNotaFiscalUsage, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oNotaFiscalUsage,
                        TableName = "OUSG",
                        TablePrimaryKeyFields = new List<string> { "ID" }
                    }
                },
                { 
                    BoObjectTypes.oClosingDateProcedure, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oClosingDateProcedure,
                        TableName = "OCDP",
                        TablePrimaryKeyFields = new List<string> { "ClsDateNum" }
                    }
                },
                { 
                    BoObjectTypes.oBPFiscalRegistryID, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oBPFiscalRegistryID,
                        TableName = "OCNA",
                        TablePrimaryKeyFields = new List<string> { "AbsId" }
                    }
                },
                { 
                    BoObjectTypes.oSalesTaxInvoice, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oSalesTaxInvoice,
                        TableName = "OTSI",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oPurchaseTaxInvoice, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oPurchaseTaxInvoice,
                        TableName = "OTPI",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oStockTransferDraft, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oStockTransferDraft,
                        TableName = "ODRF",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oReturnRequest, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oReturnRequest,
                        TableName = "ORRR",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oGoodsReturnRequest, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oGoodsReturnRequest,
                        TableName = "OPRR",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oPurchaseQuotations, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oPurchaseQuotations,
                        TableName = "OPQT",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oInventoryTransferRequest, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oInventoryTransferRequest,
                        TableName = "OWTQ",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                },
                { 
                    BoObjectTypes.oPurchaseRequest, new SapObjDescription { 
                        ObjectType = BoObjectTypes.oPurchaseRequest,
                        TableName = "OPRQ",
                        TablePrimaryKeyFields = new List<string> { "DocEntry" }
                    }
                }
            };
        }
    }
}
