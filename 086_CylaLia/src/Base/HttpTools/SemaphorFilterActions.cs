/*
 * Web API action filter that runs before an action, and only when the semaphore manager for the
 * request's connection reports the semaphore as enabled. It looks through the action's arguments
 * for business items, whether passed directly, inside a business-item placeholder, or inside a
 * scanner placeholder, and hands each to ToCheckSemaphor. That check reads the item's BaseDocType
 * and DocEntry header values and consults custom configuration for the doc type. For a non-zero
 * document entry it calls ToPassBySemaphor with the caller's IPv4 address and WMS user name.
 */
using CylaLia.Base.Extensions.Http;
using CylaLia.Base.Managers;
using CylaLia.Base.Tools.Http;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.Placeholders;
using System;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace CylaLia.Base.HttpTools
{
    public class SemaphorFilterActions : ActionFilterAttribute
    {
        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            var conn = actionContext.Request.GetWMSConnection(true);
            var semaphor = SemaphorManager.Manager(conn);
            // When the semaphore is disabled, no argument is inspected and the action proceeds
            // unchanged.
            if (semaphor.StatusEnabledSemaphor)
            {
                foreach (var actionArgument in actionContext.ActionArguments)
                {
                    if (actionArgument.Value is BusinessItem)
                    {
                        // A true result ends the whole filter, so later arguments are not
                        // examined; a false result moves on to the next argument.
                        if (ToCheckSemaphor(actionContext.Request, actionArgument.Value as BusinessItem))
                        {
                            return;
                        }
                        continue;
                    }

                    if (actionArgument.Value is BusinessItemPlaceholder)
                    {
                        // Here a true result only stops the loop over this placeholder's items;
                        // the outer loop still continues with the next argument.
                        foreach (BusinessItem bi in (actionArgument.Value as BusinessItemPlaceholder).BusinessItems)
                        {
                            if (ToCheckSemaphor(actionContext.Request, bi))
                            {
                                break;
                            }
                        }
                        continue;
                    }

                    if (actionArgument.Value is ScannerPlaceholder)
                    {
                        ScannerPlaceholder scannerPlaceholder = (actionArgument.Value as ScannerPlaceholder);
                        // A scanner placeholder with a nested placeholder is handled like a
                        // business-item placeholder; only when PlaceHolder is null is its single
                        // BusinessItem checked, and a true result then ends the filter.
                        if (scannerPlaceholder.PlaceHolder != null)
                        {
                            foreach (BusinessItem bi in scannerPlaceholder.PlaceHolder.BusinessItems)
                            {
                                if (ToCheckSemaphor(actionContext.Request, bi))
                                {
                                    break;
                                }
                            }
                            continue;
                        }
                        if (ToCheckSemaphor(actionContext.Request, scannerPlaceholder.BusinessItem))
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the caller should stop looking at further items: the request URI
        /// contains "Clean", the doc type is not enabled in custom configuration, or a document has
        /// just been passed to the semaphore. Returns false for a null item, a missing BaseDocType
        /// header or a DocEntry of zero.
        /// </summary>
        private bool ToCheckSemaphor(System.Net.Http.HttpRequestMessage request, BusinessItem value)
        {
            // IndexOf greater than zero means a match at position 0 is not counted; a matching
            // request skips all checks and returns true.
            if (request.RequestUri.OriginalString.IndexOf("Clean", StringComparison.InvariantCultureIgnoreCase) > 0)
            {
                return true;
            }

            BusinessItem item = value;
            if (item != null)
            {
                if (item.Header.Exists(prp => prp.Name.Equals("BaseDocType", StringComparison.InvariantCultureIgnoreCase)))
                {
                    var baseDoctTypeValue = item.Header["BaseDocType"];
                    string docType = baseDoctTypeValue;
                    if (!SemaphorManager.Manager(request.GetWMSConnection(true)).TransactionCheckedInCustomConfig(docType))
                    {
                        return true;
                    }

                    int intValue = 0;
                    // The literal 1250000001 is compared case-sensitively, and DocEntry is read
                    // only if that header exists; the two pick-and-pack types index DocEntry
                    // without that check.
                    if (docType.Equals("1250000001"))
                    {
                        if (item.Header.Exists(prp => prp.Name.Equals("DocEntry", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            string docEntryValue = item.Header["DocEntry"];
                            // TryParse leaves intValue at 0 on non-numeric input such as "abc", so
                            // the item then falls through to return false.
                            Int32.TryParse(docEntryValue, out intValue);
                        }
                    }
                    else if (docType.Equals("SUPickAndPackSalesOrder", StringComparison.InvariantCultureIgnoreCase) ||
                        docType.Equals("SUPickAndPackTransferReq", StringComparison.InvariantCultureIgnoreCase))
                    {
                        string docEntryValue = item.Header["DocEntry"];
                        Int32.TryParse(docEntryValue, out intValue);
                    }

                    // Doc types other than the three matched above keep intValue at 0 and also
                    // return false, even when enabled in configuration.
                    if (intValue != 0)
                    {
                        var ipAdress = RequestTools.GetAddressIPv4(request);
                        var wmsUsername = RequestTools.GetUserNameWMS(request);

                        // This call obtains its connection with GetWMSConnection(false), unlike
                        // the true argument used for the configuration lookups above.
                        CylaLia.Base.Tools.SemaphorTools.Manager.ToPassBySemaphor(request.GetWMSConnection(false), ipAdress, wmsUsername, docType, intValue);
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
