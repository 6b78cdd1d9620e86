namespace CylaLia.RFIDBase
{
    /// <summary>
    /// Contract of an RFID reader plugin: the host finds classes implementing it and marked with
    /// <see cref="RFIDInfoAttribute"/>, gives them settings, starts them and listens to
    /// <see cref="BarcodeReaded"/> for each tag read.
    /// </summary>
    public interface IRFIDCustomReader
    {
        event RFIDReaded BarcodeReaded;

        CustomRFIDSettings CurrentSettings { get; set; }

        CustomRFIDSettings GetDefaultSettings();

        void Initialize(CustomRFIDSettings settings);

        void ChangeSettings(CustomRFIDSettings settings);

        bool Start();

        void Stop();
    }

    public delegate void RFIDReaded(object sender, RFIDEventArgs e);
}
