/*
 * The lexer of rfc5426.g4's parser. A syslog line is read field by field, each in its own mode,
 * so that one character gives the token the parser matches at that place: ' ' is SP between
 * fields and SPACE inside a BSD timestamp, '.' is DOT in a fractional second and Dot in an
 * address, 'T', 'Z' and the month names are timestamp tokens only inside the timestamp, and
 * names, hosts and message words may hold capitals. The tokens block keeps rfc5426.g4's numbers.
 */
lexer grammar rfc5426Lexer;

tokens { Dot, WS, SP, LESSTHAN, GREATERTHAN, HYPHEN, LEFTSQBRACKET, RIGHTSQBRACKET, EQUALS, DOUBLEQOUTE, ID, STRING,
         INT, MONTHS, COLON, COMMA, SPACE, DOT, PLUS, TEE, ZEE, JANUARY, FEBRUARY, MARCH, APRIL, MAY, JUNE,
         JULY, AUGUST, SEPTEMBER, OCTOBER, NOVEMBER, DECEMBER }

// <PRI>VERSION, then the space before the timestamp
LESSTHAN : '<' ;
GREATERTHAN : '>' ;
INT : DIGIT+ ;
SP : ' ' -> mode(TIMESTAMP) ;
WS : [\t\r\n]+ -> skip ;

mode TIMESTAMP;
// RFC 3339 date, the nil timestamp '-', or a BSD month name
TS_INT : DIGIT+ -> type(INT) ;
TS_HYPHEN : '-' -> type(HYPHEN) ;
TEE : 'T' -> mode(TIME) ;
MONTHS : ('Jan' | 'Feb' | 'Mar' | 'Apr' | 'May' | 'Jun' | 'Jul' | 'Aug' | 'Sep' | 'Oct' | 'Nov' | 'Dec') -> mode(BSDTIME) ;
TS_SP : ' ' -> type(SP), mode(FIELDS) ;

mode TIME;
// hh:mm:ss[.frac][Z|+hh:mm|-hh:mm] after the 'T'
TIME_INT : DIGIT+ -> type(INT) ;
COLON : ':' ;
DOT : '.' ;
PLUS : '+' ;
TIME_HYPHEN : '-' -> type(HYPHEN) ;
ZEE : 'Z' ;
TIME_SP : ' ' -> type(SP), mode(FIELDS) ;

mode BSDTIME;
// " d hh:mm:ss" or "dd hh:mm:ss" after the month; spaces are SPACE until the first ':'
BSD_INT : DIGIT+ -> type(INT) ;
SPACE : ' ' ;
BSD_COLON : ':' -> type(COLON), mode(TIME) ;

mode FIELDS;
// host, app name, process and message ids, structured data and the message words
FIELDS_SP : ' ' -> type(SP) ;
FIELDS_WS : [\t\r\n]+ -> skip ;
FIELDS_HYPHEN : '-' -> type(HYPHEN) ;
FIELDS_INT : DIGIT+ -> type(INT) ;
Dot : '.' ;
ID : ~[0-9\-. \t\r\n[\]="] ~[ \t\r\n[\]="]* ;
LEFTSQBRACKET : '[' -> pushMode(SDELEMENT) ;

mode SDELEMENT;
// [SD-ID name="value" ...]
SD_SP : ' ' -> type(SP) ;
EQUALS : '=' ;
STRING : '"' (ESC | USASCII)* '"' ;
SD_ID : ~[ \t\r\n[\]="]+ -> type(ID) ;
RIGHTSQBRACKET : ']' -> popMode ;

fragment DIGIT : [0-9] ;
fragment ESC : '\\' ["\\\]] ;
fragment USASCII : [\u0020\u0021\u0023-\u005B\u005E-\u007E] ;
