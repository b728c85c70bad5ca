namespace Syslog.Parser {
    [System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
    [System.CLSCompliant(false)]
    public class rfc5426Parser : Antlr4.Runtime.Parser {
        public const int Dot = 1, WS = 2, SP = 3, LESSTHAN = 4, GREATERTHAN = 5, HYPHEN = 6, 
		LEFTSQBRACKET = 7, RIGHTSQBRACKET = 8, EQUALS = 9, DOUBLEQOUTE = 10, ID = 11, 
		STRING = 12, INT = 13, MONTHS = 14, COLON = 15, COMMA = 16, SPACE = 17, 
		DOT = 18, PLUS = 19, TEE = 20, ZEE = 21, JANUARY = 22, FEBRUARY = 23, 
		MARCH = 24, APRIL = 25, MAY = 26, JUNE = 27, JULY = 28, AUGUST = 29, SEPTEMBER = 30, 
		OCTOBER = 31, NOVEMBER = 32, DECEMBER = 33;
        public const int RULE_syslogmsg = 0, RULE_header = 1, RULE_priority = 2, 
		RULE_priorityValue = 3, RULE_version = 4, RULE_hostname = 5, RULE_appname = 6, 
		RULE_msgtimestamp = 7, RULE_message = 8, RULE_structured_data = 9, RULE_ipaddress = 10, 
		RULE_fqdn = 11, RULE_hostName = 12, RULE_sdElement = 13, RULE_sdParam = 14, 
		RULE_timestamp = 15, RULE_newdatetime = 16, RULE_olddatetime = 17, RULE_partialdate = 18, 
		RULE_fulldate = 19, RULE_fulltime = 20, RULE_timesecfrac = 21, RULE_timeOffset = 22, 
		RULE_timeNumOffset = 23, RULE_partialtime = 24, RULE_hhmmss = 25, RULE_datedigits = 26;
        public static readonly string[] tokenNames = {
        	"<INVALID>", "Dot", "WS", "SP", "'<'", "'>'", "'-'", "'['", "']'", "'='", 
        	"'\"'", "ID", "STRING", "INT", "MONTHS", "':'", "','", "SPACE", "DOT", 
        	"'+'", "'T'", "'Z'", "'Jan'", "'Feb'", "'Mar'", "'Apr'", "'May'", "'Jun'", 
        	"'Jul'", "'Aug'", "'Sep'", "'Oct'", "'Nov'", "'Dec'"
        };
        public static readonly string[] ruleNames = {
        	"syslogmsg", "header", "priority", "priorityValue", "version", "hostname", 
        	"appname", "msgtimestamp", "message", "structured_data", "ipaddress", 
        	"fqdn", "hostName", "sdElement", "sdParam", "timestamp", "newdatetime", 
        	"olddatetime", "partialdate", "fulldate", "fulltime", "timesecfrac", 
        	"timeOffset", "timeNumOffset", "partialtime", "hhmmss", "datedigits"
        };

        public override string GrammarFileName { get { return "rfc5426.g4"; } }

        public override string[] TokenNames { get { return tokenNames; } }

        public override string[] RuleNames { get { return ruleNames; } }

        public override string SerializedAtn { get { return _serializedATN; } }

        public rfc5426Parser(Antlr4.Runtime.ITokenStream input)
            : base(input)
        {
            _interp = new Antlr4.Runtime.Atn.ParserATNSimulator(this, _ATN);
        }
        public class SyslogmsgContext : Antlr4.Runtime.ParserRuleContext {
            public SyslogmsgContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Structured_dataContext structured_data() {
                return GetRuleContext<Structured_dataContext>(0);
            }
            public Antlr4.Runtime.Tree.ITerminalNode SP(int i) {
            	return GetToken(rfc5426Parser.SP, i);
            }
            public MessageContext message() {
                return GetRuleContext<MessageContext>(0);
            }
            public HeaderContext header() {
                return GetRuleContext<HeaderContext>(0);
            }
            public System.Collections.Generic.IReadOnlyList<Antlr4.Runtime.Tree.ITerminalNode> SP() { return GetTokens(rfc5426Parser.SP); }
            public override int RuleIndex { get { return RULE_syslogmsg; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterSyslogmsg(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitSyslogmsg(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitSyslogmsg(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public SyslogmsgContext syslogmsg() {
        	SyslogmsgContext _localctx = new SyslogmsgContext(Context, State);
        	EnterRule(_localctx, 0, RULE_syslogmsg);
        	int _la;
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 54; header();
        		State = 55; Match(SP);
        		State = 56; structured_data();
        		State = 59;
        		_la = _input.La(1);
        		if (_la==SP) {
        			{
        			State = 57; Match(SP);
        			State = 58; message();
        			}
        		}

        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class HeaderContext : Antlr4.Runtime.ParserRuleContext {
            public HeaderContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode INT(int i) {
            	return GetToken(rfc5426Parser.INT, i);
            }
            public System.Collections.Generic.IReadOnlyList<Antlr4.Runtime.Tree.ITerminalNode> HYPHEN() { return GetTokens(rfc5426Parser.HYPHEN); }
            public VersionContext version() {
                return GetRuleContext<VersionContext>(0);
            }
            public AppnameContext appname() {
                return GetRuleContext<AppnameContext>(0);
            }
            public PriorityContext priority() {
                return GetRuleContext<PriorityContext>(0);
            }
            public Antlr4.Runtime.Tree.ITerminalNode SP(int i) {
            	return GetToken(rfc5426Parser.SP, i);
            }
            public MsgtimestampContext msgtimestamp() {
                return GetRuleContext<MsgtimestampContext>(0);
            }
            public Antlr4.Runtime.Tree.ITerminalNode HYPHEN(int i) {
            	return GetToken(rfc5426Parser.HYPHEN, i);
            }
            public System.Collections.Generic.IReadOnlyList<Antlr4.Runtime.Tree.ITerminalNode> SP() { return GetTokens(rfc5426Parser.SP); }
            public HostnameContext hostname() {
                return GetRuleContext<HostnameContext>(0);
            }
            public System.Collections.Generic.IReadOnlyList<Antlr4.Runtime.Tree.ITerminalNode> INT() { return GetTokens(rfc5426Parser.INT); }
            public override int RuleIndex { get { return RULE_header; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterHeader(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitHeader(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitHeader(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public HeaderContext header() {
        	HeaderContext _localctx = new HeaderContext(Context, State);
        	EnterRule(_localctx, 2, RULE_header);
        	int _la;
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 61; priority();
        		State = 62; version();
        		State = 63; Match(SP);
        		State = 64; msgtimestamp();
        		State = 65; Match(SP);
        		State = 66; hostname();
        		State = 67; Match(SP);
        		State = 68; appname();
        		State = 69; Match(SP);
        		State = 70;
        		_la = _input.La(1);
        		if ( !(_la==HYPHEN || _la==INT) ) {
        		_errHandler.RecoverInline(this);
        		}
        		Consume();
        		State = 71; Match(SP);
        		State = 72;
        		_la = _input.La(1);
        		if ( !(_la==HYPHEN || _la==INT) ) {
        		_errHandler.RecoverInline(this);
        		}
        		Consume();
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class PriorityContext : Antlr4.Runtime.ParserRuleContext {
            public PriorityContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode GREATERTHAN() { return GetToken(rfc5426Parser.GREATERTHAN, 0); }
            public Antlr4.Runtime.Tree.ITerminalNode LESSTHAN() { return GetToken(rfc5426Parser.LESSTHAN, 0); }
            public Antlr4.Runtime.Tree.ITerminalNode INT() { return GetToken(rfc5426Parser.INT, 0); }
            public override int RuleIndex { get { return RULE_priority; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterPriority(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitPriority(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitPriority(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public PriorityContext priority() {
        	PriorityContext _localctx = new PriorityContext(Context, State);
        	EnterRule(_localctx, 4, RULE_priority);
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 74; Match(LESSTHAN);
        		State = 75; Match(INT);
        		State = 76; Match(GREATERTHAN);
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class PriorityValueContext : Antlr4.Runtime.ParserRuleContext {
            public PriorityValueContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode INT() { return GetToken(rfc5426Parser.INT, 0); }
            public override int RuleIndex { get { return RULE_priorityValue; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterPriorityValue(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitPriorityValue(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitPriorityValue(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public PriorityValueContext priorityValue() {
        	PriorityValueContext _localctx = new PriorityValueContext(Context, State);
        	EnterRule(_localctx, 6, RULE_priorityValue);
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 78; Match(INT);
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class VersionContext : Antlr4.Runtime.ParserRuleContext {
            public VersionContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode INT() { return GetToken(rfc5426Parser.INT, 0); }
            public override int RuleIndex { get { return RULE_version; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterVersion(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitVersion(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitVersion(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public VersionContext version() {
        	VersionContext _localctx = new VersionContext(Context, State);
        	EnterRule(_localctx, 8, RULE_version);
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 80; Match(INT);
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class HostnameContext : Antlr4.Runtime.ParserRuleContext {
            public HostnameContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode ID() { return GetToken(rfc5426Parser.ID, 0); }
            public FqdnContext fqdn() {
                return GetRuleContext<FqdnContext>(0);
            }
            public IpaddressContext ipaddress() {
                return GetRuleContext<IpaddressContext>(0);
            }
            public Antlr4.Runtime.Tree.ITerminalNode HYPHEN() { return GetToken(rfc5426Parser.HYPHEN, 0); }
            public override int RuleIndex { get { return RULE_hostname; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterHostname(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitHostname(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitHostname(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public HostnameContext hostname() {
        	HostnameContext _localctx = new HostnameContext(Context, State);
        	EnterRule(_localctx, 10, RULE_hostname);
        	try {
        		State = 88;
        		switch (_input.La(1)) {
        		case ID:
        		case INT:
        			EnterOuterAlt(_localctx, 1);
        			{
        			State = 85;
        			switch ( Interpreter.AdaptivePredict(_input,1,Context) ) {
        			case 1:
        				{
        				State = 82; ipaddress();
        				}
        				break;
        			case 2:
        				{
        				State = 83; fqdn();
        				}
        				break;
        			case 3:
        				{
        				State = 84; Match(ID);
        				}
        				break;
        			}
        			}
        			break;
        		case HYPHEN:
        			EnterOuterAlt(_localctx, 2);
        			{
        			State = 87; Match(HYPHEN);
        			}
        			break;
        		default:
        			throw new Antlr4.Runtime.NoViableAltException(this);
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class AppnameContext : Antlr4.Runtime.ParserRuleContext {
            public AppnameContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode ID() { return GetToken(rfc5426Parser.ID, 0); }
            public Antlr4.Runtime.Tree.ITerminalNode HYPHEN() { return GetToken(rfc5426Parser.HYPHEN, 0); }
            public override int RuleIndex { get { return RULE_appname; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterAppname(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitAppname(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitAppname(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public AppnameContext appname() {
        	AppnameContext _localctx = new AppnameContext(Context, State);
        	EnterRule(_localctx, 12, RULE_appname);
        	int _la;
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 90;
        		_la = _input.La(1);
        		if ( !(_la==HYPHEN || _la==ID) ) {
        		_errHandler.RecoverInline(this);
        		}
        		Consume();
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class MsgtimestampContext : Antlr4.Runtime.ParserRuleContext {
            public MsgtimestampContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public TimestampContext timestamp() {
                return GetRuleContext<TimestampContext>(0);
            }
            public Antlr4.Runtime.Tree.ITerminalNode HYPHEN() { return GetToken(rfc5426Parser.HYPHEN, 0); }
            public override int RuleIndex { get { return RULE_msgtimestamp; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterMsgtimestamp(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitMsgtimestamp(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitMsgtimestamp(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public MsgtimestampContext msgtimestamp() {
        	MsgtimestampContext _localctx = new MsgtimestampContext(Context, State);
        	EnterRule(_localctx, 14, RULE_msgtimestamp);
        	try {
        		State = 94;
        		switch (_input.La(1)) {
        		case INT:
        		case MONTHS:
        			EnterOuterAlt(_localctx, 1);
        			{
        			State = 92; timestamp();
        			}
        			break;
        		case HYPHEN:
        			EnterOuterAlt(_localctx, 2);
        			{
        			State = 93; Match(HYPHEN);
        			}
        			break;
        		default:
        			throw new Antlr4.Runtime.NoViableAltException(this);
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class MessageContext : Antlr4.Runtime.ParserRuleContext {
            public MessageContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public System.Collections.Generic.IReadOnlyList<Antlr4.Runtime.Tree.ITerminalNode> ID() { return GetTokens(rfc5426Parser.ID); }
            public Antlr4.Runtime.Tree.ITerminalNode SP(int i) {
            	return GetToken(rfc5426Parser.SP, i);
            }
            public Antlr4.Runtime.Tree.ITerminalNode ID(int i) {
            	return GetToken(rfc5426Parser.ID, i);
            }
            public System.Collections.Generic.IReadOnlyList<Antlr4.Runtime.Tree.ITerminalNode> SP() { return GetTokens(rfc5426Parser.SP); }
            public override int RuleIndex { get { return RULE_message; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterMessage(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitMessage(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitMessage(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public MessageContext message() {
        	MessageContext _localctx = new MessageContext(Context, State);
        	EnterRule(_localctx, 16, RULE_message);
        	int _la;
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 96; Match(ID);
        		State = 103;
        		_errHandler.Sync(this);
        		_la = _input.La(1);
        		do {
        			{
        			{
        			State = 97; Match(SP);
        			State = 99;
        			_errHandler.Sync(this);
        			_la = _input.La(1);
        			do {
        				{
        				{
        				State = 98; Match(ID);
        				}
        				}
        				State = 101;
        				_errHandler.Sync(this);
        				_la = _input.La(1);
        			} while ( _la==ID );
        			}
        			}
        			State = 105;
        			_errHandler.Sync(this);
        			_la = _input.La(1);
        		} while ( _la==SP );
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class Structured_dataContext : Antlr4.Runtime.ParserRuleContext {
            public Structured_dataContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode HYPHEN() { return GetToken(rfc5426Parser.HYPHEN, 0); }
            public System.Collections.Generic.IReadOnlyList<SdElementContext> sdElement() {
                return GetRuleContexts<SdElementContext>();
            }
            public SdElementContext sdElement(int i) {
                return GetRuleContext<SdElementContext>(i);
            }
            public override int RuleIndex { get { return RULE_structured_data; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterStructured_data(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitStructured_data(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitStructured_data(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public Structured_dataContext structured_data() {
        	Structured_dataContext _localctx = new Structured_dataContext(Context, State);
        	EnterRule(_localctx, 18, RULE_structured_data);
        	int _la;
        	try {
        		State = 113;
        		switch (_input.La(1)) {
        		case HYPHEN:
        			EnterOuterAlt(_localctx, 1);
        			{
        			State = 107; Match(HYPHEN);
        			}
        			break;
        		case LEFTSQBRACKET:
        			EnterOuterAlt(_localctx, 2);
        			{
        			State = 109;
        			_errHandler.Sync(this);
        			_la = _input.La(1);
        			do {
        				{
        				{
        				State = 108; sdElement();
        				}
        				}
        				State = 111;
        				_errHandler.Sync(this);
        				_la = _input.La(1);
        			} while ( _la==LEFTSQBRACKET );
        			}
        			break;
        		default:
        			throw new Antlr4.Runtime.NoViableAltException(this);
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class IpaddressContext : Antlr4.Runtime.ParserRuleContext {
            public IpaddressContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode INT(int i) {
            	return GetToken(rfc5426Parser.INT, i);
            }
            public Antlr4.Runtime.Tree.ITerminalNode Dot(int i) {
            	return GetToken(rfc5426Parser.Dot, i);
            }
            public System.Collections.Generic.IReadOnlyList<Antlr4.Runtime.Tree.ITerminalNode> Dot() { return GetTokens(rfc5426Parser.Dot); }
            public System.Collections.Generic.IReadOnlyList<Antlr4.Runtime.Tree.ITerminalNode> INT() { return GetTokens(rfc5426Parser.INT); }
            public override int RuleIndex { get { return RULE_ipaddress; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterIpaddress(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitIpaddress(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitIpaddress(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public IpaddressContext ipaddress() {
        	IpaddressContext _localctx = new IpaddressContext(Context, State);
        	EnterRule(_localctx, 20, RULE_ipaddress);
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 115; Match(INT);
        		State = 116; Match(Dot);
        		State = 117; Match(INT);
        		State = 118; Match(Dot);
        		State = 119; Match(INT);
        		State = 120; Match(Dot);
        		State = 121; Match(INT);
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class FqdnContext : Antlr4.Runtime.ParserRuleContext {
            public FqdnContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public System.Collections.Generic.IReadOnlyList<Antlr4.Runtime.Tree.ITerminalNode> ID() { return GetTokens(rfc5426Parser.ID); }
            public Antlr4.Runtime.Tree.ITerminalNode ID(int i) {
            	return GetToken(rfc5426Parser.ID, i);
            }
            public Antlr4.Runtime.Tree.ITerminalNode Dot() { return GetToken(rfc5426Parser.Dot, 0); }
            public override int RuleIndex { get { return RULE_fqdn; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterFqdn(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitFqdn(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitFqdn(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public FqdnContext fqdn() {
        	FqdnContext _localctx = new FqdnContext(Context, State);
        	EnterRule(_localctx, 22, RULE_fqdn);
        	int _la;
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 123; Match(ID);
        		State = 126;
        		_la = _input.La(1);
        		if (_la==Dot) {
        			{
        			State = 124; Match(Dot);
        			State = 125; Match(ID);
        			}
        		}

        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class HostNameContext : Antlr4.Runtime.ParserRuleContext {
            public HostNameContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode ID() { return GetToken(rfc5426Parser.ID, 0); }
            public override int RuleIndex { get { return RULE_hostName; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterHostName(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitHostName(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitHostName(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public HostNameContext hostName() {
        	HostNameContext _localctx = new HostNameContext(Context, State);
        	EnterRule(_localctx, 24, RULE_hostName);
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 128; Match(ID);
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class SdElementContext : Antlr4.Runtime.ParserRuleContext {
            public SdElementContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode ID() { return GetToken(rfc5426Parser.ID, 0); }
            public Antlr4.Runtime.Tree.ITerminalNode SP(int i) {
            	return GetToken(rfc5426Parser.SP, i);
            }
            public System.Collections.Generic.IReadOnlyList<SdParamContext> sdParam() {
                return GetRuleContexts<SdParamContext>();
            }
            public SdParamContext sdParam(int i) {
                return GetRuleContext<SdParamContext>(i);
            }
            public Antlr4.Runtime.Tree.ITerminalNode RIGHTSQBRACKET() { return GetToken(rfc5426Parser.RIGHTSQBRACKET, 0); }
            public System.Collections.Generic.IReadOnlyList<Antlr4.Runtime.Tree.ITerminalNode> SP() { return GetTokens(rfc5426Parser.SP); }
            public Antlr4.Runtime.Tree.ITerminalNode LEFTSQBRACKET() { return GetToken(rfc5426Parser.LEFTSQBRACKET, 0); }
            public override int RuleIndex { get { return RULE_sdElement; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterSdElement(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitSdElement(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitSdElement(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public SdElementContext sdElement() {
        	SdElementContext _localctx = new SdElementContext(Context, State);
        	EnterRule(_localctx, 26, RULE_sdElement);
        	int _la;
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 130; Match(LEFTSQBRACKET);
        		State = 131; Match(ID);
        		State = 136;
        		_errHandler.Sync(this);
        		_la = _input.La(1);
        		while (_la==SP) {
        			{
        			{
        			State = 132; Match(SP);
        			State = 133; sdParam();
        			}
        			}
        			State = 138;
        			_errHandler.Sync(this);
        			_la = _input.La(1);
        		}
        		State = 139; Match(RIGHTSQBRACKET);
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class SdParamContext : Antlr4.Runtime.ParserRuleContext {
            public SdParamContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode ID() { return GetToken(rfc5426Parser.ID, 0); }
            public Antlr4.Runtime.Tree.ITerminalNode EQUALS() { return GetToken(rfc5426Parser.EQUALS, 0); }
            public Antlr4.Runtime.Tree.ITerminalNode STRING() { return GetToken(rfc5426Parser.STRING, 0); }
            public override int RuleIndex { get { return RULE_sdParam; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterSdParam(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitSdParam(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitSdParam(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public SdParamContext sdParam() {
        	SdParamContext _localctx = new SdParamContext(Context, State);
        	EnterRule(_localctx, 28, RULE_sdParam);
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 141; Match(ID);
        		State = 142; Match(EQUALS);
        		State = 143; Match(STRING);
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class TimestampContext : Antlr4.Runtime.ParserRuleContext {
            public TimestampContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public NewdatetimeContext newdatetime() {
                return GetRuleContext<NewdatetimeContext>(0);
            }
            public OlddatetimeContext olddatetime() {
                return GetRuleContext<OlddatetimeContext>(0);
            }
            public override int RuleIndex { get { return RULE_timestamp; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterTimestamp(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitTimestamp(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitTimestamp(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public TimestampContext timestamp() {
        	TimestampContext _localctx = new TimestampContext(Context, State);
        	EnterRule(_localctx, 30, RULE_timestamp);
        	try {
        		State = 147;
        		switch (_input.La(1)) {
        		case INT:
        			EnterOuterAlt(_localctx, 1);
        			{
        			State = 145; newdatetime();
        			}
        			break;
        		case MONTHS:
        			EnterOuterAlt(_localctx, 2);
        			{
        			State = 146; olddatetime();
        			}
        			break;
        		default:
        			throw new Antlr4.Runtime.NoViableAltException(this);
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class NewdatetimeContext : Antlr4.Runtime.ParserRuleContext {
            public NewdatetimeContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode TEE() { return GetToken(rfc5426Parser.TEE, 0); }
            public FulldateContext fulldate() {
                return GetRuleContext<FulldateContext>(0);
            }
            public FulltimeContext fulltime() {
                return GetRuleContext<FulltimeContext>(0);
            }
            public override int RuleIndex { get { return RULE_newdatetime; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterNewdatetime(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitNewdatetime(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitNewdatetime(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public NewdatetimeContext newdatetime() {
        	NewdatetimeContext _localctx = new NewdatetimeContext(Context, State);
        	EnterRule(_localctx, 32, RULE_newdatetime);
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 149; fulldate();
        		State = 150; Match(TEE);
        		State = 151; fulltime();
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class OlddatetimeContext : Antlr4.Runtime.ParserRuleContext {
            public OlddatetimeContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public PartialdateContext partialdate() {
                return GetRuleContext<PartialdateContext>(0);
            }
            public HhmmssContext hhmmss() {
                return GetRuleContext<HhmmssContext>(0);
            }
            public Antlr4.Runtime.Tree.ITerminalNode SPACE() { return GetToken(rfc5426Parser.SPACE, 0); }
            public override int RuleIndex { get { return RULE_olddatetime; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterOlddatetime(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitOlddatetime(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitOlddatetime(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public OlddatetimeContext olddatetime() {
        	OlddatetimeContext _localctx = new OlddatetimeContext(Context, State);
        	EnterRule(_localctx, 34, RULE_olddatetime);
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 153; partialdate();
        		State = 154; Match(SPACE);
        		State = 155; hhmmss();
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class PartialdateContext : Antlr4.Runtime.ParserRuleContext {
            public PartialdateContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public DatedigitsContext datedigits() {
                return GetRuleContext<DatedigitsContext>(0);
            }
            public Antlr4.Runtime.Tree.ITerminalNode SPACE() { return GetToken(rfc5426Parser.SPACE, 0); }
            public Antlr4.Runtime.Tree.ITerminalNode MONTHS() { return GetToken(rfc5426Parser.MONTHS, 0); }
            public override int RuleIndex { get { return RULE_partialdate; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterPartialdate(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitPartialdate(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitPartialdate(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public PartialdateContext partialdate() {
        	PartialdateContext _localctx = new PartialdateContext(Context, State);
        	EnterRule(_localctx, 36, RULE_partialdate);
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 157; Match(MONTHS);
        		State = 158; Match(SPACE);
        		State = 159; datedigits();
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class FulldateContext : Antlr4.Runtime.ParserRuleContext {
            public FulldateContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode INT(int i) {
            	return GetToken(rfc5426Parser.INT, i);
            }
            public System.Collections.Generic.IReadOnlyList<Antlr4.Runtime.Tree.ITerminalNode> HYPHEN() { return GetTokens(rfc5426Parser.HYPHEN); }
            public Antlr4.Runtime.Tree.ITerminalNode HYPHEN(int i) {
            	return GetToken(rfc5426Parser.HYPHEN, i);
            }
            public System.Collections.Generic.IReadOnlyList<Antlr4.Runtime.Tree.ITerminalNode> INT() { return GetTokens(rfc5426Parser.INT); }
            public override int RuleIndex { get { return RULE_fulldate; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterFulldate(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitFulldate(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitFulldate(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public FulldateContext fulldate() {
        	FulldateContext _localctx = new FulldateContext(Context, State);
        	EnterRule(_localctx, 38, RULE_fulldate);
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 161; Match(INT);
        		State = 162; Match(HYPHEN);
        		State = 163; Match(INT);
        		State = 164; Match(HYPHEN);
        		State = 165; Match(INT);
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class FulltimeContext : Antlr4.Runtime.ParserRuleContext {
            public FulltimeContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public PartialtimeContext partialtime() {
                return GetRuleContext<PartialtimeContext>(0);
            }
            public TimeOffsetContext timeOffset() {
                return GetRuleContext<TimeOffsetContext>(0);
            }
            public override int RuleIndex { get { return RULE_fulltime; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterFulltime(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitFulltime(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitFulltime(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public FulltimeContext fulltime() {
        	FulltimeContext _localctx = new FulltimeContext(Context, State);
        	EnterRule(_localctx, 40, RULE_fulltime);
        	int _la;
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 167; partialtime();
        		State = 169;
        		_la = _input.La(1);
        		if ((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << HYPHEN) | (1L << PLUS) | (1L << ZEE))) != 0)) {
        			{
        			State = 168; timeOffset();
        			}
        		}

        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class TimesecfracContext : Antlr4.Runtime.ParserRuleContext {
            public TimesecfracContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode INT(int i) {
            	return GetToken(rfc5426Parser.INT, i);
            }
            public Antlr4.Runtime.Tree.ITerminalNode DOT() { return GetToken(rfc5426Parser.DOT, 0); }
            public System.Collections.Generic.IReadOnlyList<Antlr4.Runtime.Tree.ITerminalNode> INT() { return GetTokens(rfc5426Parser.INT); }
            public override int RuleIndex { get { return RULE_timesecfrac; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterTimesecfrac(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitTimesecfrac(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitTimesecfrac(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public TimesecfracContext timesecfrac() {
        	TimesecfracContext _localctx = new TimesecfracContext(Context, State);
        	EnterRule(_localctx, 42, RULE_timesecfrac);
        	int _la;
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 171; Match(DOT);
        		State = 173;
        		_errHandler.Sync(this);
        		_la = _input.La(1);
        		do {
        			{
        			{
        			State = 172; Match(INT);
        			}
        			}
        			State = 175;
        			_errHandler.Sync(this);
        			_la = _input.La(1);
        		} while ( _la==INT );
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class TimeOffsetContext : Antlr4.Runtime.ParserRuleContext {
            public TimeOffsetContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public TimeNumOffsetContext timeNumOffset() {
                return GetRuleContext<TimeNumOffsetContext>(0);
            }
            public Antlr4.Runtime.Tree.ITerminalNode ZEE() { return GetToken(rfc5426Parser.ZEE, 0); }
            public override int RuleIndex { get { return RULE_timeOffset; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterTimeOffset(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitTimeOffset(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitTimeOffset(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public TimeOffsetContext timeOffset() {
        	TimeOffsetContext _localctx = new TimeOffsetContext(Context, State);
        	EnterRule(_localctx, 44, RULE_timeOffset);
        	try {
        		State = 179;
        		switch (_input.La(1)) {
        		case ZEE:
        			EnterOuterAlt(_localctx, 1);
        			{
        			State = 177; Match(ZEE);
        			}
        			break;
        		case HYPHEN:
        		case PLUS:
        			EnterOuterAlt(_localctx, 2);
        			{
        			State = 178; timeNumOffset();
        			}
        			break;
        		default:
        			throw new Antlr4.Runtime.NoViableAltException(this);
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class TimeNumOffsetContext : Antlr4.Runtime.ParserRuleContext {
            public TimeNumOffsetContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode INT(int i) {
            	return GetToken(rfc5426Parser.INT, i);
            }
            public Antlr4.Runtime.Tree.ITerminalNode HYPHEN() { return GetToken(rfc5426Parser.HYPHEN, 0); }
            public Antlr4.Runtime.Tree.ITerminalNode COLON() { return GetToken(rfc5426Parser.COLON, 0); }
            public Antlr4.Runtime.Tree.ITerminalNode PLUS() { return GetToken(rfc5426Parser.PLUS, 0); }
            public System.Collections.Generic.IReadOnlyList<Antlr4.Runtime.Tree.ITerminalNode> INT() { return GetTokens(rfc5426Parser.INT); }
            public override int RuleIndex { get { return RULE_timeNumOffset; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterTimeNumOffset(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitTimeNumOffset(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitTimeNumOffset(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public TimeNumOffsetContext timeNumOffset() {
        	TimeNumOffsetContext _localctx = new TimeNumOffsetContext(Context, State);
        	EnterRule(_localctx, 46, RULE_timeNumOffset);
        	int _la;
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 181;
        		_la = _input.La(1);
        		if ( !(_la==HYPHEN || _la==PLUS) ) {
        		_errHandler.RecoverInline(this);
        		}
        		Consume();
        		State = 182; Match(INT);
        		State = 183; Match(COLON);
        		State = 184; Match(INT);
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class PartialtimeContext : Antlr4.Runtime.ParserRuleContext {
            public PartialtimeContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public TimesecfracContext timesecfrac() {
                return GetRuleContext<TimesecfracContext>(0);
            }
            public HhmmssContext hhmmss() {
                return GetRuleContext<HhmmssContext>(0);
            }
            public override int RuleIndex { get { return RULE_partialtime; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterPartialtime(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitPartialtime(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitPartialtime(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public PartialtimeContext partialtime() {
        	PartialtimeContext _localctx = new PartialtimeContext(Context, State);
        	EnterRule(_localctx, 48, RULE_partialtime);
        	int _la;
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 186; hhmmss();
        		State = 188;
        		_la = _input.La(1);
        		if (_la==DOT) {
        			{
        			State = 187; timesecfrac();
        			}
        		}

        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class HhmmssContext : Antlr4.Runtime.ParserRuleContext {
            public HhmmssContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode INT(int i) {
            	return GetToken(rfc5426Parser.INT, i);
            }
            public Antlr4.Runtime.Tree.ITerminalNode COLON(int i) {
            	return GetToken(rfc5426Parser.COLON, i);
            }
            public System.Collections.Generic.IReadOnlyList<Antlr4.Runtime.Tree.ITerminalNode> COLON() { return GetTokens(rfc5426Parser.COLON); }
            public System.Collections.Generic.IReadOnlyList<Antlr4.Runtime.Tree.ITerminalNode> INT() { return GetTokens(rfc5426Parser.INT); }
            public override int RuleIndex { get { return RULE_hhmmss; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterHhmmss(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitHhmmss(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitHhmmss(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public HhmmssContext hhmmss() {
        	HhmmssContext _localctx = new HhmmssContext(Context, State);
        	EnterRule(_localctx, 50, RULE_hhmmss);
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 190; Match(INT);
        		State = 191; Match(COLON);
        		State = 192; Match(INT);
        		State = 193; Match(COLON);
        		State = 194; Match(INT);
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
        		_localctx.exception = re;
        		_errHandler.ReportError(this, re);
        		_errHandler.Recover(this, re);
        	}
        	finally {
        		ExitRule();
        	}
        	return _localctx;
        }
        public class DatedigitsContext : Antlr4.Runtime.ParserRuleContext {
            public DatedigitsContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
                : base(parent, invokingState)
            {
            }
            public Antlr4.Runtime.Tree.ITerminalNode SPACE() { return GetToken(rfc5426Parser.SPACE, 0); }
            public Antlr4.Runtime.Tree.ITerminalNode INT() { return GetToken(rfc5426Parser.INT, 0); }
            public override int RuleIndex { get { return RULE_datedigits; } }
            public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).EnterDatedigits(this);
            }
            public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
            	if (listener is Irfc5426Listener) ((Irfc5426Listener)listener).ExitDatedigits(this);
            }
            public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
            	if (visitor is Irfc5426Visitor<TResult>) return ((Irfc5426Visitor<TResult>)visitor).VisitDatedigits(this);
            	else return visitor.VisitChildren(this);
            }
        }

        [Antlr4.Runtime.RuleVersion(0)]
        public DatedigitsContext datedigits() {
        	DatedigitsContext _localctx = new DatedigitsContext(Context, State);
        	EnterRule(_localctx, 52, RULE_datedigits);
        	try {
        		EnterOuterAlt(_localctx, 1);
        		{
        		State = 199;
        		switch (_input.La(1)) {
        		case SPACE:
        			{
        			State = 196; Match(SPACE);
        			State = 197; Match(INT);
        			}
        			break;
        		case INT:
        			{
        			State = 198; Match(INT);
        			}
        			break;
        		default:
        			throw new Antlr4.Runtime.NoViableAltException(this);
        		}
        		}
        	}
        	catch (Antlr4.Runtime.RecognitionException re) {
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
            "\x3\xAF6F\x8320\x479D\xB75C\x4880\x1605\x191C\xAB37\x3#\xCC\x4\x2\t\x2"+
            "\x4\x3\t\x3\x4\x4\t\x4\x4\x5\t\x5\x4\x6\t\x6\x4\a\t\a\x4\b\t\b\x4\t\t"+
            "\t\x4\n\t\n\x4\v\t\v\x4\f\t\f\x4\r\t\r\x4\xE\t\xE\x4\xF\t\xF\x4\x10\t"+
            "\x10\x4\x11\t\x11\x4\x12\t\x12\x4\x13\t\x13\x4\x14\t\x14\x4\x15\t\x15"+
            "\x4\x16\t\x16\x4\x17\t\x17\x4\x18\t\x18\x4\x19\t\x19\x4\x1A\t\x1A\x4\x1B"+
            "\t\x1B\x4\x1C\t\x1C\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x5\x2>\n\x2\x3\x3\x3"+
            "\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3"+
            "\x3\x4\x3\x4\x3\x4\x3\x4\x3\x5\x3\x5\x3\x6\x3\x6\x3\a\x3\a\x3\a\x5\aX"+
            "\n\a\x3\a\x5\a[\n\a\x3\b\x3\b\x3\t\x3\t\x5\t\x61\n\t\x3\n\x3\n\x3\n\x6"+
            "\n\x66\n\n\r\n\xE\ng\x6\nj\n\n\r\n\xE\nk\x3\v\x3\v\x6\vp\n\v\r\v\xE\v"+
            "q\x5\vt\n\v\x3\f\x3\f\x3\f\x3\f\x3\f\x3\f\x3\f\x3\f\x3\r\x3\r\x3\r\x5"+
            "\r\x81\n\r\x3\xE\x3\xE\x3\xF\x3\xF\x3\xF\x3\xF\a\xF\x89\n\xF\f\xF\xE\xF"+
            "\x8C\v\xF\x3\xF\x3\xF\x3\x10\x3\x10\x3\x10\x3\x10\x3\x11\x3\x11\x5\x11"+
            "\x96\n\x11\x3\x12\x3\x12\x3\x12\x3\x12\x3\x13\x3\x13\x3\x13\x3\x13\x3"+
            "\x14\x3\x14\x3\x14\x3\x14\x3\x15\x3\x15\x3\x15\x3\x15\x3\x15\x3\x15\x3"+
            "\x16\x3\x16\x5\x16\xAC\n\x16\x3\x17\x3\x17\x6\x17\xB0\n\x17\r\x17\xE\x17"+
            "\xB1\x3\x18\x3\x18\x5\x18\xB6\n\x18\x3\x19\x3\x19\x3\x19\x3\x19\x3\x19"+
            "\x3\x1A\x3\x1A\x5\x1A\xBF\n\x1A\x3\x1B\x3\x1B\x3\x1B\x3\x1B\x3\x1B\x3"+
            "\x1B\x3\x1C\x3\x1C\x3\x1C\x5\x1C\xCA\n\x1C\x3\x1C\x2\x2\x2\x1D\x2\x2\x4"+
            "\x2\x6\x2\b\x2\n\x2\f\x2\xE\x2\x10\x2\x12\x2\x14\x2\x16\x2\x18\x2\x1A"+
            "\x2\x1C\x2\x1E\x2 \x2\"\x2$\x2&\x2(\x2*\x2,\x2.\x2\x30\x2\x32\x2\x34\x2"+
            "\x36\x2\x2\x5\x4\x2\b\b\xF\xF\x4\x2\b\b\r\r\x4\x2\b\b\x15\x15\xC1\x2\x38"+
            "\x3\x2\x2\x2\x4?\x3\x2\x2\x2\x6L\x3\x2\x2\x2\bP\x3\x2\x2\x2\nR\x3\x2\x2"+
            "\x2\fZ\x3\x2\x2\x2\xE\\\x3\x2\x2\x2\x10`\x3\x2\x2\x2\x12\x62\x3\x2\x2"+
            "\x2\x14s\x3\x2\x2\x2\x16u\x3\x2\x2\x2\x18}\x3\x2\x2\x2\x1A\x82\x3\x2\x2"+
            "\x2\x1C\x84\x3\x2\x2\x2\x1E\x8F\x3\x2\x2\x2 \x95\x3\x2\x2\x2\"\x97\x3"+
            "\x2\x2\x2$\x9B\x3\x2\x2\x2&\x9F\x3\x2\x2\x2(\xA3\x3\x2\x2\x2*\xA9\x3\x2"+
            "\x2\x2,\xAD\x3\x2\x2\x2.\xB5\x3\x2\x2\x2\x30\xB7\x3\x2\x2\x2\x32\xBC\x3"+
            "\x2\x2\x2\x34\xC0\x3\x2\x2\x2\x36\xC9\x3\x2\x2\x2\x38\x39\x5\x4\x3\x2"+
            "\x39:\a\x5\x2\x2:=\x5\x14\v\x2;<\a\x5\x2\x2<>\x5\x12\n\x2=;\x3\x2\x2\x2"+
            "=>\x3\x2\x2\x2>\x3\x3\x2\x2\x2?@\x5\x6\x4\x2@\x41\x5\n\x6\x2\x41\x42\a"+
            "\x5\x2\x2\x42\x43\x5\x10\t\x2\x43\x44\a\x5\x2\x2\x44\x45\x5\f\a\x2\x45"+
            "\x46\a\x5\x2\x2\x46G\x5\xE\b\x2GH\a\x5\x2\x2HI\t\x2\x2\x2IJ\a\x5\x2\x2"+
            "JK\t\x2\x2\x2K\x5\x3\x2\x2\x2LM\a\x6\x2\x2MN\a\xF\x2\x2NO\a\a\x2\x2O\a"+
            "\x3\x2\x2\x2PQ\a\xF\x2\x2Q\t\x3\x2\x2\x2RS\a\xF\x2\x2S\v\x3\x2\x2\x2T"+
            "X\x5\x16\f\x2UX\x5\x18\r\x2VX\a\r\x2\x2WT\x3\x2\x2\x2WU\x3\x2\x2\x2WV"+
            "\x3\x2\x2\x2X[\x3\x2\x2\x2Y[\a\b\x2\x2ZW\x3\x2\x2\x2ZY\x3\x2\x2\x2[\r"+
            "\x3\x2\x2\x2\\]\t\x3\x2\x2]\xF\x3\x2\x2\x2^\x61\x5 \x11\x2_\x61\a\b\x2"+
            "\x2`^\x3\x2\x2\x2`_\x3\x2\x2\x2\x61\x11\x3\x2\x2\x2\x62i\a\r\x2\x2\x63"+
            "\x65\a\x5\x2\x2\x64\x66\a\r\x2\x2\x65\x64\x3\x2\x2\x2\x66g\x3\x2\x2\x2"+
            "g\x65\x3\x2\x2\x2gh\x3\x2\x2\x2hj\x3\x2\x2\x2i\x63\x3\x2\x2\x2jk\x3\x2"+
            "\x2\x2ki\x3\x2\x2\x2kl\x3\x2\x2\x2l\x13\x3\x2\x2\x2mt\a\b\x2\x2np\x5\x1C"+
            "\xF\x2on\x3\x2\x2\x2pq\x3\x2\x2\x2qo\x3\x2\x2\x2qr\x3\x2\x2\x2rt\x3\x2"+
            "\x2\x2sm\x3\x2\x2\x2so\x3\x2\x2\x2t\x15\x3\x2\x2\x2uv\a\xF\x2\x2vw\a\x3"+
            "\x2\x2wx\a\xF\x2\x2xy\a\x3\x2\x2yz\a\xF\x2\x2z{\a\x3\x2\x2{|\a\xF\x2\x2"+
            "|\x17\x3\x2\x2\x2}\x80\a\r\x2\x2~\x7F\a\x3\x2\x2\x7F\x81\a\r\x2\x2\x80"+
            "~\x3\x2\x2\x2\x80\x81\x3\x2\x2\x2\x81\x19\x3\x2\x2\x2\x82\x83\a\r\x2\x2"+
            "\x83\x1B\x3\x2\x2\x2\x84\x85\a\t\x2\x2\x85\x8A\a\r\x2\x2\x86\x87\a\x5"+
            "\x2\x2\x87\x89\x5\x1E\x10\x2\x88\x86\x3\x2\x2\x2\x89\x8C\x3\x2\x2\x2\x8A"+
            "\x88\x3\x2\x2\x2\x8A\x8B\x3\x2\x2\x2\x8B\x8D\x3\x2\x2\x2\x8C\x8A\x3\x2"+
            "\x2\x2\x8D\x8E\a\n\x2\x2\x8E\x1D\x3\x2\x2\x2\x8F\x90\a\r\x2\x2\x90\x91"+
            "\a\v\x2\x2\x91\x92\a\xE\x2\x2\x92\x1F\x3\x2\x2\x2\x93\x96\x5\"\x12\x2"+
            "\x94\x96\x5$\x13\x2\x95\x93\x3\x2\x2\x2\x95\x94\x3\x2\x2\x2\x96!\x3\x2"+
            "\x2\x2\x97\x98\x5(\x15\x2\x98\x99\a\x16\x2\x2\x99\x9A\x5*\x16\x2\x9A#"+
            "\x3\x2\x2\x2\x9B\x9C\x5&\x14\x2\x9C\x9D\a\x13\x2\x2\x9D\x9E\x5\x34\x1B"+
            "\x2\x9E%\x3\x2\x2\x2\x9F\xA0\a\x10\x2\x2\xA0\xA1\a\x13\x2\x2\xA1\xA2\x5"+
            "\x36\x1C\x2\xA2\'\x3\x2\x2\x2\xA3\xA4\a\xF\x2\x2\xA4\xA5\a\b\x2\x2\xA5"+
            "\xA6\a\xF\x2\x2\xA6\xA7\a\b\x2\x2\xA7\xA8\a\xF\x2\x2\xA8)\x3\x2\x2\x2"+
            "\xA9\xAB\x5\x32\x1A\x2\xAA\xAC\x5.\x18\x2\xAB\xAA\x3\x2\x2\x2\xAB\xAC"+
            "\x3\x2\x2\x2\xAC+\x3\x2\x2\x2\xAD\xAF\a\x14\x2\x2\xAE\xB0\a\xF\x2\x2\xAF"+
            "\xAE\x3\x2\x2\x2\xB0\xB1\x3\x2\x2\x2\xB1\xAF\x3\x2\x2\x2\xB1\xB2\x3\x2"+
            "\x2\x2\xB2-\x3\x2\x2\x2\xB3\xB6\a\x17\x2\x2\xB4\xB6\x5\x30\x19\x2\xB5"+
            "\xB3\x3\x2\x2\x2\xB5\xB4\x3\x2\x2\x2\xB6/\x3\x2\x2\x2\xB7\xB8\t\x4\x2"+
            "\x2\xB8\xB9\a\xF\x2\x2\xB9\xBA\a\x11\x2\x2\xBA\xBB\a\xF\x2\x2\xBB\x31"+
            "\x3\x2\x2\x2\xBC\xBE\x5\x34\x1B\x2\xBD\xBF\x5,\x17\x2\xBE\xBD\x3\x2\x2"+
            "\x2\xBE\xBF\x3\x2\x2\x2\xBF\x33\x3\x2\x2\x2\xC0\xC1\a\xF\x2\x2\xC1\xC2"+
            "\a\x11\x2\x2\xC2\xC3\a\xF\x2\x2\xC3\xC4\a\x11\x2\x2\xC4\xC5\a\xF\x2\x2"+
            "\xC5\x35\x3\x2\x2\x2\xC6\xC7\a\x13\x2\x2\xC7\xCA\a\xF\x2\x2\xC8\xCA\a"+
            "\xF\x2\x2\xC9\xC6\x3\x2\x2\x2\xC9\xC8\x3\x2\x2\x2\xCA\x37\x3\x2\x2\x2"+
            "\x12=WZ`gkqs\x80\x8A\x95\xAB\xB1\xB5\xBE\xC9";
        public static readonly Antlr4.Runtime.Atn.ATN _ATN = new Antlr4.Runtime.Atn.ATNDeserializer().Deserialize(_serializedATN.ToCharArray());
    }
}
