// Generated from rfc5426.g4 by ANTLR 4.3
using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

namespace Syslog.Parser
{
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
[System.CLSCompliant(false)]
public class rfc5426Lexer : Lexer {
	public const int
		Dot=1, WS=2, SP=3, LESSTHAN=4, GREATERTHAN=5, HYPHEN=6, LEFTSQBRACKET=7, 
		RIGHTSQBRACKET=8, EQUALS=9, DOUBLEQOUTE=10, ID=11, STRING=12, 
		INT=13, MONTHS=14, COLON=15, COMMA=16, SPACE=17, DOT=18, PLUS=19, TEE=20, 
		ZEE=21, JANUARY=22, FEBRUARY=23, MARCH=24, APRIL=25, MAY=26, JUNE=27, 
		JULY=28, AUGUST=29, SEPTEMBER=30, OCTOBER=31, NOVEMBER=32, DECEMBER=33;
	public static string[] modeNames = {
		"DEFAULT_MODE"
	};

	public static readonly string[] tokenNames = {
		"'\\u0000'", "'\\u0001'", "'\\u0002'", "'\\u0003'", "'\\u0004'", "'\\u0005'", 
		"'\\u0006'", "'\\u0007'", "'\b'", "'\t'", "'\n'", "'\\u000B'", "'\f'", 
		"'\r'", "'\\u000E'", "'\\u000F'", "'\\u0010'", "'\\u0011'", "'\\u0012'", 
		"'\\u0013'", "'\\u0014'", "'\\u0015'", "'\\u0016'", "'\\u0017'", "'\\u0018'", 
		"'\\u0019'", "'\\u001A'", "'\\u001B'", "'\\u001C'", "'\\u001D'", "'\\u001E'", 
		"'\\u001F'", "' '", "'!'"
	};
	public static readonly string[] ruleNames = {
		"Dot", "WS", "SP", "LESSTHAN", "GREATERTHAN", "HYPHEN", "LEFTSQBRACKET", 
		"RIGHTSQBRACKET", "DIGIT", "EQUALS", "DOUBLEQOUTE", "ID", "ATOZ", "STRING", 
		"ESC", "USASCII", "INT", "MONTHS", "COLON", "COMMA", "SPACE", "DOT", "PLUS", 
		"TEE", "ZEE", "JANUARY", "FEBRUARY", "MARCH", "APRIL", "MAY", "JUNE", 
		"JULY", "AUGUST", "SEPTEMBER", "OCTOBER", "NOVEMBER", "DECEMBER"
	};


	public rfc5426Lexer(ICharStream input)
		: base(input)
	{
		_interp = new LexerATNSimulator(this,_ATN);
	}

	public override string GrammarFileName { get { return "rfc5426.g4"; } }

	public override string[] TokenNames { get { return tokenNames; } }

	public override string[] RuleNames { get { return ruleNames; } }

	public override string[] ModeNames { get { return modeNames; } }

	public override string SerializedAtn { get { return _serializedATN; } }

	public static readonly string _serializedATN = "";
	public static readonly ATN _ATN =
		new ATNDeserializer().Deserialize(_serializedATN.ToCharArray());
}
} // namespace Syslog.Parser
