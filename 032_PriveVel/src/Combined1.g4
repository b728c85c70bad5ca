/*
 * The older macro command language: get, set, route, clrroute, clrmatrix, reboot,
 * shutdown, execute, call, load, delay, the filter commands and defaultsystem.
 * One statement ends with ';'.
 */
grammar Combined1;

command_stmt
    : get_cmd
    | set_cmd
    | route_cmd
    | clrroute_cmd
    | clrmatrix_cmd
    | shutdown_cmd
    | reboot_cmd
    | callmacro_cmd
    | loadac_cmd
    | executepreset_cmd
    | delay_cmd
    | peqfilter_cmd
    | bandpassfilter_cmd
    | crossoverfilter_cmd
    | notchfilter_cmd
    | hornfilter_cmd
    | shelvefilter_cmd
    | defaultsytem_cmd
    | clearfilter_cmd
    | EOF
    ;

callmacro_cmd : CALL_TOK IDENTIFIER SEMICOLON ;

loadac_cmd : LOAD_TOK IDENTIFIER SEMICOLON ;

executepreset_cmd : EXECUTE_TOK IDENTIFIER SEMICOLON ;

reboot_cmd : REBOOT_TOK SEMICOLON ;

shutdown_cmd : SHUTDOWN_TOK SEMICOLON ;

defaultsytem_cmd : DEFAULTSYSTEM_TOK SEMICOLON ;

clrroute_cmd : CLRROUTE_TOK IDENTIFIER IDENTIFIER SEMICOLON ;

clrmatrix_cmd : CLRMATRIX_TOK SEMICOLON ;

get_cmd : GET_TOK location propertyList SEMICOLON ;

set_cmd : SET_TOK location propertyValueList SEMICOLON ;

route_cmd : ROUTE_TOK IDENTIFIER IDENTIFIER route_type (INTEGER | FLOAT) SEMICOLON ;

delay_cmd : DELAY_TOK INTEGER SEMICOLON ;

route_type : GATED_TOK | NONGATED_TOK | PREAEC_TOK | CROSSPOINT_TOK | CLEAR_TOK | NONE_TOK | UNSIGNED_INT ;

peqfilter_cmd : PEQ_TOK location property4KeyPairList SEMICOLON ;

bandpassfilter_cmd : (ALLPASS_TOK | HIGHPASS_TOK | LOWPASS_TOK) location property2KeyPairList SEMICOLON ;

crossoverfilter_cmd : (BESSEL_TOK | BUTTERWORTH_TOK | LINKWITZRILEY_TOK) location property4KeyPairList SEMICOLON ;

notchfilter_cmd : NOTCH_TOK location property3KeyPairList SEMICOLON ;

hornfilter_cmd : HORN_TOK location property2KeyPairList SEMICOLON ;

shelvefilter_cmd : (HIGHSHELVE_TOK | LOWSHELVE_TOK) location property3KeyPairList SEMICOLON ;

clearfilter_cmd : CLEARFILTER_TOK location SEMICOLON ;

location : IDENTIFIER (PERIOD IDENTIFIER)* ;

propertyList : IDENTIFIER (COMMA IDENTIFIER)* ;

propertyValueList : propertyKeyPair (COMMA propertyKeyPair)* ;

property4KeyPairList : propertyKeyPair COMMA propertyKeyPair COMMA propertyKeyPair COMMA propertyKeyPair ;

property3KeyPairList : propertyKeyPair COMMA propertyKeyPair COMMA propertyKeyPair ;

property2KeyPairList : propertyKeyPair COMMA propertyKeyPair ;

propertyKeyPair : IDENTIFIER propertyValue ;

propertyValue : IDENTIFIER | INTEGER | FLOAT ;

GET_TOK : 'get' ;
SET_TOK : 'set' ;
ROUTE_TOK : 'route' ;
CLRROUTE_TOK : 'clrroute' ;
CLRMATRIX_TOK : 'clrmatrix' ;
REBOOT_TOK : 'reboot' ;
SHUTDOWN_TOK : 'shutdown' ;
EXECUTE_TOK : 'execute' ;
CALL_TOK : 'call' ;
LOAD_TOK : 'load' ;
GATED_TOK : 'Gated' ;
NONGATED_TOK : 'NonGated' ;
PREAEC_TOK : 'PreAEC' ;
CROSSPOINT_TOK : 'Crosspoint' ;
CLEAR_TOK : 'Clear' ;
NONE_TOK : 'None' ;
DEFAULTSYSTEM_TOK : 'defaultsystem' ;
PEQ_TOK : 'peq' ;
ALLPASS_TOK : 'allpass' ;
HIGHPASS_TOK : 'highpass' ;
LOWPASS_TOK : 'lowpass' ;
HORN_TOK : 'cdhorn' ;
BESSEL_TOK : 'bessel' ;
BUTTERWORTH_TOK : 'butterworth' ;
LINKWITZRILEY_TOK : 'linkwitzriley' ;
NOTCH_TOK : 'notch' ;
HIGHSHELVE_TOK : 'highshelving' ;
LOWSHELVE_TOK : 'lowshelving' ;
DELAY_TOK : 'delay' ;
DUCKER_TOK : 'ducker' ;
CLEARFILTER_TOK : 'clrfilter' ;

IDENTIFIER : [a-zA-Z_] [a-zA-Z_0-9]* ;
INTEGER : UNARY_OPERATOR? UNSIGNED_INT ;
FLOAT : UNARY_OPERATOR? UNSIGNED_FLOAT ;
UNARY_OPERATOR : '+' | '-' ;
UNSIGNED_FLOAT : DIGIT+ '.' DIGIT* | '.' DIGIT+ ;
UNSIGNED_INT : DIGIT+ ;
WS : [ \t]+ -> skip ;
NEWLINE : '\r'? '\n' -> skip ;
BLOCKCOMMENT : '/*' .*? '*/' -> skip ;
LINECOMMENT : '//' ~[\r\n]* -> skip ;
SEMICOLON : ';' ;
COMMA : ',' ;
PERIOD : '.' ;
STRING : '"' (~["\\\r\n] | '\\' .)* '"' ;
CHAR : '\'' (~['\\\r\n] | '\\' .) '\'' ;
fragment DIGIT : [0-9] ;
