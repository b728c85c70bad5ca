using System;
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

namespace PriveVel
{
using System;
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
[System.CLSCompliant(false)]
public partial class IdealCmdGrammarParser : Parser {
	public const int
		QUERY_TOK=1, SET_TOK=2, RESTART_TOK=3, SHUTDOWN_TOK=4, RESET_TOK=5, RUN_TOK=6, 
		WAIT_TOK=7, MS_TOK=8, NS_TOK=9, SECS_TOK=10, GATED_TOK=11, NONGATED_TOK=12, 
		PREAEC_TOK=13, CROSSPOINT_TOK=14, CLEAR_TOK=15, NONE_TOK=16, FACTORYRESET_TOK=17, 
		ROUTE_TOK=18, FILTER_TOK=19, FILTERTYPE_TOK=20, PEQ_TOK=21, ALLPASS_TOK=22, 
		HIGHPASS_TOK=23, LOWPASS_TOK=24, HORN_TOK=25, BESSEL_TOK=26, BUTTERWORTH_TOK=27, 
		LINKWITZRILEY_TOK=28, NOTCH_TOK=29, HIGHSHELVE_TOK=30, LOWSHELVE_TOK=31, 
		DUCKER_TOK=32, DELETE_TOK=33, ENABLE_TOK=34, DISABLE_TOK=35, IDENTIFIER=36, 
		INTEGER=37, FLOAT=38, UNARY_OPERATOR=39, UNSIGNED_FLOAT=40, UNSIGNED_INT=41, 
		WS=42, NEWLINE=43, BLOCKCOMMENT=44, LINECOMMENT=45, SEMICOLON=46, COMMA=47, 
		PERIOD=48, STRING=49, CHAR=50;
	public static readonly string[] tokenNames = {
		"<INVALID>", "'query'", "'set'", "'restart'", "'shutdown'", "'reset'", 
		"'run'", "'wait'", "'ms'", "'ns'", "'secs'", "'Gated'", "'NonGated'", 
		"'PreAEC'", "'Crosspoint'", "'Clear'", "'none'", "'factoryreset'", "'route'", 
		"'filter'", "FILTERTYPE_TOK", "'PEQ'", "'AllPass'", "'HighPass'", "'LowPass'", 
		"'CDHorn'", "'Bessel'", "'Butterworth'", "'LinkwitzRiley'", "'Notch'", 
		"'HighShelving'", "'LowShelving'", "'Ducker'", "'delete'", "'enable'", 
		"'disable'", "IDENTIFIER", "INTEGER", "FLOAT", "UNARY_OPERATOR", "UNSIGNED_FLOAT", 
		"UNSIGNED_INT", "WS", "NEWLINE", "BLOCKCOMMENT", "LINECOMMENT", "';'", 
		"','", "'.'", "STRING", "CHAR"
	};
	public const int
		RULE_command_stmt = 0, RULE_wait_cmd = 1, RULE_run_stmt = 2, RULE_factoryrest_stmt = 3, 
		RULE_restart_stmt = 4, RULE_query_cmd = 5, RULE_set_statment = 6, RULE_setroute_stmt = 7, 
		RULE_delete_stmt = 8, RULE_enable_stmt = 9, RULE_disable_stmt = 10, RULE_routeid_stmt = 11, 
		RULE_route_type = 12, RULE_setvaluefilter_stmt = 13, RULE_setfilter_stmt = 14, 
		RULE_peq_stmt = 15, RULE_bandpass_stmt = 16, RULE_horn_stmt = 17, RULE_shelving_stmt = 18, 
		RULE_crossover_stmt = 19, RULE_notch_stmt = 20, RULE_reset_stmt = 21, 
		RULE_location = 22, RULE_propertyList = 23, RULE_propertyValueList = 24, 
		RULE_property4KeyPairList = 25, RULE_property3KeyPairList = 26, RULE_property2KeyPairList = 27, 
		RULE_propertyKeyPair = 28, RULE_propertyValue = 29;
	public static readonly string[] ruleNames = {
		"command_stmt", "wait_cmd", "run_stmt", "factoryrest_stmt", "restart_stmt", 
		"query_cmd", "set_statment", "setroute_stmt", "delete_stmt", "enable_stmt", 
		"disable_stmt", "routeid_stmt", "route_type", "setvaluefilter_stmt", "setfilter_stmt", 
		"peq_stmt", "bandpass_stmt", "horn_stmt", "shelving_stmt", "crossover_stmt", 
		"notch_stmt", "reset_stmt", "location", "propertyList", "propertyValueList", 
		"property4KeyPairList", "property3KeyPairList", "property2KeyPairList", 
		"propertyKeyPair", "propertyValue"
	};

	protected const int EOF = -1;

	public override string GrammarFileName { get { return "IdealCmdGrammar.g4"; } }

	public override string[] TokenNames { get { return tokenNames; } }

	public override string[] RuleNames { get { return ruleNames; } }

	public override string SerializedAtn { get { return _serializedATN; } }

	public IdealCmdGrammarParser(ITokenStream input)
		: base(input)
	{
		_interp = new ParserATNSimulator(this,_ATN);
	}

