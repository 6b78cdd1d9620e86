/*
 * Maps a storage unit business object, with its StorageUnitLines child rows, to and from the
 * StorageUnit model. ToModel copies the header and every filled row into a new model. Update,
 * FillNew and FillNewExtended write into an existing object and set only the fields the model
 * holds as non-null. Update matches rows by U_LineNum. It deletes unmatched or empty rows, edits
 * matched ones and appends lines numbered 0. FillNew and FillNewExtended may first clear the rows,
 * depending on WithDefauls, and then append every model line, so neither matches rows by number.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.Core2.Beans;
using CylaLia.WMS.API.BusinessObjects.StorageUnit;
using CylaLia.WMS.AppEngine.Plugin.Models.Models.StorageUnit;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.AppEngine.Plugin.Serializers.Serializers.StorageUnit
{
    /// <summary>
    /// The four overrides below are the only members, and each works on the object passed in rather
    /// than keeping state between calls.
    /// </summary>
    public class StorageUnitSerializer : UdoBeanSerializer<Models.Models.StorageUnit.StorageUnit, IStorageUnit>
    {
        /// <summary>
        /// Builds a fresh model on each call, so nothing from an earlier call carries over. The
        /// lines list is always set and is empty when the object has no filled rows.
        /// </summary>
        public override Models.Models.StorageUnit.StorageUnit ToModel(IStorageUnit udo)
        {
            Models.Models.StorageUnit.StorageUnit model = new Models.Models.StorageUnit.StorageUnit();

            // Header fields are copied one to one without null checks, so the model mirrors the
            // object's current values, nulls included.
            model.Code = udo.Code;
            model.U_Code = udo.U_Code;
            model.U_WhsCode = udo.U_WhsCode;
            model.U_BinCode = udo.U_BinCode;
            model.U_BinAbs = udo.U_BinAbs;
            model.U_Status = udo.U_Status;
            model.U_GrossWgt = udo.U_GrossWgt;
            model.U_NetWgt = udo.U_NetWgt;
            model.U_Type = udo.U_Type;
            model.U_Parent = udo.U_Parent;
            model.U_SSCC = udo.U_SSCC;
            model.U_Attribute1 = udo.U_Attribute1;
            model.U_Attribute2 = udo.U_Attribute2;
            model.U_Attribute3 = udo.U_Attribute3;
            model.U_Attribute4 = udo.U_Attribute4;
            model.U_Attribute5 = udo.U_Attribute5;
            model.U_Attribute6 = udo.U_Attribute6;
            model.U_Attribute7 = udo.U_Attribute7;
            model.U_Attribute8 = udo.U_Attribute8;
            model.U_Attribute9 = udo.U_Attribute9;
            model.U_Attribute10 = udo.U_Attribute10;
            model.U_Remarks = udo.U_Remarks;
            model.U_BPPackageNo = udo.U_BPPackageNo;
            model.U_CardCode = udo.U_CardCode;

            UDFsToModel(udo, model);

            model.StorageUnitLines = new List<Models.Models.StorageUnit.StorageUnitLine>();
            // Rows that are not filled are skipped, so an empty trailing row does not appear as a
            // blank model line. For example, three rows whose last one is empty give two model
            // lines.
            udo.StorageUnitLines
            .Where(udoStorageUnitLines => (udoStorageUnitLines as IAdvancedUDOChildBean).IsRowFilled())
            .ToList().ForEach(udoStorageUnitLines =>
            {
                Models.Models.StorageUnit.StorageUnitLine childModel = new Models.Models.StorageUnit.StorageUnitLine();
                model.StorageUnitLines.Add(childModel);
                childModel.U_ItemCode = udoStorageUnitLines.U_ItemCode;
                childModel.U_Quantity = udoStorageUnitLines.U_Quantity;
                childModel.U_ManageType = udoStorageUnitLines.U_ManageType;
                childModel.U_SnOrBtnAbs = udoStorageUnitLines.U_SnOrBtnAbs;
                childModel.U_Remarks = udoStorageUnitLines.U_Remarks;
                childModel.U_ItemType = udoStorageUnitLines.U_ItemType;
                childModel.U_DistNumber = udoStorageUnitLines.U_DistNumber;
                childModel.U_LineNum = udoStorageUnitLines.U_LineNum;
                childModel.U_DraftLineNum = udoStorageUnitLines.U_DraftLineNum;

                UDFsToModel(udoStorageUnitLines, childModel);
            });
            return model;
        }
        /// <summary>
        /// Applies a partial update. A header or line field is written only when the model value is
        /// non-null, so null means keep the current value. Nullable numbers are unwrapped with
        /// Value only after that check.
        /// </summary>
        public override IStorageUnit Update(IStorageUnit udo, Models.Models.StorageUnit.StorageUnit model)
        {
            if (model.Code != null) udo.Code = model.Code;
            if (model.U_Code != null) udo.U_Code = model.U_Code;
            if (model.U_WhsCode != null) udo.U_WhsCode = model.U_WhsCode;
            if (model.U_BinCode != null) udo.U_BinCode = model.U_BinCode;
            if (model.U_BinAbs != null) udo.U_BinAbs = model.U_BinAbs.Value;
            if (model.U_Status != null) udo.U_Status = model.U_Status;
            if (model.U_GrossWgt != null) udo.U_GrossWgt = model.U_GrossWgt.Value;
            if (model.U_NetWgt != null) udo.U_NetWgt = model.U_NetWgt.Value;
            if (model.U_Type != null) udo.U_Type = model.U_Type;
            if (model.U_Parent != null) udo.U_Parent = model.U_Parent;
            if (model.U_SSCC != null) udo.U_SSCC = model.U_SSCC;
            if (model.U_Attribute1 != null) udo.U_Attribute1 = model.U_Attribute1;
            if (model.U_Attribute2 != null) udo.U_Attribute2 = model.U_Attribute2;
            if (model.U_Attribute3 != null) udo.U_Attribute3 = model.U_Attribute3;
            if (model.U_Attribute4 != null) udo.U_Attribute4 = model.U_Attribute4;
            if (model.U_Attribute5 != null) udo.U_Attribute5 = model.U_Attribute5;
            if (model.U_Attribute6 != null) udo.U_Attribute6 = model.U_Attribute6;
            if (model.U_Attribute7 != null) udo.U_Attribute7 = model.U_Attribute7;
            if (model.U_Attribute8 != null) udo.U_Attribute8 = model.U_Attribute8;
            if (model.U_Attribute9 != null) udo.U_Attribute9 = model.U_Attribute9;
            if (model.U_Attribute10 != null) udo.U_Attribute10 = model.U_Attribute10;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_BPPackageNo != null) udo.U_BPPackageNo = model.U_BPPackageNo;
            if (model.U_CardCode != null) udo.U_CardCode = model.U_CardCode;

            UDFsToUdo(udo, model, updateExisting: true);

            
            //STORAGEUNITLINES BEGIN
            if (model.StorageUnitLines == null)
            {
				// A missing lines list becomes empty here. The deletion step below then finds no
				// match for any existing row, so a null StorageUnitLines removes every row instead
				// of leaving the rows untouched.
				model.StorageUnitLines =  new List<Models.Models.StorageUnit.StorageUnitLine>();
			}
			// Childs holds the row beans of the collection. Deletion and the lookup of numbered
			// lines read this list, while new lines are written through the udo.StorageUnitLines
			// cursor.
			List<IUDOChildBean> storageUnitLinesMasterBean = (udo.StorageUnitLines as IAdvancedUDOChildBean).IMasterBean.Childs;

			IOrderedEnumerable<int> forDelete = storageUnitLinesMasterBean.Where(childBean => !model.StorageUnitLines.Any(storageUnitLines => ((IStorageUnitLine)childBean).U_LineNum == storageUnitLines.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i);
			foreach (int pos in forDelete)
			{
				udo.StorageUnitLines.DelRowAtPos(pos);
			}

			model.StorageUnitLines.ForEach(storageUnitLines =>
			{
				IStorageUnitLine udoStorageUnitLines = null;
				// U_LineNum 0 marks a new line. The cursor moves to the last row. If that row is
				// already filled, a row is added and selected; otherwise the empty trailing row is
				// reused. This way, several new lines each land on their own row.
				if (storageUnitLines.U_LineNum == 0)
				{
					udo.StorageUnitLines.SetCurrentLine(udo.StorageUnitLines.Count - 1);
					if ((udo.StorageUnitLines as IAdvancedUDOChildBean).IsRowFilled())
					{
						udo.StorageUnitLines.Add();
						udo.StorageUnitLines.SetCurrentLine(udo.StorageUnitLines.Count - 1);
					}
					udoStorageUnitLines = udo.StorageUnitLines;
				}
				else
				{
					// Any other number must match an existing row, or NotFoundException is raised.
					// A number with no row does this, for example 7 when only rows 1 to 3 exist. A
					// model line whose U_LineNum is null also ends up here and throws, because
					// null matches no row.
					udoStorageUnitLines = storageUnitLinesMasterBean.FirstOrDefault(childBean => ((IStorageUnitLine)childBean).U_LineNum == storageUnitLines.U_LineNum) as IStorageUnitLine;
					if (udoStorageUnitLines == null) throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.WMS.API.BusinessObjects.StorageUnit.IStorageUnitLine.U_LineNum", $"{storageUnitLines.U_LineNum}");

				}

				if (storageUnitLines.U_ItemCode != null) udoStorageUnitLines.U_ItemCode = storageUnitLines.U_ItemCode;
				if (storageUnitLines.U_Quantity != null) udoStorageUnitLines.U_Quantity = storageUnitLines.U_Quantity.Value;
				if (storageUnitLines.U_ManageType != null) udoStorageUnitLines.U_ManageType = storageUnitLines.U_ManageType;
				if (storageUnitLines.U_SnOrBtnAbs != null) udoStorageUnitLines.U_SnOrBtnAbs = storageUnitLines.U_SnOrBtnAbs.Value;
				if (storageUnitLines.U_Remarks != null) udoStorageUnitLines.U_Remarks = storageUnitLines.U_Remarks;
				if (storageUnitLines.U_ItemType != null) udoStorageUnitLines.U_ItemType = storageUnitLines.U_ItemType;
				if (storageUnitLines.U_DistNumber != null) udoStorageUnitLines.U_DistNumber = storageUnitLines.U_DistNumber;
				// For a new line this writes 0 into the row's U_LineNum, since the value 0 is what
				// chose the new-line branch above.
				if (storageUnitLines.U_LineNum != null) udoStorageUnitLines.U_LineNum = storageUnitLines.U_LineNum.Value;
				if (storageUnitLines.U_DraftLineNum != null) udoStorageUnitLines.U_DraftLineNum = storageUnitLines.U_DraftLineNum.Value;

				UDFsToUdo(udoStorageUnitLines, storageUnitLines, updateExisting: true);
			});
            //STORAGEUNITLINES END
            
            return udo;
        }
        /// <summary>
        /// Fills an object being created, using the same rule as Update that null means skip. Lines
        /// are never looked up by U_LineNum here, so every model line becomes an appended row,
        /// whatever its number.
        /// </summary>
        public override IStorageUnit FillNew(IStorageUnit udo, Models.Models.StorageUnit.StorageUnit model)
        {
            if (model.Code != null) udo.Code = model.Code;
            if (model.U_Code != null) udo.U_Code = model.U_Code;
            if (model.U_WhsCode != null) udo.U_WhsCode = model.U_WhsCode;
            if (model.U_BinCode != null) udo.U_BinCode = model.U_BinCode;
            if (model.U_BinAbs != null) udo.U_BinAbs = model.U_BinAbs.Value;
            if (model.U_Status != null) udo.U_Status = model.U_Status;
            if (model.U_GrossWgt != null) udo.U_GrossWgt = model.U_GrossWgt.Value;
            if (model.U_NetWgt != null) udo.U_NetWgt = model.U_NetWgt.Value;
            if (model.U_Type != null) udo.U_Type = model.U_Type;
            if (model.U_Parent != null) udo.U_Parent = model.U_Parent;
            if (model.U_SSCC != null) udo.U_SSCC = model.U_SSCC;
            if (model.U_Attribute1 != null) udo.U_Attribute1 = model.U_Attribute1;
            if (model.U_Attribute2 != null) udo.U_Attribute2 = model.U_Attribute2;
            if (model.U_Attribute3 != null) udo.U_Attribute3 = model.U_Attribute3;
            if (model.U_Attribute4 != null) udo.U_Attribute4 = model.U_Attribute4;
            if (model.U_Attribute5 != null) udo.U_Attribute5 = model.U_Attribute5;
            if (model.U_Attribute6 != null) udo.U_Attribute6 = model.U_Attribute6;
            if (model.U_Attribute7 != null) udo.U_Attribute7 = model.U_Attribute7;
            if (model.U_Attribute8 != null) udo.U_Attribute8 = model.U_Attribute8;
            if (model.U_Attribute9 != null) udo.U_Attribute9 = model.U_Attribute9;
            if (model.U_Attribute10 != null) udo.U_Attribute10 = model.U_Attribute10;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_BPPackageNo != null) udo.U_BPPackageNo = model.U_BPPackageNo;
            if (model.U_CardCode != null) udo.U_CardCode = model.U_CardCode;

            UDFsToUdo(udo, model, updateExisting: true);

            //STORAGEUNITLINES BEGIN
            if (model.StorageUnitLines == null)
            {
				// A null list is treated as no lines, so only the clearing step below can change
				// the rows.
				model.StorageUnitLines =  new List<Models.Models.StorageUnit.StorageUnitLine>();
			}
			List<IUDOChildBean> storageUnitLinesMasterBean = (udo.StorageUnitLines as IAdvancedUDOChildBean).IMasterBean.Childs;
			
            // WithDefauls must hold a value, because Value on an empty nullable throws
            // InvalidOperationException. When it is false, all existing rows are removed, so the
            // object ends up with only the model lines. When it is true, the existing rows stay
            // and the model lines follow them.
            if (!model.WithDefauls.Value)
            {
				// Every current position is collected, not just the unfilled ones, so rows already
				// holding values are removed as well. Removing the highest position first keeps
				// the remaining positions valid.
				IOrderedEnumerable<int> forDelete = storageUnitLinesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i);
				foreach (int pos in forDelete)
				{
					udo.StorageUnitLines.DelRowAtPos(pos);
				}
			}

			model.StorageUnitLines.ForEach(storageUnitLines =>
			{
				// For each model line, the last row is selected and reused if it is empty;
				// otherwise a row is added. For example, one filled existing row and two model
				// lines give three rows. A single empty row is instead filled by the first model
				// line, and a second row is added for the next.
				udo.StorageUnitLines.SetCurrentLine(udo.StorageUnitLines.Count - 1);
				if ((udo.StorageUnitLines as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.StorageUnitLines.Add();
					udo.StorageUnitLines.SetCurrentLine(udo.StorageUnitLines.Count - 1);
				}

				// These writes go through udo.StorageUnitLines, which targets the row selected
				// just above. The SetCurrentLine steps must therefore run before them, or the
				// values would land on a different row.
				if (storageUnitLines.U_ItemCode != null) udo.StorageUnitLines.U_ItemCode = storageUnitLines.U_ItemCode;
				if (storageUnitLines.U_Quantity != null) udo.StorageUnitLines.U_Quantity = storageUnitLines.U_Quantity.Value;
				if (storageUnitLines.U_ManageType != null) udo.StorageUnitLines.U_ManageType = storageUnitLines.U_ManageType;
				if (storageUnitLines.U_SnOrBtnAbs != null) udo.StorageUnitLines.U_SnOrBtnAbs = storageUnitLines.U_SnOrBtnAbs.Value;
				if (storageUnitLines.U_Remarks != null) udo.StorageUnitLines.U_Remarks = storageUnitLines.U_Remarks;
				if (storageUnitLines.U_ItemType != null) udo.StorageUnitLines.U_ItemType = storageUnitLines.U_ItemType;
				if (storageUnitLines.U_DistNumber != null) udo.StorageUnitLines.U_DistNumber = storageUnitLines.U_DistNumber;
				if (storageUnitLines.U_LineNum != null) udo.StorageUnitLines.U_LineNum = storageUnitLines.U_LineNum.Value;
				if (storageUnitLines.U_DraftLineNum != null) udo.StorageUnitLines.U_DraftLineNum = storageUnitLines.U_DraftLineNum.Value;

				UDFsToUdo(udo.StorageUnitLines, storageUnitLines, updateExisting: true);
			});
			//STORAGEUNITLINES END
            
            return udo;
        }
        /// <summary>
        /// Follows the same steps as FillNew: copy the header, optionally clear the rows by
        /// WithDefauls, then append every model line.
        /// </summary>
        protected override IStorageUnit FillNewExtended(IStorageUnit udo, Models.Models.StorageUnit.StorageUnit model)
        {
            if (model.Code != null) udo.Code = model.Code;
            if (model.U_Code != null) udo.U_Code = model.U_Code;
            if (model.U_WhsCode != null) udo.U_WhsCode = model.U_WhsCode;
            if (model.U_BinCode != null) udo.U_BinCode = model.U_BinCode;
            if (model.U_BinAbs != null) udo.U_BinAbs = model.U_BinAbs.Value;
            if (model.U_Status != null) udo.U_Status = model.U_Status;
            if (model.U_GrossWgt != null) udo.U_GrossWgt = model.U_GrossWgt.Value;
            if (model.U_NetWgt != null) udo.U_NetWgt = model.U_NetWgt.Value;
            if (model.U_Type != null) udo.U_Type = model.U_Type;
            if (model.U_Parent != null) udo.U_Parent = model.U_Parent;
            if (model.U_SSCC != null) udo.U_SSCC = model.U_SSCC;
            if (model.U_Attribute1 != null) udo.U_Attribute1 = model.U_Attribute1;
            if (model.U_Attribute2 != null) udo.U_Attribute2 = model.U_Attribute2;
            if (model.U_Attribute3 != null) udo.U_Attribute3 = model.U_Attribute3;
            if (model.U_Attribute4 != null) udo.U_Attribute4 = model.U_Attribute4;
            if (model.U_Attribute5 != null) udo.U_Attribute5 = model.U_Attribute5;
            if (model.U_Attribute6 != null) udo.U_Attribute6 = model.U_Attribute6;
            if (model.U_Attribute7 != null) udo.U_Attribute7 = model.U_Attribute7;
            if (model.U_Attribute8 != null) udo.U_Attribute8 = model.U_Attribute8;
            if (model.U_Attribute9 != null) udo.U_Attribute9 = model.U_Attribute9;
            if (model.U_Attribute10 != null) udo.U_Attribute10 = model.U_Attribute10;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_BPPackageNo != null) udo.U_BPPackageNo = model.U_BPPackageNo;
            if (model.U_CardCode != null) udo.U_CardCode = model.U_CardCode;

            UDFsToUdo(udo, model, updateExisting: true);

            //STORAGEUNITLINES BEGIN
            if (model.StorageUnitLines == null)
            {
				// As in FillNew, a null lines list is replaced by an empty one, so the lines loop
				// below adds nothing.
				model.StorageUnitLines =  new List<Models.Models.StorageUnit.StorageUnitLine>();
			}
			List<IUDOChildBean> storageUnitLinesMasterBean = (udo.StorageUnitLines as IAdvancedUDOChildBean).IMasterBean.Childs;
			
            // A null WithDefauls throws here as well. When it is false, all existing rows are
            // deleted, highest position first, before any model line is added.
            if (!model.WithDefauls.Value)
            {
				IOrderedEnumerable<int> forDelete = storageUnitLinesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i);
				foreach (int pos in forDelete)
				{
					udo.StorageUnitLines.DelRowAtPos(pos);
				}
			}

			model.StorageUnitLines.ForEach(storageUnitLines =>
			{
				// Reuses an empty last row or adds a new one. The field writes that follow then
				// land on that selected row, so each model line gets exactly one row.
				udo.StorageUnitLines.SetCurrentLine(udo.StorageUnitLines.Count - 1);
				if ((udo.StorageUnitLines as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.StorageUnitLines.Add();
					udo.StorageUnitLines.SetCurrentLine(udo.StorageUnitLines.Count - 1);
				}

				if (storageUnitLines.U_ItemCode != null) udo.StorageUnitLines.U_ItemCode = storageUnitLines.U_ItemCode;
				if (storageUnitLines.U_Quantity != null) udo.StorageUnitLines.U_Quantity = storageUnitLines.U_Quantity.Value;
				if (storageUnitLines.U_ManageType != null) udo.StorageUnitLines.U_ManageType = storageUnitLines.U_ManageType;
				if (storageUnitLines.U_SnOrBtnAbs != null) udo.StorageUnitLines.U_SnOrBtnAbs = storageUnitLines.U_SnOrBtnAbs.Value;
				if (storageUnitLines.U_Remarks != null) udo.StorageUnitLines.U_Remarks = storageUnitLines.U_Remarks;
				if (storageUnitLines.U_ItemType != null) udo.StorageUnitLines.U_ItemType = storageUnitLines.U_ItemType;
				if (storageUnitLines.U_DistNumber != null) udo.StorageUnitLines.U_DistNumber = storageUnitLines.U_DistNumber;
				if (storageUnitLines.U_LineNum != null) udo.StorageUnitLines.U_LineNum = storageUnitLines.U_LineNum.Value;
				if (storageUnitLines.U_DraftLineNum != null) udo.StorageUnitLines.U_DraftLineNum = storageUnitLines.U_DraftLineNum.Value;

				UDFsToUdo(udo.StorageUnitLines, storageUnitLines, updateExisting: true);
			});
			//STORAGEUNITLINES END

            return udo;
        }
    }
}
