/*
 * Syslog messages as RFC 5424 lays them out and RFC 5426 carries them:
 * <PRI>VERSION SP TIMESTAMP SP HOSTNAME SP APP-NAME SP PROCID SP MSGID SP STRUCTURED-DATA [SP MSG]
 * The timestamp rules come from rfc3339.g4. The parser is generated from this grammar; the lexer
 * the parser reads from is generated from rfc5426Lexer.g4, which keeps these token numbers.
 */
grammar rfc5426;
import rfc3339;

syslogmsg : header SP structured_data (SP message)? ;

header : priority version SP msgtimestamp SP hostname SP appname SP (HYPHEN | INT) SP (HYPHEN | INT) ;

priority : LESSTHAN INT GREATERTHAN ;

priorityValue : INT ;

version : INT ;

hostname : (ipaddress | fqdn | ID) | HYPHEN ;

appname : HYPHEN | ID ;

msgtimestamp : timestamp | HYPHEN ;

message : ID (SP ID+)+ ;

structured_data : HYPHEN | sdElement+ ;

ipaddress : INT Dot INT Dot INT Dot INT ;

fqdn : ID (Dot ID)? ;

hostName : ID ;

sdElement : LEFTSQBRACKET ID (SP sdParam)* RIGHTSQBRACKET ;

sdParam : ID EQUALS STRING ;

Dot : '.' ;
WS : [\t\r\n]+ -> skip ;
SP : ' ' ;
LESSTHAN : '<' ;
GREATERTHAN : '>' ;
HYPHEN : '-' ;
LEFTSQBRACKET : '[' ;
RIGHTSQBRACKET : ']' ;
fragment DIGIT : [0-9] ;
EQUALS : '=' ;
DOUBLEQOUTE : '"' ;
ID : ATOZ (ATOZ | DIGIT)* ;
fragment ATOZ : [a-z] ;
STRING : DOUBLEQOUTE (ESC | USASCII)* DOUBLEQOUTE ;
fragment ESC : '\\' ["\\\]] ;
fragment USASCII : [\u0020\u0021\u0023-\u005B\u005E-\u007E] ;
