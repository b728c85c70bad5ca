/*
 * Timestamps as RFC 3339 writes them (2003-10-11T22:14:15.003-07:00)
 * and as BSD syslog writes them (Oct 11 22:14:15).
 */
grammar rfc3339;

timestamp : newdatetime | olddatetime ;

newdatetime : fulldate TEE fulltime ;

olddatetime : partialdate SPACE hhmmss ;

partialdate : MONTHS SPACE datedigits ;

fulldate : INT HYPHEN INT HYPHEN INT ;

fulltime : partialtime timeOffset? ;

timesecfrac : DOT INT+ ;

timeOffset : ZEE | timeNumOffset ;

timeNumOffset : (HYPHEN | PLUS) INT COLON INT ;

partialtime : hhmmss timesecfrac? ;

hhmmss : INT COLON INT COLON INT ;

datedigits : (SPACE INT | INT) ;

INT : DIGIT+ ;
MONTHS : JANUARY | FEBRUARY | MARCH | APRIL | MAY | JUNE | JULY | AUGUST | SEPTEMBER | OCTOBER | NOVEMBER | DECEMBER ;
HYPHEN : '-' ;
COLON : ':' ;
COMMA : ',' ;
SPACE : ' ' ;
DOT : '.' ;
PLUS : '+' ;
TEE : 'T' ;
ZEE : 'Z' ;
JANUARY : 'Jan' ;
FEBRUARY : 'Feb' ;
MARCH : 'Mar' ;
APRIL : 'Apr' ;
MAY : 'May' ;
JUNE : 'Jun' ;
JULY : 'Jul' ;
AUGUST : 'Aug' ;
SEPTEMBER : 'Sep' ;
OCTOBER : 'Oct' ;
NOVEMBER : 'Nov' ;
DECEMBER : 'Dec' ;
fragment DIGIT : [0-9] ;
