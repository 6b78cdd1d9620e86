/*
 * Converts a resources accounting object and its Accounts child rows to and from a plain model.
 * ToModel reads the object into a new model and skips child rows that are not filled. Update
 * merges a model into an existing object. It writes only non-null values, matches rows by
 * U_LineNum, deletes object rows the model does not list and appends rows whose U_LineNum is 0.
 * FillNew and FillNewExtended populate a new object, optionally clearing its existing rows first;
 * FillNewExtended also writes DocEntry, Object, LogInst, UserSign and each row's U_LineNum through
 * the string indexer. All three writers replace a null Accounts list on the model with an empty
 * one.
 */
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourcesAccounting;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ResourcesAccounting
{
    /// <summary>
    /// The base class supplies UDFsToModel and UDFsToUdo. The methods here call them after copying
    /// the named fields, once for the header and once for each row.
    /// </summary>
    public class ResourcesAccountingSerializer : ProcessForceUdoBeanSerializer<Models.Models.ResourcesAccounting.ResourcesAccounting, IResourcesAccounting>
    {
        /// <summary>
        /// Builds a fresh model. Header fields are copied without checks, so a null value on the
        /// object stays null in the model.
        /// </summary>
        public override Models.Models.ResourcesAccounting.ResourcesAccounting ToModel(IResourcesAccounting udo)
        {
            var model = new Models.Models.ResourcesAccounting.ResourcesAccounting();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            UDFsToModel(udo, model);
            // The list is created up front so the model carries an empty list, not null, when the
            // object has no filled rows.
            model.Accounts = new System.Collections.Generic.List<ResourcesAccountingAccounts>();
            // Rows for which IsRowFilled returns false are left out of the model. ToList is needed
            // because ForEach is defined on List, not on the filtered sequence.
            udo.Accounts
                .Where(udoAccounts => (udoAccounts as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoAccounts =>
                {
                    var item = new ResourcesAccountingAccounts();
                    // The item is added before its fields are set. Because the list holds the same
                    // reference, the assignments that follow still show up in model.Accounts.
                    model.Accounts.Add(item);
                    item.U_Title = udoAccounts.U_Title;
                    item.U_QueueTA = udoAccounts.U_QueueTA;
                    item.U_QueueTFOA = udoAccounts.U_QueueTFOA;
                    item.U_QueueTVOA = udoAccounts.U_QueueTVOA;
                    item.U_SetupTA = udoAccounts.U_SetupTA;
                    item.U_SetupTFOA = udoAccounts.U_SetupTFOA;
                    item.U_SetupTVOA = udoAccounts.U_SetupTVOA;
                    item.U_RunTA = udoAccounts.U_RunTA;
                    item.U_RunTFOA = udoAccounts.U_RunTFOA;
                    item.U_RunTVOA = udoAccounts.U_RunTVOA;
                    item.U_StockTA = udoAccounts.U_StockTA;
                    item.U_StockTFOA = udoAccounts.U_StockTFOA;
                    item.U_StockTVOA = udoAccounts.U_StockTVOA;
                    item.U_QueueTVA = udoAccounts.U_QueueTVA;
                    item.U_QueueTFOVA = udoAccounts.U_QueueTFOVA;
                    item.U_QueueTVOVA = udoAccounts.U_QueueTVOVA;
                    item.U_SetupTVA = udoAccounts.U_SetupTVA;
                    item.U_SetupTFOVA = udoAccounts.U_SetupTFOVA;
                    item.U_SetupTVOVA = udoAccounts.U_SetupTVOVA;
                    item.U_RunTVA = udoAccounts.U_RunTVA;
                    item.U_RunTFOVA = udoAccounts.U_RunTFOVA;
                    item.U_RunTVOVA = udoAccounts.U_RunTVOVA;
                    item.U_StockTVA = udoAccounts.U_StockTVA;
                    item.U_StockTFOVA = udoAccounts.U_StockTFOVA;
                    item.U_StockTVOVA = udoAccounts.U_StockTVOVA;
                    item.U_WIP = udoAccounts.U_WIP;
                    item.U_WipOffPlAc = udoAccounts.U_WipOffPlAc;
                    item.U_ResOffPlAc = udoAccounts.U_ResOffPlAc;
                    // U_LineNum is carried into the model so that Update can later match this row
                    // back to its object row; in Update a value of 0 means a new row instead.
                    item.U_LineNum = udoAccounts.U_LineNum;
                    UDFsToModel(udoAccounts, item);
                });
            return model;
        }

        /// <summary>
        /// Merges the model into an existing object in place and returns the same udo instance. A
        /// null named field means leave that field as it is, but the Accounts list is treated as
        /// complete: object rows it does not list are deleted.
        /// </summary>
        public override IResourcesAccounting Update(IResourcesAccounting udo, Models.Models.ResourcesAccounting.ResourcesAccounting model)
        {
            // Each header field is written only when the model value is non-null, so a partial
            // model leaves the other header fields untouched.
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }

            if (model.Name != null)
            {
                udo.Name = model.Name;
            }

            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }

            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }

            UDFsToUdo(udo, model, true);
            // Because a null list becomes an empty one, an Update with no Accounts deletes every
            // existing row in the next step, since no row can then match a model U_LineNum.
            if (model.Accounts == null)
            {
                model.Accounts = new System.Collections.Generic.List<ResourcesAccountingAccounts>();
            }

            // Childs is reached through the master bean behind udo.Accounts and yields every child
            // row as its own bean, each with U_LineNum and CurrentPosition. In contrast,
            // udo.Accounts itself sits on one row at a time and is moved with SetCurrentLine.
            var accountsMasterBean = (udo.Accounts as IAdvancedUDOChildBean).IMasterBean.Childs;

            // A row is deleted when no model row has its U_LineNum or when it is not filled.
            // OrderByDescending buffers every position before the first deletion and yields the
            // highest first, so a deletion cannot shift a position still waiting. Example: rows
            // with U_LineNum 1, 2, 3 at positions 0, 1, 2 and a model listing only 2 give
            // positions 2 then 0. Deleting position 0 first would move the row at 2 down to 1.
            foreach (var toDelete in accountsMasterBean.Where(childBean => !model.Accounts.Any(accounts => childBean.U_LineNum == accounts.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(childBean => (childBean as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Accounts.DelRowAtPos(toDelete);
            }

            // Rows are handled in model order; new rows are appended in that order after the rows
            // the deletion step kept.
            model.Accounts.ForEach(accounts =>
            {
                CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting.IResourcesAccountingAccounts localObj = null;
                // A U_LineNum of 0 marks a row that does not yet exist on the object.
                if (accounts.U_LineNum == 0)
                {
                    // Moves the cursor to the last row. If that row is still empty it is reused,
                    // so no blank row is left behind; otherwise Add creates a fresh row and the
                    // cursor moves onto it.
                    udo.Accounts.SetCurrentLine(udo.Accounts.Count - 1);

                    if ((udo.Accounts as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Accounts.Add();
                        udo.Accounts.SetCurrentLine(udo.Accounts.Count - 1);
                    }
                    // For a new row the fields are written through udo.Accounts itself, which now
                    // points at the target row.
                    localObj = udo.Accounts;
                }
                else
                {
                    // For an existing row the matching bean from Childs is written directly, so
                    // the cursor of udo.Accounts does not move. If two rows share a U_LineNum,
                    // FirstOrDefault picks the first.
                    localObj = accountsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == accounts.U_LineNum) as CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting.IResourcesAccountingAccounts;
                    if (localObj == null)
                    {
                        // A non-zero U_LineNum with no matching row ends the whole Update with
                        // NotFoundException. Header writes and row deletions already made by
                        // earlier steps are not undone here.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting.IResourcesAccountingAccounts.U_LineNum", $"{accounts.U_LineNum}");
                    }
                }
                // Row fields follow the same rule as the header: a null leaves the object value
                // unchanged, so a row can be patched with only the fields that changed.
                if (accounts.U_Title != null)
                {
                    localObj.U_Title = accounts.U_Title;
                }

                if (accounts.U_QueueTA != null)
                {
                    localObj.U_QueueTA = accounts.U_QueueTA;
                }

                if (accounts.U_QueueTFOA != null)
                {
                    localObj.U_QueueTFOA = accounts.U_QueueTFOA;
                }

                if (accounts.U_QueueTVOA != null)
                {
                    localObj.U_QueueTVOA = accounts.U_QueueTVOA;
                }

                if (accounts.U_SetupTA != null)
                {
                    localObj.U_SetupTA = accounts.U_SetupTA;
                }

                if (accounts.U_SetupTFOA != null)
                {
                    localObj.U_SetupTFOA = accounts.U_SetupTFOA;
                }

                if (accounts.U_SetupTVOA != null)
                {
                    localObj.U_SetupTVOA = accounts.U_SetupTVOA;
                }

                if (accounts.U_RunTA != null)
                {
                    localObj.U_RunTA = accounts.U_RunTA;
                }

                if (accounts.U_RunTFOA != null)
                {
                    localObj.U_RunTFOA = accounts.U_RunTFOA;
                }

                if (accounts.U_RunTVOA != null)
                {
                    localObj.U_RunTVOA = accounts.U_RunTVOA;
                }

                if (accounts.U_StockTA != null)
                {
                    localObj.U_StockTA = accounts.U_StockTA;
                }

                if (accounts.U_StockTFOA != null)
                {
                    localObj.U_StockTFOA = accounts.U_StockTFOA;
                }

                if (accounts.U_StockTVOA != null)
                {
                    localObj.U_StockTVOA = accounts.U_StockTVOA;
                }

                if (accounts.U_QueueTVA != null)
                {
                    localObj.U_QueueTVA = accounts.U_QueueTVA;
                }

                if (accounts.U_QueueTFOVA != null)
                {
                    localObj.U_QueueTFOVA = accounts.U_QueueTFOVA;
                }

                if (accounts.U_QueueTVOVA != null)
                {
                    localObj.U_QueueTVOVA = accounts.U_QueueTVOVA;
                }

                if (accounts.U_SetupTVA != null)
                {
                    localObj.U_SetupTVA = accounts.U_SetupTVA;
                }

                if (accounts.U_SetupTFOVA != null)
                {
                    localObj.U_SetupTFOVA = accounts.U_SetupTFOVA;
                }

                if (accounts.U_SetupTVOVA != null)
                {
                    localObj.U_SetupTVOVA = accounts.U_SetupTVOVA;
                }

                if (accounts.U_RunTVA != null)
                {
                    localObj.U_RunTVA = accounts.U_RunTVA;
                }

                if (accounts.U_RunTFOVA != null)
                {
                    localObj.U_RunTFOVA = accounts.U_RunTFOVA;
                }

                if (accounts.U_RunTVOVA != null)
                {
                    localObj.U_RunTVOVA = accounts.U_RunTVOVA;
                }

                if (accounts.U_StockTVA != null)
                {
                    localObj.U_StockTVA = accounts.U_StockTVA;
                }

                if (accounts.U_StockTFOVA != null)
                {
                    localObj.U_StockTFOVA = accounts.U_StockTFOVA;
                }

                if (accounts.U_StockTVOVA != null)
                {
                    localObj.U_StockTVOVA = accounts.U_StockTVOVA;
                }

                if (accounts.U_WIP != null)
                {
                    localObj.U_WIP = accounts.U_WIP;
                }

                if (accounts.U_WipOffPlAc != null)
                {
                    localObj.U_WipOffPlAc = accounts.U_WipOffPlAc;
                }

                if (accounts.U_ResOffPlAc != null)
                {
                    localObj.U_ResOffPlAc = accounts.U_ResOffPlAc;
                }

                // Row-level UDFsToUdo targets localObj, the same bean the named fields went to,
                // whether that is the cursor row or a Childs entry.
                UDFsToUdo(localObj, accounts, true);
            });

            return udo;
        }

        /// <summary>
        /// Fills a new object from the model and returns it. Unlike Update, rows are never matched
        /// or looked up: every model row is appended, and its U_LineNum is not written.
        /// </summary>
        public override IResourcesAccounting FillNew(IResourcesAccounting udo, Models.Models.ResourcesAccounting.ResourcesAccounting model)
        {
            // Header fields use the same non-null rule as Update.
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }

            if (model.Name != null)
            {
                udo.Name = model.Name;
            }

            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }

            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }

            UDFsToUdo(udo, model, true);
            if (model.Accounts == null)
            {
                model.Accounts = new System.Collections.Generic.List<ResourcesAccountingAccounts>();
            }

            // Childs is read here only to collect the positions of the rows the object already
            // holds.
            var accountsMasterBean = (udo.Accounts as IAdvancedUDOChildBean).IMasterBean.Childs;

            // WithDefauls is read with .Value, so it must be set; a null throws
            // InvalidOperationException before any row is touched. When it is true, existing rows
            // are kept and model rows go after them; when it is false, every existing row is
            // deleted first.
            if (!model.WithDefauls.Value)
            {
                // Positions are deleted highest first for the same reason as in Update: removing a
                // lower position first would shift the higher ones.
                foreach (var toDelete in accountsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Accounts.DelRowAtPos(toDelete);
                }
            }

            model.Accounts.ForEach(accounts =>
            {
                // Same append step as for new rows in Update: an empty last row is reused, and a
                // filled one gets a new row added after it.
                udo.Accounts.SetCurrentLine(udo.Accounts.Count - 1);

                if ((udo.Accounts as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Accounts.Add();
                    udo.Accounts.SetCurrentLine(udo.Accounts.Count - 1);
                }
                // Every row write goes through udo.Accounts, which after the step above points at
                // the row just chosen.
                if (accounts.U_Title != null)
                {
                    udo.Accounts.U_Title = accounts.U_Title;
                }

                if (accounts.U_QueueTA != null)
                {
                    udo.Accounts.U_QueueTA = accounts.U_QueueTA;
                }

                if (accounts.U_QueueTFOA != null)
                {
                    udo.Accounts.U_QueueTFOA = accounts.U_QueueTFOA;
                }

                if (accounts.U_QueueTVOA != null)
                {
                    udo.Accounts.U_QueueTVOA = accounts.U_QueueTVOA;
                }

                if (accounts.U_SetupTA != null)
                {
                    udo.Accounts.U_SetupTA = accounts.U_SetupTA;
                }

                if (accounts.U_SetupTFOA != null)
                {
                    udo.Accounts.U_SetupTFOA = accounts.U_SetupTFOA;
                }

                if (accounts.U_SetupTVOA != null)
                {
                    udo.Accounts.U_SetupTVOA = accounts.U_SetupTVOA;
                }

                if (accounts.U_RunTA != null)
                {
                    udo.Accounts.U_RunTA = accounts.U_RunTA;
                }

                if (accounts.U_RunTFOA != null)
                {
                    udo.Accounts.U_RunTFOA = accounts.U_RunTFOA;
                }

                if (accounts.U_RunTVOA != null)
                {
                    udo.Accounts.U_RunTVOA = accounts.U_RunTVOA;
                }

                if (accounts.U_StockTA != null)
                {
                    udo.Accounts.U_StockTA = accounts.U_StockTA;
                }

                if (accounts.U_StockTFOA != null)
                {
                    udo.Accounts.U_StockTFOA = accounts.U_StockTFOA;
                }

                if (accounts.U_StockTVOA != null)
                {
                    udo.Accounts.U_StockTVOA = accounts.U_StockTVOA;
                }

                if (accounts.U_QueueTVA != null)
                {
                    udo.Accounts.U_QueueTVA = accounts.U_QueueTVA;
                }

                if (accounts.U_QueueTFOVA != null)
                {
                    udo.Accounts.U_QueueTFOVA = accounts.U_QueueTFOVA;
                }

                if (accounts.U_QueueTVOVA != null)
                {
                    udo.Accounts.U_QueueTVOVA = accounts.U_QueueTVOVA;
                }

                if (accounts.U_SetupTVA != null)
                {
                    udo.Accounts.U_SetupTVA = accounts.U_SetupTVA;
                }

                if (accounts.U_SetupTFOVA != null)
                {
                    udo.Accounts.U_SetupTFOVA = accounts.U_SetupTFOVA;
                }

                if (accounts.U_SetupTVOVA != null)
                {
                    udo.Accounts.U_SetupTVOVA = accounts.U_SetupTVOVA;
                }

                if (accounts.U_RunTVA != null)
                {
                    udo.Accounts.U_RunTVA = accounts.U_RunTVA;
                }

                if (accounts.U_RunTFOVA != null)
                {
                    udo.Accounts.U_RunTFOVA = accounts.U_RunTFOVA;
                }

                if (accounts.U_RunTVOVA != null)
                {
                    udo.Accounts.U_RunTVOVA = accounts.U_RunTVOVA;
                }

                if (accounts.U_StockTVA != null)
                {
                    udo.Accounts.U_StockTVA = accounts.U_StockTVA;
                }

                if (accounts.U_StockTFOVA != null)
                {
                    udo.Accounts.U_StockTFOVA = accounts.U_StockTFOVA;
                }

                if (accounts.U_StockTVOVA != null)
                {
                    udo.Accounts.U_StockTVOVA = accounts.U_StockTVOVA;
                }

                if (accounts.U_WIP != null)
                {
                    udo.Accounts.U_WIP = accounts.U_WIP;
                }

                if (accounts.U_WipOffPlAc != null)
                {
                    udo.Accounts.U_WipOffPlAc = accounts.U_WipOffPlAc;
                }

                if (accounts.U_ResOffPlAc != null)
                {
                    udo.Accounts.U_ResOffPlAc = accounts.U_ResOffPlAc;
                }

                // Runs once per model row, after its named fields, against the same current row.
                UDFsToUdo(udo.Accounts, accounts, true);
            });

            return udo;
        }

        /// <summary>
        /// Follows the same flow as FillNew but also writes header system fields and each row's
        /// U_LineNum from the model, so the new object takes the identifiers the model carries.
        /// </summary>
        protected override IResourcesAccounting FillNewExtended(IResourcesAccounting udo, Models.Models.ResourcesAccounting.ResourcesAccounting model)
        {
            // These four values go through the string indexer with no null check, unlike Code,
            // Name and the version fields below.
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }

            if (model.Name != null)
            {
                udo.Name = model.Name;
            }

            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }

            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }

            UDFsToUdo(udo, model, true);
            if (model.Accounts == null)
            {
                model.Accounts = new System.Collections.Generic.List<ResourcesAccountingAccounts>();
            }

            var accountsMasterBean = (udo.Accounts as IAdvancedUDOChildBean).IMasterBean.Childs;

            // As in FillNew, WithDefauls must have a value here.
            if (!model.WithDefauls.Value)
            {
                foreach (var toDelete in accountsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Accounts.DelRowAtPos(toDelete);
                }
            }

            model.Accounts.ForEach(accounts =>
            {
                // Same reuse-or-add step as in FillNew, so each model row ends up on its own row.
                udo.Accounts.SetCurrentLine(udo.Accounts.Count - 1);

                if ((udo.Accounts as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Accounts.Add();
                    udo.Accounts.SetCurrentLine(udo.Accounts.Count - 1);
                }
                // U_LineNum is set unconditionally and before the other fields, so each appended
                // row takes the model's number, including 0.
                udo.Accounts["U_LineNum"] = accounts.U_LineNum;
                if (accounts.U_Title != null)
                {
                    udo.Accounts.U_Title = accounts.U_Title;
                }

                if (accounts.U_QueueTA != null)
                {
                    udo.Accounts.U_QueueTA = accounts.U_QueueTA;
                }

                if (accounts.U_QueueTFOA != null)
                {
                    udo.Accounts.U_QueueTFOA = accounts.U_QueueTFOA;
                }

                if (accounts.U_QueueTVOA != null)
                {
                    udo.Accounts.U_QueueTVOA = accounts.U_QueueTVOA;
                }

                if (accounts.U_SetupTA != null)
                {
                    udo.Accounts.U_SetupTA = accounts.U_SetupTA;
                }

                if (accounts.U_SetupTFOA != null)
                {
                    udo.Accounts.U_SetupTFOA = accounts.U_SetupTFOA;
                }

                if (accounts.U_SetupTVOA != null)
                {
                    udo.Accounts.U_SetupTVOA = accounts.U_SetupTVOA;
                }

                if (accounts.U_RunTA != null)
                {
                    udo.Accounts.U_RunTA = accounts.U_RunTA;
                }

                if (accounts.U_RunTFOA != null)
                {
                    udo.Accounts.U_RunTFOA = accounts.U_RunTFOA;
                }

                if (accounts.U_RunTVOA != null)
                {
                    udo.Accounts.U_RunTVOA = accounts.U_RunTVOA;
                }

                if (accounts.U_StockTA != null)
                {
                    udo.Accounts.U_StockTA = accounts.U_StockTA;
                }

                if (accounts.U_StockTFOA != null)
                {
                    udo.Accounts.U_StockTFOA = accounts.U_StockTFOA;
                }

                if (accounts.U_StockTVOA != null)
                {
                    udo.Accounts.U_StockTVOA = accounts.U_StockTVOA;
                }

                if (accounts.U_QueueTVA != null)
                {
                    udo.Accounts.U_QueueTVA = accounts.U_QueueTVA;
                }

                if (accounts.U_QueueTFOVA != null)
                {
                    udo.Accounts.U_QueueTFOVA = accounts.U_QueueTFOVA;
                }

                if (accounts.U_QueueTVOVA != null)
                {
                    udo.Accounts.U_QueueTVOVA = accounts.U_QueueTVOVA;
                }

                if (accounts.U_SetupTVA != null)
                {
                    udo.Accounts.U_SetupTVA = accounts.U_SetupTVA;
                }

                if (accounts.U_SetupTFOVA != null)
                {
                    udo.Accounts.U_SetupTFOVA = accounts.U_SetupTFOVA;
                }

                if (accounts.U_SetupTVOVA != null)
                {
                    udo.Accounts.U_SetupTVOVA = accounts.U_SetupTVOVA;
                }

                if (accounts.U_RunTVA != null)
                {
                    udo.Accounts.U_RunTVA = accounts.U_RunTVA;
                }

                if (accounts.U_RunTFOVA != null)
                {
                    udo.Accounts.U_RunTFOVA = accounts.U_RunTFOVA;
                }

                if (accounts.U_RunTVOVA != null)
                {
                    udo.Accounts.U_RunTVOVA = accounts.U_RunTVOVA;
                }

                if (accounts.U_StockTVA != null)
                {
                    udo.Accounts.U_StockTVA = accounts.U_StockTVA;
                }

                if (accounts.U_StockTFOVA != null)
                {
                    udo.Accounts.U_StockTFOVA = accounts.U_StockTFOVA;
                }

                if (accounts.U_StockTVOVA != null)
                {
                    udo.Accounts.U_StockTVOVA = accounts.U_StockTVOVA;
                }

                if (accounts.U_WIP != null)
                {
                    udo.Accounts.U_WIP = accounts.U_WIP;
                }

                if (accounts.U_WipOffPlAc != null)
                {
                    udo.Accounts.U_WipOffPlAc = accounts.U_WipOffPlAc;
                }

                if (accounts.U_ResOffPlAc != null)
                {
                    udo.Accounts.U_ResOffPlAc = accounts.U_ResOffPlAc;
                }

                // Row-level UDFsToUdo runs against the current row after U_LineNum and the named
                // fields are set.
                UDFsToUdo(udo.Accounts, accounts, true);
            });

            return udo;
        }
    }
}
