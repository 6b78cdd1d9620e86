/*
 * Declares a progress reporter with a coded, named range, where minValue defaults to 0, plus
 * setters for progress and failure and read-only state.
 */
namespace CylaLia.ProcessForce.API.Services
{
    public interface IProgressService
    {
        void Initialize(string Token, string name, string code, double maxValue, double minValue = 0);
        void SetProgress(double value);
        void SetFailure(string ErrorMsg);

        double Progress { get; }
        string Code { get; }
        string Name { get; }
        double MaxValue { get; }
        double MinValue { get; }
        bool HasError { get; }
        string ErrorMsg { get; }
    }
}
