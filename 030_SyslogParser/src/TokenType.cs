/*
 * Names two token kinds, numbered 0 and 1, for structured-data boundaries.
 */
namespace Syslog.Parser {

public enum TokenType {
	/// <summary>
	/// Explicit values keep 0 and 1 stable if members are reordered.
	/// </summary>
	START_STRUCTURED_DATA = 0, END_STRUCUTRED_DATA = 1,
}
} // namespace Syslog.Parser
