/// <summary>
/// Data-type codes for properties. Unknown is zero, the enum's default value.
/// </summary>
public enum PropertyDataType
{
    Unknown=0,
    BOInt=1,
    BODouble=2,
    BOString=3,
    BODate=4,
    BOBool=5
}
