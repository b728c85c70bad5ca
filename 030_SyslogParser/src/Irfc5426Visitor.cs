namespace Syslog.Parser {
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

/// <summary>
/// This interface defines a complete generic visitor for a parse tree produced
/// by <see cref="rfc5426Parser"/>.
/// </summary>
/// <typeparam name="Result">The return type of the visit operation.</typeparam>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
[System.CLSCompliant(false)]
public interface Irfc5426Visitor<Result> : IParseTreeVisitor<Result> {
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.msgtimestamp"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitMsgtimestamp([NotNull] rfc5426Parser.MsgtimestampContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.ipaddress"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIpaddress([NotNull] rfc5426Parser.IpaddressContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.hostName"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitHostName([NotNull] rfc5426Parser.HostNameContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.datedigits"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitDatedigits([NotNull] rfc5426Parser.DatedigitsContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.partialtime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPartialtime([NotNull] rfc5426Parser.PartialtimeContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.timeNumOffset"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTimeNumOffset([NotNull] rfc5426Parser.TimeNumOffsetContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.hostname"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitHostname([NotNull] rfc5426Parser.HostnameContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.appname"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAppname([NotNull] rfc5426Parser.AppnameContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.partialdate"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPartialdate([NotNull] rfc5426Parser.PartialdateContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.structured_data"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStructured_data([NotNull] rfc5426Parser.Structured_dataContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.sdParam"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitSdParam([NotNull] rfc5426Parser.SdParamContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.timestamp"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTimestamp([NotNull] rfc5426Parser.TimestampContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.fulldate"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFulldate([NotNull] rfc5426Parser.FulldateContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.sdElement"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitSdElement([NotNull] rfc5426Parser.SdElementContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.hhmmss"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitHhmmss([NotNull] rfc5426Parser.HhmmssContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.fqdn"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFqdn([NotNull] rfc5426Parser.FqdnContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.olddatetime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitOlddatetime([NotNull] rfc5426Parser.OlddatetimeContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.timeOffset"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTimeOffset([NotNull] rfc5426Parser.TimeOffsetContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.priority"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPriority([NotNull] rfc5426Parser.PriorityContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.message"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitMessage([NotNull] rfc5426Parser.MessageContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.newdatetime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitNewdatetime([NotNull] rfc5426Parser.NewdatetimeContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.version"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitVersion([NotNull] rfc5426Parser.VersionContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.timesecfrac"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTimesecfrac([NotNull] rfc5426Parser.TimesecfracContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.priorityValue"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPriorityValue([NotNull] rfc5426Parser.PriorityValueContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.fulltime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFulltime([NotNull] rfc5426Parser.FulltimeContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.header"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitHeader([NotNull] rfc5426Parser.HeaderContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="rfc5426Parser.syslogmsg"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitSyslogmsg([NotNull] rfc5426Parser.SyslogmsgContext context);
}
} // namespace Syslog.Parser
