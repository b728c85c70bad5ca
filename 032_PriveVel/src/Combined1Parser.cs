using System;
using System.Collections.Generic;

using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

namespace PriveVel {
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
[System.CLSCompliant(false)]
public class Combined1Parser : Parser
{
    public const int
		GET_TOK=1, SET_TOK=2, ROUTE_TOK=3, CLRROUTE_TOK=4, CLRMATRIX_TOK=5, REBOOT_TOK=6, 
		SHUTDOWN_TOK=7, EXECUTE_TOK=8, CALL_TOK=9, LOAD_TOK=10, GATED_TOK=11, NONGATED_TOK=12, 
		PREAEC_TOK=13, CROSSPOINT_TOK=14, CLEAR_TOK=15, NONE_TOK=16, DEFAULTSYSTEM_TOK=17, 
		PEQ_TOK=18, ALLPASS_TOK=19, HIGHPASS_TOK=20, LOWPASS_TOK=21, HORN_TOK=22, 
		BESSEL_TOK=23, BUTTERWORTH_TOK=24, LINKWITZRILEY_TOK=25, NOTCH_TOK=26, 
		HIGHSHELVE_TOK=27, LOWSHELVE_TOK=28, DELAY_TOK=29, DUCKER_TOK=30, CLEARFILTER_TOK=31, 
		IDENTIFIER=32, INTEGER=33, FLOAT=34, UNARY_OPERATOR=35, UNSIGNED_FLOAT=36, 
		UNSIGNED_INT=37, WS=38, NEWLINE=39, BLOCKCOMMENT=40, LINECOMMENT=41, SEMICOLON=42, 
		COMMA=43, PERIOD=44, STRING=45, CHAR=46;
	public const int
		RULE_command_stmt = 0, RULE_callmacro_cmd = 1, RULE_loadac_cmd = 2, RULE_executepreset_cmd = 3, 
		RULE_reboot_cmd = 4, RULE_shutdown_cmd = 5, RULE_defaultsytem_cmd = 6, 
		RULE_clrroute_cmd = 7, RULE_clrmatrix_cmd = 8, RULE_get_cmd = 9, RULE_set_cmd = 10, 
		RULE_route_cmd = 11, RULE_delay_cmd = 12, RULE_route_type = 13, RULE_peqfilter_cmd = 14, 
		RULE_bandpassfilter_cmd = 15, RULE_crossoverfilter_cmd = 16, RULE_notchfilter_cmd = 17, 
		RULE_hornfilter_cmd = 18, RULE_shelvefilter_cmd = 19, RULE_clearfilter_cmd = 20, 
		RULE_location = 21, RULE_propertyList = 22, RULE_propertyValueList = 23, 
		RULE_property4KeyPairList = 24, RULE_property3KeyPairList = 25, RULE_property2KeyPairList = 26, 
		RULE_propertyKeyPair = 27, RULE_propertyValue = 28;
	protected const int EOF = -1;
	public static readonly string[] tokenNames = {
		"<INVALID>", "'get'", "'set'", "'route'", "'clrroute'", "'clrmatrix'", 
		"'reboot'", "'shutdown'", "'execute'", "'call'", "'load'", "'Gated'", 
		"'NonGated'", "'PreAEC'", "'Crosspoint'", "'Clear'", "'None'", "'defaultsystem'", 
		"'peq'", "'allpass'", "'highpass'", "'lowpass'", "'cdhorn'", "'bessel'", 
		"'butterworth'", "'linkwitzriley'", "'notch'", "'highshelving'", "'lowshelving'", 
		"'delay'", "'ducker'", "'clrfilter'", "IDENTIFIER", "INTEGER", "FLOAT", 
		"UNARY_OPERATOR", "UNSIGNED_FLOAT", "UNSIGNED_INT", "WS", "NEWLINE", "BLOCKCOMMENT", 
		"LINECOMMENT", "';'", "','", "'.'", "STRING", "CHAR"
	};
	public static readonly string[] ruleNames = {
		"command_stmt", "callmacro_cmd", "loadac_cmd", "executepreset_cmd", "reboot_cmd", 
		"shutdown_cmd", "defaultsytem_cmd", "clrroute_cmd", "clrmatrix_cmd", "get_cmd", 
		"set_cmd", "route_cmd", "delay_cmd", "route_type", "peqfilter_cmd", "bandpassfilter_cmd", 
		"crossoverfilter_cmd", "notchfilter_cmd", "hornfilter_cmd", "shelvefilter_cmd", 
		"clearfilter_cmd", "location", "propertyList", "propertyValueList", "property4KeyPairList", 
		"property3KeyPairList", "property2KeyPairList", "propertyKeyPair", "propertyValue"
	};

	public override string GrammarFileName { get { return "Combined1.g4"; } }

	public override string[] TokenNames { get { return tokenNames; } }

	public override string[] RuleNames { get { return ruleNames; } }

	public override string SerializedAtn { get { return _serializedATN; } }

