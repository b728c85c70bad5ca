namespace Syslog.Parser {
using Antlr4.Runtime.Misc;
using IParseTreeListener = Antlr4.Runtime.Tree.IParseTreeListener;
using IToken = Antlr4.Runtime.IToken;

/// <summary>
/// This interface defines a complete listener for a parse tree produced by
/// <see cref="rfc5426Parser"/>.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
[System.CLSCompliant(false)]
public interface Irfc5426Listener : IParseTreeListener {
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.msgtimestamp"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterMsgtimestamp([NotNull] rfc5426Parser.MsgtimestampContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.msgtimestamp"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitMsgtimestamp([NotNull] rfc5426Parser.MsgtimestampContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.ipaddress"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterIpaddress([NotNull] rfc5426Parser.IpaddressContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.ipaddress"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitIpaddress([NotNull] rfc5426Parser.IpaddressContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.hostName"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterHostName([NotNull] rfc5426Parser.HostNameContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.hostName"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitHostName([NotNull] rfc5426Parser.HostNameContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.datedigits"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterDatedigits([NotNull] rfc5426Parser.DatedigitsContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.datedigits"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitDatedigits([NotNull] rfc5426Parser.DatedigitsContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.partialtime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPartialtime([NotNull] rfc5426Parser.PartialtimeContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.partialtime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPartialtime([NotNull] rfc5426Parser.PartialtimeContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.timeNumOffset"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTimeNumOffset([NotNull] rfc5426Parser.TimeNumOffsetContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.timeNumOffset"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTimeNumOffset([NotNull] rfc5426Parser.TimeNumOffsetContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.hostname"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterHostname([NotNull] rfc5426Parser.HostnameContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.hostname"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitHostname([NotNull] rfc5426Parser.HostnameContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.appname"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAppname([NotNull] rfc5426Parser.AppnameContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.appname"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAppname([NotNull] rfc5426Parser.AppnameContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.partialdate"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPartialdate([NotNull] rfc5426Parser.PartialdateContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.partialdate"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPartialdate([NotNull] rfc5426Parser.PartialdateContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.structured_data"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterStructured_data([NotNull] rfc5426Parser.Structured_dataContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.structured_data"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitStructured_data([NotNull] rfc5426Parser.Structured_dataContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.sdParam"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSdParam([NotNull] rfc5426Parser.SdParamContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.sdParam"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSdParam([NotNull] rfc5426Parser.SdParamContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.timestamp"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTimestamp([NotNull] rfc5426Parser.TimestampContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.timestamp"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTimestamp([NotNull] rfc5426Parser.TimestampContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.fulldate"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFulldate([NotNull] rfc5426Parser.FulldateContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.fulldate"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFulldate([NotNull] rfc5426Parser.FulldateContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.sdElement"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSdElement([NotNull] rfc5426Parser.SdElementContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.sdElement"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSdElement([NotNull] rfc5426Parser.SdElementContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.hhmmss"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterHhmmss([NotNull] rfc5426Parser.HhmmssContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.hhmmss"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitHhmmss([NotNull] rfc5426Parser.HhmmssContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.fqdn"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFqdn([NotNull] rfc5426Parser.FqdnContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.fqdn"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFqdn([NotNull] rfc5426Parser.FqdnContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.olddatetime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterOlddatetime([NotNull] rfc5426Parser.OlddatetimeContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.olddatetime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitOlddatetime([NotNull] rfc5426Parser.OlddatetimeContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.timeOffset"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTimeOffset([NotNull] rfc5426Parser.TimeOffsetContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.timeOffset"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTimeOffset([NotNull] rfc5426Parser.TimeOffsetContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.priority"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPriority([NotNull] rfc5426Parser.PriorityContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.priority"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPriority([NotNull] rfc5426Parser.PriorityContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.message"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterMessage([NotNull] rfc5426Parser.MessageContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.message"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitMessage([NotNull] rfc5426Parser.MessageContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.newdatetime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewdatetime([NotNull] rfc5426Parser.NewdatetimeContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.newdatetime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewdatetime([NotNull] rfc5426Parser.NewdatetimeContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.version"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterVersion([NotNull] rfc5426Parser.VersionContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.version"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitVersion([NotNull] rfc5426Parser.VersionContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.timesecfrac"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTimesecfrac([NotNull] rfc5426Parser.TimesecfracContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.timesecfrac"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTimesecfrac([NotNull] rfc5426Parser.TimesecfracContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.priorityValue"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPriorityValue([NotNull] rfc5426Parser.PriorityValueContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.priorityValue"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPriorityValue([NotNull] rfc5426Parser.PriorityValueContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.fulltime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFulltime([NotNull] rfc5426Parser.FulltimeContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.fulltime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFulltime([NotNull] rfc5426Parser.FulltimeContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.header"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterHeader([NotNull] rfc5426Parser.HeaderContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.header"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitHeader([NotNull] rfc5426Parser.HeaderContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="rfc5426Parser.syslogmsg"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSyslogmsg([NotNull] rfc5426Parser.SyslogmsgContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="rfc5426Parser.syslogmsg"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSyslogmsg([NotNull] rfc5426Parser.SyslogmsgContext context);
}
} // namespace Syslog.Parser
