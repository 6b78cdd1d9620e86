/*
 * Exposes the employee and recurrence settings of the wrapped SAP activity object through the
 * base-layer activity interface, passing each get and set straight through to that object.
 * Enum-typed properties are converted between base-layer and SAPbobsCOM enum types in both
 * directions. User fields are wrapped once on first access and recorded in the shared disposables
 * list.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class ActivitySap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Activity
    {
        public int HandledByEmployee
        {
            get => activity.HandledByEmployee;
            // Setters carry the PostSharp detailed log attribute, so writes are logged while reads
            // are not.
            [Log("detailed")]
            set => activity.HandledByEmployee = value;
        }

        public BaseLayer.DI.RecurrenceSequenceSpecifierEnum RecurrenceSequenceSpecifier
        {
            // The SAP enum value is converted to the matching base-layer enum on read, and the
            // setter converts back.
            get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.RecurrenceSequenceSpecifierEnum>(activity.RecurrenceSequenceSpecifier);
            [Log("detailed")]
            set => activity.RecurrenceSequenceSpecifier = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RecurrenceSequenceSpecifierEnum>(value);
        }

        public int RecurrenceDayInMonth
        {
            get => activity.RecurrenceDayInMonth;
            [Log("detailed")]
            set => activity.RecurrenceDayInMonth = value;
        }

        public int RecurrenceMonth
        {
            get => activity.RecurrenceMonth;
            [Log("detailed")]
            set => activity.RecurrenceMonth = value;
        }

        public BaseLayer.DI.RecurrenceDayOfWeekEnum RecurrenceDayOfWeek
        {
            get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.RecurrenceDayOfWeekEnum>(activity.RecurrenceDayOfWeek);
            [Log("detailed")]
            set => activity.RecurrenceDayOfWeek = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RecurrenceDayOfWeekEnum>(value);
        }

        public BaseLayer.DI.Fields UserFields
        {
            get
            {
                // The wrapper is cached, so later reads return the same instance and it is
                // registered only once.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(activity.UserFields, this);
                    // The descriptor keeps the wrapper, a lambda that re-reads the live SAP user
                    // fields, and the property name.
                    this.disposables.Add(new BaseCom.DisposeDecriptor
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => activity.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }
    }
}
