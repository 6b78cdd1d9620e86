/*
 * Maps a storage unit header with its child lines (IStorageUnit and its StorageUnitLines) to and
 * from a StorageUnit model. ToModel copies the header, then copies only the lines that IsRowFilled
 * reports as filled. Update writes the header, then syncs the lines by U_LineNum. It deletes
 * stored rows whose number is absent from the model, appends a row for each model line numbered 0,
 * and updates each matched row, throwing NotFoundException when a nonzero number has no match.
 * FillNew writes each model line through the lines' current-row cursor, then appends a row and
 * moves the cursor onto it.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit;
using CylaLia.Core2.Beans;
using CylaLia.WMS.API.BusinessObjects.StorageUnit;
using System.Linq;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.StorageUnit
{
    /// <summary>
    /// Maps the header as a whole object; its lines are handled inside these same three overrides
    /// rather than by a separate child serializer.
    /// </summary>
    public class StorageUnitSerializer : UdoBeanSerializer<CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit.StorageUnit, IStorageUnit>
    {
        public override CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit.StorageUnit ToModel(IStorageUnit udo)
        {
            var model = new CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit.StorageUnit();
            model.Code = udo.Code;
            // DocEntry is read into the model here, but neither Update nor FillNew writes it back.
            model.DocEntry = udo.DocEntry;
            model.U_Code = udo.U_Code;
            model.U_WhsCode = udo.U_WhsCode;
            model.U_BinCode = udo.U_BinCode;
            model.U_BinAbs = udo.U_BinAbs;
            model.U_Status = udo.U_Status;
            // Update and FillNew cast the weights back with (double), so the model keeps them in a
            // different type from the object's double.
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

            // The list is always created, so a model from ToModel never has null lines, even when
            // no row passes the filter.
            model.StorageUnitLines = new System.Collections.Generic.List<CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit.StorageUnitLine>();

            // Rows that IsRowFilled rejects are skipped entirely. ToList is needed because ForEach
            // is a List method.
            udo.StorageUnitLines.Where(udoStorageUnitLines => (udoStorageUnitLines as IAdvancedUDOChildBean).IsRowFilled()).ToList()
                .ForEach(udoStorageUnitLines =>
                {
                    var i = new CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit.StorageUnitLine();
                    // The line is added before it is populated; the list holds the reference, so
                    // the later assignments still show up in the model.
                    model.StorageUnitLines.Add(i);
                    i.Code = udoStorageUnitLines.Code;
                    i.LineId = udoStorageUnitLines.LineId;
                    i.U_ItemCode = udoStorageUnitLines.U_ItemCode;
                    i.U_Quantity = udoStorageUnitLines.U_Quantity;
                    i.U_ManageType = udoStorageUnitLines.U_ManageType;
                    i.U_SnOrBtnAbs = udoStorageUnitLines.U_SnOrBtnAbs;
                    i.U_Remarks = udoStorageUnitLines.U_Remarks;
                    i.U_ItemType = udoStorageUnitLines.U_ItemType;
                    i.U_DistNumber = udoStorageUnitLines.U_DistNumber;
                    // U_LineNum is carried out to the model because Update uses it as the key that
                    // matches model lines to stored rows.
                    i.U_LineNum = udoStorageUnitLines.U_LineNum;

                    UDFsToModel(udoStorageUnitLines, i);
                });



            return model;
        }

        /// <summary>
        /// Order matters: write the header fields, then delete the unmatched rows, then add or
        /// update rows from the model.
        /// </summary>
        public override IStorageUnit Update(IStorageUnit udo, CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit.StorageUnit model)
        {
            // The key comes from the model, so the object's Code is replaced even if the model's
            // is null.
            udo.Code = model.Code;

            udo.U_Code = model.U_Code;
            udo.U_WhsCode = model.U_WhsCode;
            udo.U_BinCode = model.U_BinCode;
            if (model.U_BinAbs.HasValue) { udo.U_BinAbs = model.U_BinAbs.Value; }
            else { udo.U_BinAbs = default(int); }
            udo.U_Status = model.U_Status;
            // A null weight is stored as 0.0, not left unchanged.
            if (model.U_GrossWgt.HasValue) { udo.U_GrossWgt = (double)model.U_GrossWgt.Value; }
            else { udo.U_GrossWgt = default(double); }
            if (model.U_NetWgt.HasValue) { udo.U_NetWgt = (double)model.U_NetWgt.Value; }
            else { udo.U_NetWgt = default(double); }
            udo.U_Type = model.U_Type;
            udo.U_Parent = model.U_Parent;
            udo.U_SSCC = model.U_SSCC;
            udo.U_Attribute1 = model.U_Attribute1;
            udo.U_Attribute2 = model.U_Attribute2;
            udo.U_Attribute3 = model.U_Attribute3;
            udo.U_Attribute4 = model.U_Attribute4;
            udo.U_Attribute5 = model.U_Attribute5;
            udo.U_Attribute6 = model.U_Attribute6;
            udo.U_Attribute7 = model.U_Attribute7;
            udo.U_Attribute8 = model.U_Attribute8;
            udo.U_Attribute9 = model.U_Attribute9;
            udo.U_Attribute10 = model.U_Attribute10;
            udo.U_Remarks = model.U_Remarks;
            udo.U_BPPackageNo = model.U_BPPackageNo;
            udo.U_CardCode = model.U_CardCode;

            UDFsToUdo(udo, model);

            // A null line list is treated as empty, which also replaces the list on the caller's
            // model. With an empty list every stored row fails the match below and is deleted; for
            // example, three stored rows with null model lines leaves zero rows.
            if (model.StorageUnitLines == null)
            {
                model.StorageUnitLines = new System.Collections.Generic.List<CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit.StorageUnitLine>();
            }

            // Childs holds all child rows of the master bean; udo.StorageUnitLines itself points
            // only at the current row.
            var storageUnitLinesMasterBean = (udo.StorageUnitLines as IAdvancedUDOChildBean).IMasterBean.Childs;

            // Picks each stored row whose U_LineNum appears on no model line, and takes its
            // position.
            var positionsToDelete = storageUnitLinesMasterBean
                .Where(childBean => !model.StorageUnitLines.Any(storageUnitLines => ((IStorageUnitLine)childBean).U_LineNum == storageUnitLines.U_LineNum))
                .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition)
                .OrderByDescending(i => i);

            foreach (var position in positionsToDelete)
            {
                udo.StorageUnitLines.DelRowAtPos(position);
            }

            // Model lines are processed in list order, so new rows are appended in that order.
            model.StorageUnitLines.ForEach(storageUnitLines =>
            {

                IStorageUnitLine obj = null;
                // A U_LineNum of 0 marks a line with no stored row yet. A new row is appended, the
                // cursor is moved to the last index (Count - 1), and that cursor becomes the
                // target.
                if (storageUnitLines.U_LineNum == 0)
                {
                    //You must create new row 

                    udo.StorageUnitLines.Add();
                    udo.StorageUnitLines.SetCurrentLine(udo.StorageUnitLines.Count - 1);
                    obj = udo.StorageUnitLines;

                }
                else
                {
                    // If you want Update just row without touching others rows
                    obj = storageUnitLinesMasterBean.FirstOrDefault(childBean => ((IStorageUnitLine)childBean).U_LineNum == storageUnitLines.U_LineNum) as IStorageUnitLine;
                    if (obj == null)
                        throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.Serialization.Objects.SerializationDocument.StorageUnit.IStorageUnitLine.U_LineNum",
                                                                                              $"{storageUnitLines.U_LineNum}");
                }


                // U_LineNum is never written here, so a matched row keeps the number it was
                // matched by.
                obj.U_ItemCode = storageUnitLines.U_ItemCode;
                // A null quantity or SnOrBtnAbs is stored as 0, exactly as for the header's
                // nullable fields.
                if (storageUnitLines.U_Quantity.HasValue) { obj.U_Quantity = (double)storageUnitLines.U_Quantity.Value; }
                else { obj.U_Quantity = default(double); }
                obj.U_ManageType = storageUnitLines.U_ManageType;
                if (storageUnitLines.U_SnOrBtnAbs.HasValue) { obj.U_SnOrBtnAbs = storageUnitLines.U_SnOrBtnAbs.Value; }
                else { obj.U_SnOrBtnAbs = default(int); }
                obj.U_Remarks = storageUnitLines.U_Remarks;
                obj.U_ItemType = storageUnitLines.U_ItemType;
                obj.U_DistNumber = storageUnitLines.U_DistNumber;


                // User-defined line fields are applied last, onto whichever row obj refers to,
                // either the new row under the cursor or the matched child.
                UDFsToUdo(obj, storageUnitLines);
            });

            return udo;
        }

        /// <summary>
        /// Fills a new storage unit. Header nulls are skipped rather than zeroed, and lines are
        /// written in sequence with no matching by U_LineNum.
        /// </summary>
        public override IStorageUnit FillNew(IStorageUnit udo, CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit.StorageUnit model)
        {
            udo.Code = model.Code;

            udo.U_Code = model.U_Code;
            udo.U_WhsCode = model.U_WhsCode;
            udo.U_BinCode = model.U_BinCode;
            if (model.U_BinAbs.HasValue) udo.U_BinAbs = model.U_BinAbs.Value;
            udo.U_Status = model.U_Status;
            if (model.U_GrossWgt.HasValue) udo.U_GrossWgt = (double)model.U_GrossWgt.Value;
            if (model.U_NetWgt.HasValue) udo.U_NetWgt = (double)model.U_NetWgt.Value;
            udo.U_Type = model.U_Type;
            udo.U_Parent = model.U_Parent;
            udo.U_SSCC = model.U_SSCC;
            udo.U_Attribute1 = model.U_Attribute1;
            udo.U_Attribute2 = model.U_Attribute2;
            udo.U_Attribute3 = model.U_Attribute3;
            udo.U_Attribute4 = model.U_Attribute4;
            udo.U_Attribute5 = model.U_Attribute5;
            udo.U_Attribute6 = model.U_Attribute6;
            udo.U_Attribute7 = model.U_Attribute7;
            udo.U_Attribute8 = model.U_Attribute8;
            udo.U_Attribute9 = model.U_Attribute9;
            udo.U_Attribute10 = model.U_Attribute10;
            udo.U_Remarks = model.U_Remarks;
            udo.U_BPPackageNo = model.U_BPPackageNo;
            udo.U_CardCode = model.U_CardCode;

            UDFsToUdo(udo, model);

            // A null list becomes empty, so no lines are written or added.
            if (model.StorageUnitLines == null)
            {
                model.StorageUnitLines = new System.Collections.Generic.List<CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit.StorageUnitLine>();
            }

            model.StorageUnitLines.ForEach(storageUnitLines =>
            {
                // Writes through the current-row view, so each model line lands on whichever row
                // the cursor points at.
                udo.StorageUnitLines.U_ItemCode = storageUnitLines.U_ItemCode;
                // A null quantity leaves the row's initial value in place instead of 0.
                if (storageUnitLines.U_Quantity.HasValue) udo.StorageUnitLines.U_Quantity = (double)storageUnitLines.U_Quantity.Value;
                udo.StorageUnitLines.U_ManageType = storageUnitLines.U_ManageType;
                if (storageUnitLines.U_SnOrBtnAbs.HasValue) udo.StorageUnitLines.U_SnOrBtnAbs = storageUnitLines.U_SnOrBtnAbs.Value;
                udo.StorageUnitLines.U_Remarks = storageUnitLines.U_Remarks;
                udo.StorageUnitLines.U_ItemType = storageUnitLines.U_ItemType;
                udo.StorageUnitLines.U_DistNumber = storageUnitLines.U_DistNumber;


                UDFsToUdo(udo.StorageUnitLines, storageUnitLines);

                // The row is appended only after the current one is filled, and the cursor is
                // moved onto it, so the next model line is written into that fresh row.
                udo.StorageUnitLines.Add();
                udo.StorageUnitLines.SetCurrentLine(udo.StorageUnitLines.Count - 1);
            });

            return udo;
        }
    }
}
