namespace CylaLia.Controls.Forms
{
    enum OperationEnum
    {
        Add,
        Substract,
        Multiply,
        Divide,
        Result,
        None,
        Clear
    }

    public enum CalculatorAfterCloseOperation
    {
        Add,
        Copy
    }
}
