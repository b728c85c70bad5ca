namespace AppFramework.Enumerations
{
    /// <summary>
    /// Trailing comments give the file extension each file command works on. Locale_ja_JP and
    /// Locale_zh_CHS have no matching ENavigationItem.
    /// </summary>
    public enum ENavigationCommand
    {
        None,

        // File
        NewDocument,            // asw
        OpenDocument,           // asw
        OpenStackFile,          // stk
        CloseDocument,          // asw
        SaveDocument,           // asw
        SaveAsDocument,         // asw
        Commit,                 // sdf in EDIT
        SaveCopyToLocal,
        Connect,
        Disconnect,
        
        // Help
        Help,
        About,

        // Locale
        Locale_en_US,
        Locale_fr_FR,
        Locale_es_ES,
        Locale_ja_JP,
        Locale_zh_CHS,
        
        // File/Exit
        ExitApp,
        
        // Templates
        Templates,

        // New
        NewConfig,
        NewPreset,

        // MRU
        MRU,

        // Toolbar: the Dante card's channel names
        ImportNames,
    }
}
