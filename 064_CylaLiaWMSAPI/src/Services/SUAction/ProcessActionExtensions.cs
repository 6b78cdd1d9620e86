/*
 * Builds and runs a chain of conditional steps. Each ProcessRequest node holds an optional
 * condition, an action and a Next node. Execute runs the action of the first node whose condition
 * is null or true and returns its ActionResult, or null if no node matches. Then, When and Else
 * extend the chain fluently from a node made by Create.
 */
using CylaLia.Connection;
using CylaLia.WMS.API.Services.PickAndPack;
using CylaLia.WMS.API.Services.SUAction.Options;
using System;

namespace CylaLia.WMS.API.Services.SUAction
{
    public static class ProcessActionExtensions
    {
        public static ProcessRequest<T> Then<T>(this ProcessRequest<T> current, ProcessBaseAction<T> call)
        {
            // Replaces any action already set on this node.
            current.Action = call.Execute;
            return current;
        }
        public static ProcessRequest<T> When<T>(this ProcessRequest<T> current, Func<T, WMSConnection, ProcessOptions, bool> when)
        {
            // Example: Create(c1).Then(a1).When(c2).Then(a2).Else(a3) builds c1→a1, then c2→a2,
            // then an always-true node running a3.
            if (current.Action == null)
            {
                current.CanExecute = when;
                return current;
            }
            var ps = new ProcessRequest<T>()
            {
                CanExecute = when
            };
            current.Next = ps;
            return ps;
        }
        public static void Else<T>(this ProcessRequest<T> current, ProcessBaseAction<T> action)
        {
            ProcessRequest<T> whenelse = new ProcessRequest<T>()
            {
                CanExecute = (a, b, c) => { return true; },
                Action = action.Execute

            };
            // Replaces any existing Next and returns nothing, so Else ends the chain.
            current.Next = whenelse;

        }

    }
    public abstract class ProcessBaseAction<T>
    {
        public abstract ActionResult<T> Execute(T args, WMSConnection conn, ProcessOptions par);
    }

    public class ProcessRequest<T>
    {
        /// <summary>
        /// Internal, so code outside this assembly starts a chain through Create.
        /// </summary>
        internal ProcessRequest()
        {
        }

        public ProcessRequest<T> Next { get; set; }
        public Func<T, WMSConnection, ProcessOptions, bool> CanExecute { get; set; }

        public Func<T, WMSConnection, ProcessOptions, ActionResult<T>> Action { get; set; }

        public ActionResult<T> Execute(T arg, WMSConnection conn, ProcessOptions par)

        {
            // A node without a condition always runs, so every node that can match needs an Action
            // set.
            if (CanExecute == null || CanExecute(arg, conn, par))
            {
                return Action(arg, conn, par);
            }
            return Next?.Execute(arg, conn, par);
        }
        public static ProcessRequest<T0> Create<T0>(Func<T0, WMSConnection, ProcessOptions, bool> t) => new ProcessRequest<T0>()
        {
            CanExecute = t,

        };
    }
}
