namespace CylaLia.Tools.WorkflowStepSettings.Tools.Transaction.GoodsReceiptAndSimilar
{
}
