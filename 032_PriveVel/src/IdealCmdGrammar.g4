/*
 * The macro command language: query, set (values, routes, filters), run, wait,
 * restart, factory reset, enable, disable and delete. One statement ends with ';'.
 */
grammar IdealCmdGrammar;

command_stmt
    : query_cmd
    | set_statment
    | run_stmt
    | factoryrest_stmt
    | restart_stmt
    | wait_cmd
    | enable_stmt
    | disable_stmt
    | delete_stmt
    | EOF
    ;

wait_cmd : WAIT_TOK (MS_TOK | NS_TOK | SECS_TOK)* (INTEGER | FLOAT) SEMICOLON ;

run_stmt : RUN_TOK IDENTIFIER SEMICOLON ;

factoryrest_stmt : FACTORYRESET_TOK SEMICOLON ;

restart_stmt : RESTART_TOK SEMICOLON ;

query_cmd : QUERY_TOK location propertyList SEMICOLON ;

set_statment : SET_TOK (setroute_stmt | setvaluefilter_stmt) SEMICOLON ;

setroute_stmt : routeid_stmt route_type (INTEGER | FLOAT) ;

delete_stmt : DELETE_TOK routeid_stmt SEMICOLON ;

enable_stmt : ENABLE_TOK (routeid_stmt | location) SEMICOLON ;

disable_stmt : DISABLE_TOK (routeid_stmt | location) SEMICOLON ;

routeid_stmt : ROUTE_TOK IDENTIFIER IDENTIFIER ;

route_type : CROSSPOINT_TOK | PREAEC_TOK | GATED_TOK | NONGATED_TOK | UNSIGNED_INT ;

setvaluefilter_stmt : location (propertyValueList | setfilter_stmt) ;

setfilter_stmt
    : FILTERTYPE_TOK
      ( NONE_TOK
      | peq_stmt
      | bandpass_stmt
      | horn_stmt
      | shelving_stmt
      | crossover_stmt
      | notch_stmt
      )
    ;

peq_stmt : PEQ_TOK COMMA property4KeyPairList ;

bandpass_stmt : (ALLPASS_TOK | HIGHPASS_TOK | LOWPASS_TOK) COMMA property2KeyPairList ;

horn_stmt : HORN_TOK COMMA property2KeyPairList ;

shelving_stmt : (HIGHSHELVE_TOK | LOWSHELVE_TOK) COMMA property3KeyPairList ;

crossover_stmt : (BESSEL_TOK | BUTTERWORTH_TOK | LINKWITZRILEY_TOK) COMMA property4KeyPairList ;

notch_stmt : NOTCH_TOK COMMA property3KeyPairList ;

reset_stmt : RESET_TOK IDENTIFIER ;

location : IDENTIFIER (PERIOD IDENTIFIER)* ;

propertyList : IDENTIFIER (COMMA IDENTIFIER)* ;

propertyValueList : propertyKeyPair (COMMA propertyKeyPair)* ;

property4KeyPairList : propertyKeyPair COMMA propertyKeyPair COMMA propertyKeyPair COMMA propertyKeyPair ;

property3KeyPairList : propertyKeyPair COMMA propertyKeyPair COMMA propertyKeyPair ;

property2KeyPairList : propertyKeyPair COMMA propertyKeyPair ;

propertyKeyPair : IDENTIFIER propertyValue ;

propertyValue : IDENTIFIER | INTEGER | FLOAT ;

QUERY_TOK : 'query' ;
SET_TOK : 'set' ;
RESTART_TOK : 'restart' ;
SHUTDOWN_TOK : 'shutdown' ;
RESET_TOK : 'reset' ;
RUN_TOK : 'run' ;
WAIT_TOK : 'wait' ;
MS_TOK : 'ms' ;
NS_TOK : 'ns' ;
SECS_TOK : 'secs' ;
GATED_TOK : 'Gated' ;
NONGATED_TOK : 'NonGated' ;
PREAEC_TOK : 'PreAEC' ;
CROSSPOINT_TOK : 'Crosspoint' ;
CLEAR_TOK : 'Clear' ;
NONE_TOK : 'none' ;
FACTORYRESET_TOK : 'factoryreset' ;
ROUTE_TOK : 'route' ;
FILTER_TOK : 'filter' ;
FILTERTYPE_TOK : 'FilterType' | 'filtertype' ;
PEQ_TOK : 'PEQ' ;
ALLPASS_TOK : 'AllPass' ;
HIGHPASS_TOK : 'HighPass' ;
LOWPASS_TOK : 'LowPass' ;
HORN_TOK : 'CDHorn' ;
BESSEL_TOK : 'Bessel' ;
BUTTERWORTH_TOK : 'Butterworth' ;
LINKWITZRILEY_TOK : 'LinkwitzRiley' ;
NOTCH_TOK : 'Notch' ;
HIGHSHELVE_TOK : 'HighShelving' ;
LOWSHELVE_TOK : 'LowShelving' ;
DUCKER_TOK : 'Ducker' ;
DELETE_TOK : 'delete' ;
ENABLE_TOK : 'enable' ;
DISABLE_TOK : 'disable' ;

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