	public class Command_stmtContext : ParserRuleContext {
		public Set_statmentContext set_statment() {
			return GetRuleContext<Set_statmentContext>(0);
		}
		public Run_stmtContext run_stmt() {
			return GetRuleContext<Run_stmtContext>(0);
		}
		public Factoryrest_stmtContext factoryrest_stmt() {
			return GetRuleContext<Factoryrest_stmtContext>(0);
		}
		public ITerminalNode Eof() { return GetToken(IdealCmdGrammarParser.Eof, 0); }
		public Enable_stmtContext enable_stmt() {
			return GetRuleContext<Enable_stmtContext>(0);
		}
		public Disable_stmtContext disable_stmt() {
			return GetRuleContext<Disable_stmtContext>(0);
		}
		public Restart_stmtContext restart_stmt() {
			return GetRuleContext<Restart_stmtContext>(0);
		}
		public Delete_stmtContext delete_stmt() {
			return GetRuleContext<Delete_stmtContext>(0);
		}
		public Query_cmdContext query_cmd() {
			return GetRuleContext<Query_cmdContext>(0);
		}
		public Wait_cmdContext wait_cmd() {
			return GetRuleContext<Wait_cmdContext>(0);
		}
		public Command_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_command_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterCommand_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitCommand_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitCommand_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Command_stmtContext command_stmt() {
		Command_stmtContext _localctx = new Command_stmtContext(_ctx, State);
		EnterRule(_localctx, 0, RULE_command_stmt);
		try {
			State = 70;
			switch (_input.La(1)) {
			case QUERY_TOK:
				EnterOuterAlt(_localctx, 1);
				{
				State = 60; query_cmd();
				}
				break;
			case SET_TOK:
				EnterOuterAlt(_localctx, 2);
				{
				State = 61; set_statment();
				}
				break;
			case RUN_TOK:
				EnterOuterAlt(_localctx, 3);
				{
				State = 62; run_stmt();
				}
				break;
			case FACTORYRESET_TOK:
				EnterOuterAlt(_localctx, 4);
				{
				State = 63; factoryrest_stmt();
				}
				break;
			case RESTART_TOK:
				EnterOuterAlt(_localctx, 5);
				{
				State = 64; restart_stmt();
				}
				break;
			case WAIT_TOK:
				EnterOuterAlt(_localctx, 6);
				{
				State = 65; wait_cmd();
				}
				break;
			case ENABLE_TOK:
				EnterOuterAlt(_localctx, 7);
				{
				State = 66; enable_stmt();
				}
				break;
			case DISABLE_TOK:
				EnterOuterAlt(_localctx, 8);
				{
				State = 67; disable_stmt();
				}
				break;
			case DELETE_TOK:
				EnterOuterAlt(_localctx, 9);
				{
				State = 68; delete_stmt();
				}
				break;
			case Eof:
				EnterOuterAlt(_localctx, 10);
				{
				State = 69; Match(Eof);
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Wait_cmdContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(IdealCmdGrammarParser.SEMICOLON, 0); }
		public ITerminalNode WAIT_TOK() { return GetToken(IdealCmdGrammarParser.WAIT_TOK, 0); }
		public IReadOnlyList<ITerminalNode> MS_TOK() { return GetTokens(IdealCmdGrammarParser.MS_TOK); }
		public ITerminalNode NS_TOK(int i) {
			return GetToken(IdealCmdGrammarParser.NS_TOK, i);
		}
		public ITerminalNode INTEGER() { return GetToken(IdealCmdGrammarParser.INTEGER, 0); }
		public IReadOnlyList<ITerminalNode> NS_TOK() { return GetTokens(IdealCmdGrammarParser.NS_TOK); }
		public ITerminalNode SECS_TOK(int i) {
			return GetToken(IdealCmdGrammarParser.SECS_TOK, i);
		}
		public ITerminalNode MS_TOK(int i) {
			return GetToken(IdealCmdGrammarParser.MS_TOK, i);
		}
		public ITerminalNode FLOAT() { return GetToken(IdealCmdGrammarParser.FLOAT, 0); }
		public IReadOnlyList<ITerminalNode> SECS_TOK() { return GetTokens(IdealCmdGrammarParser.SECS_TOK); }
		public Wait_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_wait_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterWait_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitWait_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitWait_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Wait_cmdContext wait_cmd() {
		Wait_cmdContext _localctx = new Wait_cmdContext(_ctx, State);
		EnterRule(_localctx, 2, RULE_wait_cmd);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 72; Match(WAIT_TOK);
			State = 76;
			_errHandler.Sync(this);
			_la = _input.La(1);
			while ((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << MS_TOK) | (1L << NS_TOK) | (1L << SECS_TOK))) != 0)) {
				{
				{
				State = 73;
				_la = _input.La(1);
				if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << MS_TOK) | (1L << NS_TOK) | (1L << SECS_TOK))) != 0)) ) {
				_errHandler.RecoverInline(this);
				}
				Consume();
				}
				}
				State = 78;
				_errHandler.Sync(this);
				_la = _input.La(1);
			}
			State = 79;
			_la = _input.La(1);
			if ( !(_la==INTEGER || _la==FLOAT) ) {
			_errHandler.RecoverInline(this);
			}
			Consume();
			State = 80; Match(SEMICOLON);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Run_stmtContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(IdealCmdGrammarParser.SEMICOLON, 0); }
		public ITerminalNode RUN_TOK() { return GetToken(IdealCmdGrammarParser.RUN_TOK, 0); }
		public ITerminalNode IDENTIFIER() { return GetToken(IdealCmdGrammarParser.IDENTIFIER, 0); }
		public Run_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_run_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterRun_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitRun_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitRun_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Run_stmtContext run_stmt() {
		Run_stmtContext _localctx = new Run_stmtContext(_ctx, State);
		EnterRule(_localctx, 4, RULE_run_stmt);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 82; Match(RUN_TOK);
			State = 83; Match(IDENTIFIER);
			State = 84; Match(SEMICOLON);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Factoryrest_stmtContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(IdealCmdGrammarParser.SEMICOLON, 0); }
		public ITerminalNode FACTORYRESET_TOK() { return GetToken(IdealCmdGrammarParser.FACTORYRESET_TOK, 0); }
		public Factoryrest_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_factoryrest_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterFactoryrest_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitFactoryrest_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitFactoryrest_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Factoryrest_stmtContext factoryrest_stmt() {
		Factoryrest_stmtContext _localctx = new Factoryrest_stmtContext(_ctx, State);
		EnterRule(_localctx, 6, RULE_factoryrest_stmt);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 86; Match(FACTORYRESET_TOK);
			State = 87; Match(SEMICOLON);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Restart_stmtContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(IdealCmdGrammarParser.SEMICOLON, 0); }
		public ITerminalNode RESTART_TOK() { return GetToken(IdealCmdGrammarParser.RESTART_TOK, 0); }
		public Restart_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_restart_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterRestart_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitRestart_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitRestart_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Restart_stmtContext restart_stmt() {
		Restart_stmtContext _localctx = new Restart_stmtContext(_ctx, State);
		EnterRule(_localctx, 8, RULE_restart_stmt);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 89; Match(RESTART_TOK);
			State = 90; Match(SEMICOLON);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Query_cmdContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(IdealCmdGrammarParser.SEMICOLON, 0); }
		public LocationContext location() {
			return GetRuleContext<LocationContext>(0);
		}
		public PropertyListContext propertyList() {
			return GetRuleContext<PropertyListContext>(0);
		}
		public ITerminalNode QUERY_TOK() { return GetToken(IdealCmdGrammarParser.QUERY_TOK, 0); }
		public Query_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_query_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterQuery_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitQuery_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitQuery_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Query_cmdContext query_cmd() {
		Query_cmdContext _localctx = new Query_cmdContext(_ctx, State);
		EnterRule(_localctx, 10, RULE_query_cmd);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 92; Match(QUERY_TOK);
			State = 93; location();
			State = 94; propertyList();
			State = 95; Match(SEMICOLON);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Set_statmentContext : ParserRuleContext {
		public ITerminalNode SET_TOK() { return GetToken(IdealCmdGrammarParser.SET_TOK, 0); }
		public ITerminalNode SEMICOLON() { return GetToken(IdealCmdGrammarParser.SEMICOLON, 0); }
		public Setroute_stmtContext setroute_stmt() {
			return GetRuleContext<Setroute_stmtContext>(0);
		}
		public Setvaluefilter_stmtContext setvaluefilter_stmt() {
			return GetRuleContext<Setvaluefilter_stmtContext>(0);
		}
		public Set_statmentContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_set_statment; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterSet_statment(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitSet_statment(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSet_statment(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Set_statmentContext set_statment() {
		Set_statmentContext _localctx = new Set_statmentContext(_ctx, State);
		EnterRule(_localctx, 12, RULE_set_statment);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 97; Match(SET_TOK);
			State = 100;
			switch (_input.La(1)) {
			case ROUTE_TOK:
				{
				State = 98; setroute_stmt();
				}
				break;
			case IDENTIFIER:
				{
				State = 99; setvaluefilter_stmt();
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
			State = 102; Match(SEMICOLON);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Setroute_stmtContext : ParserRuleContext {
		public Routeid_stmtContext routeid_stmt() {
			return GetRuleContext<Routeid_stmtContext>(0);
		}
		public ITerminalNode INTEGER() { return GetToken(IdealCmdGrammarParser.INTEGER, 0); }
		public Route_typeContext route_type() {
			return GetRuleContext<Route_typeContext>(0);
		}
		public ITerminalNode FLOAT() { return GetToken(IdealCmdGrammarParser.FLOAT, 0); }
		public Setroute_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_setroute_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterSetroute_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitSetroute_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSetroute_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Setroute_stmtContext setroute_stmt() {
		Setroute_stmtContext _localctx = new Setroute_stmtContext(_ctx, State);
		EnterRule(_localctx, 14, RULE_setroute_stmt);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 104; routeid_stmt();
			State = 105; route_type();
			State = 106;
			_la = _input.La(1);
			if ( !(_la==INTEGER || _la==FLOAT) ) {
			_errHandler.RecoverInline(this);
			}
			Consume();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Delete_stmtContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(IdealCmdGrammarParser.SEMICOLON, 0); }
		public Routeid_stmtContext routeid_stmt() {
			return GetRuleContext<Routeid_stmtContext>(0);
		}
		public ITerminalNode DELETE_TOK() { return GetToken(IdealCmdGrammarParser.DELETE_TOK, 0); }
		public Delete_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_delete_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterDelete_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitDelete_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDelete_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Delete_stmtContext delete_stmt() {
		Delete_stmtContext _localctx = new Delete_stmtContext(_ctx, State);
		EnterRule(_localctx, 16, RULE_delete_stmt);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 108; Match(DELETE_TOK);
			State = 109; routeid_stmt();
			State = 110; Match(SEMICOLON);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Enable_stmtContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(IdealCmdGrammarParser.SEMICOLON, 0); }
		public Routeid_stmtContext routeid_stmt() {
			return GetRuleContext<Routeid_stmtContext>(0);
		}
		public ITerminalNode ENABLE_TOK() { return GetToken(IdealCmdGrammarParser.ENABLE_TOK, 0); }
		public LocationContext location() {
			return GetRuleContext<LocationContext>(0);
		}
		public Enable_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_enable_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterEnable_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitEnable_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitEnable_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Enable_stmtContext enable_stmt() {
		Enable_stmtContext _localctx = new Enable_stmtContext(_ctx, State);
		EnterRule(_localctx, 18, RULE_enable_stmt);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 112; Match(ENABLE_TOK);
			State = 115;
			switch (_input.La(1)) {
			case ROUTE_TOK:
				{
				State = 113; routeid_stmt();
				}
				break;
			case IDENTIFIER:
				{
				State = 114; location();
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
			State = 117; Match(SEMICOLON);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Disable_stmtContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(IdealCmdGrammarParser.SEMICOLON, 0); }
		public Routeid_stmtContext routeid_stmt() {
			return GetRuleContext<Routeid_stmtContext>(0);
		}
		public LocationContext location() {
			return GetRuleContext<LocationContext>(0);
		}
		public ITerminalNode DISABLE_TOK() { return GetToken(IdealCmdGrammarParser.DISABLE_TOK, 0); }
		public Disable_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_disable_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterDisable_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitDisable_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDisable_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Disable_stmtContext disable_stmt() {
		Disable_stmtContext _localctx = new Disable_stmtContext(_ctx, State);
		EnterRule(_localctx, 20, RULE_disable_stmt);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 119; Match(DISABLE_TOK);
			State = 122;
			switch (_input.La(1)) {
			case ROUTE_TOK:
				{
				State = 120; routeid_stmt();
				}
				break;
			case IDENTIFIER:
				{
				State = 121; location();
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
			State = 124; Match(SEMICOLON);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Routeid_stmtContext : ParserRuleContext {
		public ITerminalNode ROUTE_TOK() { return GetToken(IdealCmdGrammarParser.ROUTE_TOK, 0); }
		public IReadOnlyList<ITerminalNode> IDENTIFIER() { return GetTokens(IdealCmdGrammarParser.IDENTIFIER); }
		public ITerminalNode IDENTIFIER(int i) {
			return GetToken(IdealCmdGrammarParser.IDENTIFIER, i);
		}
		public Routeid_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_routeid_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterRouteid_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitRouteid_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitRouteid_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Routeid_stmtContext routeid_stmt() {
		Routeid_stmtContext _localctx = new Routeid_stmtContext(_ctx, State);
		EnterRule(_localctx, 22, RULE_routeid_stmt);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 126; Match(ROUTE_TOK);
			State = 127; Match(IDENTIFIER);
			State = 128; Match(IDENTIFIER);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Route_typeContext : ParserRuleContext {
		public ITerminalNode CROSSPOINT_TOK() { return GetToken(IdealCmdGrammarParser.CROSSPOINT_TOK, 0); }
		public ITerminalNode PREAEC_TOK() { return GetToken(IdealCmdGrammarParser.PREAEC_TOK, 0); }
		public ITerminalNode UNSIGNED_INT() { return GetToken(IdealCmdGrammarParser.UNSIGNED_INT, 0); }
		public ITerminalNode GATED_TOK() { return GetToken(IdealCmdGrammarParser.GATED_TOK, 0); }
		public ITerminalNode NONGATED_TOK() { return GetToken(IdealCmdGrammarParser.NONGATED_TOK, 0); }
		public Route_typeContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_route_type; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterRoute_type(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitRoute_type(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitRoute_type(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Route_typeContext route_type() {
		Route_typeContext _localctx = new Route_typeContext(_ctx, State);
		EnterRule(_localctx, 24, RULE_route_type);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 130;
			_la = _input.La(1);
			if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << CROSSPOINT_TOK) | (1L << PREAEC_TOK) | (1L << GATED_TOK) | (1L << NONGATED_TOK) | (1L << UNSIGNED_INT))) != 0)) ) {
			_errHandler.RecoverInline(this);
			}
			Consume();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Setvaluefilter_stmtContext : ParserRuleContext {
		public LocationContext location() {
			return GetRuleContext<LocationContext>(0);
		}
		public Setfilter_stmtContext setfilter_stmt() {
			return GetRuleContext<Setfilter_stmtContext>(0);
		}
		public PropertyValueListContext propertyValueList() {
			return GetRuleContext<PropertyValueListContext>(0);
		}
		public Setvaluefilter_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_setvaluefilter_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterSetvaluefilter_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitSetvaluefilter_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSetvaluefilter_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Setvaluefilter_stmtContext setvaluefilter_stmt() {
		Setvaluefilter_stmtContext _localctx = new Setvaluefilter_stmtContext(_ctx, State);
		EnterRule(_localctx, 26, RULE_setvaluefilter_stmt);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 132; location();
			State = 135;
			switch (_input.La(1)) {
			case FILTERTYPE_TOK:
				{
				State = 134; setfilter_stmt();
				}
				break;
			case IDENTIFIER:
				{
				State = 133; propertyValueList();
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Setfilter_stmtContext : ParserRuleContext {
		public Horn_stmtContext horn_stmt() {
			return GetRuleContext<Horn_stmtContext>(0);
		}
		public Shelving_stmtContext shelving_stmt() {
			return GetRuleContext<Shelving_stmtContext>(0);
		}
		public Notch_stmtContext notch_stmt() {
			return GetRuleContext<Notch_stmtContext>(0);
		}
		public Peq_stmtContext peq_stmt() {
			return GetRuleContext<Peq_stmtContext>(0);
		}
		public Bandpass_stmtContext bandpass_stmt() {
			return GetRuleContext<Bandpass_stmtContext>(0);
		}
		public Crossover_stmtContext crossover_stmt() {
			return GetRuleContext<Crossover_stmtContext>(0);
		}
		public ITerminalNode NONE_TOK() { return GetToken(IdealCmdGrammarParser.NONE_TOK, 0); }
		public ITerminalNode FILTERTYPE_TOK() { return GetToken(IdealCmdGrammarParser.FILTERTYPE_TOK, 0); }
		public Setfilter_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_setfilter_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterSetfilter_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitSetfilter_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSetfilter_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Setfilter_stmtContext setfilter_stmt() {
		Setfilter_stmtContext _localctx = new Setfilter_stmtContext(_ctx, State);
		EnterRule(_localctx, 28, RULE_setfilter_stmt);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 137; Match(FILTERTYPE_TOK);
			State = 145;
			switch (_input.La(1)) {
			case NONE_TOK:
				{
				State = 138; Match(NONE_TOK);
				}
				break;
			case PEQ_TOK:
				{
				State = 139; peq_stmt();
				}
				break;
			case ALLPASS_TOK:
			case HIGHPASS_TOK:
			case LOWPASS_TOK:
				{
				State = 140; bandpass_stmt();
				}
				break;
			case HORN_TOK:
				{
				State = 141; horn_stmt();
				}
				break;
			case HIGHSHELVE_TOK:
			case LOWSHELVE_TOK:
				{
				State = 142; shelving_stmt();
				}
				break;
			case BESSEL_TOK:
			case BUTTERWORTH_TOK:
			case LINKWITZRILEY_TOK:
				{
				State = 143; crossover_stmt();
				}
				break;
			case NOTCH_TOK:
				{
				State = 144; notch_stmt();
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Peq_stmtContext : ParserRuleContext {
		public Property4KeyPairListContext property4KeyPairList() {
			return GetRuleContext<Property4KeyPairListContext>(0);
		}
		public ITerminalNode COMMA() { return GetToken(IdealCmdGrammarParser.COMMA, 0); }
		public ITerminalNode PEQ_TOK() { return GetToken(IdealCmdGrammarParser.PEQ_TOK, 0); }
		public Peq_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_peq_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterPeq_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitPeq_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPeq_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Peq_stmtContext peq_stmt() {
		Peq_stmtContext _localctx = new Peq_stmtContext(_ctx, State);
		EnterRule(_localctx, 30, RULE_peq_stmt);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 147; Match(PEQ_TOK);
			State = 148; Match(COMMA);
			State = 149; property4KeyPairList();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Bandpass_stmtContext : ParserRuleContext {
		public ITerminalNode LOWPASS_TOK() { return GetToken(IdealCmdGrammarParser.LOWPASS_TOK, 0); }
		public Property2KeyPairListContext property2KeyPairList() {
			return GetRuleContext<Property2KeyPairListContext>(0);
		}
		public ITerminalNode COMMA() { return GetToken(IdealCmdGrammarParser.COMMA, 0); }
		public ITerminalNode ALLPASS_TOK() { return GetToken(IdealCmdGrammarParser.ALLPASS_TOK, 0); }
		public ITerminalNode HIGHPASS_TOK() { return GetToken(IdealCmdGrammarParser.HIGHPASS_TOK, 0); }
		public Bandpass_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_bandpass_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterBandpass_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitBandpass_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitBandpass_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Bandpass_stmtContext bandpass_stmt() {
		Bandpass_stmtContext _localctx = new Bandpass_stmtContext(_ctx, State);
		EnterRule(_localctx, 32, RULE_bandpass_stmt);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 151;
			_la = _input.La(1);
			if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << ALLPASS_TOK) | (1L << HIGHPASS_TOK) | (1L << LOWPASS_TOK))) != 0)) ) {
			_errHandler.RecoverInline(this);
			}
			Consume();
			State = 152; Match(COMMA);
			State = 153; property2KeyPairList();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Horn_stmtContext : ParserRuleContext {
		public Property2KeyPairListContext property2KeyPairList() {
			return GetRuleContext<Property2KeyPairListContext>(0);
		}
		public ITerminalNode COMMA() { return GetToken(IdealCmdGrammarParser.COMMA, 0); }
		public ITerminalNode HORN_TOK() { return GetToken(IdealCmdGrammarParser.HORN_TOK, 0); }
		public Horn_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_horn_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterHorn_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitHorn_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitHorn_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Horn_stmtContext horn_stmt() {
		Horn_stmtContext _localctx = new Horn_stmtContext(_ctx, State);
		EnterRule(_localctx, 34, RULE_horn_stmt);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 155; Match(HORN_TOK);
			State = 156; Match(COMMA);
			State = 157; property2KeyPairList();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Shelving_stmtContext : ParserRuleContext {
		public Property3KeyPairListContext property3KeyPairList() {
			return GetRuleContext<Property3KeyPairListContext>(0);
		}
		public ITerminalNode LOWSHELVE_TOK() { return GetToken(IdealCmdGrammarParser.LOWSHELVE_TOK, 0); }
		public ITerminalNode COMMA() { return GetToken(IdealCmdGrammarParser.COMMA, 0); }
		public ITerminalNode HIGHSHELVE_TOK() { return GetToken(IdealCmdGrammarParser.HIGHSHELVE_TOK, 0); }
		public Shelving_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_shelving_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterShelving_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitShelving_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitShelving_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Shelving_stmtContext shelving_stmt() {
		Shelving_stmtContext _localctx = new Shelving_stmtContext(_ctx, State);
		EnterRule(_localctx, 36, RULE_shelving_stmt);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 159;
			_la = _input.La(1);
			if ( !(_la==HIGHSHELVE_TOK || _la==LOWSHELVE_TOK) ) {
			_errHandler.RecoverInline(this);
			}
			Consume();
			State = 160; Match(COMMA);
			State = 161; property3KeyPairList();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Crossover_stmtContext : ParserRuleContext {
		public Property4KeyPairListContext property4KeyPairList() {
			return GetRuleContext<Property4KeyPairListContext>(0);
		}
		public ITerminalNode BESSEL_TOK() { return GetToken(IdealCmdGrammarParser.BESSEL_TOK, 0); }
		public ITerminalNode COMMA() { return GetToken(IdealCmdGrammarParser.COMMA, 0); }
		public ITerminalNode LINKWITZRILEY_TOK() { return GetToken(IdealCmdGrammarParser.LINKWITZRILEY_TOK, 0); }
		public ITerminalNode BUTTERWORTH_TOK() { return GetToken(IdealCmdGrammarParser.BUTTERWORTH_TOK, 0); }
		public Crossover_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_crossover_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterCrossover_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitCrossover_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitCrossover_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Crossover_stmtContext crossover_stmt() {
		Crossover_stmtContext _localctx = new Crossover_stmtContext(_ctx, State);
		EnterRule(_localctx, 38, RULE_crossover_stmt);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 163;
			_la = _input.La(1);
			if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << BESSEL_TOK) | (1L << BUTTERWORTH_TOK) | (1L << LINKWITZRILEY_TOK))) != 0)) ) {
			_errHandler.RecoverInline(this);
			}
			Consume();
			State = 164; Match(COMMA);
			State = 165; property4KeyPairList();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Notch_stmtContext : ParserRuleContext {
		public Property3KeyPairListContext property3KeyPairList() {
			return GetRuleContext<Property3KeyPairListContext>(0);
		}
		public ITerminalNode NOTCH_TOK() { return GetToken(IdealCmdGrammarParser.NOTCH_TOK, 0); }
		public ITerminalNode COMMA() { return GetToken(IdealCmdGrammarParser.COMMA, 0); }
		public Notch_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_notch_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterNotch_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitNotch_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitNotch_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Notch_stmtContext notch_stmt() {
		Notch_stmtContext _localctx = new Notch_stmtContext(_ctx, State);
		EnterRule(_localctx, 40, RULE_notch_stmt);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 167; Match(NOTCH_TOK);
			State = 168; Match(COMMA);
			State = 169; property3KeyPairList();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Reset_stmtContext : ParserRuleContext {
		public ITerminalNode RESET_TOK() { return GetToken(IdealCmdGrammarParser.RESET_TOK, 0); }
		public ITerminalNode IDENTIFIER() { return GetToken(IdealCmdGrammarParser.IDENTIFIER, 0); }
		public Reset_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_reset_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterReset_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitReset_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitReset_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Reset_stmtContext reset_stmt() {
		Reset_stmtContext _localctx = new Reset_stmtContext(_ctx, State);
		EnterRule(_localctx, 42, RULE_reset_stmt);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 171; Match(RESET_TOK);
			State = 172; Match(IDENTIFIER);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class LocationContext : ParserRuleContext {
		public IReadOnlyList<ITerminalNode> IDENTIFIER() { return GetTokens(IdealCmdGrammarParser.IDENTIFIER); }
		public ITerminalNode IDENTIFIER(int i) {
			return GetToken(IdealCmdGrammarParser.IDENTIFIER, i);
		}
		public IReadOnlyList<ITerminalNode> PERIOD() { return GetTokens(IdealCmdGrammarParser.PERIOD); }
		public ITerminalNode PERIOD(int i) {
			return GetToken(IdealCmdGrammarParser.PERIOD, i);
		}
		public LocationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_location; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterLocation(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitLocation(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitLocation(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public LocationContext location() {
		LocationContext _localctx = new LocationContext(_ctx, State);
		EnterRule(_localctx, 44, RULE_location);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 174; Match(IDENTIFIER);
			State = 179;
			_errHandler.Sync(this);
			_la = _input.La(1);
			while (_la==PERIOD) {
				{
				{
				State = 175; Match(PERIOD);
				State = 176; Match(IDENTIFIER);
				}
				}
				State = 181;
				_errHandler.Sync(this);
				_la = _input.La(1);
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class PropertyListContext : ParserRuleContext {
		public IReadOnlyList<ITerminalNode> COMMA() { return GetTokens(IdealCmdGrammarParser.COMMA); }
		public IReadOnlyList<ITerminalNode> IDENTIFIER() { return GetTokens(IdealCmdGrammarParser.IDENTIFIER); }
		public ITerminalNode IDENTIFIER(int i) {
			return GetToken(IdealCmdGrammarParser.IDENTIFIER, i);
		}
		public ITerminalNode COMMA(int i) {
			return GetToken(IdealCmdGrammarParser.COMMA, i);
		}
		public PropertyListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_propertyList; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterPropertyList(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitPropertyList(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPropertyList(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public PropertyListContext propertyList() {
		PropertyListContext _localctx = new PropertyListContext(_ctx, State);
		EnterRule(_localctx, 46, RULE_propertyList);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 182; Match(IDENTIFIER);
			State = 187;
			_errHandler.Sync(this);
			_la = _input.La(1);
			while (_la==COMMA) {
				{
				{
				State = 183; Match(COMMA);
				State = 184; Match(IDENTIFIER);
				}
				}
				State = 189;
				_errHandler.Sync(this);
				_la = _input.La(1);
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class PropertyValueListContext : ParserRuleContext {
		public IReadOnlyList<PropertyKeyPairContext> propertyKeyPair() {
			return GetRuleContexts<PropertyKeyPairContext>();
		}
		public PropertyKeyPairContext propertyKeyPair(int i) {
			return GetRuleContext<PropertyKeyPairContext>(i);
		}
		public IReadOnlyList<ITerminalNode> COMMA() { return GetTokens(IdealCmdGrammarParser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(IdealCmdGrammarParser.COMMA, i);
		}
		public PropertyValueListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_propertyValueList; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterPropertyValueList(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitPropertyValueList(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPropertyValueList(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public PropertyValueListContext propertyValueList() {
		PropertyValueListContext _localctx = new PropertyValueListContext(_ctx, State);
		EnterRule(_localctx, 48, RULE_propertyValueList);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 190; propertyKeyPair();
			State = 195;
			_errHandler.Sync(this);
			_la = _input.La(1);
			while (_la==COMMA) {
				{
				{
				State = 191; Match(COMMA);
				State = 192; propertyKeyPair();
				}
				}
				State = 197;
				_errHandler.Sync(this);
				_la = _input.La(1);
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Property4KeyPairListContext : ParserRuleContext {
		public IReadOnlyList<PropertyKeyPairContext> propertyKeyPair() {
			return GetRuleContexts<PropertyKeyPairContext>();
		}
		public PropertyKeyPairContext propertyKeyPair(int i) {
			return GetRuleContext<PropertyKeyPairContext>(i);
		}
		public IReadOnlyList<ITerminalNode> COMMA() { return GetTokens(IdealCmdGrammarParser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(IdealCmdGrammarParser.COMMA, i);
		}
		public Property4KeyPairListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_property4KeyPairList; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterProperty4KeyPairList(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitProperty4KeyPairList(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitProperty4KeyPairList(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Property4KeyPairListContext property4KeyPairList() {
		Property4KeyPairListContext _localctx = new Property4KeyPairListContext(_ctx, State);
		EnterRule(_localctx, 50, RULE_property4KeyPairList);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 198; propertyKeyPair();
			State = 199; Match(COMMA);
			State = 200; propertyKeyPair();
			State = 201; Match(COMMA);
			State = 202; propertyKeyPair();
			State = 203; Match(COMMA);
			State = 204; propertyKeyPair();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Property3KeyPairListContext : ParserRuleContext {
		public IReadOnlyList<PropertyKeyPairContext> propertyKeyPair() {
			return GetRuleContexts<PropertyKeyPairContext>();
		}
		public PropertyKeyPairContext propertyKeyPair(int i) {
			return GetRuleContext<PropertyKeyPairContext>(i);
		}
		public IReadOnlyList<ITerminalNode> COMMA() { return GetTokens(IdealCmdGrammarParser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(IdealCmdGrammarParser.COMMA, i);
		}
		public Property3KeyPairListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_property3KeyPairList; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterProperty3KeyPairList(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitProperty3KeyPairList(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitProperty3KeyPairList(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Property3KeyPairListContext property3KeyPairList() {
		Property3KeyPairListContext _localctx = new Property3KeyPairListContext(_ctx, State);
		EnterRule(_localctx, 52, RULE_property3KeyPairList);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 206; propertyKeyPair();
			State = 207; Match(COMMA);
			State = 208; propertyKeyPair();
			State = 209; Match(COMMA);
			State = 210; propertyKeyPair();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class Property2KeyPairListContext : ParserRuleContext {
		public IReadOnlyList<PropertyKeyPairContext> propertyKeyPair() {
			return GetRuleContexts<PropertyKeyPairContext>();
		}
		public PropertyKeyPairContext propertyKeyPair(int i) {
			return GetRuleContext<PropertyKeyPairContext>(i);
		}
		public ITerminalNode COMMA() { return GetToken(IdealCmdGrammarParser.COMMA, 0); }
		public Property2KeyPairListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_property2KeyPairList; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterProperty2KeyPairList(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitProperty2KeyPairList(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitProperty2KeyPairList(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Property2KeyPairListContext property2KeyPairList() {
		Property2KeyPairListContext _localctx = new Property2KeyPairListContext(_ctx, State);
		EnterRule(_localctx, 54, RULE_property2KeyPairList);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 212; propertyKeyPair();
			State = 213; Match(COMMA);
			State = 214; propertyKeyPair();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class PropertyKeyPairContext : ParserRuleContext {
		public ITerminalNode IDENTIFIER() { return GetToken(IdealCmdGrammarParser.IDENTIFIER, 0); }
		public PropertyValueContext propertyValue() {
			return GetRuleContext<PropertyValueContext>(0);
		}
		public PropertyKeyPairContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_propertyKeyPair; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterPropertyKeyPair(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitPropertyKeyPair(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPropertyKeyPair(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public PropertyKeyPairContext propertyKeyPair() {
		PropertyKeyPairContext _localctx = new PropertyKeyPairContext(_ctx, State);
		EnterRule(_localctx, 56, RULE_propertyKeyPair);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 216; Match(IDENTIFIER);
			State = 217; propertyValue();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class PropertyValueContext : ParserRuleContext {
		public ITerminalNode INTEGER() { return GetToken(IdealCmdGrammarParser.INTEGER, 0); }
		public ITerminalNode IDENTIFIER() { return GetToken(IdealCmdGrammarParser.IDENTIFIER, 0); }
		public ITerminalNode FLOAT() { return GetToken(IdealCmdGrammarParser.FLOAT, 0); }
		public PropertyValueContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_propertyValue; } }
		public override void EnterRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.EnterPropertyValue(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IIdealCmdGrammarListener typedListener = listener as IIdealCmdGrammarListener;
			if (typedListener != null) typedListener.ExitPropertyValue(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IIdealCmdGrammarVisitor<TResult> typedVisitor = visitor as IIdealCmdGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPropertyValue(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public PropertyValueContext propertyValue() {
		PropertyValueContext _localctx = new PropertyValueContext(_ctx, State);
		EnterRule(_localctx, 58, RULE_propertyValue);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 219;
			_la = _input.La(1);
			if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << IDENTIFIER) | (1L << INTEGER) | (1L << FLOAT))) != 0)) ) {
			_errHandler.RecoverInline(this);
			}
			Consume();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	private static readonly char[] _serializedATNSegments = (
		"\x3\xAF6F\x8320\x479D\xB75C\x4880\x1605\x191C\xAB37\x3\x34\xE0\x4\x2\t"+
		"\x2\x4\x3\t\x3\x4\x4\t\x4\x4\x5\t\x5\x4\x6\t\x6\x4\a\t\a\x4\b\t\b\x4\t"+
		"\t\t\x4\n\t\n\x4\v\t\v\x4\f\t\f\x4\r\t\r\x4\xE\t\xE\x4\xF\t\xF\x4\x10"+
		"\t\x10\x4\x11\t\x11\x4\x12\t\x12\x4\x13\t\x13\x4\x14\t\x14\x4\x15\t\x15"+
		"\x4\x16\t\x16\x4\x17\t\x17\x4\x18\t\x18\x4\x19\t\x19\x4\x1A\t\x1A\x4\x1B"+
		"\t\x1B\x4\x1C\t\x1C\x4\x1D\t\x1D\x4\x1E\t\x1E\x4\x1F\t\x1F\x3\x2\x3\x2"+
		"\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x5\x2I\n\x2\x3\x3\x3"+
		"\x3\a\x3M\n\x3\f\x3\xE\x3P\v\x3\x3\x3\x3\x3\x3\x3\x3\x4\x3\x4\x3\x4\x3"+
		"\x4\x3\x5\x3\x5\x3\x5\x3\x6\x3\x6\x3\x6\x3\a\x3\a\x3\a\x3\a\x3\a\x3\b"+
		"\x3\b\x3\b\x5\bg\n\b\x3\b\x3\b\x3\t\x3\t\x3\t\x3\t\x3\n\x3\n\x3\n\x3\n"+
		"\x3\v\x3\v\x3\v\x5\vv\n\v\x3\v\x3\v\x3\f\x3\f\x3\f\x5\f}\n\f\x3\f\x3\f"+
		"\x3\r\x3\r\x3\r\x3\r\x3\xE\x3\xE\x3\xF\x3\xF\x3\xF\x5\xF\x8A\n\xF\x3\x10"+
		"\x3\x10\x3\x10\x3\x10\x3\x10\x3\x10\x3\x10\x3\x10\x5\x10\x94\n\x10\x3"+
		"\x11\x3\x11\x3\x11\x3\x11\x3\x12\x3\x12\x3\x12\x3\x12\x3\x13\x3\x13\x3"+
		"\x13\x3\x13\x3\x14\x3\x14\x3\x14\x3\x14\x3\x15\x3\x15\x3\x15\x3\x15\x3"+
		"\x16\x3\x16\x3\x16\x3\x16\x3\x17\x3\x17\x3\x17\x3\x18\x3\x18\x3\x18\a"+
		"\x18\xB4\n\x18\f\x18\xE\x18\xB7\v\x18\x3\x19\x3\x19\x3\x19\a\x19\xBC\n"+
		"\x19\f\x19\xE\x19\xBF\v\x19\x3\x1A\x3\x1A\x3\x1A\a\x1A\xC4\n\x1A\f\x1A"+
		"\xE\x1A\xC7\v\x1A\x3\x1B\x3\x1B\x3\x1B\x3\x1B\x3\x1B\x3\x1B\x3\x1B\x3"+
		"\x1B\x3\x1C\x3\x1C\x3\x1C\x3\x1C\x3\x1C\x3\x1C\x3\x1D\x3\x1D\x3\x1D\x3"+
		"\x1D\x3\x1E\x3\x1E\x3\x1E\x3\x1F\x3\x1F\x3\x1F\x2\x2\x2 \x2\x2\x4\x2\x6"+
		"\x2\b\x2\n\x2\f\x2\xE\x2\x10\x2\x12\x2\x14\x2\x16\x2\x18\x2\x1A\x2\x1C"+
		"\x2\x1E\x2 \x2\"\x2$\x2&\x2(\x2*\x2,\x2.\x2\x30\x2\x32\x2\x34\x2\x36\x2"+
		"\x38\x2:\x2<\x2\x2\t\x3\x2\n\f\x3\x2\'(\x4\x2\r\x10++\x3\x2\x18\x1A\x3"+
		"\x2 !\x3\x2\x1C\x1E\x3\x2&(\xD8\x2H\x3\x2\x2\x2\x4J\x3\x2\x2\x2\x6T\x3"+
		"\x2\x2\x2\bX\x3\x2\x2\x2\n[\x3\x2\x2\x2\f^\x3\x2\x2\x2\xE\x63\x3\x2\x2"+
		"\x2\x10j\x3\x2\x2\x2\x12n\x3\x2\x2\x2\x14r\x3\x2\x2\x2\x16y\x3\x2\x2\x2"+
		"\x18\x80\x3\x2\x2\x2\x1A\x84\x3\x2\x2\x2\x1C\x86\x3\x2\x2\x2\x1E\x8B\x3"+
		"\x2\x2\x2 \x95\x3\x2\x2\x2\"\x99\x3\x2\x2\x2$\x9D\x3\x2\x2\x2&\xA1\x3"+
		"\x2\x2\x2(\xA5\x3\x2\x2\x2*\xA9\x3\x2\x2\x2,\xAD\x3\x2\x2\x2.\xB0\x3\x2"+
		"\x2\x2\x30\xB8\x3\x2\x2\x2\x32\xC0\x3\x2\x2\x2\x34\xC8\x3\x2\x2\x2\x36"+
		"\xD0\x3\x2\x2\x2\x38\xD6\x3\x2\x2\x2:\xDA\x3\x2\x2\x2<\xDD\x3\x2\x2\x2"+
		">I\x5\f\a\x2?I\x5\xE\b\x2@I\x5\x6\x4\x2\x41I\x5\b\x5\x2\x42I\x5\n\x6\x2"+
		"\x43I\x5\x4\x3\x2\x44I\x5\x14\v\x2\x45I\x5\x16\f\x2\x46I\x5\x12\n\x2G"+
		"I\a\x2\x2\x3H>\x3\x2\x2\x2H?\x3\x2\x2\x2H@\x3\x2\x2\x2H\x41\x3\x2\x2\x2"+
		"H\x42\x3\x2\x2\x2H\x43\x3\x2\x2\x2H\x44\x3\x2\x2\x2H\x45\x3\x2\x2\x2H"+
		"\x46\x3\x2\x2\x2HG\x3\x2\x2\x2I\x3\x3\x2\x2\x2JN\a\t\x2\x2KM\t\x2\x2\x2"+
		"LK\x3\x2\x2\x2MP\x3\x2\x2\x2NL\x3\x2\x2\x2NO\x3\x2\x2\x2OQ\x3\x2\x2\x2"+
		"PN\x3\x2\x2\x2QR\t\x3\x2\x2RS\a\x30\x2\x2S\x5\x3\x2\x2\x2TU\a\b\x2\x2"+
		"UV\a&\x2\x2VW\a\x30\x2\x2W\a\x3\x2\x2\x2XY\a\x13\x2\x2YZ\a\x30\x2\x2Z"+
		"\t\x3\x2\x2\x2[\\\a\x5\x2\x2\\]\a\x30\x2\x2]\v\x3\x2\x2\x2^_\a\x3\x2\x2"+
		"_`\x5.\x18\x2`\x61\x5\x30\x19\x2\x61\x62\a\x30\x2\x2\x62\r\x3\x2\x2\x2"+
		"\x63\x66\a\x4\x2\x2\x64g\x5\x10\t\x2\x65g\x5\x1C\xF\x2\x66\x64\x3\x2\x2"+
		"\x2\x66\x65\x3\x2\x2\x2gh\x3\x2\x2\x2hi\a\x30\x2\x2i\xF\x3\x2\x2\x2jk"+
		"\x5\x18\r\x2kl\x5\x1A\xE\x2lm\t\x3\x2\x2m\x11\x3\x2\x2\x2no\a#\x2\x2o"+
		"p\x5\x18\r\x2pq\a\x30\x2\x2q\x13\x3\x2\x2\x2ru\a$\x2\x2sv\x5\x18\r\x2"+
		"tv\x5.\x18\x2us\x3\x2\x2\x2ut\x3\x2\x2\x2vw\x3\x2\x2\x2wx\a\x30\x2\x2"+
		"x\x15\x3\x2\x2\x2y|\a%\x2\x2z}\x5\x18\r\x2{}\x5.\x18\x2|z\x3\x2\x2\x2"+
		"|{\x3\x2\x2\x2}~\x3\x2\x2\x2~\x7F\a\x30\x2\x2\x7F\x17\x3\x2\x2\x2\x80"+
		"\x81\a\x14\x2\x2\x81\x82\a&\x2\x2\x82\x83\a&\x2\x2\x83\x19\x3\x2\x2\x2"+
		"\x84\x85\t\x4\x2\x2\x85\x1B\x3\x2\x2\x2\x86\x89\x5.\x18\x2\x87\x8A\x5"+
		"\x32\x1A\x2\x88\x8A\x5\x1E\x10\x2\x89\x87\x3\x2\x2\x2\x89\x88\x3\x2\x2"+
		"\x2\x8A\x1D\x3\x2\x2\x2\x8B\x93\a\x16\x2\x2\x8C\x94\a\x12\x2\x2\x8D\x94"+
		"\x5 \x11\x2\x8E\x94\x5\"\x12\x2\x8F\x94\x5$\x13\x2\x90\x94\x5&\x14\x2"+
		"\x91\x94\x5(\x15\x2\x92\x94\x5*\x16\x2\x93\x8C\x3\x2\x2\x2\x93\x8D\x3"+
		"\x2\x2\x2\x93\x8E\x3\x2\x2\x2\x93\x8F\x3\x2\x2\x2\x93\x90\x3\x2\x2\x2"+
		"\x93\x91\x3\x2\x2\x2\x93\x92\x3\x2\x2\x2\x94\x1F\x3\x2\x2\x2\x95\x96\a"+
		"\x17\x2\x2\x96\x97\a\x31\x2\x2\x97\x98\x5\x34\x1B\x2\x98!\x3\x2\x2\x2"+
		"\x99\x9A\t\x5\x2\x2\x9A\x9B\a\x31\x2\x2\x9B\x9C\x5\x38\x1D\x2\x9C#\x3"+
		"\x2\x2\x2\x9D\x9E\a\x1B\x2\x2\x9E\x9F\a\x31\x2\x2\x9F\xA0\x5\x38\x1D\x2"+
		"\xA0%\x3\x2\x2\x2\xA1\xA2\t\x6\x2\x2\xA2\xA3\a\x31\x2\x2\xA3\xA4\x5\x36"+
		"\x1C\x2\xA4\'\x3\x2\x2\x2\xA5\xA6\t\a\x2\x2\xA6\xA7\a\x31\x2\x2\xA7\xA8"+
		"\x5\x34\x1B\x2\xA8)\x3\x2\x2\x2\xA9\xAA\a\x1F\x2\x2\xAA\xAB\a\x31\x2\x2"+
		"\xAB\xAC\x5\x36\x1C\x2\xAC+\x3\x2\x2\x2\xAD\xAE\a\a\x2\x2\xAE\xAF\a&\x2"+
		"\x2\xAF-\x3\x2\x2\x2\xB0\xB5\a&\x2\x2\xB1\xB2\a\x32\x2\x2\xB2\xB4\a&\x2"+
		"\x2\xB3\xB1\x3\x2\x2\x2\xB4\xB7\x3\x2\x2\x2\xB5\xB3\x3\x2\x2\x2\xB5\xB6"+
		"\x3\x2\x2\x2\xB6/\x3\x2\x2\x2\xB7\xB5\x3\x2\x2\x2\xB8\xBD\a&\x2\x2\xB9"+
		"\xBA\a\x31\x2\x2\xBA\xBC\a&\x2\x2\xBB\xB9\x3\x2\x2\x2\xBC\xBF\x3\x2\x2"+
		"\x2\xBD\xBB\x3\x2\x2\x2\xBD\xBE\x3\x2\x2\x2\xBE\x31\x3\x2\x2\x2\xBF\xBD"+
		"\x3\x2\x2\x2\xC0\xC5\x5:\x1E\x2\xC1\xC2\a\x31\x2\x2\xC2\xC4\x5:\x1E\x2"+
		"\xC3\xC1\x3\x2\x2\x2\xC4\xC7\x3\x2\x2\x2\xC5\xC3\x3\x2\x2\x2\xC5\xC6\x3"+
		"\x2\x2\x2\xC6\x33\x3\x2\x2\x2\xC7\xC5\x3\x2\x2\x2\xC8\xC9\x5:\x1E\x2\xC9"+
		"\xCA\a\x31\x2\x2\xCA\xCB\x5:\x1E\x2\xCB\xCC\a\x31\x2\x2\xCC\xCD\x5:\x1E"+
		"\x2\xCD\xCE\a\x31\x2\x2\xCE\xCF\x5:\x1E\x2\xCF\x35\x3\x2\x2\x2\xD0\xD1"+
		"\x5:\x1E\x2\xD1\xD2\a\x31\x2\x2\xD2\xD3\x5:\x1E\x2\xD3\xD4\a\x31\x2\x2"+
		"\xD4\xD5\x5:\x1E\x2\xD5\x37\x3\x2\x2\x2\xD6\xD7\x5:\x1E\x2\xD7\xD8\a\x31"+
		"\x2\x2\xD8\xD9\x5:\x1E\x2\xD9\x39\x3\x2\x2\x2\xDA\xDB\a&\x2\x2\xDB\xDC"+
		"\x5<\x1F\x2\xDC;\x3\x2\x2\x2\xDD\xDE\t\b\x2\x2\xDE=\x3\x2\x2\x2\fHN\x66"+
		"u|\x89\x93\xB5\xBD\xC5").ToCharArray();
	public static readonly string _serializedATN = new string(_serializedATNSegments);
	public static readonly ATN _ATN = new ATNDeserializer().Deserialize(_serializedATN.ToCharArray());
}
} // namespace PriveVel
