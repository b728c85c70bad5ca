/*
 * Lists the editor kinds a command may support, None meaning none.
 */
namespace PriveVel
{
    public enum CmdEditorSupported
    {
        None,
        MacroEditor,
        GPIOControlEditor,
        GPIOStatusEditor,
        MacroRecorder,
        TimedEventsEditor,
        ConvergeMatrixEventEditor
    }
}
