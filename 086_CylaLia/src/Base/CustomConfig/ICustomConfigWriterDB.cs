/*
 * Contract for collecting key/value settings with SetValue and then applying them through Update.
 */
namespace CylaLia.Base.CustomConfig
{
    public interface ICustomConfigWriterDB 
    { 
        void SetValue( string key, string value );
        void Update();
    }
}