	public Combined1Parser(ITokenStream input)
		: base(input)
	{
		_interp = new ParserATNSimulator(this,_ATN);
	}
	[RuleVersion(0)]
	public Command_stmtContext command_stmt() {
		Command_stmtContext _localctx = new Command_stmtContext(_ctx, State);
		EnterRule(_localctx, 0, RULE_command_stmt);
		try {
			State = 78;
			switch ( _input.La(1) ) {
			case GET_TOK:
				EnterOuterAlt(_localctx, 1);
				{
				State = 58; get_cmd();
				}
				break;
			case SET_TOK:
				EnterOuterAlt(_localctx, 2);
				{
				State = 59; set_cmd();
				}
				break;
			case ROUTE_TOK:
				EnterOuterAlt(_localctx, 3);
				{
				State = 60; route_cmd();
				}
				break;
			case CLRROUTE_TOK:
				EnterOuterAlt(_localctx, 4);
				{
				State = 61; clrroute_cmd();
				}
				break;
			case CLRMATRIX_TOK:
				EnterOuterAlt(_localctx, 5);
				{
				State = 62; clrmatrix_cmd();
				}
				break;
			case SHUTDOWN_TOK:
				EnterOuterAlt(_localctx, 6);
				{
				State = 63; shutdown_cmd();
				}
				break;
			case REBOOT_TOK:
				EnterOuterAlt(_localctx, 7);
				{
				State = 64; reboot_cmd();
				}
				break;
			case CALL_TOK:
				EnterOuterAlt(_localctx, 8);
				{
				State = 65; callmacro_cmd();
				}
				break;
			case LOAD_TOK:
				EnterOuterAlt(_localctx, 9);
				{
				State = 66; loadac_cmd();
				}
				break;
			case EXECUTE_TOK:
				EnterOuterAlt(_localctx, 10);
				{
				State = 67; executepreset_cmd();
				}
				break;
			case DELAY_TOK:
				EnterOuterAlt(_localctx, 11);
				{
				State = 68; delay_cmd();
				}
				break;
			case PEQ_TOK:
				EnterOuterAlt(_localctx, 12);
				{
				State = 69; peqfilter_cmd();
				}
				break;
			case ALLPASS_TOK:
			case HIGHPASS_TOK:
			case LOWPASS_TOK:
				EnterOuterAlt(_localctx, 13);
				{
				State = 70; bandpassfilter_cmd();
				}
				break;
			case BESSEL_TOK:
			case BUTTERWORTH_TOK:
			case LINKWITZRILEY_TOK:
				EnterOuterAlt(_localctx, 14);
				{
				State = 71; crossoverfilter_cmd();
				}
				break;
			case NOTCH_TOK:
				EnterOuterAlt(_localctx, 15);
				{
				State = 72; notchfilter_cmd();
				}
				break;
			case HORN_TOK:
				EnterOuterAlt(_localctx, 16);
				{
				State = 73; hornfilter_cmd();
				}
				break;
			case HIGHSHELVE_TOK:
			case LOWSHELVE_TOK:
				EnterOuterAlt(_localctx, 17);
				{
				State = 74; shelvefilter_cmd();
				}
				break;
			case DEFAULTSYSTEM_TOK:
				EnterOuterAlt(_localctx, 18);
				{
				State = 75; defaultsytem_cmd();
				}
				break;
			case CLEARFILTER_TOK:
				EnterOuterAlt(_localctx, 19);
				{
				State = 76; clearfilter_cmd();
				}
				break;
			case Eof:
				EnterOuterAlt(_localctx, 20);
				{
				State = 77; Match(Eof);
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

	[RuleVersion(0)]
	public Callmacro_cmdContext callmacro_cmd() {
		Callmacro_cmdContext _localctx = new Callmacro_cmdContext(_ctx, State);
		EnterRule(_localctx, 2, RULE_callmacro_cmd);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 80; Match(CALL_TOK);
			State = 81; Match(IDENTIFIER);
			State = 82; Match(SEMICOLON);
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

	[RuleVersion(0)]
	public Loadac_cmdContext loadac_cmd() {
		Loadac_cmdContext _localctx = new Loadac_cmdContext(_ctx, State);
		EnterRule(_localctx, 4, RULE_loadac_cmd);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 84; Match(LOAD_TOK);
			State = 85; Match(IDENTIFIER);
			State = 86; Match(SEMICOLON);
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

	[RuleVersion(0)]
	public Executepreset_cmdContext executepreset_cmd() {
		Executepreset_cmdContext _localctx = new Executepreset_cmdContext(_ctx, State);
		EnterRule(_localctx, 6, RULE_executepreset_cmd);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 88; Match(EXECUTE_TOK);
			State = 89; Match(IDENTIFIER);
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

	[RuleVersion(0)]
	public Reboot_cmdContext reboot_cmd() {
		Reboot_cmdContext _localctx = new Reboot_cmdContext(_ctx, State);
		EnterRule(_localctx, 8, RULE_reboot_cmd);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 92; Match(REBOOT_TOK);
			State = 93; Match(SEMICOLON);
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

	[RuleVersion(0)]
	public Shutdown_cmdContext shutdown_cmd() {
		Shutdown_cmdContext _localctx = new Shutdown_cmdContext(_ctx, State);
		EnterRule(_localctx, 10, RULE_shutdown_cmd);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 95; Match(SHUTDOWN_TOK);
			State = 96; Match(SEMICOLON);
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

	[RuleVersion(0)]
	public Defaultsytem_cmdContext defaultsytem_cmd() {
		Defaultsytem_cmdContext _localctx = new Defaultsytem_cmdContext(_ctx, State);
		EnterRule(_localctx, 12, RULE_defaultsytem_cmd);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 98; Match(DEFAULTSYSTEM_TOK);
			State = 99; Match(SEMICOLON);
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

	[RuleVersion(0)]
	public Clrroute_cmdContext clrroute_cmd() {
		Clrroute_cmdContext _localctx = new Clrroute_cmdContext(_ctx, State);
		EnterRule(_localctx, 14, RULE_clrroute_cmd);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 101; Match(CLRROUTE_TOK);
			State = 102; Match(IDENTIFIER);
			State = 103; Match(IDENTIFIER);
			State = 104; Match(SEMICOLON);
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

	[RuleVersion(0)]
	public Clrmatrix_cmdContext clrmatrix_cmd() {
		Clrmatrix_cmdContext _localctx = new Clrmatrix_cmdContext(_ctx, State);
		EnterRule(_localctx, 16, RULE_clrmatrix_cmd);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 106; Match(CLRMATRIX_TOK);
			State = 107; Match(SEMICOLON);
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

	[RuleVersion(0)]
	public Get_cmdContext get_cmd() {
		Get_cmdContext _localctx = new Get_cmdContext(_ctx, State);
		EnterRule(_localctx, 18, RULE_get_cmd);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 109; Match(GET_TOK);
			State = 110; location();
			State = 111; propertyList();
			State = 112; Match(SEMICOLON);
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

	[RuleVersion(0)]
	public Set_cmdContext set_cmd() {
		Set_cmdContext _localctx = new Set_cmdContext(_ctx, State);
		EnterRule(_localctx, 20, RULE_set_cmd);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 114; Match(SET_TOK);
			State = 115; location();
			State = 116; propertyValueList();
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

	[RuleVersion(0)]
	public Route_cmdContext route_cmd() {
		Route_cmdContext _localctx = new Route_cmdContext(_ctx, State);
		EnterRule(_localctx, 22, RULE_route_cmd);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 119; Match(ROUTE_TOK);
			State = 120; Match(IDENTIFIER);
			State = 121; Match(IDENTIFIER);
			State = 122; route_type();
			State = 123;
			_la = _input.La(1);
			if ( !(_la==INTEGER || _la==FLOAT) ) {
			_errHandler.RecoverInline(this);
			}
			Consume();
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

	[RuleVersion(0)]
	public Delay_cmdContext delay_cmd() {
		Delay_cmdContext _localctx = new Delay_cmdContext(_ctx, State);
		EnterRule(_localctx, 24, RULE_delay_cmd);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 126; Match(DELAY_TOK);
			State = 127; Match(INTEGER);
			State = 128; Match(SEMICOLON);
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

	[RuleVersion(0)]
	public Route_typeContext route_type() {
		Route_typeContext _localctx = new Route_typeContext(_ctx, State);
		EnterRule(_localctx, 26, RULE_route_type);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 130;
			_la = _input.La(1);
			if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << GATED_TOK) | (1L << NONGATED_TOK) | (1L << PREAEC_TOK) | (1L << CROSSPOINT_TOK) | (1L << CLEAR_TOK) | (1L << NONE_TOK) | (1L << UNSIGNED_INT))) != 0)) ) {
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

	[RuleVersion(0)]
	public Peqfilter_cmdContext peqfilter_cmd() {
		Peqfilter_cmdContext _localctx = new Peqfilter_cmdContext(_ctx, State);
		EnterRule(_localctx, 28, RULE_peqfilter_cmd);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 132; Match(PEQ_TOK);
			State = 133; location();
			State = 134; property4KeyPairList();
			State = 135; Match(SEMICOLON);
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

	[RuleVersion(0)]
	public Bandpassfilter_cmdContext bandpassfilter_cmd() {
		Bandpassfilter_cmdContext _localctx = new Bandpassfilter_cmdContext(_ctx, State);
		EnterRule(_localctx, 30, RULE_bandpassfilter_cmd);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 137;
			_la = _input.La(1);
			if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << ALLPASS_TOK) | (1L << HIGHPASS_TOK) | (1L << LOWPASS_TOK))) != 0)) ) {
			_errHandler.RecoverInline(this);
			}
			Consume();
			State = 138; location();
			State = 139; property2KeyPairList();
			State = 140; Match(SEMICOLON);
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

	[RuleVersion(0)]
	public Crossoverfilter_cmdContext crossoverfilter_cmd() {
		Crossoverfilter_cmdContext _localctx = new Crossoverfilter_cmdContext(_ctx, State);
		EnterRule(_localctx, 32, RULE_crossoverfilter_cmd);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 142;
			_la = _input.La(1);
			if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << BESSEL_TOK) | (1L << BUTTERWORTH_TOK) | (1L << LINKWITZRILEY_TOK))) != 0)) ) {
			_errHandler.RecoverInline(this);
			}
			Consume();
			State = 143; location();
			State = 144; property4KeyPairList();
			State = 145; Match(SEMICOLON);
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

	[RuleVersion(0)]
	public Notchfilter_cmdContext notchfilter_cmd() {
		Notchfilter_cmdContext _localctx = new Notchfilter_cmdContext(_ctx, State);
		EnterRule(_localctx, 34, RULE_notchfilter_cmd);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 147; Match(NOTCH_TOK);
			State = 148; location();
			State = 149; property3KeyPairList();
			State = 150; Match(SEMICOLON);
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

	[RuleVersion(0)]
	public Hornfilter_cmdContext hornfilter_cmd() {
		Hornfilter_cmdContext _localctx = new Hornfilter_cmdContext(_ctx, State);
		EnterRule(_localctx, 36, RULE_hornfilter_cmd);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 152; Match(HORN_TOK);
			State = 153; location();
			State = 154; property2KeyPairList();
			State = 155; Match(SEMICOLON);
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

	[RuleVersion(0)]
	public Shelvefilter_cmdContext shelvefilter_cmd() {
		Shelvefilter_cmdContext _localctx = new Shelvefilter_cmdContext(_ctx, State);
		EnterRule(_localctx, 38, RULE_shelvefilter_cmd);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 157;
			_la = _input.La(1);
			if ( !(_la==HIGHSHELVE_TOK || _la==LOWSHELVE_TOK) ) {
			_errHandler.RecoverInline(this);
			}
			Consume();
			State = 158; location();
			State = 159; property3KeyPairList();
			State = 160; Match(SEMICOLON);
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

	[RuleVersion(0)]
	public Clearfilter_cmdContext clearfilter_cmd() {
		Clearfilter_cmdContext _localctx = new Clearfilter_cmdContext(_ctx, State);
		EnterRule(_localctx, 40, RULE_clearfilter_cmd);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 162; Match(CLEARFILTER_TOK);
			State = 163; location();
			State = 164; Match(SEMICOLON);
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

	[RuleVersion(0)]
	public LocationContext location() {
		LocationContext _localctx = new LocationContext(_ctx, State);
		EnterRule(_localctx, 42, RULE_location);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 166; Match(IDENTIFIER);
			State = 171;
			_errHandler.Sync(this);
			_la = _input.La(1);
			while (_la==PERIOD) {
				{
				{
				State = 167; Match(PERIOD);
				State = 168; Match(IDENTIFIER);
				}
				}
				State = 173;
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

	[RuleVersion(0)]
	public PropertyListContext propertyList() {
		PropertyListContext _localctx = new PropertyListContext(_ctx, State);
		EnterRule(_localctx, 44, RULE_propertyList);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 174; Match(IDENTIFIER);
			State = 179;
			_errHandler.Sync(this);
			_la = _input.La(1);
			while (_la==COMMA) {
				{
				{
				State = 175; Match(COMMA);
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

	[RuleVersion(0)]
	public PropertyValueListContext propertyValueList() {
		PropertyValueListContext _localctx = new PropertyValueListContext(_ctx, State);
		EnterRule(_localctx, 46, RULE_propertyValueList);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 182; propertyKeyPair();
			State = 187;
			_errHandler.Sync(this);
			_la = _input.La(1);
			while (_la==COMMA) {
				{
				{
				State = 183; Match(COMMA);
				State = 184; propertyKeyPair();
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

	[RuleVersion(0)]
	public Property4KeyPairListContext property4KeyPairList() {
		Property4KeyPairListContext _localctx = new Property4KeyPairListContext(_ctx, State);
		EnterRule(_localctx, 48, RULE_property4KeyPairList);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 190; propertyKeyPair();
			State = 191; Match(COMMA);
			State = 192; propertyKeyPair();
			State = 193; Match(COMMA);
			State = 194; propertyKeyPair();
			State = 195; Match(COMMA);
			State = 196; propertyKeyPair();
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

	[RuleVersion(0)]
	public Property3KeyPairListContext property3KeyPairList() {
		Property3KeyPairListContext _localctx = new Property3KeyPairListContext(_ctx, State);
		EnterRule(_localctx, 50, RULE_property3KeyPairList);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 198; propertyKeyPair();
			State = 199; Match(COMMA);
			State = 200; propertyKeyPair();
			State = 201; Match(COMMA);
			State = 202; propertyKeyPair();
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

	[RuleVersion(0)]
	public Property2KeyPairListContext property2KeyPairList() {
		Property2KeyPairListContext _localctx = new Property2KeyPairListContext(_ctx, State);
		EnterRule(_localctx, 52, RULE_property2KeyPairList);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 204; propertyKeyPair();
			State = 205; Match(COMMA);
			State = 206; propertyKeyPair();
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

	[RuleVersion(0)]
	public PropertyKeyPairContext propertyKeyPair() {
		PropertyKeyPairContext _localctx = new PropertyKeyPairContext(_ctx, State);
		EnterRule(_localctx, 54, RULE_propertyKeyPair);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 208; Match(IDENTIFIER);
			State = 209; propertyValue();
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

	[RuleVersion(0)]
	public PropertyValueContext propertyValue() {
		PropertyValueContext _localctx = new PropertyValueContext(_ctx, State);
		EnterRule(_localctx, 56, RULE_propertyValue);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 211;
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

	public static readonly string _serializedATN =
		"\x3\xAF6F\x8320\x479D\xB75C\x4880\x1605\x191C\xAB37\x3\x30\xD8\x4\x2\t"+
		"\x2\x4\x3\t\x3\x4\x4\t\x4\x4\x5\t\x5\x4\x6\t\x6\x4\a\t\a\x4\b\t\b\x4\t"+
		"\t\t\x4\n\t\n\x4\v\t\v\x4\f\t\f\x4\r\t\r\x4\xE\t\xE\x4\xF\t\xF\x4\x10"+
		"\t\x10\x4\x11\t\x11\x4\x12\t\x12\x4\x13\t\x13\x4\x14\t\x14\x4\x15\t\x15"+
		"\x4\x16\t\x16\x4\x17\t\x17\x4\x18\t\x18\x4\x19\t\x19\x4\x1A\t\x1A\x4\x1B"+
		"\t\x1B\x4\x1C\t\x1C\x4\x1D\t\x1D\x4\x1E\t\x1E\x3\x2\x3\x2\x3\x2\x3\x2"+
		"\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3"+
		"\x2\x3\x2\x3\x2\x3\x2\x3\x2\x5\x2Q\n\x2\x3\x3\x3\x3\x3\x3\x3\x3\x3\x4"+
		"\x3\x4\x3\x4\x3\x4\x3\x5\x3\x5\x3\x5\x3\x5\x3\x6\x3\x6\x3\x6\x3\a\x3\a"+
		"\x3\a\x3\b\x3\b\x3\b\x3\t\x3\t\x3\t\x3\t\x3\t\x3\n\x3\n\x3\n\x3\v\x3\v"+
		"\x3\v\x3\v\x3\v\x3\f\x3\f\x3\f\x3\f\x3\f\x3\r\x3\r\x3\r\x3\r\x3\r\x3\r"+
		"\x3\r\x3\xE\x3\xE\x3\xE\x3\xE\x3\xF\x3\xF\x3\x10\x3\x10\x3\x10\x3\x10"+
		"\x3\x10\x3\x11\x3\x11\x3\x11\x3\x11\x3\x11\x3\x12\x3\x12\x3\x12\x3\x12"+
		"\x3\x12\x3\x13\x3\x13\x3\x13\x3\x13\x3\x13\x3\x14\x3\x14\x3\x14\x3\x14"+
		"\x3\x14\x3\x15\x3\x15\x3\x15\x3\x15\x3\x15\x3\x16\x3\x16\x3\x16\x3\x16"+
		"\x3\x17\x3\x17\x3\x17\a\x17\xAC\n\x17\f\x17\xE\x17\xAF\v\x17\x3\x18\x3"+
		"\x18\x3\x18\a\x18\xB4\n\x18\f\x18\xE\x18\xB7\v\x18\x3\x19\x3\x19\x3\x19"+
		"\a\x19\xBC\n\x19\f\x19\xE\x19\xBF\v\x19\x3\x1A\x3\x1A\x3\x1A\x3\x1A\x3"+
		"\x1A\x3\x1A\x3\x1A\x3\x1A\x3\x1B\x3\x1B\x3\x1B\x3\x1B\x3\x1B\x3\x1B\x3"+
		"\x1C\x3\x1C\x3\x1C\x3\x1C\x3\x1D\x3\x1D\x3\x1D\x3\x1E\x3\x1E\x3\x1E\x2"+
		"\x2\x2\x1F\x2\x2\x4\x2\x6\x2\b\x2\n\x2\f\x2\xE\x2\x10\x2\x12\x2\x14\x2"+
		"\x16\x2\x18\x2\x1A\x2\x1C\x2\x1E\x2 \x2\"\x2$\x2&\x2(\x2*\x2,\x2.\x2\x30"+
		"\x2\x32\x2\x34\x2\x36\x2\x38\x2:\x2\x2\b\x3\x2#$\x4\x2\r\x12\'\'\x3\x2"+
		"\x15\x17\x3\x2\x19\x1B\x3\x2\x1D\x1E\x3\x2\"$\xD0\x2P\x3\x2\x2\x2\x4R"+
		"\x3\x2\x2\x2\x6V\x3\x2\x2\x2\bZ\x3\x2\x2\x2\n^\x3\x2\x2\x2\f\x61\x3\x2"+
		"\x2\x2\xE\x64\x3\x2\x2\x2\x10g\x3\x2\x2\x2\x12l\x3\x2\x2\x2\x14o\x3\x2"+
		"\x2\x2\x16t\x3\x2\x2\x2\x18y\x3\x2\x2\x2\x1A\x80\x3\x2\x2\x2\x1C\x84\x3"+
		"\x2\x2\x2\x1E\x86\x3\x2\x2\x2 \x8B\x3\x2\x2\x2\"\x90\x3\x2\x2\x2$\x95"+
		"\x3\x2\x2\x2&\x9A\x3\x2\x2\x2(\x9F\x3\x2\x2\x2*\xA4\x3\x2\x2\x2,\xA8\x3"+
		"\x2\x2\x2.\xB0\x3\x2\x2\x2\x30\xB8\x3\x2\x2\x2\x32\xC0\x3\x2\x2\x2\x34"+
		"\xC8\x3\x2\x2\x2\x36\xCE\x3\x2\x2\x2\x38\xD2\x3\x2\x2\x2:\xD5\x3\x2\x2"+
		"\x2<Q\x5\x14\v\x2=Q\x5\x16\f\x2>Q\x5\x18\r\x2?Q\x5\x10\t\x2@Q\x5\x12\n"+
		"\x2\x41Q\x5\f\a\x2\x42Q\x5\n\x6\x2\x43Q\x5\x4\x3\x2\x44Q\x5\x6\x4\x2\x45"+
		"Q\x5\b\x5\x2\x46Q\x5\x1A\xE\x2GQ\x5\x1E\x10\x2HQ\x5 \x11\x2IQ\x5\"\x12"+
		"\x2JQ\x5$\x13\x2KQ\x5&\x14\x2LQ\x5(\x15\x2MQ\x5\xE\b\x2NQ\x5*\x16\x2O"+
		"Q\a\x2\x2\x3P<\x3\x2\x2\x2P=\x3\x2\x2\x2P>\x3\x2\x2\x2P?\x3\x2\x2\x2P"+
		"@\x3\x2\x2\x2P\x41\x3\x2\x2\x2P\x42\x3\x2\x2\x2P\x43\x3\x2\x2\x2P\x44"+
		"\x3\x2\x2\x2P\x45\x3\x2\x2\x2P\x46\x3\x2\x2\x2PG\x3\x2\x2\x2PH\x3\x2\x2"+
		"\x2PI\x3\x2\x2\x2PJ\x3\x2\x2\x2PK\x3\x2\x2\x2PL\x3\x2\x2\x2PM\x3\x2\x2"+
		"\x2PN\x3\x2\x2\x2PO\x3\x2\x2\x2Q\x3\x3\x2\x2\x2RS\a\v\x2\x2ST\a\"\x2\x2"+
		"TU\a,\x2\x2U\x5\x3\x2\x2\x2VW\a\f\x2\x2WX\a\"\x2\x2XY\a,\x2\x2Y\a\x3\x2"+
		"\x2\x2Z[\a\n\x2\x2[\\\a\"\x2\x2\\]\a,\x2\x2]\t\x3\x2\x2\x2^_\a\b\x2\x2"+
		"_`\a,\x2\x2`\v\x3\x2\x2\x2\x61\x62\a\t\x2\x2\x62\x63\a,\x2\x2\x63\r\x3"+
		"\x2\x2\x2\x64\x65\a\x13\x2\x2\x65\x66\a,\x2\x2\x66\xF\x3\x2\x2\x2gh\a"+
		"\x6\x2\x2hi\a\"\x2\x2ij\a\"\x2\x2jk\a,\x2\x2k\x11\x3\x2\x2\x2lm\a\a\x2"+
		"\x2mn\a,\x2\x2n\x13\x3\x2\x2\x2op\a\x3\x2\x2pq\x5,\x17\x2qr\x5.\x18\x2"+
		"rs\a,\x2\x2s\x15\x3\x2\x2\x2tu\a\x4\x2\x2uv\x5,\x17\x2vw\x5\x30\x19\x2"+
		"wx\a,\x2\x2x\x17\x3\x2\x2\x2yz\a\x5\x2\x2z{\a\"\x2\x2{|\a\"\x2\x2|}\x5"+
		"\x1C\xF\x2}~\t\x2\x2\x2~\x7F\a,\x2\x2\x7F\x19\x3\x2\x2\x2\x80\x81\a\x1F"+
		"\x2\x2\x81\x82\a#\x2\x2\x82\x83\a,\x2\x2\x83\x1B\x3\x2\x2\x2\x84\x85\t"+
		"\x3\x2\x2\x85\x1D\x3\x2\x2\x2\x86\x87\a\x14\x2\x2\x87\x88\x5,\x17\x2\x88"+
		"\x89\x5\x32\x1A\x2\x89\x8A\a,\x2\x2\x8A\x1F\x3\x2\x2\x2\x8B\x8C\t\x4\x2"+
		"\x2\x8C\x8D\x5,\x17\x2\x8D\x8E\x5\x36\x1C\x2\x8E\x8F\a,\x2\x2\x8F!\x3"+
		"\x2\x2\x2\x90\x91\t\x5\x2\x2\x91\x92\x5,\x17\x2\x92\x93\x5\x32\x1A\x2"+
		"\x93\x94\a,\x2\x2\x94#\x3\x2\x2\x2\x95\x96\a\x1C\x2\x2\x96\x97\x5,\x17"+
		"\x2\x97\x98\x5\x34\x1B\x2\x98\x99\a,\x2\x2\x99%\x3\x2\x2\x2\x9A\x9B\a"+
		"\x18\x2\x2\x9B\x9C\x5,\x17\x2\x9C\x9D\x5\x36\x1C\x2\x9D\x9E\a,\x2\x2\x9E"+
		"\'\x3\x2\x2\x2\x9F\xA0\t\x6\x2\x2\xA0\xA1\x5,\x17\x2\xA1\xA2\x5\x34\x1B"+
		"\x2\xA2\xA3\a,\x2\x2\xA3)\x3\x2\x2\x2\xA4\xA5\a!\x2\x2\xA5\xA6\x5,\x17"+
		"\x2\xA6\xA7\a,\x2\x2\xA7+\x3\x2\x2\x2\xA8\xAD\a\"\x2\x2\xA9\xAA\a.\x2"+
		"\x2\xAA\xAC\a\"\x2\x2\xAB\xA9\x3\x2\x2\x2\xAC\xAF\x3\x2\x2\x2\xAD\xAB"+
		"\x3\x2\x2\x2\xAD\xAE\x3\x2\x2\x2\xAE-\x3\x2\x2\x2\xAF\xAD\x3\x2\x2\x2"+
		"\xB0\xB5\a\"\x2\x2\xB1\xB2\a-\x2\x2\xB2\xB4\a\"\x2\x2\xB3\xB1\x3\x2\x2"+
		"\x2\xB4\xB7\x3\x2\x2\x2\xB5\xB3\x3\x2\x2\x2\xB5\xB6\x3\x2\x2\x2\xB6/\x3"+
		"\x2\x2\x2\xB7\xB5\x3\x2\x2\x2\xB8\xBD\x5\x38\x1D\x2\xB9\xBA\a-\x2\x2\xBA"+
		"\xBC\x5\x38\x1D\x2\xBB\xB9\x3\x2\x2\x2\xBC\xBF\x3\x2\x2\x2\xBD\xBB\x3"+
		"\x2\x2\x2\xBD\xBE\x3\x2\x2\x2\xBE\x31\x3\x2\x2\x2\xBF\xBD\x3\x2\x2\x2"+
		"\xC0\xC1\x5\x38\x1D\x2\xC1\xC2\a-\x2\x2\xC2\xC3\x5\x38\x1D\x2\xC3\xC4"+
		"\a-\x2\x2\xC4\xC5\x5\x38\x1D\x2\xC5\xC6\a-\x2\x2\xC6\xC7\x5\x38\x1D\x2"+
		"\xC7\x33\x3\x2\x2\x2\xC8\xC9\x5\x38\x1D\x2\xC9\xCA\a-\x2\x2\xCA\xCB\x5"+
		"\x38\x1D\x2\xCB\xCC\a-\x2\x2\xCC\xCD\x5\x38\x1D\x2\xCD\x35\x3\x2\x2\x2"+
		"\xCE\xCF\x5\x38\x1D\x2\xCF\xD0\a-\x2\x2\xD0\xD1\x5\x38\x1D\x2\xD1\x37"+
		"\x3\x2\x2\x2\xD2\xD3\a\"\x2\x2\xD3\xD4\x5:\x1E\x2\xD4\x39\x3\x2\x2\x2"+
		"\xD5\xD6\t\a\x2\x2\xD6;\x3\x2\x2\x2\x6P\xAD\xB5\xBD";
	public static readonly ATN _ATN = new ATNDeserializer().Deserialize(_serializedATN.ToCharArray());

	public class Command_stmtContext : ParserRuleContext {
		public Clrmatrix_cmdContext clrmatrix_cmd() {
			return GetRuleContext<Clrmatrix_cmdContext>(0);
		}
		public Crossoverfilter_cmdContext crossoverfilter_cmd() {
			return GetRuleContext<Crossoverfilter_cmdContext>(0);
		}
		public Hornfilter_cmdContext hornfilter_cmd() {
			return GetRuleContext<Hornfilter_cmdContext>(0);
		}
		public Clrroute_cmdContext clrroute_cmd() {
			return GetRuleContext<Clrroute_cmdContext>(0);
		}
		public Peqfilter_cmdContext peqfilter_cmd() {
			return GetRuleContext<Peqfilter_cmdContext>(0);
		}
		public Reboot_cmdContext reboot_cmd() {
			return GetRuleContext<Reboot_cmdContext>(0);
		}
		public Notchfilter_cmdContext notchfilter_cmd() {
			return GetRuleContext<Notchfilter_cmdContext>(0);
		}
		public Bandpassfilter_cmdContext bandpassfilter_cmd() {
			return GetRuleContext<Bandpassfilter_cmdContext>(0);
		}
		public Shelvefilter_cmdContext shelvefilter_cmd() {
			return GetRuleContext<Shelvefilter_cmdContext>(0);
		}
		public Get_cmdContext get_cmd() {
			return GetRuleContext<Get_cmdContext>(0);
		}
		public Shutdown_cmdContext shutdown_cmd() {
			return GetRuleContext<Shutdown_cmdContext>(0);
		}
		public ITerminalNode Eof() { return GetToken(Combined1Parser.Eof, 0); }
		public Loadac_cmdContext loadac_cmd() {
			return GetRuleContext<Loadac_cmdContext>(0);
		}
		public Route_cmdContext route_cmd() {
			return GetRuleContext<Route_cmdContext>(0);
		}
		public Clearfilter_cmdContext clearfilter_cmd() {
			return GetRuleContext<Clearfilter_cmdContext>(0);
		}
		public Executepreset_cmdContext executepreset_cmd() {
			return GetRuleContext<Executepreset_cmdContext>(0);
		}
		public Callmacro_cmdContext callmacro_cmd() {
			return GetRuleContext<Callmacro_cmdContext>(0);
		}
		public Defaultsytem_cmdContext defaultsytem_cmd() {
			return GetRuleContext<Defaultsytem_cmdContext>(0);
		}
		public Set_cmdContext set_cmd() {
			return GetRuleContext<Set_cmdContext>(0);
		}
		public Delay_cmdContext delay_cmd() {
			return GetRuleContext<Delay_cmdContext>(0);
		}
		public Command_stmtContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_command_stmt; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterCommand_stmt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitCommand_stmt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitCommand_stmt(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Callmacro_cmdContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public ITerminalNode IDENTIFIER() { return GetToken(Combined1Parser.IDENTIFIER, 0); }
		public ITerminalNode CALL_TOK() { return GetToken(Combined1Parser.CALL_TOK, 0); }
		public Callmacro_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_callmacro_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterCallmacro_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitCallmacro_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitCallmacro_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Loadac_cmdContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public ITerminalNode LOAD_TOK() { return GetToken(Combined1Parser.LOAD_TOK, 0); }
		public ITerminalNode IDENTIFIER() { return GetToken(Combined1Parser.IDENTIFIER, 0); }
		public Loadac_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_loadac_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterLoadac_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitLoadac_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitLoadac_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Executepreset_cmdContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public ITerminalNode EXECUTE_TOK() { return GetToken(Combined1Parser.EXECUTE_TOK, 0); }
		public ITerminalNode IDENTIFIER() { return GetToken(Combined1Parser.IDENTIFIER, 0); }
		public Executepreset_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_executepreset_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterExecutepreset_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitExecutepreset_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitExecutepreset_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Reboot_cmdContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public ITerminalNode REBOOT_TOK() { return GetToken(Combined1Parser.REBOOT_TOK, 0); }
		public Reboot_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_reboot_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterReboot_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitReboot_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitReboot_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Shutdown_cmdContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public ITerminalNode SHUTDOWN_TOK() { return GetToken(Combined1Parser.SHUTDOWN_TOK, 0); }
		public Shutdown_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_shutdown_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterShutdown_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitShutdown_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitShutdown_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Defaultsytem_cmdContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public ITerminalNode DEFAULTSYSTEM_TOK() { return GetToken(Combined1Parser.DEFAULTSYSTEM_TOK, 0); }
		public Defaultsytem_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_defaultsytem_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterDefaultsytem_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitDefaultsytem_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDefaultsytem_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Clrroute_cmdContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public IReadOnlyList<ITerminalNode> IDENTIFIER() { return GetTokens(Combined1Parser.IDENTIFIER); }
		public ITerminalNode IDENTIFIER(int i) {
			return GetToken(Combined1Parser.IDENTIFIER, i);
		}
		public ITerminalNode CLRROUTE_TOK() { return GetToken(Combined1Parser.CLRROUTE_TOK, 0); }
		public Clrroute_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_clrroute_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterClrroute_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitClrroute_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitClrroute_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Clrmatrix_cmdContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public ITerminalNode CLRMATRIX_TOK() { return GetToken(Combined1Parser.CLRMATRIX_TOK, 0); }
		public Clrmatrix_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_clrmatrix_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterClrmatrix_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitClrmatrix_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitClrmatrix_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Get_cmdContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public LocationContext location() {
			return GetRuleContext<LocationContext>(0);
		}
		public PropertyListContext propertyList() {
			return GetRuleContext<PropertyListContext>(0);
		}
		public ITerminalNode GET_TOK() { return GetToken(Combined1Parser.GET_TOK, 0); }
		public Get_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_get_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterGet_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitGet_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitGet_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Set_cmdContext : ParserRuleContext {
		public ITerminalNode SET_TOK() { return GetToken(Combined1Parser.SET_TOK, 0); }
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public LocationContext location() {
			return GetRuleContext<LocationContext>(0);
		}
		public PropertyValueListContext propertyValueList() {
			return GetRuleContext<PropertyValueListContext>(0);
		}
		public Set_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_set_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterSet_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitSet_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSet_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Route_cmdContext : ParserRuleContext {
		public ITerminalNode ROUTE_TOK() { return GetToken(Combined1Parser.ROUTE_TOK, 0); }
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public ITerminalNode INTEGER() { return GetToken(Combined1Parser.INTEGER, 0); }
		public Route_typeContext route_type() {
			return GetRuleContext<Route_typeContext>(0);
		}
		public IReadOnlyList<ITerminalNode> IDENTIFIER() { return GetTokens(Combined1Parser.IDENTIFIER); }
		public ITerminalNode IDENTIFIER(int i) {
			return GetToken(Combined1Parser.IDENTIFIER, i);
		}
		public ITerminalNode FLOAT() { return GetToken(Combined1Parser.FLOAT, 0); }
		public Route_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_route_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterRoute_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitRoute_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitRoute_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Delay_cmdContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public ITerminalNode INTEGER() { return GetToken(Combined1Parser.INTEGER, 0); }
		public ITerminalNode DELAY_TOK() { return GetToken(Combined1Parser.DELAY_TOK, 0); }
		public Delay_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_delay_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterDelay_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitDelay_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDelay_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Route_typeContext : ParserRuleContext {
		public ITerminalNode CROSSPOINT_TOK() { return GetToken(Combined1Parser.CROSSPOINT_TOK, 0); }
		public ITerminalNode PREAEC_TOK() { return GetToken(Combined1Parser.PREAEC_TOK, 0); }
		public ITerminalNode UNSIGNED_INT() { return GetToken(Combined1Parser.UNSIGNED_INT, 0); }
		public ITerminalNode GATED_TOK() { return GetToken(Combined1Parser.GATED_TOK, 0); }
		public ITerminalNode NONE_TOK() { return GetToken(Combined1Parser.NONE_TOK, 0); }
		public ITerminalNode NONGATED_TOK() { return GetToken(Combined1Parser.NONGATED_TOK, 0); }
		public ITerminalNode CLEAR_TOK() { return GetToken(Combined1Parser.CLEAR_TOK, 0); }
		public Route_typeContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_route_type; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterRoute_type(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitRoute_type(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitRoute_type(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Peqfilter_cmdContext : ParserRuleContext {
		public Property4KeyPairListContext property4KeyPairList() {
			return GetRuleContext<Property4KeyPairListContext>(0);
		}
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public LocationContext location() {
			return GetRuleContext<LocationContext>(0);
		}
		public ITerminalNode PEQ_TOK() { return GetToken(Combined1Parser.PEQ_TOK, 0); }
		public Peqfilter_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_peqfilter_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterPeqfilter_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitPeqfilter_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPeqfilter_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Bandpassfilter_cmdContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public ITerminalNode LOWPASS_TOK() { return GetToken(Combined1Parser.LOWPASS_TOK, 0); }
		public Property2KeyPairListContext property2KeyPairList() {
			return GetRuleContext<Property2KeyPairListContext>(0);
		}
		public LocationContext location() {
			return GetRuleContext<LocationContext>(0);
		}
		public ITerminalNode ALLPASS_TOK() { return GetToken(Combined1Parser.ALLPASS_TOK, 0); }
		public ITerminalNode HIGHPASS_TOK() { return GetToken(Combined1Parser.HIGHPASS_TOK, 0); }
		public Bandpassfilter_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_bandpassfilter_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterBandpassfilter_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitBandpassfilter_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitBandpassfilter_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Crossoverfilter_cmdContext : ParserRuleContext {
		public Property4KeyPairListContext property4KeyPairList() {
			return GetRuleContext<Property4KeyPairListContext>(0);
		}
		public ITerminalNode BESSEL_TOK() { return GetToken(Combined1Parser.BESSEL_TOK, 0); }
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public LocationContext location() {
			return GetRuleContext<LocationContext>(0);
		}
		public ITerminalNode LINKWITZRILEY_TOK() { return GetToken(Combined1Parser.LINKWITZRILEY_TOK, 0); }
		public ITerminalNode BUTTERWORTH_TOK() { return GetToken(Combined1Parser.BUTTERWORTH_TOK, 0); }
		public Crossoverfilter_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_crossoverfilter_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterCrossoverfilter_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitCrossoverfilter_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitCrossoverfilter_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Notchfilter_cmdContext : ParserRuleContext {
		public Property3KeyPairListContext property3KeyPairList() {
			return GetRuleContext<Property3KeyPairListContext>(0);
		}
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public LocationContext location() {
			return GetRuleContext<LocationContext>(0);
		}
		public ITerminalNode NOTCH_TOK() { return GetToken(Combined1Parser.NOTCH_TOK, 0); }
		public Notchfilter_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_notchfilter_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterNotchfilter_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitNotchfilter_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitNotchfilter_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Hornfilter_cmdContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public Property2KeyPairListContext property2KeyPairList() {
			return GetRuleContext<Property2KeyPairListContext>(0);
		}
		public LocationContext location() {
			return GetRuleContext<LocationContext>(0);
		}
		public ITerminalNode HORN_TOK() { return GetToken(Combined1Parser.HORN_TOK, 0); }
		public Hornfilter_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_hornfilter_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterHornfilter_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitHornfilter_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitHornfilter_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Shelvefilter_cmdContext : ParserRuleContext {
		public Property3KeyPairListContext property3KeyPairList() {
			return GetRuleContext<Property3KeyPairListContext>(0);
		}
		public ITerminalNode LOWSHELVE_TOK() { return GetToken(Combined1Parser.LOWSHELVE_TOK, 0); }
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public LocationContext location() {
			return GetRuleContext<LocationContext>(0);
		}
		public ITerminalNode HIGHSHELVE_TOK() { return GetToken(Combined1Parser.HIGHSHELVE_TOK, 0); }
		public Shelvefilter_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_shelvefilter_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterShelvefilter_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitShelvefilter_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitShelvefilter_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Clearfilter_cmdContext : ParserRuleContext {
		public ITerminalNode SEMICOLON() { return GetToken(Combined1Parser.SEMICOLON, 0); }
		public LocationContext location() {
			return GetRuleContext<LocationContext>(0);
		}
		public ITerminalNode CLEARFILTER_TOK() { return GetToken(Combined1Parser.CLEARFILTER_TOK, 0); }
		public Clearfilter_cmdContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_clearfilter_cmd; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterClearfilter_cmd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitClearfilter_cmd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitClearfilter_cmd(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class LocationContext : ParserRuleContext {
		public IReadOnlyList<ITerminalNode> IDENTIFIER() { return GetTokens(Combined1Parser.IDENTIFIER); }
		public ITerminalNode IDENTIFIER(int i) {
			return GetToken(Combined1Parser.IDENTIFIER, i);
		}
		public IReadOnlyList<ITerminalNode> PERIOD() { return GetTokens(Combined1Parser.PERIOD); }
		public ITerminalNode PERIOD(int i) {
			return GetToken(Combined1Parser.PERIOD, i);
		}
		public LocationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_location; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterLocation(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitLocation(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitLocation(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class PropertyListContext : ParserRuleContext {
		public IReadOnlyList<ITerminalNode> COMMA() { return GetTokens(Combined1Parser.COMMA); }
		public ITerminalNode IDENTIFIER(int i) {
			return GetToken(Combined1Parser.IDENTIFIER, i);
		}
		public IReadOnlyList<ITerminalNode> IDENTIFIER() { return GetTokens(Combined1Parser.IDENTIFIER); }
		public ITerminalNode COMMA(int i) {
			return GetToken(Combined1Parser.COMMA, i);
		}
		public PropertyListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_propertyList; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterPropertyList(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitPropertyList(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPropertyList(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class PropertyValueListContext : ParserRuleContext {
		public IReadOnlyList<PropertyKeyPairContext> propertyKeyPair() {
			return GetRuleContexts<PropertyKeyPairContext>();
		}
		public PropertyKeyPairContext propertyKeyPair(int i) {
			return GetRuleContext<PropertyKeyPairContext>(i);
		}
		public IReadOnlyList<ITerminalNode> COMMA() { return GetTokens(Combined1Parser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(Combined1Parser.COMMA, i);
		}
		public PropertyValueListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_propertyValueList; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterPropertyValueList(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitPropertyValueList(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPropertyValueList(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Property4KeyPairListContext : ParserRuleContext {
		public IReadOnlyList<PropertyKeyPairContext> propertyKeyPair() {
			return GetRuleContexts<PropertyKeyPairContext>();
		}
		public PropertyKeyPairContext propertyKeyPair(int i) {
			return GetRuleContext<PropertyKeyPairContext>(i);
		}
		public IReadOnlyList<ITerminalNode> COMMA() { return GetTokens(Combined1Parser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(Combined1Parser.COMMA, i);
		}
		public Property4KeyPairListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_property4KeyPairList; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterProperty4KeyPairList(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitProperty4KeyPairList(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitProperty4KeyPairList(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Property3KeyPairListContext : ParserRuleContext {
		public IReadOnlyList<PropertyKeyPairContext> propertyKeyPair() {
			return GetRuleContexts<PropertyKeyPairContext>();
		}
		public PropertyKeyPairContext propertyKeyPair(int i) {
			return GetRuleContext<PropertyKeyPairContext>(i);
		}
		public IReadOnlyList<ITerminalNode> COMMA() { return GetTokens(Combined1Parser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(Combined1Parser.COMMA, i);
		}
		public Property3KeyPairListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_property3KeyPairList; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterProperty3KeyPairList(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitProperty3KeyPairList(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitProperty3KeyPairList(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class Property2KeyPairListContext : ParserRuleContext {
		public IReadOnlyList<PropertyKeyPairContext> propertyKeyPair() {
			return GetRuleContexts<PropertyKeyPairContext>();
		}
		public PropertyKeyPairContext propertyKeyPair(int i) {
			return GetRuleContext<PropertyKeyPairContext>(i);
		}
		public ITerminalNode COMMA() { return GetToken(Combined1Parser.COMMA, 0); }
		public Property2KeyPairListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_property2KeyPairList; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterProperty2KeyPairList(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitProperty2KeyPairList(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitProperty2KeyPairList(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class PropertyKeyPairContext : ParserRuleContext {
		public ITerminalNode IDENTIFIER() { return GetToken(Combined1Parser.IDENTIFIER, 0); }
		public PropertyValueContext propertyValue() {
			return GetRuleContext<PropertyValueContext>(0);
		}
		public PropertyKeyPairContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_propertyKeyPair; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterPropertyKeyPair(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitPropertyKeyPair(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPropertyKeyPair(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class PropertyValueContext : ParserRuleContext {
		public ITerminalNode INTEGER() { return GetToken(Combined1Parser.INTEGER, 0); }
		public ITerminalNode IDENTIFIER() { return GetToken(Combined1Parser.IDENTIFIER, 0); }
		public ITerminalNode FLOAT() { return GetToken(Combined1Parser.FLOAT, 0); }
		public PropertyValueContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_propertyValue; } }
		public override void EnterRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.EnterPropertyValue(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ICombined1Listener typedListener = listener as ICombined1Listener;
			if (typedListener != null) typedListener.ExitPropertyValue(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ICombined1Visitor<TResult> typedVisitor = visitor as ICombined1Visitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPropertyValue(this);
			else return visitor.VisitChildren(this);
		}
	}
}
}
