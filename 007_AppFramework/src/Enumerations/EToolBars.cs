/*
 * Names parsed from the converter parameter; reordering them changes which numeric parameter
 * strings map to which toolbar.
 */
namespace AppFramework.Enumerations
{
    public enum EToolBars
    {
        SafetyMute,
        Disconnect,
        NewOpen,
        Commit,
        Save,
        SaveAs,
        Sync,
        Add,
        Close,
        SaveAsLiveValues,
        ImportNames
    }
}
