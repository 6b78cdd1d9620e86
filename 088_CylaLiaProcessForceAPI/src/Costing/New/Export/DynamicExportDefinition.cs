/*
 * Represents a named export column whose value is computed by delegates from an object and a
 * costing entry. The base class chooses between a one-argument getter and a two-argument extended
 * function. The generic subclass adds a fixed parameter and passes it to a three-argument
 * function, falling back to the base choice when that function is null.
 */
using CylaLia.Core.DI.Database;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Costing.New.Export
{
    [Log(AttributeExclude = true)]
    public class DynamicExportDefinition<T> : DynamicExportDefinition
    {
        private readonly T Parameter;
        /// <summary>
        /// When non-null, this delegate takes precedence over both base delegates.
        /// </summary>
        public Func<object, IItemCostingEntry, T, object> parametrizedFunction;

        public DynamicExportDefinition(string name, T param, Func<object, IItemCostingEntry, T, object> func) : base(name)
        {
            this.parametrizedFunction = func;
            // The parameter is fixed at construction and passed unchanged on every GetValue call.
            this.Parameter = param;

        }
        [Log("extreeme")]
        public override object GetValue(object o, IItemCostingEntry entity)
        {
            if (parametrizedFunction != null)
            {
                return parametrizedFunction(o, entity, Parameter);
            }
            else
            {
                // Reached when func was given as null, so the base delegate selection applies
                // instead.
                return base.GetValue(o, entity);
            }
        }
    }

    [Log(AttributeExclude = true)]
    public class DynamicExportDefinition
    {
        public string ColName { get; set; }

        public Func<object, object> getfunction;
        public Func<object, IItemCostingEntry, object> extendedFunction;

        [Log("extreeme")]
        public virtual object GetValue(object o, IItemCostingEntry entity)
        {

            // If both delegates are set, getfunction wins; only extendedFunction receives the
            // entity argument.
            if (getfunction == null)
            {
                return extendedFunction(o, entity);
            }
            else
            {
                return getfunction(o);
            }
        }
        /// <summary>
        /// Leaves both delegates unset, as the generic subclass does when it supplies its own
        /// function.
        /// </summary>
        public DynamicExportDefinition(string name)
        {
            this.ColName = name;
        }
        public DynamicExportDefinition(string name, Func<object, object> func)
        {
            this.ColName = name;
            this.getfunction = func;
        }

        public DynamicExportDefinition(string name, Func<object, IItemCostingEntry, object> func)
        {
            this.ColName = name;
            extendedFunction = func;
        }

    }
}
