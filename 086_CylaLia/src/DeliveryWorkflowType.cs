/*
 * Delivery workflow variants: the default, customer then date, or date then customer.
 */
using System.ComponentModel;

public enum DeliveryWorkflowType
{
    [Description("Default workflow")]
    Default = 0,
    [Description("Customer-Date Workflow")]
    CustomerDate = 1,
    [Description("Date-Customer Workflow")]
    DateCustomer = 2,
}
