/*
 * Execution kinds; None is zero, so an unset field reads None.
 */
namespace PriveVel
{
    public enum ExecutionTypes
    {
        None,
        Command,
        Macro,
        Preset,
        Configuration,
    }
}
