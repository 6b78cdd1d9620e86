/*
 * Converts a pick order between the platform's UDO bean (IPickOrder) and the plugin's model. The
 * model nests bin allocations inside picked items, and picked items inside required items. The UDO
 * keeps them as three flat child tables linked by line numbers: a picked row's U_ReqItmLn holds
 * its required row's U_LineNum, and a bin row's U_SnAndBnLine holds its picked row's U_LineNum.
 * ToModel follows those links to build the tree, while Update, FillNew and FillNewExtended walk
 * the tree and set the links from the row just written. Each child table is edited through a
 * cursor that SetCurrentLine, Add and DelRowAtPos move, and writes through udo.RequiredItems,
 * udo.PickedItems or udo.BinAllocations land on whichever row it points at, so the order of those
 * calls matters.
 */
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.PickOrder;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PickOrder
{
	/// <summary>
	/// The generic arguments bind the base serializer to the plugin model and the UDO interface.
	/// UDFsToModel and UDFsToUdo, called at every level below, are not defined in this class and
	/// come from that base.
	/// </summary>
	public class PickOrderSerializer : ProcessForceUdoBeanSerializer<Models.Models.PickOrder.PickOrder,IPickOrder>
	{
	
	 /// <summary>
	 /// Copies every header field as it stands, then adds only the child rows for which IsRowFilled
	 /// is true. Rows are reached only through their parent. A picked row whose U_ReqItmLn matches
	 /// no filled required row is left out of the result, and so is a bin row whose U_SnAndBnLine
	 /// matches no filled picked row.
	 /// </summary>
	 public override Models.Models.PickOrder.PickOrder ToModel(IPickOrder udo)
    {
      var model = new Models.Models.PickOrder.PickOrder
      {
		U_Date = udo.U_Date,
		U_Remarks = udo.U_Remarks,
		U_Employee = udo.U_Employee,
		U_Ref2 = udo.U_Ref2,
		U_Status = (CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.PickStatus?)udo.U_Status,
        DocEntry = udo.DocEntry,
        DocNum = udo.DocNum,
        Period = udo.Period,
        Instance = udo.Instance,
        Series = udo.Series,
        Object = udo.Object,
        LogInst = udo.LogInst,
        UserSign = udo.UserSign,
        Status = udo.Status,
      };

      // User-defined header fields are copied after the fixed ones. The same helper is applied to
      // each child row before that row is added to its parent list.
      UDFsToModel(udo, model);

      // Always a new list, so a UDO with no filled required rows yields an empty list rather than
      // null.
      model.RequiredItems = new System.Collections.Generic.List<PickOrderRequiredItems>();

      // Each filled required row becomes one model row. Its picked items are collected in the
      // nested loop further down, after the row has been added to the model.
      udo.RequiredItems.Where((IPickOrderRequiredItems udoRequiredItems) => ((IAdvancedUDOChildBean)udoRequiredItems).IsRowFilled()).ToList().ForEach((IPickOrderRequiredItems udoRequiredItems) =>
      {
        var requiredItems = new PickOrderRequiredItems
        {
		DocEntry = udoRequiredItems.DocEntry,
		U_DocType = udoRequiredItems.U_DocType,
		U_BPCode = udoRequiredItems.U_BPCode,
		U_ItemCode = udoRequiredItems.U_ItemCode,
		U_Revision = udoRequiredItems.U_Revision,
		U_PlannedQty = udoRequiredItems.U_PlannedQty,
		U_IssuedQty = udoRequiredItems.U_IssuedQty,
		U_PickedQty = udoRequiredItems.U_PickedQty,
		U_SrcWhsCode = udoRequiredItems.U_SrcWhsCode,
		U_DstWhsCode = udoRequiredItems.U_DstWhsCode,
		U_OcrCode = udoRequiredItems.U_OcrCode,
		U_OcrCode2 = udoRequiredItems.U_OcrCode2,
		U_OcrCode3 = udoRequiredItems.U_OcrCode3,
		U_OcrCode4 = udoRequiredItems.U_OcrCode4,
		U_OcrCode5 = udoRequiredItems.U_OcrCode5,
		U_SubRatio = udoRequiredItems.U_SubRatio,
		U_Project = udoRequiredItems.U_Project,
		U_AccCode = udoRequiredItems.U_AccCode,
		U_BaseType = udoRequiredItems.U_BaseType,
		U_BaseEntry = udoRequiredItems.U_BaseEntry,
		U_BaseLineNo = udoRequiredItems.U_BaseLineNo,
		U_RefLine = udoRequiredItems.U_RefLine,
		U_BaseRef = udoRequiredItems.U_BaseRef,
		U_OprCode = udoRequiredItems.U_OprCode,
		U_LineNum = ((IUDOChildBean)udoRequiredItems).U_LineNum
        };
        
        UDFsToModel(udoRequiredItems, requiredItems);
        model.RequiredItems.Add(requiredItems);

        requiredItems.PickedItems = new System.Collections.Generic.List<PickOrderPickedItems>();

        // Scans the whole picked-item table once per required row and keeps the filled rows whose
        // U_ReqItmLn equals this required row's U_LineNum. For example, required row 2 collects
        // picked rows 1 and 3 if both are filled and carry U_ReqItmLn 2.
        udo.PickedItems.Where((IPickOrderPickedItems udoPickedItems) => ((IUDOChildBean)udoRequiredItems).U_LineNum == udoPickedItems.U_ReqItmLn && ((IAdvancedUDOChildBean)udoPickedItems).IsRowFilled()).ToList().ForEach((IPickOrderPickedItems udoPickedItems) =>
        {
          var pickedItems = new PickOrderPickedItems
          {
		DocEntry = udoPickedItems.DocEntry,
		U_ItemCode = udoPickedItems.U_ItemCode,
		U_Revision = udoPickedItems.U_Revision,
		U_LicPlateItemCode = udoPickedItems.U_LicPlateItemCode,
		U_Issued = udoPickedItems.U_Issued,
		U_SnSysNumber = udoPickedItems.U_SnSysNumber,
		U_SnDistNumber = udoPickedItems.U_SnDistNumber,
		U_SnMnfNumber = udoPickedItems.U_SnMnfNumber,
		U_SnLotNumber = udoPickedItems.U_SnLotNumber,
		U_BnDistNumber = udoPickedItems.U_BnDistNumber,
		U_Quantity = udoPickedItems.U_Quantity,
		U_LplCode = udoPickedItems.U_LplCode,
		U_LplsPath = udoPickedItems.U_LplsPath,
		U_LineNum = ((IUDOChildBean)udoPickedItems).U_LineNum
          };
          
          UDFsToModel(udoPickedItems, pickedItems);
          requiredItems.PickedItems.Add(pickedItems);

          // Always a new list, even when no bin row points at this picked row.
          pickedItems.BinAllocations = new System.Collections.Generic.List<PickOrderBinAllocations>();

          // The same scan one level down: a bin row goes under the picked row whose U_LineNum
          // equals its U_SnAndBnLine. For example, filled bin rows with U_SnAndBnLine 3 end up
          // under picked row 3.
          udo.BinAllocations.Where((IPickOrderBinAllocations udoBinAllocations) => ((IUDOChildBean)udoPickedItems).U_LineNum == udoBinAllocations.U_SnAndBnLine && ((IAdvancedUDOChildBean)udoBinAllocations).IsRowFilled()).ToList().ForEach((IPickOrderBinAllocations udoBinAllocations) =>
          {
            var binAllocations = new PickOrderBinAllocations
            {
		DocEntry = udoBinAllocations.DocEntry,
		U_BinAbsEntry = udoBinAllocations.U_BinAbsEntry,
		U_Quantity = udoBinAllocations.U_Quantity,
		U_LineNum = ((IUDOChildBean)udoBinAllocations).U_LineNum
            };
            
            UDFsToModel(udoBinAllocations, binAllocations);
            pickedItems.BinAllocations.Add(binAllocations);
          });
        });
      });

      // The returned model is a three-level tree built from the filled rows only.
      return model;
    }

    /// <summary>
    /// Applies a possibly partial model to an existing UDO. A header or row field is written only
    /// when the model gives a value, so a null leaves the stored value in place. Child rows are
    /// matched by U_LineNum: 0 means a new row, and any other number must already exist in the UDO.
    /// Rows the model leaves out are deleted, first in one pass across all three tables and then
    /// per parent while the model rows are applied.
    /// </summary>
    public override IPickOrder Update(IPickOrder udo, Models.Models.PickOrder.PickOrder model)
    {
      
      // A missing model value skips the assignment, so this method cannot clear a header field.
      if (model.U_Date.HasValue)
      {
        udo.U_Date = model.U_Date.Value;
      }
      if (model.U_Remarks != null)
      {
        udo.U_Remarks = model.U_Remarks;
      }
      if (model.U_Employee.HasValue)
      {
        udo.U_Employee = model.U_Employee.Value;
      }
      if (model.U_Ref2 != null)
      {
        udo.U_Ref2 = model.U_Ref2;
      }
      if (model.U_Status.HasValue)
      {
        // The reverse of the cast in ToModel, again by underlying value.
        udo.U_Status = (CylaLia.ProcessForce.API.Enumerators.PickStatus)model.U_Status.Value;
      }
      if (model.Series.HasValue)
      {
        udo.Series = model.Series.Value;
      }
     
      // Every UDFsToUdo call in this class passes true as the third argument.
      UDFsToUdo(udo, model, true);

      // A null list counts as empty, which makes the deletion pass below remove every required
      // row.
      if (model.RequiredItems == null)
      {
        model.RequiredItems = new System.Collections.Generic.List<PickOrderRequiredItems>();
      }
      // The beans of all required rows. They are read for the deletion pass and reused later to
      // look up existing rows by U_LineNum.
      var requiredItemsMasterBean = ((IAdvancedUDOChildBean)udo.RequiredItems).IMasterBean.Childs;

      // Deletes required rows whose U_LineNum is absent from the model, plus any unfilled rows.
      // Positions are removed in descending order so each deletion leaves the lower positions
      // still valid. For example, removing 1 and then 3 in ascending order would shift the old row
      // 3 to position 2.
      // Picked rows and bin allocations of required lines left out of the model are removed too,
      // unless the model lists them under another line, which they are moved to below.
      var removedRequiredLines = requiredItemsMasterBean.Where(bean => !model.RequiredItems.Any((requiredItems) => ((IPickOrderRequiredItems)bean).U_LineNum ==  requiredItems.U_LineNum)).Select(bean => ((IPickOrderRequiredItems)bean).U_LineNum).ToList();
      // Every picked item the model lists under any required line, flattened. The two tests below
      // check against it so that a picked row moved under another line is not deleted with its old
      // parent.
      var listedPickedItems = model.RequiredItems.Where(requiredItems => requiredItems.PickedItems != null).SelectMany(requiredItems => requiredItems.PickedItems).ToList();
      var removedPickedLines = ((IAdvancedUDOChildBean)udo.PickedItems).IMasterBean.Childs.Where(bean => removedRequiredLines.Any(line => line == ((IPickOrderPickedItems)bean).U_ReqItmLn) && !listedPickedItems.Any(pickedItems => pickedItems.U_LineNum == ((IPickOrderPickedItems)bean).U_LineNum)).Select(bean => ((IPickOrderPickedItems)bean).U_LineNum).ToList();
      // Bin rows are removed first, then picked rows, then required rows, so each level is cleared
      // from the bottom up. A bin row goes when its picked line is in removedPickedLines and no
      // model picked item lists its U_LineNum. ToList fixes the positions before the first
      // DelRowAtPos.
      foreach (var childBean in ((IAdvancedUDOChildBean)udo.BinAllocations).IMasterBean.Childs.Where(bean => removedPickedLines.Any(line => line == ((IPickOrderBinAllocations)bean).U_SnAndBnLine) && !listedPickedItems.Any(pickedItems => pickedItems.BinAllocations != null && pickedItems.BinAllocations.Any(binAllocations => binAllocations.U_LineNum == ((IPickOrderBinAllocations)bean).U_LineNum))).Select(i=>((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i=>i).ToList())
      {
	      ((IUDOChildBean) udo.BinAllocations).DelRowAtPos(childBean);
      }
      // Same test as removedPickedLines, but this time it collects row positions instead of line
      // numbers.
      foreach (var childBean in ((IAdvancedUDOChildBean)udo.PickedItems).IMasterBean.Childs.Where(bean => removedRequiredLines.Any(line => line == ((IPickOrderPickedItems)bean).U_ReqItmLn) && !listedPickedItems.Any(pickedItems => pickedItems.U_LineNum == ((IPickOrderPickedItems)bean).U_LineNum)).Select(i=>((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i=>i).ToList())
      {
	      ((IUDOChildBean) udo.PickedItems).DelRowAtPos(childBean);
      }
      // Unlike the two loops above, this one also deletes required rows that are not filled.
      // OrderByDescending reads every position before yielding the first one, so the deletions do
      // not disturb the sequence being enumerated.
      foreach (var childBean in requiredItemsMasterBean.Where(bean => !model.RequiredItems.Any((requiredItems) => ((IPickOrderRequiredItems)bean).U_LineNum ==  requiredItems.U_LineNum) || !((IAdvancedUDOChildBean)bean).IsRowFilled()).Select(i=>((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i=>i))
      {
	      ((IUDOChildBean) udo.RequiredItems).DelRowAtPos(childBean);
      }
      
      // Model rows are applied in list order. A required row's picked items and their bin
      // allocations are all handled before the next required row starts.
      model.RequiredItems.ForEach((requiredItems) =>
      {
       // A line number of 0 marks a new row. The cursor moves to the last row. If that row is
       // already filled, a row is appended and the cursor moves onto it. Otherwise the empty last
       // row is reused. For example, with 3 rows and the last one filled, Add makes a fourth and
       // SetCurrentLine(3) selects it.
       if (requiredItems.U_LineNum == 0)
       {
	       ((IUDOChildBean)udo.RequiredItems).SetCurrentLine(((IUDOChildBean)udo.RequiredItems).Count - 1);

				 if (((IAdvancedUDOChildBean)udo.RequiredItems).IsRowFilled())
				 {
					 ((IUDOChildBean)udo.RequiredItems).Add();

					 ((IUDOChildBean)udo.RequiredItems).SetCurrentLine(((IUDOChildBean)udo.RequiredItems).Count - 1);
				 }
       }

       IPickOrderRequiredItems requiredItemsItem;
       
       // For a new row, the cursor-bound udo.RequiredItems is the row just selected, so every
       // write through it lands on that row.
       if (requiredItems.U_LineNum == 0)
       {
	       requiredItemsItem = udo.RequiredItems;
       }
       else
       {
	       // Existing rows are found by U_LineNum among all required beans rather than by
	       // position, so the cursor does not move for them.
	       requiredItemsItem = requiredItemsMasterBean.FirstOrDefault((childBean) => ((IPickOrderRequiredItems) childBean).U_LineNum == requiredItems.U_LineNum) as IPickOrderRequiredItems;
	       // A line number the UDO does not hold stops the update with a NotFoundException. The
	       // exception names the interface's U_LineNum and carries the missing value. The
	       // deletions and any rows applied before this point have already changed udo.
	       if (requiredItemsItem == null)
	       {
		       throw new NotFoundException((typeof(IPickOrderRequiredItems).FullName + "." + (nameof(IPickOrderRequiredItems.U_LineNum))),
			       $"{requiredItems.U_LineNum}");
	       }
       }
       
	// Each field is written only when the model supplies it. ToModel reads U_IssuedQty, U_SubRatio
	// and U_OprCode, but this method does not write them.
	if (requiredItems.U_DocType != null)
{
((IPickOrderRequiredItems)requiredItemsItem).U_DocType = requiredItems.U_DocType;
}
	if (requiredItems.U_BPCode != null)
{
((IPickOrderRequiredItems)requiredItemsItem).U_BPCode = requiredItems.U_BPCode;
}
	if (requiredItems.U_ItemCode != null)
{
((IPickOrderRequiredItems)requiredItemsItem).U_ItemCode = requiredItems.U_ItemCode;
}
	if (requiredItems.U_Revision != null)
{
((IPickOrderRequiredItems)requiredItemsItem).U_Revision = requiredItems.U_Revision;
}
	if (requiredItems.U_PlannedQty.HasValue)
{
((IPickOrderRequiredItems)requiredItemsItem).U_PlannedQty = requiredItems.U_PlannedQty.Value;
}
	if (requiredItems.U_PickedQty.HasValue)
{
((IPickOrderRequiredItems)requiredItemsItem).U_PickedQty = requiredItems.U_PickedQty.Value;
}
	if (requiredItems.U_SrcWhsCode != null)
{
((IPickOrderRequiredItems)requiredItemsItem).U_SrcWhsCode = requiredItems.U_SrcWhsCode;
}
	if (requiredItems.U_DstWhsCode != null)
{
((IPickOrderRequiredItems)requiredItemsItem).U_DstWhsCode = requiredItems.U_DstWhsCode;
}
	if (requiredItems.U_OcrCode != null)
{
((IPickOrderRequiredItems)requiredItemsItem).U_OcrCode = requiredItems.U_OcrCode;
}
	if (requiredItems.U_OcrCode2 != null)
{
((IPickOrderRequiredItems)requiredItemsItem).U_OcrCode2 = requiredItems.U_OcrCode2;
}
	if (requiredItems.U_OcrCode3 != null)
{
((IPickOrderRequiredItems)requiredItemsItem).U_OcrCode3 = requiredItems.U_OcrCode3;
}
	if (requiredItems.U_OcrCode4 != null)
{
((IPickOrderRequiredItems)requiredItemsItem).U_OcrCode4 = requiredItems.U_OcrCode4;
}
	if (requiredItems.U_OcrCode5 != null)
{
((IPickOrderRequiredItems)requiredItemsItem).U_OcrCode5 = requiredItems.U_OcrCode5;
}
	if (requiredItems.U_Project != null)
{
((IPickOrderRequiredItems)requiredItemsItem).U_Project = requiredItems.U_Project;
}
	if (requiredItems.U_AccCode != null)
{
((IPickOrderRequiredItems)requiredItemsItem).U_AccCode = requiredItems.U_AccCode;
}
	if (requiredItems.U_BaseType != null)
{
((IPickOrderRequiredItems)requiredItemsItem).U_BaseType = requiredItems.U_BaseType;
}
	if (requiredItems.U_BaseEntry.HasValue)
{
((IPickOrderRequiredItems)requiredItemsItem).U_BaseEntry = requiredItems.U_BaseEntry.Value;
}
	if (requiredItems.U_BaseLineNo.HasValue)
{
((IPickOrderRequiredItems)requiredItemsItem).U_BaseLineNo = requiredItems.U_BaseLineNo.Value;
}
	if (requiredItems.U_RefLine.HasValue)
{
((IPickOrderRequiredItems)requiredItemsItem).U_RefLine = requiredItems.U_RefLine.Value;
}
	if (requiredItems.U_BaseRef != null)
{
((IPickOrderRequiredItems)requiredItemsItem).U_BaseRef = requiredItems.U_BaseRef;
}

        // User-defined fields go onto the bean resolved above, whether it is the new cursor row or
        // a looked-up existing row.
        UDFsToUdo(requiredItemsItem, requiredItems, true);

        // A null picked list counts as empty, so the next deletion removes every picked row linked
        // to this required row.
        if (requiredItems.PickedItems == null)
        {
          requiredItems.PickedItems = new System.Collections.Generic.List<PickOrderPickedItems>();
        }
        // The beans of all picked rows. They are used both to find rows to delete for this
        // required line and to look up existing picked rows by U_LineNum.
        var pickedItemsMasterBean = ((IAdvancedUDOChildBean)udo.PickedItems).IMasterBean.Childs;

        // Deletes picked rows that point at this required row's line number but are missing from
        // its model list, or are not filled. Positions are taken high to low, as in the deletion
        // pass above.
        foreach (var childBean in pickedItemsMasterBean.Where(bean => ((IPickOrderPickedItems)bean).U_ReqItmLn == ((IUDOChildBean)requiredItemsItem).U_LineNum &&
		        (!requiredItems.PickedItems.Any((pickedItems) => ((IPickOrderPickedItems)bean).U_LineNum ==  pickedItems.U_LineNum) || !((IAdvancedUDOChildBean)bean).IsRowFilled())).Select(i=>((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i=>i))
        {
	        ((IUDOChildBean) udo.PickedItems).DelRowAtPos(childBean);
        }
        // Each model picked item is applied under the required row resolved above.
        requiredItems.PickedItems.ForEach((pickedItems) =>
        {
         // Same new-row handling as for required rows: 0 appends a row, or reuses the last row
         // when it is still empty.
         if (pickedItems.U_LineNum == 0)
         {
	         ((IUDOChildBean)udo.PickedItems).SetCurrentLine(((IUDOChildBean)udo.PickedItems).Count - 1);

					 if (((IAdvancedUDOChildBean)udo.PickedItems).IsRowFilled())
					 {
						 ((IUDOChildBean)udo.PickedItems).Add();

						 ((IUDOChildBean)udo.PickedItems).SetCurrentLine(((IUDOChildBean)udo.PickedItems).Count - 1);
					 }
         }

         IPickOrderPickedItems pickedItemsItem;
         
         if (pickedItems.U_LineNum == 0)
         {
						 pickedItemsItem = udo.PickedItems;
         }
         else
         {
						// The lookup covers every picked row, not only those under this required
						// line. The assignment right after this block sets U_ReqItmLn to the
						// current required row, and that is how a picked row listed under another
						// line is moved there.
						pickedItemsItem = pickedItemsMasterBean.FirstOrDefault((childBean) => ((IPickOrderPickedItems) childBean).U_LineNum == pickedItems.U_LineNum) as IPickOrderPickedItems;
						// An unknown picked line number throws the same kind of NotFoundException
						// as an unknown required line.
						if (pickedItemsItem == null)
						{
							throw new NotFoundException((typeof(IPickOrderPickedItems).FullName + "." + (nameof(IPickOrderPickedItems.U_LineNum))),
									$"{pickedItems.U_LineNum}");
						}
         }
         
	((IPickOrderPickedItems)pickedItemsItem).U_ReqItmLn = ((IUDOChildBean)requiredItemsItem).U_LineNum;
	if (pickedItems.U_ItemCode != null)
{
((IPickOrderPickedItems)pickedItemsItem).U_ItemCode = pickedItems.U_ItemCode;
}
	if (pickedItems.U_Revision != null)
{
((IPickOrderPickedItems)pickedItemsItem).U_Revision = pickedItems.U_Revision;
}
	if (pickedItems.U_LicPlateItemCode.HasValue)
{
((IPickOrderPickedItems)pickedItemsItem).U_LicPlateItemCode = pickedItems.U_LicPlateItemCode.Value;
}
	if (pickedItems.U_Issued != null)
{
((IPickOrderPickedItems)pickedItemsItem).U_Issued = pickedItems.U_Issued;
}
	if (pickedItems.U_SnSysNumber.HasValue)
{
((IPickOrderPickedItems)pickedItemsItem).U_SnSysNumber = pickedItems.U_SnSysNumber.Value;
}
	if (pickedItems.U_SnDistNumber != null)
{
((IPickOrderPickedItems)pickedItemsItem).U_SnDistNumber = pickedItems.U_SnDistNumber;
}
	if (pickedItems.U_SnMnfNumber != null)
{
((IPickOrderPickedItems)pickedItemsItem).U_SnMnfNumber = pickedItems.U_SnMnfNumber;
}
	if (pickedItems.U_SnLotNumber != null)
{
((IPickOrderPickedItems)pickedItemsItem).U_SnLotNumber = pickedItems.U_SnLotNumber;
}
	if (pickedItems.U_BnDistNumber != null)
{
((IPickOrderPickedItems)pickedItemsItem).U_BnDistNumber = pickedItems.U_BnDistNumber;
}
	if (pickedItems.U_Quantity.HasValue)
{
((IPickOrderPickedItems)pickedItemsItem).U_Quantity = pickedItems.U_Quantity.Value;
}
	if (pickedItems.U_LplCode != null)
{
((IPickOrderPickedItems)pickedItemsItem).U_LplCode = pickedItems.U_LplCode;
}
	if (pickedItems.U_LplsPath != null)
{
((IPickOrderPickedItems)pickedItemsItem).U_LplsPath = pickedItems.U_LplsPath;
}

          // User-defined fields of the picked row, written after the fixed ones and the parent
          // link.
          UDFsToUdo(pickedItemsItem, pickedItems, true);

          // A null bin list counts as empty, so every bin row linked to this picked row is deleted
          // next.
          if (pickedItems.BinAllocations == null)
          {
            pickedItems.BinAllocations = new System.Collections.Generic.List<PickOrderBinAllocations>();
          }
          // The beans of all bin rows, used for this picked row's deletions and lookups.
          var binAllocationsMasterBean = ((IAdvancedUDOChildBean)udo.BinAllocations).IMasterBean.Childs;

          // Deletes bin rows linked to this picked row by U_SnAndBnLine that the model no longer
          // lists under it, or that are not filled.
          foreach (var childBean in binAllocationsMasterBean.Where(bean => ((IPickOrderBinAllocations)bean).U_SnAndBnLine == ((IUDOChildBean)pickedItemsItem).U_LineNum &&
		          (!pickedItems.BinAllocations.Any((binAllocations) => ((IPickOrderBinAllocations)bean).U_LineNum ==  binAllocations.U_LineNum) || !((IAdvancedUDOChildBean)bean).IsRowFilled())).Select(i=>((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i=>i))
          {
	          ((IUDOChildBean) udo.BinAllocations).DelRowAtPos(childBean);
          }
				  pickedItems.BinAllocations.ForEach((binAllocations) =>
          {

		 // 0 again marks a new bin row, which is appended or takes the empty last row.
		 if (binAllocations.U_LineNum == 0)
		 {
			 ((IUDOChildBean)udo.BinAllocations).SetCurrentLine(((IUDOChildBean)udo.BinAllocations).Count - 1);

		 if (((IAdvancedUDOChildBean)udo.BinAllocations).IsRowFilled())
		 {
			 ((IUDOChildBean)udo.BinAllocations).Add();

			 ((IUDOChildBean)udo.BinAllocations).SetCurrentLine(((IUDOChildBean)udo.BinAllocations).Count - 1);
		 }
		 }

          IPickOrderBinAllocations binAllocationsItem = null;
	         
		 if (binAllocations.U_LineNum == 0)
		 {
			binAllocationsItem = udo.BinAllocations;
		 }
		 else
		 {
			// As with picked rows, the search covers every bin row, so the link assignment that
			// follows can move a bin row to this picked row.
			binAllocationsItem = binAllocationsMasterBean.FirstOrDefault((childBean) => ((IPickOrderBinAllocations) childBean).U_LineNum == binAllocations.U_LineNum) as IPickOrderBinAllocations;
			if (binAllocationsItem == null)
			{
				throw new NotFoundException((typeof(IPickOrderBinAllocations).FullName + "." + (nameof(IPickOrderBinAllocations.U_LineNum))),
						$"{binAllocations.U_LineNum}");
			}
		 }
		 
		// Links the bin row to the picked row's U_LineNum. Update never writes a picked row's
		// U_LineNum, so for a new picked row this is whatever number the bean holds.
		binAllocationsItem.U_SnAndBnLine = ((IUDOChildBean)pickedItemsItem).U_LineNum;
		if (binAllocations.U_BinAbsEntry.HasValue)
{
binAllocationsItem.U_BinAbsEntry = binAllocations.U_BinAbsEntry.Value;
}
		if (binAllocations.U_Quantity.HasValue)
{
binAllocationsItem.U_Quantity = binAllocations.U_Quantity.Value;
}

            UDFsToUdo(binAllocationsItem, binAllocations, true);

          });
        });
      });
      // The same udo instance that was passed in, changed in place.
      return udo;
    }


    /// <summary>
    /// Fills a UDO for a new document. Every model row is appended and the model's U_LineNum values
    /// are not used to find rows, so no NotFoundException can arise here. Whether rows already
    /// present are kept or cleared is decided at each level by the WithDefauls flag of the model or
    /// of the parent row.
    /// </summary>
    public override IPickOrder FillNew(IPickOrder udo, Models.Models.PickOrder.PickOrder model)
    {
      if (model.U_Date.HasValue)
      {
        udo.U_Date = model.U_Date.Value;
      }
      if (model.U_Remarks != null)
      {
        udo.U_Remarks = model.U_Remarks;
      }
      if (model.U_Employee.HasValue)
      {
        udo.U_Employee = model.U_Employee.Value;
      }
      if (model.U_Ref2 != null)
      {
        udo.U_Ref2 = model.U_Ref2;
      }
      if (model.U_Status.HasValue)
      {
        udo.U_Status = (CylaLia.ProcessForce.API.Enumerators.PickStatus)model.U_Status.Value;
      }
      if (model.Series.HasValue)
      {
        udo.Series = model.Series.Value;
      }
     
      UDFsToUdo(udo, model, true);

      if (model.RequiredItems == null)
      {
        model.RequiredItems = new System.Collections.Generic.List<PickOrderRequiredItems>();
      }

       var requiredItemsMasterBean = ((IAdvancedUDOChildBean)udo.RequiredItems).IMasterBean.Childs;
      // When WithDefauls is false, every existing required row is deleted, highest position first.
      // WithDefauls is read through .Value with no check, so it must be set on the model and on
      // every required and picked row.
      if (!model.WithDefauls.Value)
      {
				foreach (var childBean in requiredItemsMasterBean.Select(i=>((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i=>i))
				{
					((IUDOChildBean) udo.RequiredItems).DelRowAtPos(childBean);
				}
      }
      // Each model row is appended. The cursor moves to the last row, and a new row is added only
      // when that row is filled, so an empty last row is filled instead.
      model.RequiredItems.ForEach((requiredItems) =>
      {
        ((IUDOChildBean)udo.RequiredItems).SetCurrentLine(((IUDOChildBean)udo.RequiredItems).Count - 1);

				if (((IAdvancedUDOChildBean)udo.RequiredItems).IsRowFilled())
				{
					((IUDOChildBean)udo.RequiredItems).Add();

					((IUDOChildBean)udo.RequiredItems).SetCurrentLine(((IUDOChildBean)udo.RequiredItems).Count - 1);
				}

	// Writes go through udo.RequiredItems, which points at the row selected above. A null or
	// missing value leaves the bean's current value.
	if (requiredItems.U_DocType != null)
{
udo.RequiredItems.U_DocType = requiredItems.U_DocType;
}
	if (requiredItems.U_BPCode != null)
{
udo.RequiredItems.U_BPCode = requiredItems.U_BPCode;
}
	if (requiredItems.U_ItemCode != null)
{
udo.RequiredItems.U_ItemCode = requiredItems.U_ItemCode;
}
	if (requiredItems.U_Revision != null)
{
udo.RequiredItems.U_Revision = requiredItems.U_Revision;
}
	if (requiredItems.U_PlannedQty.HasValue)
{
udo.RequiredItems.U_PlannedQty = requiredItems.U_PlannedQty.Value;
}
	if (requiredItems.U_PickedQty.HasValue)
{
udo.RequiredItems.U_PickedQty = requiredItems.U_PickedQty.Value;
}
	if (requiredItems.U_SrcWhsCode != null)
{
udo.RequiredItems.U_SrcWhsCode = requiredItems.U_SrcWhsCode;
}
	if (requiredItems.U_DstWhsCode != null)
{
udo.RequiredItems.U_DstWhsCode = requiredItems.U_DstWhsCode;
}
	if (requiredItems.U_OcrCode != null)
{
udo.RequiredItems.U_OcrCode = requiredItems.U_OcrCode;
}
	if (requiredItems.U_OcrCode2 != null)
{
udo.RequiredItems.U_OcrCode2 = requiredItems.U_OcrCode2;
}
	if (requiredItems.U_OcrCode3 != null)
{
udo.RequiredItems.U_OcrCode3 = requiredItems.U_OcrCode3;
}
	if (requiredItems.U_OcrCode4 != null)
{
udo.RequiredItems.U_OcrCode4 = requiredItems.U_OcrCode4;
}
	if (requiredItems.U_OcrCode5 != null)
{
udo.RequiredItems.U_OcrCode5 = requiredItems.U_OcrCode5;
}
	if (requiredItems.U_Project != null)
{
udo.RequiredItems.U_Project = requiredItems.U_Project;
}
	if (requiredItems.U_AccCode != null)
{
udo.RequiredItems.U_AccCode = requiredItems.U_AccCode;
}
	if (requiredItems.U_BaseType != null)
{
udo.RequiredItems.U_BaseType = requiredItems.U_BaseType;
}
	if (requiredItems.U_BaseEntry.HasValue)
{
udo.RequiredItems.U_BaseEntry = requiredItems.U_BaseEntry.Value;
}
	if (requiredItems.U_BaseLineNo.HasValue)
{
udo.RequiredItems.U_BaseLineNo = requiredItems.U_BaseLineNo.Value;
}
	if (requiredItems.U_RefLine.HasValue)
{
udo.RequiredItems.U_RefLine = requiredItems.U_RefLine.Value;
}
	if (requiredItems.U_BaseRef != null)
{
udo.RequiredItems.U_BaseRef = requiredItems.U_BaseRef;
}

        // User-defined fields go onto the required row under the cursor.
        UDFsToUdo(udo.RequiredItems, requiredItems, true);

        if (requiredItems.PickedItems == null)
        {
          requiredItems.PickedItems = new System.Collections.Generic.List<PickOrderPickedItems>();
        }

         var pickedItemsMasterBean = ((IAdvancedUDOChildBean)udo.PickedItems).IMasterBean.Childs;
        // Without defaults, picked rows already linked to the new required row's line number are
        // deleted before the model's picked items are appended.
        if (!requiredItems.WithDefauls.Value)
        {
					foreach (var childBean in pickedItemsMasterBean.Where(bean => ((IPickOrderPickedItems)bean).U_ReqItmLn == ((IUDOChildBean)udo.RequiredItems).U_LineNum).Select(i=>((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i=>i))
					{
						((IUDOChildBean) udo.PickedItems).DelRowAtPos(childBean);
					}
        }
        // Picked items are appended with the same last-row handling as required rows.
        requiredItems.PickedItems.ForEach((pickedItems) =>
        {
          ((IUDOChildBean)udo.PickedItems).SetCurrentLine(((IUDOChildBean)udo.PickedItems).Count - 1);

				if (((IAdvancedUDOChildBean)udo.PickedItems).IsRowFilled())
				{
					((IUDOChildBean)udo.PickedItems).Add();

					((IUDOChildBean)udo.PickedItems).SetCurrentLine(((IUDOChildBean)udo.PickedItems).Count - 1);
				}

         // The parent link is always set, from the line number the current required row holds.
         udo.PickedItems.U_ReqItmLn = ((IUDOChildBean)udo.RequiredItems).U_LineNum;
	if (pickedItems.U_ItemCode != null)
{
udo.PickedItems.U_ItemCode = pickedItems.U_ItemCode;
}
	if (pickedItems.U_Revision != null)
{
udo.PickedItems.U_Revision = pickedItems.U_Revision;
}
	if (pickedItems.U_LicPlateItemCode.HasValue)
{
udo.PickedItems.U_LicPlateItemCode = pickedItems.U_LicPlateItemCode.Value;
}
	if (pickedItems.U_Issued != null)
{
udo.PickedItems.U_Issued = pickedItems.U_Issued;
}
	if (pickedItems.U_SnSysNumber.HasValue)
{
udo.PickedItems.U_SnSysNumber = pickedItems.U_SnSysNumber.Value;
}
	if (pickedItems.U_SnDistNumber != null)
{
udo.PickedItems.U_SnDistNumber = pickedItems.U_SnDistNumber;
}
	if (pickedItems.U_SnMnfNumber != null)
{
udo.PickedItems.U_SnMnfNumber = pickedItems.U_SnMnfNumber;
}
	if (pickedItems.U_SnLotNumber != null)
{
udo.PickedItems.U_SnLotNumber = pickedItems.U_SnLotNumber;
}
	if (pickedItems.U_BnDistNumber != null)
{
udo.PickedItems.U_BnDistNumber = pickedItems.U_BnDistNumber;
}
	if (pickedItems.U_Quantity.HasValue)
{
udo.PickedItems.U_Quantity = pickedItems.U_Quantity.Value;
}
	if (pickedItems.U_LplCode != null)
{
udo.PickedItems.U_LplCode = pickedItems.U_LplCode;
}
	if (pickedItems.U_LplsPath != null)
{
udo.PickedItems.U_LplsPath = pickedItems.U_LplsPath;
}

          // User-defined fields go onto the picked row under the cursor.
          UDFsToUdo(udo.PickedItems, pickedItems, true);

          if (pickedItems.BinAllocations == null)
          {
            pickedItems.BinAllocations = new System.Collections.Generic.List<PickOrderBinAllocations>();
          }

           var binAllocationsMasterBean = ((IAdvancedUDOChildBean)udo.BinAllocations).IMasterBean.Childs;
          // The same per-row choice one level down: when this picked row's WithDefauls is false,
          // bin rows already linked to it are cleared.
          if (!pickedItems.WithDefauls.Value)
          {
          foreach (var childBean in binAllocationsMasterBean.Where(bean => ((IPickOrderBinAllocations)bean).U_SnAndBnLine == ((IUDOChildBean)udo.PickedItems).U_LineNum).Select(i=>((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i=>i))
          {
	          ((IUDOChildBean) udo.BinAllocations).DelRowAtPos(childBean);
          }
			    }
          pickedItems.BinAllocations.ForEach((binAllocations) =>
          {
          ((IUDOChildBean)udo.BinAllocations).SetCurrentLine(((IUDOChildBean)udo.BinAllocations).Count - 1);

				if (((IAdvancedUDOChildBean)udo.BinAllocations).IsRowFilled())
				{
					((IUDOChildBean)udo.BinAllocations).Add();

					((IUDOChildBean)udo.BinAllocations).SetCurrentLine(((IUDOChildBean)udo.BinAllocations).Count - 1);
				}

           // Links the bin row to the picked row currently under the cursor.
           udo.BinAllocations.U_SnAndBnLine = ((IUDOChildBean)udo.PickedItems).U_LineNum;
		if (binAllocations.U_BinAbsEntry.HasValue)
{
udo.BinAllocations.U_BinAbsEntry = binAllocations.U_BinAbsEntry.Value;
}
		if (binAllocations.U_Quantity.HasValue)
{
udo.BinAllocations.U_Quantity = binAllocations.U_Quantity.Value;
}

            UDFsToUdo(udo.BinAllocations, binAllocations, true);

          });
        });
      });

      // Returns the passed-in udo, filled in place.
      return udo;
    }

    /// <summary>
    /// Works like FillNew, but also copies the header's system fields through the string indexer.
    /// On each child row it also writes DocEntry and U_LineNum, plus three required-row fields that
    /// FillNew and Update skip. The model's line numbers are written onto the rows, so the
    /// U_ReqItmLn and U_SnAndBnLine links set below are read back from rows that already hold them.
    /// </summary>
    protected override IPickOrder FillNewExtended(IPickOrder udo, Models.Models.PickOrder.PickOrder model)
    {
      // These are written unconditionally, unlike the header properties below, which are checked
      // first. Series is not among them; it is set through its property further down.
      udo["DocEntry"] = model.DocEntry;
      udo["DocNum"] = model.DocNum;
      udo["Period"] = model.Period;
      udo["Instance"] = model.Instance;
      udo["Object"] = model.Object;
      udo["LogInst"] = model.LogInst;
      udo["UserSign"] = model.UserSign;
      udo["Status"] = model.Status;

	  
      // From here on the header is handled exactly as in FillNew.
      if (model.U_Date.HasValue)
      {
        udo.U_Date = model.U_Date.Value;
      }
      if (model.U_Remarks != null)
      {
        udo.U_Remarks = model.U_Remarks;
      }
      if (model.U_Employee.HasValue)
      {
        udo.U_Employee = model.U_Employee.Value;
      }
      if (model.U_Ref2 != null)
      {
        udo.U_Ref2 = model.U_Ref2;
      }
      if (model.U_Status.HasValue)
      {
        udo.U_Status = (CylaLia.ProcessForce.API.Enumerators.PickStatus)model.U_Status.Value;
      }
      if (model.Series.HasValue)
      {
        udo.Series = model.Series.Value;
      }
     
      UDFsToUdo(udo, model, true);
      if (model.RequiredItems == null)
      {
        model.RequiredItems = new System.Collections.Generic.List<PickOrderRequiredItems>();
      }

      var requiredItemsMasterBean = ((IAdvancedUDOChildBean)udo.RequiredItems).IMasterBean.Childs;
      // Same WithDefauls rule as FillNew: false clears all existing required rows.
      if (!model.WithDefauls.Value)
      {
	      foreach (var childBean in requiredItemsMasterBean.Select(i=>((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i=>i))
	      {
		      ((IUDOChildBean) udo.RequiredItems).DelRowAtPos(childBean);
	      }
      }

      model.RequiredItems.ForEach((requiredItems) =>
      {
			((IUDOChildBean)udo.RequiredItems).SetCurrentLine(((IUDOChildBean)udo.RequiredItems).Count - 1);

			 // After the row is selected or added, the indexer writes that follow put the model's
			 // DocEntry, U_IssuedQty, U_SubRatio, U_OprCode and U_LineNum on it unconditionally.
			 // Every later read of this row's U_LineNum comes after that write.
			 if (((IAdvancedUDOChildBean)udo.RequiredItems).IsRowFilled())
			 {
				 ((IUDOChildBean)udo.RequiredItems).Add();

				 ((IUDOChildBean)udo.RequiredItems).SetCurrentLine(((IUDOChildBean)udo.RequiredItems).Count - 1);
			 }
	((IUDOChildBean)udo.RequiredItems)["DocEntry"] = (object)requiredItems.DocEntry;
	((IUDOChildBean)udo.RequiredItems)["U_IssuedQty"] = (object)requiredItems.U_IssuedQty;
	((IUDOChildBean)udo.RequiredItems)["U_SubRatio"] = (object)requiredItems.U_SubRatio;
	((IUDOChildBean)udo.RequiredItems)["U_OprCode"] = (object)requiredItems.U_OprCode;
	((IUDOChildBean)udo.RequiredItems)["U_LineNum"] = (object)requiredItems.U_LineNum;
	if (requiredItems.U_DocType != null)
{
udo.RequiredItems.U_DocType = requiredItems.U_DocType;
}
	if (requiredItems.U_BPCode != null)
{
udo.RequiredItems.U_BPCode = requiredItems.U_BPCode;
}
	if (requiredItems.U_ItemCode != null)
{
udo.RequiredItems.U_ItemCode = requiredItems.U_ItemCode;
}
	if (requiredItems.U_Revision != null)
{
udo.RequiredItems.U_Revision = requiredItems.U_Revision;
}
	if (requiredItems.U_PlannedQty.HasValue)
{
udo.RequiredItems.U_PlannedQty = requiredItems.U_PlannedQty.Value;
}
	if (requiredItems.U_PickedQty.HasValue)
{
udo.RequiredItems.U_PickedQty = requiredItems.U_PickedQty.Value;
}
	if (requiredItems.U_SrcWhsCode != null)
{
udo.RequiredItems.U_SrcWhsCode = requiredItems.U_SrcWhsCode;
}
	if (requiredItems.U_DstWhsCode != null)
{
udo.RequiredItems.U_DstWhsCode = requiredItems.U_DstWhsCode;
}
	if (requiredItems.U_OcrCode != null)
{
udo.RequiredItems.U_OcrCode = requiredItems.U_OcrCode;
}
	if (requiredItems.U_OcrCode2 != null)
{
udo.RequiredItems.U_OcrCode2 = requiredItems.U_OcrCode2;
}
	if (requiredItems.U_OcrCode3 != null)
{
udo.RequiredItems.U_OcrCode3 = requiredItems.U_OcrCode3;
}
	if (requiredItems.U_OcrCode4 != null)
{
udo.RequiredItems.U_OcrCode4 = requiredItems.U_OcrCode4;
}
	if (requiredItems.U_OcrCode5 != null)
{
udo.RequiredItems.U_OcrCode5 = requiredItems.U_OcrCode5;
}
	if (requiredItems.U_Project != null)
{
udo.RequiredItems.U_Project = requiredItems.U_Project;
}
	if (requiredItems.U_AccCode != null)
{
udo.RequiredItems.U_AccCode = requiredItems.U_AccCode;
}
	if (requiredItems.U_BaseType != null)
{
udo.RequiredItems.U_BaseType = requiredItems.U_BaseType;
}
	if (requiredItems.U_BaseEntry.HasValue)
{
udo.RequiredItems.U_BaseEntry = requiredItems.U_BaseEntry.Value;
}
	if (requiredItems.U_BaseLineNo.HasValue)
{
udo.RequiredItems.U_BaseLineNo = requiredItems.U_BaseLineNo.Value;
}
	if (requiredItems.U_RefLine.HasValue)
{
udo.RequiredItems.U_RefLine = requiredItems.U_RefLine.Value;
}
	if (requiredItems.U_BaseRef != null)
{
udo.RequiredItems.U_BaseRef = requiredItems.U_BaseRef;
}
        // User-defined fields go onto the required row under the cursor.
        UDFsToUdo(udo.RequiredItems, requiredItems, true);

        if (requiredItems.PickedItems == null)
        {
          requiredItems.PickedItems = new System.Collections.Generic.List<PickOrderPickedItems>();
        }

         var pickedItemsMasterBean = ((IAdvancedUDOChildBean)udo.PickedItems).IMasterBean.Childs;
        // The picked-row deletion matches against this row's U_LineNum, read after the model value
        // was written.
        if (!requiredItems.WithDefauls.Value)
        {
        foreach (var childBean in pickedItemsMasterBean.Where(bean => ((IPickOrderPickedItems)bean).U_ReqItmLn == ((IUDOChildBean)udo.RequiredItems).U_LineNum).Select(i=>((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i=>i))
        {
	        ((IUDOChildBean) udo.PickedItems).DelRowAtPos(childBean);
        }
	    }
        requiredItems.PickedItems.ForEach((pickedItems) =>
        {
        ((IUDOChildBean)udo.PickedItems).SetCurrentLine(((IUDOChildBean)udo.PickedItems).Count - 1);

			 // The picked row is appended, then given the model's DocEntry and U_LineNum before
			 // any other field.
			 if (((IAdvancedUDOChildBean)udo.PickedItems).IsRowFilled())
			 {
				 ((IUDOChildBean)udo.PickedItems).Add();

				 ((IUDOChildBean)udo.PickedItems).SetCurrentLine(((IUDOChildBean)udo.PickedItems).Count - 1);
			 }
		((IUDOChildBean)udo.PickedItems)["DocEntry"] = (object)pickedItems.DocEntry;
		((IUDOChildBean)udo.PickedItems)["U_LineNum"] = (object)pickedItems.U_LineNum;
         // Links the picked row to the current required row's line number.
         udo.PickedItems.U_ReqItmLn = ((IUDOChildBean)udo.RequiredItems).U_LineNum;
	if (pickedItems.U_ItemCode != null)
{
udo.PickedItems.U_ItemCode = pickedItems.U_ItemCode;
}
	if (pickedItems.U_Revision != null)
{
udo.PickedItems.U_Revision = pickedItems.U_Revision;
}
	if (pickedItems.U_LicPlateItemCode.HasValue)
{
udo.PickedItems.U_LicPlateItemCode = pickedItems.U_LicPlateItemCode.Value;
}
	if (pickedItems.U_Issued != null)
{
udo.PickedItems.U_Issued = pickedItems.U_Issued;
}
	if (pickedItems.U_SnSysNumber.HasValue)
{
udo.PickedItems.U_SnSysNumber = pickedItems.U_SnSysNumber.Value;
}
	if (pickedItems.U_SnDistNumber != null)
{
udo.PickedItems.U_SnDistNumber = pickedItems.U_SnDistNumber;
}
	if (pickedItems.U_SnMnfNumber != null)
{
udo.PickedItems.U_SnMnfNumber = pickedItems.U_SnMnfNumber;
}
	if (pickedItems.U_SnLotNumber != null)
{
udo.PickedItems.U_SnLotNumber = pickedItems.U_SnLotNumber;
}
	if (pickedItems.U_BnDistNumber != null)
{
udo.PickedItems.U_BnDistNumber = pickedItems.U_BnDistNumber;
}
	if (pickedItems.U_Quantity.HasValue)
{
udo.PickedItems.U_Quantity = pickedItems.U_Quantity.Value;
}
	if (pickedItems.U_LplCode != null)
{
udo.PickedItems.U_LplCode = pickedItems.U_LplCode;
}
	if (pickedItems.U_LplsPath != null)
{
udo.PickedItems.U_LplsPath = pickedItems.U_LplsPath;
}
          // User-defined fields go onto the picked row under the cursor.
          UDFsToUdo(udo.PickedItems, pickedItems, true);

          if (pickedItems.BinAllocations == null)
          {
            pickedItems.BinAllocations = new System.Collections.Generic.List<PickOrderBinAllocations>();
          }

          var binAllocationsMasterBean = ((IAdvancedUDOChildBean)udo.BinAllocations).IMasterBean.Childs;
          // When this picked row's WithDefauls is false, bin rows linked to its line number are
          // cleared.
          if (!pickedItems.WithDefauls.Value)
          {
          foreach (var childBean in binAllocationsMasterBean.Where(bean => ((IPickOrderBinAllocations)bean).U_SnAndBnLine == ((IUDOChildBean)udo.PickedItems).U_LineNum).Select(i=>((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i=>i))
          {
	          ((IUDOChildBean) udo.BinAllocations).DelRowAtPos(childBean);
          }
				  }
          pickedItems.BinAllocations.ForEach((binAllocations) =>
          {
          ((IUDOChildBean)udo.BinAllocations).SetCurrentLine(((IUDOChildBean)udo.BinAllocations).Count - 1);

				 // The bin row is appended, then given the model's DocEntry and U_LineNum.
				 if (((IAdvancedUDOChildBean)udo.BinAllocations).IsRowFilled())
				 {
					 ((IUDOChildBean)udo.BinAllocations).Add();

					 ((IUDOChildBean)udo.BinAllocations).SetCurrentLine(((IUDOChildBean)udo.BinAllocations).Count - 1);
				 }
		((IUDOChildBean)udo.BinAllocations)["DocEntry"] = (object)binAllocations.DocEntry;
		((IUDOChildBean)udo.BinAllocations)["U_LineNum"] = (object)binAllocations.U_LineNum;
           // Links the bin row to the picked row currently under the cursor.
           udo.BinAllocations.U_SnAndBnLine = ((IUDOChildBean)udo.PickedItems).U_LineNum;
		if (binAllocations.U_BinAbsEntry.HasValue)
{
udo.BinAllocations.U_BinAbsEntry = binAllocations.U_BinAbsEntry.Value;
}
		if (binAllocations.U_Quantity.HasValue)
{
udo.BinAllocations.U_Quantity = binAllocations.U_Quantity.Value;
}

            UDFsToUdo(udo.BinAllocations, binAllocations, true);

          });
        });
      });
      // Returns the passed-in udo, filled in place.
      return udo;
    }
	}
}
