/*
 * Filters the customer list: all customers, only those with orders, or only those with orders for
 * today.
 */
using System.ComponentModel;

public enum CustomersOrdersConditionEnum
{
    [Description("All")]
    All = 0,
    [Description("Only with orders")]
    OnlyWithOrders = 1,
    [Description("Only with orders for today")]
    OnlyWithOrdersForToday = 2,
}
