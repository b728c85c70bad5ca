namespace RmrProtocol_V2
{
    /// <summary>
    /// A list of constants that are shared between server and client
    /// </summary>
    public partial class Constants
    {
    }
}
