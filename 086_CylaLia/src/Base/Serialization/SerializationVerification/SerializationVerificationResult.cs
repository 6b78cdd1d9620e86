/*
 * Plain data holder pairing an untyped result with a boolean flag and an HTTP response message.
 */
namespace CylaLia.Base.Serialization.SerializationVerification
{
    public class SerializationVerificationResult
    {
        public object Result { get; set; }
        public bool StatusReturnMessage { get; set; }
        public System.Net.Http.HttpResponseMessage MessageReturn { get; set; }
    }
}
