/*
 * Web API action filter that rewrites action arguments before the action runs: any argument whose
 * ToString text contains %2F or %5C is replaced by that text with both sequences turned into a
 * forward slash.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace CylaLia.Base.HttpTools
{
    public class WebUtilityFilterActions : ActionFilterAttribute
    {
        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            // The arguments are copied to an array first so that the dictionary can be assigned to
            // while iterating.
            var actionArguments = actionContext.ActionArguments.ToArray();

            for (int i = 0; i < actionArguments.Count(); i++)
            {
                var arg = actionArguments[i];

                string mystring = "";

                if (arg.Value != null)
                {
                    // Non-string arguments are also converted with ToString, so if one matches,
                    // the stored value becomes a string instead of the original object.
                    mystring = arg.Value.ToString();
                }

                if (mystring != null)
                {
                    // Matching is case-sensitive, so a lowercase %2f or %5c is left alone; for
                    // example a%5Cb%2Fc becomes a/b/c.
                    if (mystring.Contains("%2F") || mystring.Contains("%5C"))
                    {
                        string myNewString = mystring.Replace("%2F", "/");
                        myNewString = myNewString.Replace("%5C", "/");
                        actionContext.ActionArguments[arg.Key] = myNewString;
                    }
                }
            }
        }
    }
}
