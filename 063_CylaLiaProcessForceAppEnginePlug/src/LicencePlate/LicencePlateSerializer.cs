/*
 * Maps a licence plate document object, with its batch number child rows, to a model and back.
 * ToModel copies the header and only the filled child rows. Update reconciles the existing child
 * rows with the model's list by U_LineNum, while FillNew and FillNewExtended either clear or keep
 * the object's current child rows and then append one row per model entry. Child rows are written
 * through udo.BatchNumbers, which works as a cursor: SetCurrentLine picks the row, and its
 * properties then read and write that row. Header and child rows each pass through UDFsToUdo or
 * UDFsToModel.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.LicencePlate;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.LicencePlate
{
    using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models;
    using Core = CylaLia.ProcessForce.API.Core;
    public class LicencePlateSerializer : ProcessForceUdoBeanSerializer<Models.Models.LicencePlate.LicencePlate, ILicencePlate>
    {
        /// <summary>
        /// Header fields are copied as they are, with no null handling.
        /// </summary>
        public override Models.Models.LicencePlate.LicencePlate ToModel(ILicencePlate udo)
        {
            var model = new Models.Models.LicencePlate.LicencePlate();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_LplCode = udo.U_LplCode;
            model.U_Name = udo.U_Name;
            model.U_Status = udo.U_Status;
            model.U_LplGrpCode = udo.U_LplGrpCode;
            model.U_WhsCode = udo.U_WhsCode;
            model.U_Remarks = udo.U_Remarks;
            model.U_GrossWgt = udo.U_GrossWgt;
            model.U_IsSavedInDatabase = udo.U_IsSavedInDatabase;
            UDFsToModel(udo, model);
            // The model always gets a new list, so a plate with no filled rows yields an empty
            // list rather than null. Rows for which IsRowFilled is false are skipped.
            model.BatchNumbers = new List<Models.Models.LicencePlate.LicencePlateBatchNumbers>();
            udo.BatchNumbers.Where(udoBatchNumbers => ((Core.IAdvancedUDOChildBean)udoBatchNumbers).IsRowFilled())
                                            .ToList()
                                            .ForEach(udoBatchNumbers =>
                                             {
                                                 var batchNumbers = new Models.Models.LicencePlate.LicencePlateBatchNumbers();
                                                 model.BatchNumbers.Add(batchNumbers);
                                                 batchNumbers.U_LplCode = udoBatchNumbers.U_LplCode;
                                                 batchNumbers.U_LplItmsCode = udoBatchNumbers.U_LplItmsCode;
                                                 batchNumbers.U_LplBatchNumCode = udoBatchNumbers.U_LplBatchNumCode;
                                                 batchNumbers.U_BnDistNumber = udoBatchNumbers.U_BnDistNumber;
                                                 batchNumbers.U_Qty = udoBatchNumbers.U_Qty;
                                                 batchNumbers.U_LineNum = udoBatchNumbers.U_LineNum;

                                                 UDFsToModel(udoBatchNumbers, batchNumbers);
                                             });
            return model;
        }

        /// <summary>
        /// Header fields follow the null-means-unchanged rule, and U_LplCode is never written here.
        /// The casts to double and bool run only inside their null checks.
        /// </summary>
        public override ILicencePlate Update(ILicencePlate udo, Models.Models.LicencePlate.LicencePlate model)
        {
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }
            if (model.U_Name != null)
            {
                udo.U_Name = model.U_Name;
            }
            if (model.U_Status != null)
            {
                udo.U_Status = model.U_Status;
            }
            if (model.U_LplGrpCode != null)
            {
                udo.U_LplGrpCode = model.U_LplGrpCode;
            }
            if (model.U_WhsCode != null)
            {
                udo.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            if (model.U_GrossWgt != null)
            {
                udo.U_GrossWgt = (double)model.U_GrossWgt;
            }
            if (model.U_IsSavedInDatabase != null)
            {
                udo.U_IsSavedInDatabase = (bool)model.U_IsSavedInDatabase;
            }
            UDFsToUdo(udo, model);

            // A null list is replaced with an empty one, which makes the removal step below delete
            // every child row, since no row can then match a model U_LineNum.
            if (model.BatchNumbers == null)
                model.BatchNumbers = new List<Models.Models.LicencePlate.LicencePlateBatchNumbers>();
            // The master bean's child rows are used both to pick rows to delete and to find
            // existing rows by U_LineNum.
            var batchNumbersMasterBean = ((Core.IAdvancedUDOChildBean)udo.BatchNumbers).IMasterBean.Childs;

            //remove all which are missing on the client list

            var itemsToRemove =
                batchNumbersMasterBean
                .Where(childBean =>
                {
                    return (!model.BatchNumbers.Any(batchNumbers => ((ILicencePlateBatchNumbers)childBean).U_LineNum == batchNumbers.U_LineNum)
                    || !((Core.IAdvancedUDOChildBean)childBean).IsRowFilled());
                }).Select(i => ((Core.IAdvancedUDOChildBean)i).CurrentPosition)
                .OrderByDescending(i => i);

            // OrderByDescending buffers its whole source when the foreach starts, so all positions
            // are collected before the first deletion. Deleting the highest position first means
            // that, if a deletion moves later rows up, the lower positions still waiting are
            // unaffected: rows at positions 1 and 3 are deleted as 3, then 1.
            foreach (var item in itemsToRemove)
            {
                udo.BatchNumbers.DelRowAtPos(item);
            }

            model.BatchNumbers.ForEach(batchNumbers =>
             {
                ILicencePlateBatchNumbers udoBatchNumbers = null;
                // U_LineNum 0 marks a row to create. The cursor moves to the last row, which is
                // reused if it is not filled; otherwise a row is added and selected, so new rows
                // go at the end.
                if (batchNumbers.U_LineNum == 0)
                {
                    udo.BatchNumbers.SetCurrentLine(udo.BatchNumbers.Count - 1);
                    if (((Core.IAdvancedUDOChildBean)udo.BatchNumbers).IsRowFilled())
                    {
                        udo.BatchNumbers.Add();
                        udo.BatchNumbers.SetCurrentLine(udo.BatchNumbers.Count - 1);
                    }
                    // udoBatchNumbers then refers to the cursor object itself, positioned on the
                    // new row.
                    udoBatchNumbers = udo.BatchNumbers;
                }
                else
                {
                    // Any other U_LineNum must match an existing child row. A model row with
                    // U_LineNum 7 when no child has 7 raises NotFoundException naming
                    // ILicencePlateBatchNumbers.U_LineNum and 7, after the deletions above have
                    // already been applied to the object.
                    udoBatchNumbers = batchNumbersMasterBean.FirstOrDefault(childBean => ((ILicencePlateBatchNumbers)childBean).U_LineNum == batchNumbers.U_LineNum) as ILicencePlateBatchNumbers;
                    if (udoBatchNumbers == null) throw new NotFoundException($"{nameof(ILicencePlateBatchNumbers)}.{nameof(ILicencePlateBatchNumbers.U_LineNum)}", $"{batchNumbers.U_LineNum}");
                }
                // Only these four child fields and the UDFs are written. The child row's U_LplCode
                // and U_LineNum are not set here, and each null value leaves the row's value
                // unchanged.
                if (batchNumbers.U_LplItmsCode != null)
                {
                    udoBatchNumbers.U_LplItmsCode = (int)batchNumbers.U_LplItmsCode;
                }
                if (batchNumbers.U_LplBatchNumCode != null)
                {
                    udoBatchNumbers.U_LplBatchNumCode = (int)batchNumbers.U_LplBatchNumCode;
                }
                if (batchNumbers.U_BnDistNumber != null)
                {
                    udoBatchNumbers.U_BnDistNumber = batchNumbers.U_BnDistNumber;
                }
                if (batchNumbers.U_Qty != null)
                {
                    udoBatchNumbers.U_Qty = (double)batchNumbers.U_Qty;
                }
                UDFsToUdo(udoBatchNumbers, batchNumbers);
            });

            return udo;
        }
        /// <summary>
        /// Same header copy as Update, but child rows are not matched by U_LineNum. They are
        /// appended, and the model's U_LineNum values are not read.
        /// </summary>
        public override ILicencePlate FillNew(ILicencePlate udo, Models.Models.LicencePlate.LicencePlate model)
        {
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }
            if (model.U_Name != null)
            {
                udo.U_Name = model.U_Name;
            }
            if (model.U_Status != null)
            {
                udo.U_Status = model.U_Status;
            }
            if (model.U_LplGrpCode != null)
            {
                udo.U_LplGrpCode = model.U_LplGrpCode;
            }
            if (model.U_WhsCode != null)
            {
                udo.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            if (model.U_GrossWgt != null)
            {
                udo.U_GrossWgt = (double)model.U_GrossWgt;
            }
            if (model.U_IsSavedInDatabase != null)
            {
                udo.U_IsSavedInDatabase = (bool)model.U_IsSavedInDatabase;
            }
            UDFsToUdo(udo, model);

            if (model.BatchNumbers == null)
                model.BatchNumbers = new List<Models.Models.LicencePlate.LicencePlateBatchNumbers>();
            var batchNumbersMasterBean = ((Core.IAdvancedUDOChildBean)udo.BatchNumbers).IMasterBean.Childs;

            // When WithDefauls is false, every row listed in Childs is deleted, highest position
            // first. When it is true, the rows already on the object stay and the model rows are
            // appended after them.
            if (!model.WithDefauls.Value)
            {
                var itemsToRemove =
                    batchNumbersMasterBean
                    .Select(i => ((Core.IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i);

                foreach (var item in itemsToRemove)
                {
                    udo.BatchNumbers.DelRowAtPos(item);
                }
            }
            model.BatchNumbers.ForEach(batchNumbers =>
            {
                // Each model row goes on the last row if that row is not filled, or else on a
                // newly added last row. For example, if one empty row remains after clearing, the
                // first model row fills it and the second adds a row.
                udo.BatchNumbers.SetCurrentLine(udo.BatchNumbers.Count - 1);
                if (((Core.IAdvancedUDOChildBean)udo.BatchNumbers).IsRowFilled())
                {
                    udo.BatchNumbers.Add();
                    udo.BatchNumbers.SetCurrentLine(udo.BatchNumbers.Count - 1);
                }
                if (batchNumbers.U_LplItmsCode != null)
                {
                    udo.BatchNumbers.U_LplItmsCode = (int)batchNumbers.U_LplItmsCode;
                }
                if (batchNumbers.U_LplBatchNumCode != null)
                {
                    udo.BatchNumbers.U_LplBatchNumCode = (int)batchNumbers.U_LplBatchNumCode;
                }
                if (batchNumbers.U_BnDistNumber != null)
                {
                    udo.BatchNumbers.U_BnDistNumber = batchNumbers.U_BnDistNumber;
                }
                if (batchNumbers.U_Qty != null)
                {
                    udo.BatchNumbers.U_Qty = (double)batchNumbers.U_Qty;
                }
                UDFsToUdo(udo.BatchNumbers, batchNumbers);
            });

            return udo;
        }

        /// <summary>
        /// Differs from FillNew by writing Name, DocEntry, Object, LogInst, UserSign and U_LplCode
        /// through the string indexer, and on each child row also U_LplCode and U_LineNum. None of
        /// these indexer writes has a null check.
        /// </summary>
        protected override ILicencePlate FillNewExtended(ILicencePlate udo, Models.Models.LicencePlate.LicencePlate model)
        {
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo["U_LplCode"] = model.U_LplCode;
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }
            if (model.U_Name != null)
            {
                udo.U_Name = model.U_Name;
            }
            if (model.U_Status != null)
            {
                udo.U_Status = model.U_Status;
            }
            if (model.U_LplGrpCode != null)
            {
                udo.U_LplGrpCode = model.U_LplGrpCode;
            }
            if (model.U_WhsCode != null)
            {
                udo.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            if (model.U_GrossWgt != null)
            {
                udo.U_GrossWgt = (double)model.U_GrossWgt;
            }
            if (model.U_IsSavedInDatabase != null)
            {
                udo.U_IsSavedInDatabase = (bool)model.U_IsSavedInDatabase;
            }
            UDFsToUdo(udo, model);

            if (model.BatchNumbers == null)
                model.BatchNumbers = new List<Models.Models.LicencePlate.LicencePlateBatchNumbers>();
            var batchNumbersMasterBean = ((Core.IAdvancedUDOChildBean)udo.BatchNumbers).IMasterBean.Childs;

            if (!model.WithDefauls.Value)
            {
                var itemsToRemove =
                    batchNumbersMasterBean
                    .Select(i => ((Core.IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i);

                foreach (var item in itemsToRemove)
                {
                    udo.BatchNumbers.DelRowAtPos(item);
                }
            }
            model.BatchNumbers.ForEach(batchNumbers =>
            {
                udo.BatchNumbers.SetCurrentLine(udo.BatchNumbers.Count - 1);
                if (((Core.IAdvancedUDOChildBean)udo.BatchNumbers).IsRowFilled())
                {
                    udo.BatchNumbers.Add();
                    udo.BatchNumbers.SetCurrentLine(udo.BatchNumbers.Count - 1);
                }
                udo.BatchNumbers["U_LplCode"] = batchNumbers.U_LplCode;
                udo.BatchNumbers["U_LineNum"] = batchNumbers.U_LineNum;
                if (batchNumbers.U_LplItmsCode != null)
                {
                    udo.BatchNumbers.U_LplItmsCode = (int)batchNumbers.U_LplItmsCode;
                }
                if (batchNumbers.U_LplBatchNumCode != null)
                {
                    udo.BatchNumbers.U_LplBatchNumCode = (int)batchNumbers.U_LplBatchNumCode;
                }
                if (batchNumbers.U_BnDistNumber != null)
                {
                    udo.BatchNumbers.U_BnDistNumber = batchNumbers.U_BnDistNumber;
                }
                if (batchNumbers.U_Qty != null)
                {
                    udo.BatchNumbers.U_Qty = (double)batchNumbers.U_Qty;
                }
                UDFsToUdo(udo.BatchNumbers, batchNumbers);
            });

            return udo;
        }

    }
}
