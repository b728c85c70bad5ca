/*
 * Lists, as a byte-sized enum nested in RoomRConverter, the error codes that conversion can
 * report.
 */
namespace MeldaVik
{
  public partial class RoomRConverter
  {
    #region error codes

    public enum EErrorCodes : byte
    {
      /// <summary>
      /// None takes value 0 and is the default of an unset field; later members number upward in
      /// order, so inserting one shifts every code after it.
      /// </summary>
      None,
      SetPayloadFailed,
      PayloadCreationFailed,
      FileReadFailed,
      FileDoesNotExist,
      DestinationDirectoryCreationFailed,
      FileCreationFailed,
      FileCloseFailed,
      RevisionMismatch,
      CommandPrefixNotImplemented,
      ConversionFailed,
      MethodNotImplemented,
      MacroCommandTranslationNotImplemented,
      CommandCannotBeMacro,
      MacroTranslationFailed,
      CustomEventTranslationFailed
    }

    #endregion
  }
}
