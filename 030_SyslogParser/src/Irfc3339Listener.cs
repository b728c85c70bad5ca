namespace Syslog.Parser {
using Antlr4.Runtime.Misc;
using IParseTreeListener = Antlr4.Runtime.Tree.IParseTreeListener;
using IToken = Antlr4.Runtime.IToken;

/// <summary>
/// This interface defines a complete listener for a parse tree produced by
/// <see cref="rfc3339Parser"/>.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
[System.CLSCompliant(false)]
public interface Irfc3339Listener : IParseTreeListener {
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc3339Parser.timestamp"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTimestamp([NotNull] rfc3339Parser.TimestampContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc3339Parser.timestamp"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTimestamp([NotNull] rfc3339Parser.TimestampContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc3339Parser.newdatetime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewdatetime([NotNull] rfc3339Parser.NewdatetimeContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc3339Parser.newdatetime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewdatetime([NotNull] rfc3339Parser.NewdatetimeContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc3339Parser.olddatetime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterOlddatetime([NotNull] rfc3339Parser.OlddatetimeContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc3339Parser.olddatetime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitOlddatetime([NotNull] rfc3339Parser.OlddatetimeContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc3339Parser.partialdate"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPartialdate([NotNull] rfc3339Parser.PartialdateContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc3339Parser.partialdate"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPartialdate([NotNull] rfc3339Parser.PartialdateContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc3339Parser.fulldate"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFulldate([NotNull] rfc3339Parser.FulldateContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc3339Parser.fulldate"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFulldate([NotNull] rfc3339Parser.FulldateContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc3339Parser.fulltime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFulltime([NotNull] rfc3339Parser.FulltimeContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc3339Parser.fulltime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFulltime([NotNull] rfc3339Parser.FulltimeContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc3339Parser.timesecfrac"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTimesecfrac([NotNull] rfc3339Parser.TimesecfracContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc3339Parser.timesecfrac"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTimesecfrac([NotNull] rfc3339Parser.TimesecfracContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc3339Parser.timeOffset"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTimeOffset([NotNull] rfc3339Parser.TimeOffsetContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc3339Parser.timeOffset"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTimeOffset([NotNull] rfc3339Parser.TimeOffsetContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc3339Parser.timeNumOffset"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTimeNumOffset([NotNull] rfc3339Parser.TimeNumOffsetContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc3339Parser.timeNumOffset"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTimeNumOffset([NotNull] rfc3339Parser.TimeNumOffsetContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc3339Parser.partialtime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPartialtime([NotNull] rfc3339Parser.PartialtimeContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc3339Parser.partialtime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPartialtime([NotNull] rfc3339Parser.PartialtimeContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc3339Parser.hhmmss"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterHhmmss([NotNull] rfc3339Parser.HhmmssContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc3339Parser.hhmmss"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitHhmmss([NotNull] rfc3339Parser.HhmmssContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc3339Parser.datedigits"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterDatedigits([NotNull] rfc3339Parser.DatedigitsContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc3339Parser.datedigits"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitDatedigits([NotNull] rfc3339Parser.DatedigitsContext context);
}
} // namespace Syslog.Parser
