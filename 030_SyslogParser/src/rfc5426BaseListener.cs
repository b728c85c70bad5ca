using System;
using Antlr4.Runtime;
using System.CodeDom.Compiler;
using Antlr4.Runtime.Misc;
using DFAOpt = Antlr4.Runtime.Dfa.DFA;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Tree;
namespace Syslog.Parser {
	public class Token {
		public Token() { }
	}

	/* <remarks>
	**  This class provides an empty implementation of the <see cref="Irfc5426Listener"/>
	**  interface that can be extended to create a listener which only needs to handle a subset
	**  of the available methods.
	** </remarks>
	*/
	[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
	[System.CLSCompliant(false)]
	public class rfc5426BaseListener : Irfc5426Listener {
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#msgtimestamp}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterMsgtimestamp([NotNull] rfc5426Parser.MsgtimestampContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#msgtimestamp}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitMsgtimestamp([NotNull] rfc5426Parser.MsgtimestampContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#ipaddress}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterIpaddress([NotNull] rfc5426Parser.IpaddressContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#ipaddress}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitIpaddress([NotNull] rfc5426Parser.IpaddressContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#hostName}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterHostName([NotNull] rfc5426Parser.HostNameContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#hostName}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitHostName([NotNull] rfc5426Parser.HostNameContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#datedigits}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterDatedigits([NotNull] rfc5426Parser.DatedigitsContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#datedigits}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitDatedigits([NotNull] rfc5426Parser.DatedigitsContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#partialtime}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterPartialtime([NotNull] rfc5426Parser.PartialtimeContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#partialtime}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitPartialtime([NotNull] rfc5426Parser.PartialtimeContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#timeNumOffset}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterTimeNumOffset([NotNull] rfc5426Parser.TimeNumOffsetContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#timeNumOffset}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitTimeNumOffset([NotNull] rfc5426Parser.TimeNumOffsetContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#hostname}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterHostname([NotNull] rfc5426Parser.HostnameContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#hostname}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitHostname([NotNull] rfc5426Parser.HostnameContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#appname}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterAppname([NotNull] rfc5426Parser.AppnameContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#appname}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitAppname([NotNull] rfc5426Parser.AppnameContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#partialdate}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterPartialdate([NotNull] rfc5426Parser.PartialdateContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#partialdate}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitPartialdate([NotNull] rfc5426Parser.PartialdateContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#structured_data}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterStructured_data([NotNull] rfc5426Parser.Structured_dataContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#structured_data}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitStructured_data([NotNull] rfc5426Parser.Structured_dataContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#sdParam}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterSdParam([NotNull] rfc5426Parser.SdParamContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#sdParam}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitSdParam([NotNull] rfc5426Parser.SdParamContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#timestamp}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterTimestamp([NotNull] rfc5426Parser.TimestampContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#timestamp}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitTimestamp([NotNull] rfc5426Parser.TimestampContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#fulldate}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterFulldate([NotNull] rfc5426Parser.FulldateContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#fulldate}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitFulldate([NotNull] rfc5426Parser.FulldateContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#sdElement}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterSdElement([NotNull] rfc5426Parser.SdElementContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#sdElement}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitSdElement([NotNull] rfc5426Parser.SdElementContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#hhmmss}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterHhmmss([NotNull] rfc5426Parser.HhmmssContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#hhmmss}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitHhmmss([NotNull] rfc5426Parser.HhmmssContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#fqdn}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterFqdn([NotNull] rfc5426Parser.FqdnContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#fqdn}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitFqdn([NotNull] rfc5426Parser.FqdnContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#olddatetime}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterOlddatetime([NotNull] rfc5426Parser.OlddatetimeContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#olddatetime}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitOlddatetime([NotNull] rfc5426Parser.OlddatetimeContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#timeOffset}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterTimeOffset([NotNull] rfc5426Parser.TimeOffsetContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#timeOffset}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitTimeOffset([NotNull] rfc5426Parser.TimeOffsetContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#priority}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterPriority([NotNull] rfc5426Parser.PriorityContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#priority}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitPriority([NotNull] rfc5426Parser.PriorityContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#message}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterMessage([NotNull] rfc5426Parser.MessageContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#message}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitMessage([NotNull] rfc5426Parser.MessageContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#newdatetime}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterNewdatetime([NotNull] rfc5426Parser.NewdatetimeContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#newdatetime}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitNewdatetime([NotNull] rfc5426Parser.NewdatetimeContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#version}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterVersion([NotNull] rfc5426Parser.VersionContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#version}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitVersion([NotNull] rfc5426Parser.VersionContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#timesecfrac}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterTimesecfrac([NotNull] rfc5426Parser.TimesecfracContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#timesecfrac}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitTimesecfrac([NotNull] rfc5426Parser.TimesecfracContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#priorityValue}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterPriorityValue([NotNull] rfc5426Parser.PriorityValueContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#priorityValue}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitPriorityValue([NotNull] rfc5426Parser.PriorityValueContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#fulltime}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterFulltime([NotNull] rfc5426Parser.FulltimeContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#fulltime}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitFulltime([NotNull] rfc5426Parser.FulltimeContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#header}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterHeader([NotNull] rfc5426Parser.HeaderContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#header}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitHeader([NotNull] rfc5426Parser.HeaderContext context) { }
		/// <summary> Enter a parse tree produced by {@link rfc5426Parser#syslogmsg}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void EnterSyslogmsg([NotNull] rfc5426Parser.SyslogmsgContext context) { }
		/// <summary> Exit a parse tree produced by {@link rfc5426Parser#syslogmsg}.
		/// <param name="context">The parse tree.</param>
		/// </summary>
		public virtual void ExitSyslogmsg([NotNull] rfc5426Parser.SyslogmsgContext context) { }

		/// <inheritdoc/>
		/// <remarks>The default implementation does nothing.</remarks>
		public virtual void EnterEveryRule([NotNull] ParserRuleContext context) { }
		/// <inheritdoc/>
		/// <remarks>The default implementation does nothing.</remarks>
		public virtual void ExitEveryRule([NotNull] ParserRuleContext context) { }
		/// <inheritdoc/>
		/// <remarks>The default implementation does nothing.</remarks>
		public virtual void VisitTerminal([NotNull] ITerminalNode node) { }
		/// <inheritdoc/>
		/// <remarks>The default implementation does nothing.</remarks>
		public virtual void VisitErrorNode([NotNull] IErrorNode node) { }
	}
} // namespace Syslog.Parser
