/*
 * Internal command contract in which CanExecute reports whether Execute may run.
 */
namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    internal interface ICommand
    {
        bool CanExecute();
        void Execute();


    }
}
