/*
 * Fills document lines with batch, serial and bin allocations taken from cached data in
 * BusinessParameterConstants: its buffer keyed by LineId + "_" + ItemCode, and DataTable or JSON
 * properties stored on the bp container. The allocation methods look that data up and drop entries
 * outside capacity. Then they either take one free serial and record its AbsEntry in the caller's
 * shared allocatedSerials list, or query candidate batches, attach bins and insert them as loose
 * allocations, raising the shared saveData flag. Cache methods pass deserialized tables to
 * DivideAndWriteToFile, UpdateFromAP rewrites existing loose allocations, and SerialToBatchMapper
 * builds and runs SQL per batch row.
 */
using CylaLia.Base.Extensions;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.Tools {
    public partial class BusinessItemTools {
         
        /// <summary>
        /// Returns the value of the first listed property that store holds, taking the names from a
        /// semicolon-separated list in their written order. For example, " A;;B; " is trimmed to
        /// "A;;B" and split into A and B. store["A"] is returned if A is found, otherwise
        /// store["B"], otherwise null. A null or blank list returns null without touching store.
        /// </summary>
        public static object TrySetNAProperty( string propertyNames , Properties store )
        {
            if ( string.IsNullOrWhiteSpace( propertyNames ) )
                return null;
            // Trimming spaces first and then semicolons removes separators at both ends, and
            // RemoveEmptyEntries drops the empty entry that ";;" leaves in the middle. The single
            // names are not trimmed, so "A; B" looks up " B" with its leading space.
            propertyNames = propertyNames.Trim().Trim(';');

            foreach(var propertyName in propertyNames.Split( new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries ) )
            {
                try
                {
                    // IndexOf gives -1 when the name is absent, so any index of zero or more
                    // counts as found and the loop stops at the first hit.
                    if ( store.IndexOf( propertyName ) > -1 )
                         return store[propertyName];
                }
                catch(Exception exc )
                {
                    // Any failure while reading is rethrown as a new Exception whose text carries
                    // the property name, the store's ItemCode and only the message of the original
                    // exception.
                    throw new Exception( $"Error while getting respective alias property '{propertyName}' value for item code '{store.GetValue<string>("ItemCode")}' -> {exc.Message} " );
                }
            }
            return null;
        }
      
        /// <summary>
        /// Copies ApQty and a resolved bin onto line from the buffer entry for this line and item.
        /// The key joins LineId and itemCode with an underscore, so LineId 3 and item "X1" give
        /// "3_X1". When no entry matches, line is left untouched.
        /// </summary>
        public static void GetResAp( SubBusinessItemContainer bp , string itemCode , SubBusinessItemContainer line )
        {
            // FirstOrDefault over the key/value pairs yields a default pair when no key matches,
            // so its Value is null and the null check that follows means that no entry was found.
            var resAp = BusinessParameterConstants.buffer
                                .FirstOrDefault( w => w.Key == ( line["LineId"].ToString() + "_" + itemCode ) ).Value;
            if ( resAp != null )
            {
                // Only the first allocation item is used, so a matched entry must hold at least
                // one item, or the index access throws.
                var props = resAp.ProceedOpenQuantityAutoAllocationItems[0];
                
                line["ApQty"] = props.ApQty;
                // resApGetAllocationBin.EqualsIC reports through its bool result whether a bin was
                // found for the item and the cached BinAbsEntry. On false, BinAbs is cleared to
                // null instead of keeping an old value.
                line["BinAbs"] = 
                    BusinessParameterConstants.resApGetAllocationBin.EqualsIC( itemCode , props.BinAbsEntry , out int binAbsEntry )
                    ? binAbsEntry.ToString() : null;
            }

        }
        /// <summary>
        /// Allocates from a JSON payload stored on bp under
        /// "BP_Res_Data_For_ItemCode_{item}_Warehouse_{whs}" and not from the buffer. A serial item
        /// gets one free serial. A batch item gets the batches returned by BuildSubLine, each with
        /// a bin looked up in the payload. Items that are neither batch nor serial managed, or that
        /// have no payload, are left unchanged.
        /// </summary>
        [Obsolete("This method is Obsolete, preffered usage of GetPackingResAp or GetFEFOResAp")]
        public static void GetRes( SubBusinessItemContainer bp , string itemCode , decimal qty , bool isBatched , bool isSerial , SubBusinessItemContainer line , List<long> allocatedSerials )
        {
            var whs = line["WhsCode"] as string;
            var resAp = bp.Properties.FirstOrDefault( r => r.Name.EqualsIC( $@"BP_Res_Data_For_ItemCode_{itemCode}_Warehouse_{line["WhsCode"] as string}" ) );
            if ( resAp == null )
                return;
            if ( !isBatched && !isSerial )
                return;
            // The payload sits in the property's DataJson value and must be a string, because the
            // explicit cast throws on any other type.
            var dataJson = (string)resAp["DataJson"];
            BusinessParameterConstants.BinServeResAPCacheItem data = BusinessParameterConstants.binServeResAPCacheAlgorithmHandler.Deserialize( dataJson );
            // Entries outside capacity are removed before counting, so total counts only the
            // entries that can still be used, and an empty remainder ends the call with saveData
            // unchanged.
            BusinessParameterConstants.binServeResAPCacheAlgorithmHandler.IterateAndRemoveOutsideCapacity( data.Data );
            var total = data.Data.Count;
            if ( total == 0 )
                return;
            if ( isSerial )
            {
                // Because the loop breaks right after the first insert, i is always 1 when
                // InsertBatchOrSerialProps runs, so every serial allocation is made with quantity
                // 1.
                var i = 0;
                foreach ( var sn in data.Data )
                {

                    // An entry is skipped when it has no bin or when an earlier line already took
                    // its AbsEntry. The int value widens to long to match the shared
                    // allocatedSerials list, which keeps two lines from receiving the same serial.
                    if ( sn["BinAbsEntry"] == null || allocatedSerials.Contains( (int)sn["AbsEntry"] ) )
                        continue;
                    // The AbsEntry is recorded before the insert, so any later call that gets the
                    // same list sees this serial as taken.
                    allocatedSerials.Add( (int)sn["AbsEntry"] );
                    i++;
                    InsertBatchOrSerialProps( line , line , sn ,
                        sn["SystemSerialNumber"] as string , i == 1 ? 1 : -1 , false );
                    break;
                }
                // saveData is raised after the loop whether or not a serial was found, because at
                // least one cached entry survived the capacity filter.
                BusinessParameterConstants.saveData = true;
                return;
            }
            // From here on only batch-managed items remain. The serial case has returned, and so
            // has the case of items with neither batches nor serials.
            var bts = BuildSubLine( line , itemCode , whs , qty );
            bts.ForEach( r =>
            {
                if ( bp.BinsEnabled )
                {

                    // The payload is searched for an entry of this batch that holds at least the
                    // requested quantity. It returns that entry's bin or -1, and a remaining
                    // quantity or -1.
                    TryGetBinAbsEntryAndQty( data , r["BatchNumber"] as string , (decimal)r["Quantity"] , out int binAbsEntry , out decimal luesseQty );
                    if ( binAbsEntry != -1 && luesseQty < 0 )
                    {
                        r["Quantity"] = (decimal)r["Quantity"] + luesseQty;

                    }
                    // A batch with no suitable cached entry is still allocated, with BinAbs set to
                    // null.
                    r["BinAbs"] = binAbsEntry == -1 ? null : binAbsEntry.ToString();
                }
            } );
            // All candidate batches are inserted as loose allocations, including those whose bin
            // could not be resolved.
            TryAllocate( line , bts ); 
            BusinessParameterConstants.saveData = true;
        }
        /// <summary>
        /// Does the same allocation as GetRes, but its data comes from the buffer entry keyed by
        /// LineId + "_" + itemCode. The entry is read through the DeserializeResAP handler, and
        /// batch bins come from TryGetBinAbsEntryAndQtyForPackages.
        /// </summary>
        public static void GetPackingResAp ( SubBusinessItemContainer bp , string itemCode , decimal qty , bool isBatched , bool isSerial , SubBusinessItemContainer line , List<long> allocatedSerials )
        {
            var whs = line["WhsCode"] as string;
            // The key has the same form as in GetResAp, so LineId 7 and item "A" look up "7_A". A
            // line with no cached entry receives no allocation.
            var resAp = BusinessParameterConstants.buffer.FirstOrDefault( w => w.Key == (line["LineId"].ToString() + "_" + itemCode ) ).Value;
            if ( resAp == null ) 
                return;
            if ( !isBatched && !isSerial )
                return;
            var dataJson = resAp;
            BusinessParameterConstants.BinServeResApCacheAlgorithmHandler.ResApCacheItem data = BusinessParameterConstants.binServeResApCacheAlgorithmHandler.DeserializeResAP( dataJson );
            // The capacity filter changes the deserialized list before it is counted and scanned,
            // so removed entries are never offered as serials or bins.
            BusinessParameterConstants.binServeResApCacheAlgorithmHandler.IterateAndRemoveOutsideCapacity( data.ProceedOpenQuantityAutoAllocationItems );
            var total = data.ProceedOpenQuantityAutoAllocationItems.Count;
            if ( total == 0 )
                return;
            if ( isSerial )
            {
                var i = 0;
                foreach ( var sn in data.ProceedOpenQuantityAutoAllocationItems )
                {

                    // The rules here are the same as in GetRes: an entry needs a bin and an
                    // AbsEntry not yet in the shared allocatedSerials list, and only the first
                    // such entry is used, with quantity 1.
                    if ( sn["BinAbsEntry"] == null || allocatedSerials.Contains( (int)sn["AbsEntry"] ) )
                        continue;
                    allocatedSerials.Add( (int)sn["AbsEntry"] );
                    i++;
                    InsertBatchOrSerialProps( line , line , sn ,
                        sn["SystemSerialNumber"] as string , i == 1 ? 1 : -1 , false );
                    break;
                }
                BusinessParameterConstants.saveData = true;
                return;
            }
            else if ( isBatched ) 
            {

                var bts = BuildSubLine( line , itemCode , whs , qty );
                bts.ForEach( r =>
                {
                    if ( bp.BinsEnabled )
                    {
                        // The package variant scans ProceedOpenQuantityAutoAllocationItems for the
                        // first entry of this batch whose cached Qty covers the requested
                        // quantity.
                        TryGetBinAbsEntryAndQtyForPackages( data , r["BatchNumber"] as string , (decimal)r["Quantity"] , out int binAbsEntry , out decimal luesseQty );
                        if ( binAbsEntry != -1 && luesseQty < 0 )
                        {
                            r["Quantity"] = (decimal)r["Quantity"] + luesseQty;

                        }
                        r["BinAbs"] = binAbsEntry == -1 ? null : binAbsEntry.ToString();
                    }
                } );
                // saveData is raised only after the candidate batches have been inserted into the
                // line's loose allocations.
                TryAllocate( line , bts );
                BusinessParameterConstants.saveData = true;
            }
        }
        /// <summary>
        /// Works like GetPackingResAp, but first rebuilds the buffer when it is empty, passing this
        /// bp as the only business item. In the batch branch it resolves bins with
        /// TryGetBinAbsEntryAndQty.
        /// </summary>
        public static void GetFEFOResAp ( SubBusinessItemContainer bp , string itemCode , decimal qty , bool isBatched , bool isSerial , SubBusinessItemContainer line , List<long> allocatedSerials )
        {
            // Recache when the buffer is empty
            if ( BusinessParameterConstants.buffer.Count <= 0 )
            {
                var list = new List<BusinessItem>();
                list.Add( bp );
                Globals.SystemLog.Info( $"Recaching Batch and Serial Auto Allocation - Line Item: {itemCode}" );
                // The rebuild runs only when the buffer holds no entries at all. A buffer that
                // holds other lines' entries but none for this line is not refilled, and the
                // lookup below then returns early.
                BusinessParameterConstants.PrepareResAPCacheItems_OLD( BusinessParameterConstants.resApSql , list );
            }

            var whs = line["WhsCode"] as string;

            // The lookup comes after the optional rebuild, so a freshly rebuilt buffer is searched
            // in the same call.
            var resAp = BusinessParameterConstants.buffer.FirstOrDefault( w => w.Key == ( line["LineId"].ToString() + "_" + itemCode ) ).Value;
            if ( resAp == null )
                return;
            if ( !isBatched && !isSerial )
                return;
            var dataJson = resAp;
            BusinessParameterConstants.BinServeResApCacheAlgorithmHandler.ResApCacheItem data = BusinessParameterConstants.binServeResApCacheAlgorithmHandler.DeserializeResAP( dataJson );
            BusinessParameterConstants.binServeResApCacheAlgorithmHandler.IterateAndRemoveOutsideCapacity( data.ProceedOpenQuantityAutoAllocationItems );
            var total = data.ProceedOpenQuantityAutoAllocationItems.Count;
            if ( total == 0 )
                return;
            if ( isSerial )
            {
                var i = 0;
                foreach ( var sn in data.ProceedOpenQuantityAutoAllocationItems )
                {

                    if ( sn["BinAbsEntry"] == null || allocatedSerials.Contains( (int)sn["AbsEntry"] ) )
                        continue;
                    allocatedSerials.Add( (int)sn["AbsEntry"] );
                    i++;
                    InsertBatchOrSerialProps( line , line , sn ,
                        sn["SystemSerialNumber"] as string , i == 1 ? 1 : -1 , false );
                    break;
                }
                BusinessParameterConstants.saveData = true;
                return;
            }
            else
            {
                // Candidate batches come from the database query in BuildSubLine. The cached
                // entries only supply their bins.
                var bts = BuildSubLine( line , itemCode , whs , qty );
                bts.ForEach( r =>
                {
                    if ( bp.BinsEnabled )
                    {
                        TryGetBinAbsEntryAndQty( data , r["BatchNumber"] as string , (decimal)r["Quantity"] , out int binAbsEntry , out decimal luesseQty );
                        if ( binAbsEntry != -1 && luesseQty < 0 )
                        {
                            r["Quantity"] = (decimal)r["Quantity"] + luesseQty;

                        }
                        r["BinAbs"] = binAbsEntry == -1 ? null : binAbsEntry.ToString();
                    }
                } );
                TryAllocate( line , bts );
                BusinessParameterConstants.saveData = true;
            }

        }

        private static List<SubBusinessItemContainer> BuildSubLine( SubBusinessItemContainer line , string itemCode , string whs , decimal qty )
        {
            List<SubBusinessItemContainer> subLines = new List<SubBusinessItemContainer>() ;
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add( "@SYSTEM_CALL_QUERY" , 1 );
            parameters.Add( "@ItemCode" , itemCode );
            parameters.Add( "@WhsCode" , whs );
            parameters.Add( "@qty" , qty );

            // The direct cast needs the query to return a List<string>, because any other result
            // type throws an InvalidCastException here.
            var result = (List<string>)(new DBService().ExecuteQueryWithParameters(BusinessParameterConstants.selectBatch , parameters ));
            foreach(var rn in result )
            {
                string str = rn as string;
                dynamic resultObject = Newtonsoft.Json.JsonConvert.DeserializeObject( str );
                SubBusinessItemContainer nb = new SubBusinessItemContainer( default , default);
                // sQty fills both Quantity and CompQty, so the two start equal, and the callers
                // change only Quantity.
                nb["Quantity"] = (decimal)resultObject.sQty ;
                nb["CompQty"] = (decimal)resultObject.sQty;
                nb["BatchNumber"] = (string)resultObject.DistNumber;
                subLines.Add( nb );
            }
            
            return subLines;
        }

        /// <summary>
        /// Writes the packed-allocation table stored on bp for the line's item through the
        /// handler's DivideAndWriteToFile with false as its flag. Nothing is written for a
        /// warehouse missing from hasPackedResApCache. Nothing is written for a line lacking a
        /// NoPacked property or whose NoPacked value is "Yes". Nothing is written when bp has no
        /// table for the item.
        /// </summary>
        public static void GetPackingResApCache( SubBusinessItemContainer bp , SubBusinessItemContainer line )
        {
            var itemCode = line["ItemCode"] as string;
            // This key holds only the item code, unlike the ResAp keys below, which also carry the
            // warehouse.
            var dataPackedTabKey = $@"BP_PackedResAp_Tabele_For_ItemCode_{itemCode}";
            if ( !BusinessParameterConstants.hasPackedResApCache.Contains( line["WhsCode"] as string ) )
                return;
            var noPacked = line.Properties.FirstOrDefault( r => r.Name.EqualsIC( "NoPacked" ) );
            // A line without any NoPacked property is skipped, just like one that says "Yes".
            if ( noPacked == null )
                return;
            if ( (string)noPacked["Value"] == "Yes" )
                return;
            var bn = bp.Properties.FirstOrDefault( r => r.Name.EqualsIC( dataPackedTabKey ) );
            if ( bn == null )
                return;
            // The DataJson value here is a DataTable and not a string, and the `as` cast gives
            // null for any other type.
            var tab = bn["DataJson"] as System.Data.DataTable;
            var data = BusinessParameterConstants.binServeResApCacheAlgorithmHandler.Deserialize( dataPackedTabKey , (string)line["WhsCode"] , tab );
            BusinessParameterConstants.binServeResApCacheAlgorithmHandler.DivideAndWriteToFile( data , false );
        } 

        /// <summary>
        /// Scans the cached entries in order, and the first entry whose SystemSerialNumber matches
        /// batch and whose Qty covers qty decides the result. For example, Qty "10", qty 4 and
        /// BinAbsEntry "7" give ret 7 and lozQty 6. Entries of the same batch with too little
        /// quantity are passed over. When nothing matches, both outputs stay -1.
        /// </summary>
        private static void TryGetBinAbsEntryAndQty( BusinessParameterConstants.BinServeResAPCacheAlgorithmHandler.ResAPCacheItem data , string batch , decimal qty , out int ret , out decimal lozQty )
        {
            ret = -1;
            lozQty = -1;
            foreach(var en in data.Data )
            {
                if(((string)en["SystemSerialNumber"]).EqualsICIC(batch))
                {
                    // Prefixing "" turns the Qty value into a string for decimal.Parse, which uses
                    // the current culture. A null Qty becomes "" and makes the parse throw.
                    if ( decimal.Parse("" + en["Qty"] ) >= qty)
                    {
                        if ( LibaryTools.TryConvert<int>( en["BinAbsEntry"] as string , out int va ) )
                        {
                            
                            ret = va;
                            lozQty = decimal.Parse("" + en["Qty"]) - qty;
                        }
                        // The method returns here even when BinAbsEntry does not convert to an
                        // int. In that case both outputs stay -1 and no later entry is tried.
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// This is the same scan as TryGetBinAbsEntryAndQty, run over
        /// ProceedOpenQuantityAutoAllocationItems of the buffer item type. Its result rules are
        /// identical: the first matching entry with enough Qty decides, and -1/-1 means no usable
        /// match.
        /// </summary>
        private static void TryGetBinAbsEntryAndQtyForPackages( BusinessParameterConstants.BinServeResApCacheAlgorithmHandler.ResApCacheItem data , string batch , decimal qty , out int ret , out decimal lozQty )
        {
            ret = -1;
            lozQty = -1;
            foreach ( var en in data.ProceedOpenQuantityAutoAllocationItems)
            {
                if ( ( (string)en["SystemSerialNumber"] ).EqualsICIC( batch ) )
                {
                    if ( decimal.Parse( "" + en["Qty"] ) >= qty )
                    {
                        if ( LibaryTools.TryConvert<int>( en["BinAbsEntry"] as string , out int va ) )
                        {

                            ret = va;
                            lozQty = decimal.Parse( "" + en["Qty"] ) - qty;
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Sums the quantities of the line's loose bin allocations for its item into one new
        /// allocation, leaving out allocations whose AbsEntry is already in allocatedSerials. For
        /// example, quantities 2, 3 and 5 with the 3 already taken give 7. It also sets the line's
        /// OtherBatches flag.
        /// </summary>
        public static SubBusinessItemContainer GetBatch( SubBusinessItemContainer line , List<string> allocatedBatches , List<long> allocatedSerials )
        {
            var itemCode = line["ItemCode"] as string;
            // The first group whose ItemCode equals the line's item is used, compared with plain
            // case-sensitive Equals. Groups without an ItemCode are skipped.
            var tes = line.LooseBinAllocations.FirstOrDefault( r =>
            r["ItemCode"] != null && ((string)r["ItemCode"]).Equals(itemCode ) );
            List<SubBusinessItemContainer> localAllocations = new List<SubBusinessItemContainer>();
            if ( tes != null )
            {
              // BinAllocations must be a List<SubBusinessItemContainer>. Otherwise `as` gives null
              // and the loop below throws.
              localAllocations = tes.BinAllocations as List<SubBusinessItemContainer>;
            }

            decimal ret = decimal.Zero;
            bool bo = false;
            foreach ( var r in localAllocations)
            {
                // The batch check runs before the serial skip, so an allocation whose serial is
                // already taken can still set OtherBatches to "Yes".
                if(bo == false && allocatedBatches.Contains(r["BatchNumber"] as string))
                {
                    bo = true;
                }
                // A null AbsEntry is never treated as taken. When present, it is unboxed as int,
                // so it must be stored as a boxed int.
                if( r["AbsEntry"] != null && allocatedSerials.Contains( (int)r["AbsEntry"] ) )
                {
                    continue;
                }
                ret += (decimal)r["Quantity"];
            }
            SubBusinessItemContainer newBin = new SubBusinessItemContainer( default , default );
            newBin["Quantity"] = ret;
            newBin["AbsEntry"] = null;
            newBin["CompQty"] = 1m;
            newBin["PackageQty"] = 1;
            newBin["TotalPackageQty"] = 1;
            newBin["InternalSerialNumber"] = null;
            // The line's BatchNumber goes into SystemSerialNumber, while BatchNumber itself is
            // cleared on the new allocation.
            newBin["SystemSerialNumber"] = line["BatchNumber"] as string;
            newBin["BatchNumber"] = null;
            newBin["X_CT_O"] = 1;
            line["OtherBatches"] = bo ? "Yes" : "No";
            return newBin;

        }

        public static void HandleProductionBatches( WebAPI.Model.BusinessItem.BusinessItemContainer bi , int docEntry , List<string> styles )
        {
        }

        /// <summary>
        /// Inserts each lot as a loose allocation on line in list order. An empty list inserts
        /// nothing.
        /// </summary>
        public static void TryAllocate( SubBusinessItemContainer line , List<SubBusinessItemContainer> lots )
        {
            foreach ( var r in lots )
            {
                line.InsertLooseAllocation( r );
            }
        }

        public static void EnsureRequiredBatch( BusinessItemContainer bi , string itemCode , int line )
        {
        }

        /// <summary>
        /// Looks up the bp table named "BP_ResAp_Tabele_For_ItemCode_{item}_Warehouse_{whs}" for
        /// the line. It deserializes the table under that same name and the warehouse, then writes
        /// it through DivideAndWriteToFile with the method's default arguments. A missing table is
        /// a no-op.
        /// </summary>
        public static void GetResApCache( SubBusinessItemContainer bp , SubBusinessItemContainer line )
        {
            var resAp = bp.Properties.FirstOrDefault( r => r.Name.EqualsIC( $@"BP_ResAp_Tabele_For_ItemCode_{line["ItemCode"] as string}_Warehouse_{line["WhsCode"] as string}" ) );
            if ( resAp == null )
                return;
            var tab = resAp["DataJson"] as System.Data.DataTable;

            var data = BusinessParameterConstants.binServeResAPCacheAlgorithmHandler.Deserialize( $@"BP_ResAp_Tabele_For_ItemCode_{line["ItemCode"] as string}_Warehouse_{line["WhsCode"] as string}" , (string)line["WhsCode"] , tab );
            BusinessParameterConstants.binServeResAPCacheAlgorithmHandler.DivideAndWriteToFile( data );
        }

        /// <summary>
        /// This is the same lookup and deserialization as GetResApCache. The only difference is
        /// that DivideAndWriteToFile receives true as its flag.
        /// </summary>
        public static void GetMarketingDocumentResApCache(SubBusinessItemContainer bp , SubBusinessItemContainer line )
        {
            var resAp = bp.Properties.FirstOrDefault( r => r.Name.EqualsIC( $@"BP_ResAp_Tabele_For_ItemCode_{line["ItemCode"] as string}_Warehouse_{line["WhsCode"] as string}" ) );
            if ( resAp == null )
                return;
            var tab = resAp["DataJson"] as System.Data.DataTable;

            var data = BusinessParameterConstants.binServeResAPCacheAlgorithmHandler.Deserialize( $@"BP_ResAp_Tabele_For_ItemCode_{line["ItemCode"] as string}_Warehouse_{line["WhsCode"] as string}" , (string)line["WhsCode"] , tab );
            BusinessParameterConstants.binServeResAPCacheAlgorithmHandler.DivideAndWriteToFile( data , true );
        }

        /// <summary>
        /// Rewrites each loose allocation of bi by trying the switch cases in order. The first case
        /// leaves batch allocations alone unless expiry must be filled and is missing. The second
        /// fills a serial's missing expiry from its cached AbsEntry. The third re-resolves serial
        /// allocations. The default case handles batch allocations that lack an expiry when
        /// updateExpirationDate is set.
        /// </summary>
        public static void UpdateFromAP( BusinessItemContainer bi , List<long>  allocatedSerials, bool updateExpirationDate = false)
        {
            foreach (var alloc in bi.LooseBinAllocations)
            {
               switch (alloc)
                {
                    case var _ when !string.IsNullOrEmpty( alloc.ValueToString( "BatchNumber" ) ) &&  ( !updateExpirationDate || alloc["ExpirationDate"] != null):
                       break;
                                // do nothing                        
                    case var _ when string.IsNullOrEmpty( alloc.ValueToString( "BatchNumber" ) ) && updateExpirationDate && alloc["ExpirationDate"] == null && alloc["ResAp_SN"] != null:
                        // Convert.ToInt32 accepts the stored AbsEntry whether it is boxed as a
                        // string, an int or a long.
                        var getValue = Convert.ToInt32(alloc["ResAp_SN"]);
                        var res = BusinessParameterConstants.buffer.FirstOrDefault( w => w.Key == ( bi["LineId"].ToString() + "_" + bi["ItemCode"] ) ).Value;

                        // The buffer entry is keyed by bi's LineId and ItemCode. When it is
                        // missing or holds no item with this AbsEntry, the allocation is left
                        // unchanged.
                        if ( res != null && res.ProceedOpenQuantityAutoAllocationItems.Any( r => ((int)r["AbsEntry"]) == getValue))
                        {
                            alloc["ExpirationDate"] = res.ProceedOpenQuantityAutoAllocationItems.FirstOrDefault( r => ( (int)r["AbsEntry"] ) == getValue)["ExpDate"];
                        }
                        break;
                    // Every remaining allocation without a batch is a serial. num starts at 1, so
                    // the bin defaults to 1 unless a cached bin resolves otherwise.
                    case var _ when string.IsNullOrEmpty( alloc.ValueToString( "BatchNumber" )):
                        var num = 1;
                        var res2 = BusinessParameterConstants.buffer.FirstOrDefault( w => w.Key == ( bi["LineId"].ToString() + "_" + bi["ItemCode"] ) ).Value;
                        var systemSeriel = alloc.ValueToString( "SystemSerialNumber" );
                        // Serials are matched against the buffer by SystemSerialNumber, and the
                        // first match provides ResAp_SN, the expiry date and the bin.
                        if(res2 != null && res2.ProceedOpenQuantityAutoAllocationItems.Any(r=>((string)r["SystemSerialNumber"]).EqualsICIC(systemSeriel)))
                        {
                            var obj = res2.ProceedOpenQuantityAutoAllocationItems.First( r => ( (string)r["SystemSerialNumber"] ).EqualsICIC(systemSeriel) );
                            alloc["ResAp_SN"] = obj["AbsEntry"];
                            alloc["ExpirationDate"] = obj["ExpDate"];
                            if ( obj["BinAbsEntry"] != null )
                            {
                                // The cached BinAbsEntry is resolved against bi's warehouse. A
                                // negative result falls back to 1, while a zero result survives
                                // and later clears BinAbs.
                                num = BusinessParameterConstants.TryGetExistingBinLocation(
                                    obj["BinAbsEntry"] as string ,
                                    bi["WhsCode"] as string );
                                if(num < 0)
                                    num = 1;
                            }
                        }
                        else
                        {
                            // When the buffer lacks the line or the serial, the handler is asked
                            // directly by item, warehouse and serial. This path never changes num,
                            // so the bin stays 1.
                            var binServeResApCacheAlgorithmHandler = BusinessParameterConstants.binServeResApCacheAlgorithmHandler;
                            var resAp = binServeResApCacheAlgorithmHandler.GetResAp( bi.ValueToString( "ItemCode" ) , bi.ValueToString( "WhsCode" ), alloc.ValueToString( "SystemSerialNumber" ) );
                  if(resAp != null)
                            {
                                
                                alloc["ResAp_SN"] = resAp["AbsEntry"];
                                alloc["ExpirationDate"] = resAp["ExpDate"];
                            }
                        }

                        // For example, num 0 gives BinAbs null and num 12 gives "12". Serials are
                        // then forced to quantity 1, and their batch cache fields are cleared.
                        if(num <= 0)
                        {
                            alloc["BinAbs"] = null;
                        }
                        else
                            alloc["BinAbs"] = "" + num;
                        alloc["Quantity"] = 1.0m;
                        alloc["CompQty"] = 1.0m;
                        alloc["ResAp_Q"] = null;
                        alloc["ResAp_B"] = null;
                        break;
                    default:
                        // The default case is reached only by a batch allocation that has no
                        // expiry while updateExpirationDate is true. Its bin is taken from the
                        // item and ResAp_B, and the cache fields are then cleared.
                        var q = (decimal)alloc["Quantity"];
                        var binAbsEntry = BusinessParameterConstants.resApGetAllocationBin.EqualsIC( bi.ValueToString( "ItemCode" ) ,
                            alloc.ValueToString( "ResAp_B" ) , out int bi2 )
                            ? bi2 : -1;
                        // Any bin result of 0 or less, including -1 when the lookup fails, leaves
                        // BinAbs null.
                        alloc["BinAbs"] = binAbsEntry > 0 ? "" + binAbsEntry : null;
                        alloc["ResAp_SN"] = null;
                        alloc["ResAp_B"] = null;
                        alloc["ExpirationDate"] = null;
                        break;
                }
            }
        }
        /// <summary>
        /// Builds a new loose allocation for one batch or serial with quantity qty and unit counts
        /// of 1. batchOrSerial goes into BatchNumber when isBatch is true and into
        /// SystemSerialNumber otherwise. The allocation is inserted into xw, and its bin comes from
        /// p's BinAbs sub-property.
        /// </summary>
        private static void InsertBatchOrSerialProps( SubBusinessItemContainer xw , SubBusinessItemContainer line , SubBusinessItemContainer p , string batchOrSerial , decimal qty , bool isBatch )
        {
            var batch = new SubBusinessItemContainer();
            batch["Quantity"] = qty;
            batch["CompQty"] = 1m;
            batch["PackageQty"] = 1;
            batch["TotalPackageQty"] = 1;
            batch["X_CT_O"] = 1;
            // All three identifiers are cleared first, so only the field chosen below is set and
            // the other two stay null.
            batch["BatchNumber"] = null;
            batch["InternalSerialNumber"] = null;
            batch["SystemSerialNumber"] = null;
            if ( isBatch )
                batch["BatchNumber"] = batchOrSerial;
            else
                batch["SystemSerialNumber"] = batchOrSerial;
            foreach ( var rr in p.SubItemProperties )
            {
                if ( rr.Value.Name.EqualsIC( "BinAbs" ) )
                {
                    // A BinAbs sub-property whose "BinAbs" value reads "0" leaves the bin null.
                    // Any other value copies its "Value" text under the property's own name.
                    if ( rr.Value.ValueToString( "BinAbs" ).EqualsIC( "0" ) )
                    {
                        batch["BinAbs"] = null;
                    }
                    else
                        batch[rr.Value.Name] = rr.Value.ValueToString( "Value" );
                    continue;

                }
            }
            xw.InsertLooseAllocation( batch );
        }

        /// <summary>
        /// Returns true when any property name in provider matches any string in match. An empty
        /// list on either side gives false.
        /// </summary>
        public static bool AnyHas(List<BusinessProperty> provider,List<string> match)
        {
            return provider.Any(w=>match.Any(r=>r.EqualsIC(w.Name)));
        }

        /// <summary>
        /// Returns the value of the first name in PropertyMap that provider has, so the order of
        /// PropertyMap sets the priority. Key appears only in the error message when none of the
        /// names is present. An empty map always throws.
        /// </summary>
        public static string TryGetValueFromMX(string Key, List<string> PropertyMap, SubBusinessItemContainer provider)
        {
            foreach (var val in PropertyMap)
            {
                if (provider.Properties.Any(r => r.Name.EqualsIC(val)))
                {
                    return provider.ValueToString(val);
                }
            }
            throw new KeyNotFoundException($@"Mapping Error, Key {Key} not found");
        }

        /// <summary>
        /// Makes a value fit for a quoted SQL literal by doubling its single quotes, so O'Neil
        /// becomes O''Neil. A null value gives an empty string.
        /// </summary>
        private static string SqlText( object value )
        {
            return ( value?.ToString() ?? string.Empty ).Replace( "'" , "''" );
        }

        /// <summary>
        /// Loads the batch rows that match bi's item and BatchNumber for the given origin header
        /// and line. For each row it builds one SQL script that records stock-allocation rows and a
        /// batch reference line. Every script is built before the first one runs, and the scripts
        /// then run in row order.
        /// </summary>
        public static void SerialToBatchMapper(BusinessItemContainer bi, string originHeader, string originLine, string targetHeader, string targetLine,bool isFromInvT = false) {
            // isFromInvT picks the batch number source for the Batches join, SNMDs or OINM. It
            // also adds the OINM/OITL document match to the filter, and "0 = 0" keeps the AND
            // chain valid when that match is not wanted.
            var orderReferences = BusinessItem.GetList($@"select distinct SNMDs.DistNumber[Number] , Batches.Quantity[Quantity] ,  SNMDs.MdAbsEntry[AbsNumber] , SNMDs.SysNumber[Internal],  Batches.ItemCode[ItemCode] ,Batches.WhsCode[WhsCode] , Batches.ItemLine[Line],
                                                        Batches.ExpDate[ExpDate] , Batches.MnfDate[MnfDate] , Batches.InDate[InDate] ,
                                                         /*
                                                        Batches.U_CTBR_ItemStyle[ItemStyle],Batches.U_CTBR_GrossWeight[GrossWeight],Batches.U_CTBR_TareWeight[TareWeight],
                                               */   ItemBatches.U_CTBR_ItemStyle[ItemStyle],ItemBatches.U_CTBR_GrossWeight[GrossWeight],ItemBatches.U_CTBR_TareWeight[TareWeight],
                                                Batches.U_CTBR_Carats[Carats] 
                                                , Batches.U_CTBR_AssemblyNum[AssemblyNum]
                                                , ItemBatches.AbsEntry [ItemWhsNum] , SNMDs.AbsEntry[InternalAbsEntry], Batches.AbsEntry[BatchAbsEntry]
                                               from OITL JOIN ITL1 
          on OITL.LogEntry = ITL1.LogEntry left JOIN ITL1 T0ITL1 on T0ITL1.MdAbsEntry = ITL1.SnBMDAbs inner join [@CTWAPI_OLINES] on [@CTWAPI_OLINES].U_BaseHeader = '{SqlText(originHeader)}' and [@CTWAPI_OLINES].U_BaseLine = '{SqlText(originLine)}' and [@CTWAPI_OLINES].U_HeaderCode = '{SqlText(bi["BaseRef"])}' and [@CTWAPI_OLINES].U_Line ='{SqlText(bi["BaseLine"])}' left outer JOIN ITT1 on ITT1.U_CTBR_ParentLogCode is not null and ITT1.U_CTBR_ParentLogCode = OITL.LogEntry and ITT1.Code = ITL1.ItemCode left join OINM
          on  OINM.DocEntry = ITT1.DocEntry and OINM.DocLine = ITT1.LineNum and OINM.ItemCode = ITt1.ItemCode  inner join OBTN AS SNMDs on SNMDs.SysNumber = T0ITL1.SysNumber and NOT SNMDs.Status = '3' 
                                            left outer join IBT1 SN on SN.BaseType = -3 and SN.BaseEntry = T0ITL1.LogEntry and SN.BaseNum = T0ITL1.SnBMDAbs  and SN.ItemCod = T0ITL1.ItemCode and SN.BaseLinNum = T0ITL1.ItmLineNum 
                                            Left outer join OBTN Batches on  Batches.DistNumber = IsNull(SN.DistNumber , {(isFromInvT ? "SNMDs" : "OINM")}.BatchNumber) and Batches.ItemCode = SNMDs.ItemCode /*and Batches.Quantity = SN.Quantity */
                                            left outer join OEBN on OEBN.ItemCode = Batches.ItemCode and OEBN.DistNumber = Batches.DistNumber and OEBN.WhsCode = Batches.WhsCode
                                            Left outer join OBTQ ItemBatches on ItemBatches.ItemCode = Batches.ItemCode and ItemBatches.SysNumber = Batches.SysNumber  and ItemBatches.WhsCode = OITL.Warehouse 
                                            left outer join OITM ItemM on ItemM.ManSerNum  = 'Y' and ItemM.QryGroup8  = 'Y' and ItemM.ItemCode = Batches.ItemCode
                                            where OITL.DocType = '59'" + $@" and {(isFromInvT ? "OINM.DocEntry = OITL.DocEntry and OINM.DocType = OITL.DocType" : "0 = 0")} and Batches.WhsCode = OITL.Location and ItemBatches.WhsCode = Batches.WhsCode and SNMDs.ItemCode = '{SqlText(bi.ValueToString( "ItemCode" ))}'  and ItemBatches.Quantity > 0 and ItemWhsNum = Batches.AbsEntry " + $@" and Batches.BatchNum = '{SqlText(bi.ValueToString( "BatchNumber" ))}'");
            List<string> opers = new List<string>();
            foreach (var row in orderReferences)
            {
                string oper = string.Empty;
                var parameters = new Dictionary<string, object>();

                // The dictionary is only logged and spliced into the SQL text; it is never passed
                // as bound parameters. Dates and strings are pre-quoted with QuotedForSQL for that
                // reason, and numbers are inserted bare.
                parameters.Add("DocEntry", bi["DocEntry"]);
                parameters.Add("DefaultBinAbsEntry", bi["BinAbsEntry"]);
                parameters.Add("LineNum", bi["LineNum"]);
                parameters.Add("ItemCode", bi["ItemCode"]);
                parameters.Add("BaseRef", bi["BaseRef"]);
                parameters.Add("BaseLine", bi["BaseLine"]);
                parameters.Add("Quantity", row.GetValue<decimal>("Quantity"));
                parameters.Add("Internal",  row.GetValue<int>( "Internal" ));
                parameters.Add( "DistNumber" , row.GetValue<string>("Number"));
                parameters.Add( "AbsNumber" , row.GetValue<int>( "AbsNumber" ));
                parameters.Add( "ExpDate" , row.GetValue<DateTime>( "ExpDate" ).QuotedForSQL());
                parameters.Add("MnfDate", row.GetValue<DateTime>("MnfDate").QuotedForSQL());
                parameters.Add("InDate", row.GetValue<DateTime>("InDate").QuotedForSQL());
                parameters.Add( "ItemStyle" , row.GetValue<string>("ItemStyle").QuotedForSQL());
                parameters.Add( "AssemblyRef" , row.GetValue<string>( "AssemblyNum" ).QuotedForSQL() );
                parameters.Add( "Carats" , row.GetValue<int>("Carats"));
                parameters.Add("ItemWhsNum", row.GetValue<int>("ItemWhsNum"));

                parameters.Add("BatchAbsEntry", row.GetValue<int>( "BatchAbsEntry" ) );
                parameters.Add("InternalAbsEntry", row.GetValue<int>( "InternalAbsEntry" ) );
                // GrossWeight is inserted into the script inside single quotes.
                var GrossWeight = row.GetValue<double>("GrossWeight");

                var TareWeight = row.GetValue<double>("TareWeight");

                BusinessParameterConstants.LogServe(QuantOps.SDK, $"Params: {Newtonsoft.Json.JsonConvert.SerializeObject(parameters)}");

                // The script first takes the VisOrder of an open temporary delivery line with the
                // same base as the sales line, falling back to LineNum. It inserts allocation rows
                // not yet recorded for the document line and sums the quantities already stored
                // under this DistNumber. After running the insert again, it sets every such row to
                // the row quantity minus that sum. For example, 10 minus an earlier 4 gives 6.
                oper = $@"
DECLARE @AllocActualQty decimal(19,6)
DECLARE @NumPerMsr decimal(19,6)
DECLARE @T0Quantity decimal(19,6)
DECLARE @CompeleteQuantity as decimal(19,6) 
DECLARE @DocEntry as int
DECLARE @AUTOGENTEMPLINE INT 

SET @AUTOGENTEMPLINE = 
ISNULL((SELECT TOP 1 do1.VisOrder
FROM ODLN oSQV
INNER JOIN DLN1 do1 ON do1.DocEntry = oSQV.DocEntry AND do1.BaseType = 17
WHERE do1.BaseEntry = (SELECT TOP 1 BaseEntry FROM SO1 WHERE SO1.VisOrder = {parameters["LineNum"]} AND SO1.DocEntry = {parameters["DocEntry"]})
AND do1.BaseLine = (SELECT TOP 1 BaseLine FROM SO1 WHERE SO1.VisOrder = {parameters["LineNum"]} AND SO1.DocEntry = {parameters["DocEntry"]})
AND oSQV.DocStatus = 'O' AND oSQV.U_CTBR_IsTemp = 'Y'), {parameters["LineNum"]})


INSERT INTO [@CTSRO_STOCKALLOCATED]
        (Code ,
        Name , 
        U_DocEntry , 
        U_DocLine , 
        U_DocNum  ,
        U_ItemCode  , 
        U_ItemName  , 
        U_WhsCode   , 
        U_ItmsGrpCod  , 
        U_ItmsGrpNam  , 
        U_DocDate  , 
        U_SYear , 
        U_SMonth , 
        U_CardCode , 
        U_CustSpplrCat  , 
        U_AutoCreate , 
        U_Quantity , 
        U_Status  , 
        U_DocStatus , 
        U_ChooseFromListDocumentType , 
        U_DistNumber , 
		U_MdAbsEntry , 
        ---
        U_ExpirationDate , 
        U_ManufacturingDate , 
        U_ProductionDate , 
        U_ItemStyle , 
        U_GrossWeight , 
        U_LAssemblyRef , 
        U_Carats , 
        U_ItemWhsNum , 
        U_BatchAbsEntry , 
        U_SysNumber

        )


		SELECT DISTINCT
        {parameters["DistNumber"]} , 
        {parameters["DistNumber"]} ,
        doc.DocEntry , 
        baseRegistry.LineNum , 
        doc.DocNum , 
        baseRegistry.ItemCode ,
        baseRegistry.Dscription ,
        doc.Warehouse ,
        liColl.ItmsGrpCod , 
        liColl.ItmsGrpNam , 
        doc.DocDate , 
        DATEPART(YEAR,doc.DocDate) , 
        DATEPART(MONTH,doc.DocDate) , 
        doc.CardCode ,
        CASE 
            WHEN doc.U_IgnoreSAA <> 'Y' THEN 'Broker'
            WHEN doc.CardCategory = '1' THEN 'Supplier'
        ELSE 'Customer' END , 
            'InTransit' ,
        ABS(OITL.DocQty )  , 
        'Out' ,
        doc.DocStatus , 
        doc.ObjType	 ,
        {parameters["DistNumber"]} ,
		{parameters["AbsNumber"]} ,
		{parameters["ExpDate"]} ,
		{parameters["MnfDate"]} ,
		{parameters["InDate"]} ,
		{parameters["ItemStyle"]} ,
		'{GrossWeight}' ,
		{parameters["AssemblyRef"]} ,
		{parameters["Carats"]} ,
		{parameters["ItemWhsNum"]} ,
		{parameters["BatchAbsEntry"]} ,
		{parameters["Internal"]} 
		

		from [@CTWAPI_OLINES] 
        INNER JOIN DLN1 baseRegistry ON baseRegistry.DocNum = {bi["BaseRef"]} and baseRegistry.LineNum = {bi["BaseLine"]}
        INNER JOIN ODLN doc ON doc.DocEntry = baseRegistry.DocEntry 
        INNER JOIN OITM items ON items.ItemCode  = baseRegistry.ItemCode 
        INNER JOIN OITB liColl ON liColl.ItmsGrpCod = items.ItmsGrpCod 
        JOIN SRI1 ON SRI1.BaseEntry = @AUTOGENTEMPLINE AND SRI1.BaseLinNum = baseRegistry.VisOrder
        INNER JOIN OSRI INT_LOT ON INT_LOT.ItemCode = baseRegistry.ItemCode AND INT_LOT.SysSerial = SRI1.SysSerial  AND INT_LOT.ItemCode = SRI1.ItemCode
		
		LEFT JOIN OSRN EXT_LOT ON EXT_LOT.DistNumber = INT_LOT.IntrSerial
        INNER JOIN OITL  ON OITL.DocEntry = baseRegistry.DocEntry  AND OITL.ItemCode = baseRegistry.ItemCode  and OITL.DocLine= baseRegistry.VisOrder
        AND OITL.HasSerial = 'Y' AND OITL.LocCode = doc.Warehouse 
        JOIN INT1 ON INT1.BaseEntry = OITL.StockTransferEntry AND INT1.BaseNum = OITL.DocEntry AND INT1.SerialNum =  EXT_LOT.DistNumber AND INT1.OutSerialNum = INT_LOT.IntrSerial  AND INT1.ItemCode =baseRegistry.ItemCode 
        WHERE [@CTWAPI_OLINES].U_BaseHeader = '{originHeader}' and [@CTWAPI_OLINES].U_BaseLine = '{originLine}' and [@CTWAPI_OLINES].U_HeaderCode = '{bi["BaseRef"]}' and [@CTWAPI_OLINES].U_Line ='{bi["BaseLine"]}'  and doc.DocStatus = 'O' AND INT_LOT.Status != '3'
        AND (NOT EXISTS (SELECT 1 FROM [@CTSRO_STOCKALLOCATED] Qry WHERE Qry.U_ExtSysNumber = OITL.SysNumber
        AND Qry.U_DocEntry = doc.DocEntry
		        AND Qry.U_DocLine = baseRegistry.LineNum))
		
		SELECT  @T0Quantity = SUM(U_Quantity) 
		
				
		FROM [@CTSRO_STOCKALLOCATED] WHERE Name = {parameters["DistNumber"]}  AND Canceled = 'N'
		
		
		INSERT INTO [@CTSRO_STOCKALLOCATED]
        (Code ,
        Name , 
        U_DocEntry , 
        U_DocLine , 
        U_DocNum  ,
        U_ItemCode  , 
        U_ItemName  , 
        U_WhsCode   , 
        U_ItmsGrpCod  , 
        U_ItmsGrpNam  , 
        U_DocDate  , 
        U_SYear , 
        U_SMonth , 
        U_CardCode , 
        U_CustSpplrCat  , 
        U_AutoCreate , 
        U_Quantity , 
        U_Status  , 
        U_DocStatus , 
        U_ChooseFromListDocumentType , 
        U_DistNumber , 
		U_MdAbsEntry ,
        ---
        U_ExpirationDate , 
        U_ManufacturingDate , 
        U_ProductionDate , 
        U_ItemStyle , 
        U_GrossWeight , 
        U_LAssemblyRef , 
        U_Carats , 
        U_ItemWhsNum , 
        U_BatchAbsEntry , 
        U_SysNumber

        )


		SELECT DISTINCT
        {parameters["DistNumber"]} , 
        {parameters["DistNumber"]} ,
        doc.DocEntry , 
        baseRegistry.LineNum , 
        doc.DocNum , 
        baseRegistry.ItemCode ,
        baseRegistry.Dscription ,
        doc.Warehouse ,
        liColl.ItmsGrpCod , 
        liColl.ItmsGrpNam , 
        doc.DocDate , 
        DATEPART(YEAR,doc.DocDate) , 
        DATEPART(MONTH,doc.DocDate) , 
        doc.CardCode ,
        CASE 
            WHEN doc.U_IgnoreSAA <> 'Y' THEN 'Broker'
            WHEN doc.CardCategory = '1' THEN 'Supplier'
        ELSE 'Customer' END , 
            'InTransit' ,
        ABS(OITL.DocQty )  , 
        'Out' ,
        doc.DocStatus , 
        doc.ObjType	 ,
        {parameters["DistNumber"]} ,
		{parameters["AbsNumber"]} ,
		{parameters["ExpDate"]} ,
		{parameters["MnfDate"]} ,
		{parameters["InDate"]} ,
		{parameters["ItemStyle"]} ,
		'{GrossWeight}' ,
		{parameters["AssemblyRef"]} ,
		{parameters["Carats"]} ,
		{parameters["ItemWhsNum"]} ,
		{parameters["BatchAbsEntry"]} ,
		{parameters["Internal"]} 
		

		from [@CTWAPI_OLINES] 
        INNER JOIN DLN1 baseRegistry ON baseRegistry.DocNum = {bi["BaseRef"]} and baseRegistry.LineNum = {bi["BaseLine"]}
        INNER JOIN ODLN doc ON doc.DocEntry = baseRegistry.DocEntry 
        INNER JOIN OITM items ON items.ItemCode  = baseRegistry.ItemCode 
        INNER JOIN OITB liColl ON liColl.ItmsGrpCod = items.ItmsGrpCod 
        JOIN SRI1 ON SRI1.BaseEntry = @AUTOGENTEMPLINE AND SRI1.BaseLinNum = baseRegistry.VisOrder
        INNER JOIN OSRI INT_LOT ON INT_LOT.ItemCode = baseRegistry.ItemCode AND INT_LOT.SysSerial = SRI1.SysSerial  AND INT_LOT.ItemCode = SRI1.ItemCode
		
		LEFT JOIN OSRN EXT_LOT ON EXT_LOT.DistNumber = INT_LOT.IntrSerial
        INNER JOIN OITL  ON OITL.DocEntry = baseRegistry.DocEntry  AND OITL.ItemCode = baseRegistry.ItemCode  and OITL.DocLine= baseRegistry.VisOrder
        AND OITL.HasSerial = 'Y' AND OITL.LocCode = doc.Warehouse 
        JOIN INT1 ON INT1.BaseEntry = OITL.StockTransferEntry AND INT1.BaseNum = OITL.DocEntry AND INT1.SerialNum =  EXT_LOT.DistNumber AND INT1.OutSerialNum = INT_LOT.IntrSerial  AND INT1.ItemCode =baseRegistry.ItemCode 
        WHERE [@CTWAPI_OLINES].U_BaseHeader = '{originHeader}' and [@CTWAPI_OLINES].U_BaseLine = '{originLine}' and [@CTWAPI_OLINES].U_HeaderCode = '{bi["BaseRef"]}' and [@CTWAPI_OLINES].U_Line ='{bi["BaseLine"]}'  and doc.DocStatus = 'O' AND INT_LOT.Status != '3'
        AND (NOT EXISTS (SELECT 1 FROM [@CTSRO_STOCKALLOCATED] Qry WHERE Qry.U_ExtSysNumber = OITL.SysNumber
        AND Qry.U_DocEntry = doc.DocEntry
		        AND Qry.U_DocLine = baseRegistry.LineNum))

		
		
		UPDATE  [@CTSRO_STOCKALLOCATED]

		SET U_Quantity = {row.GetValue<decimal>("Quantity")} - ISNULL(@T0Quantity, 0)

		WHERE Name = {parameters["DistNumber"]}  AND Canceled = 'N'

		SELECT  @AllocActualQty = SUM(U_Quantity) , @NumPerMsr = MIN(U_NumPerMsr)
		
				
		FROM [@CTSRO_STOCKALLOCATED] WHERE Name = {parameters["DistNumber"]}  AND Canceled = 'N'

		SET @CompeleteQuantity  = @AllocActualQty * @NumPerMsr

		";

                // The batch reference Code joins targetHeader, WhsCode, Line twice, BaseRef and
                // BaseLine without separators. The Name uses '#' separators, so item "I1",
                // warehouse "W1", line "2", BaseRef 100 and BaseLine 0 give "I1#W1#2#2#100#0".
                oper += $@"

INSERT INTO [@CTWAPI_BATCHREFLINE]
(
Code  , 
Name ,
Canceled, 
BaseRef  ,
BatchComponent , 
ItemCodeCmp ,  
WhsCodeCmp  ,  
OriginLineCmp  ,
TemperingCmp ,
PRTJoint
)
SELECT 
'{targetHeader}{row.GetValue<string>( "WhsCode" )}{row.GetValue<string>( "Line" )}{row.GetValue<string>( "Line" )}{ bi["BaseRef"] }{bi["BaseLine"]}',
'{bi.ValueToString("ItemCode")}#{row.GetValue<string>( "WhsCode" )}#{row.GetValue<string>( "Line" )}#{row.GetValue<string>( "Line" )}#{ bi["BaseRef"] }#{bi["BaseLine"]}',
'N'  ,
OITL.LogEntry  , 
Batches.BatchNum ,
Batches.ItemCode  ,
Batches.WhsCode     ,
Batches.ItemLine,
'Yes',
'{bi["BaseRef"]}' ,
'{bi["BaseLine"]}'
FROM OITL 
inner  join ITL1  on ITL1.LogEntry = OITL.LogEntry       
inner  join OBTN on OBTN.AbsEntry = ITL1.MdAbsEntry 
left outer join IBT1 on IBT1.BaseEntry = OITL.LogEntry and IBT1.BaseType = -3 and IBT1.BaseLinNum = ITL1.ItmLineNum and IBT1.ItemCod  = ITl1.ItemCode and IBT1.Quantity = ITL1.Quantity 
Left outer join IBT1 SRCIBT1 on SRCIBT1.BaseEntry = ITL1.LogEntry and SRCIBT1.BaseNum = ITL1.SnBMDAbs and SRCIBT1.BaseLinNum = ITL1.ItmLineNum  and SRCIBT1.DistNumber = OBTN.DistNumber    and SRCIBT1.BaseType  = 60  
Left outer join OBTN OriginalBatch on OriginalBatch.ItemCode = OBTN.ItemCode and OriginalBatch.DistNumber = OBTN.BaseNum 
Left outer join ITL1 SRCL1 on SRCL1.ItemCode = SRCIBT1.ItemCod and SRCL1.MdAbsEntry= SRCIBT1.MdAbsEntry and SRCL1.LocCode = SRCIBT1.LocCode and SRCL1.LogEntry <> SRCIBT1.BaseEntry
Left outer join OITL SRCDOCTable on SRCDOCTable.LogEntry = SRCL1.LogEntry and DocType = 59 
left outer join IGE1 on IGE1.DocEntry = SRCDOCTable.DocEntry and IGE1.ItemCode = SRCL1.ItemCode and IGE1.WhsCode = SRCL1.LocCode and IGE1.BaseEntry <> 202 and IGE1.LineNum = SRCL1.DocLineID 
left outer join IGE1 GRPOIGE1 on GRPOIGE1.BaseEntry = IGE1.BaseEntry and GRPOIGE1.BaseLine = IGE1.BaseLine and GRPOIGE1.BaseType = IGE1.BaseType  and GRPOIGE1.ItemCode = IGE1.ItemCode and  GRPOIGE1.WhsCode = IGE1.WhsCode and GRPOIGE1.ASSETITEM = IGE1.ASSETITEM 
left outer join OITL GRPOSRCDOCTable on GRPOSRCDOCTable.LogEntry is not null and GRPOIGE1.DocEntry = GRPOSRCDOCTable.DocEntry and GRPOIGE1.ItemCode = GRPOIGE1.ItemCode and GRPOIGE1.WhsCode = GRPOIGE1.WhsCode
left outer join OBTN SRCOBTN on SRCOBTN.SysNumber is not null and GRPOSRCDOCTable.LogEntry = SRCOBTN.LogInstanc and SRCOBTN.ItemCode= GRPOIGE1.ItemCode 
left outer join OITT on OITT.Code = IGE1.ItemCode 
where IGE1.ItemCode = '{bi.ValueToString("ItemCode" )}' and Batches.ItemLine = '{bi.LoadLine}' and 
 OITL.LogEntry = Batches.LogEntry 


";

          
                // Each row adds one complete script, and nothing runs until every row has been
                // turned into text.
                opers.Add(oper);
            }
            // Each script runs through its own new DBService with an empty dictionary, because all
            // of its values are already in the text.
            foreach (var batch in opers)
                new DBService().ExecuteQueryWithParameters(batch, new Dictionary<string, object>());
        }

        private sealed partial class tl
        {
            /// <summary>
            /// Compares bt's DistNumber with batchOrSerial, ignoring case under the invariant
            /// culture.
            /// </summary>
            internal bool MatchesBatch( SubBusinessItemContainer bt )
            {
                return bt["DistNumber"].Equals( batchOrSerial , StringComparison.InvariantCultureIgnoreCase );
            }

            /// <summary>
            /// Uses exactly the same comparison as MatchesBatch, on the same DistNumber field.
            /// </summary>
            internal bool MatchesSerial( SubBusinessItemContainer bt )
            {
                return bt["DistNumber"].Equals( batchOrSerial , StringComparison.InvariantCultureIgnoreCase );
            }

            /// <summary>
            /// Copies a bin onto k from the first BinAllocations entry of line whose LineId matches
            /// k's. It uses that entry's BinAbs when the entry has such a property and its
            /// BinAbsEntry otherwise. When no entry matches, k is left unchanged.
            /// </summary>
            internal void AssignBinFromLine( SubBusinessItemContainer k )
            {
                var newOB = line.BinAllocations.FirstOrDefault( w => k["LineId"] == w["LineId"] );
                if ( newOB != null )
                    k["BinAbs"] = ( (List<BusinessProperty>)newOB.Properties ).Exists( r => r.Name.EqualsICIC( "BinAbs" ) ) ? newOB["BinAbs"] : newOB["BinAbsEntry"];

            }
        }


        public static void GetInventoryTransferOrderResApCache( BusinessParameterConstants.ProcessWarehouse bp , SubBusinessItemContainer line )
        {
        }

        public static void GetInventoryTransferOrderResAp( BusinessParameterConstants.InventoryTransferOrder bp , SubBusinessItemContainer line , List<long> allocatedSerials , List<string> allocatedBatches )
        {
        }
    }
}
