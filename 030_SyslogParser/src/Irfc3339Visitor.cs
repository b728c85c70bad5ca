namespace Syslog.Parser {
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

/// <summary>
/// This interface defines a complete generic visitor for a parse tree produced
/// by <see cref="rfc3339Parser"/>.
/// </summary>
/// <typeparam name="Result">The return type of the visit operation.</typeparam>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
[System.CLSCompliant(false)]
public interface Irfc3339Visitor<Result> : IParseTreeVisitor<Result> {
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc3339Parser.timestamp"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTimestamp([NotNull] rfc3339Parser.TimestampContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc3339Parser.newdatetime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitNewdatetime([NotNull] rfc3339Parser.NewdatetimeContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc3339Parser.olddatetime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitOlddatetime([NotNull] rfc3339Parser.OlddatetimeContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc3339Parser.partialdate"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPartialdate([NotNull] rfc3339Parser.PartialdateContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc3339Parser.fulldate"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFulldate([NotNull] rfc3339Parser.FulldateContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc3339Parser.fulltime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFulltime([NotNull] rfc3339Parser.FulltimeContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc3339Parser.timesecfrac"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTimesecfrac([NotNull] rfc3339Parser.TimesecfracContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc3339Parser.timeOffset"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTimeOffset([NotNull] rfc3339Parser.TimeOffsetContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc3339Parser.timeNumOffset"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTimeNumOffset([NotNull] rfc3339Parser.TimeNumOffsetContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc3339Parser.partialtime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPartialtime([NotNull] rfc3339Parser.PartialtimeContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc3339Parser.hhmmss"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitHhmmss([NotNull] rfc3339Parser.HhmmssContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc3339Parser.datedigits"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitDatedigits([NotNull] rfc3339Parser.DatedigitsContext context);
}
} // namespace Syslog.Parser
