namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 AudioConfiguration: holds only the values the version-2 converters read and write.
    /// Its payload type is its node type + 10, payload version 2.
    /// </summary>
    public class CAudioConfiguration : CConfig
    {
        protected override ushort ConfigPayloadType => (ushort)Constants.EPayloadType.AudioConfiguration;
    }
}
