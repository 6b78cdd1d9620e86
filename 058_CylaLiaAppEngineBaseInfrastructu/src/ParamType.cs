/// <summary>
/// Two-way choice between Inline and Custom, declared in the global namespace.
/// </summary>
public enum ParamType
{
    Inline,
    Custom
}
