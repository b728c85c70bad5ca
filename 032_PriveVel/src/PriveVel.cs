using System;
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using System.Collections;
using System.Linq.Expressions;
using System.ComponentModel;

using System.CodeDom.Compiler;
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace PriveVel
{
    public interface IErrorReporter
    {
        int Count{ get; }
        IEnumerable<string> Errors { get; }
        IEnumerable<string> Warnings { get; }
        bool HasErrors { get; }
        bool HasWarnings { get; } 
        void ReportWarning(string warning);
        void ReportWarning(string format, params object[] arg);
        void ReportError(string error);
        void ReportError(string format, params object[] arg);
        void ClearAll();
        void ClearErrors();
        void ClearWarnings();
    }

    [System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
    [System.CLSCompliant(false)]
    public interface ICombined1Listener : IParseTreeListener
    {
        /// <summary>
        /// Enter a parse tree produced by the <c>peqfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterPeqfilter_cmd([NotNull] Combined1Parser.Peqfilter_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>peqfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitPeqfilter_cmd([NotNull] Combined1Parser.Peqfilter_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="Combined1Parser.propertyKeyPair"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterPropertyKeyPair([NotNull] Combined1Parser.PropertyKeyPairContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="Combined1Parser.propertyKeyPair"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitPropertyKeyPair([NotNull] Combined1Parser.PropertyKeyPairContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>route_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterRoute_cmd([NotNull] Combined1Parser.Route_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>route_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitRoute_cmd([NotNull] Combined1Parser.Route_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>set_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterSet_cmd([NotNull] Combined1Parser.Set_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>set_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitSet_cmd([NotNull] Combined1Parser.Set_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>hornfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterHornfilter_cmd([NotNull] Combined1Parser.Hornfilter_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>hornfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitHornfilter_cmd([NotNull] Combined1Parser.Hornfilter_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>shutdown_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterShutdown_cmd([NotNull] Combined1Parser.Shutdown_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>shutdown_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitShutdown_cmd([NotNull] Combined1Parser.Shutdown_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>loadac_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterLoadac_cmd([NotNull] Combined1Parser.Loadac_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>loadac_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitLoadac_cmd([NotNull] Combined1Parser.Loadac_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>clrmatrix_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterClrmatrix_cmd([NotNull] Combined1Parser.Clrmatrix_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>clrmatrix_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitClrmatrix_cmd([NotNull] Combined1Parser.Clrmatrix_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>crossoverfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterCrossoverfilter_cmd([NotNull] Combined1Parser.Crossoverfilter_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>crossoverfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitCrossoverfilter_cmd([NotNull] Combined1Parser.Crossoverfilter_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="Combined1Parser.property4KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterProperty4KeyPairList([NotNull] Combined1Parser.Property4KeyPairListContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="Combined1Parser.property4KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitProperty4KeyPairList([NotNull] Combined1Parser.Property4KeyPairListContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>executepreset_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterExecutepreset_cmd([NotNull] Combined1Parser.Executepreset_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>executepreset_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitExecutepreset_cmd([NotNull] Combined1Parser.Executepreset_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>reboot_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterReboot_cmd([NotNull] Combined1Parser.Reboot_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>reboot_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitReboot_cmd([NotNull] Combined1Parser.Reboot_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>defaultsytem_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterDefaultsytem_cmd([NotNull] Combined1Parser.Defaultsytem_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>defaultsytem_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitDefaultsytem_cmd([NotNull] Combined1Parser.Defaultsytem_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="Combined1Parser.route_type"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterRoute_type([NotNull] Combined1Parser.Route_typeContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="Combined1Parser.route_type"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitRoute_type([NotNull] Combined1Parser.Route_typeContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>get_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterGet_cmd([NotNull] Combined1Parser.Get_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>get_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitGet_cmd([NotNull] Combined1Parser.Get_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>clrroute_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterClrroute_cmd([NotNull] Combined1Parser.Clrroute_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>clrroute_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitClrroute_cmd([NotNull] Combined1Parser.Clrroute_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>shelvefilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterShelvefilter_cmd([NotNull] Combined1Parser.Shelvefilter_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>shelvefilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitShelvefilter_cmd([NotNull] Combined1Parser.Shelvefilter_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterCommand_stmt([NotNull] Combined1Parser.Command_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitCommand_stmt([NotNull] Combined1Parser.Command_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="Combined1Parser.propertyList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterPropertyList([NotNull] Combined1Parser.PropertyListContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="Combined1Parser.propertyList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitPropertyList([NotNull] Combined1Parser.PropertyListContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>callmacro_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterCallmacro_cmd([NotNull] Combined1Parser.Callmacro_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>callmacro_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitCallmacro_cmd([NotNull] Combined1Parser.Callmacro_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="Combined1Parser.propertyValue"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterPropertyValue([NotNull] Combined1Parser.PropertyValueContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="Combined1Parser.propertyValue"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitPropertyValue([NotNull] Combined1Parser.PropertyValueContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="Combined1Parser.property3KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterProperty3KeyPairList([NotNull] Combined1Parser.Property3KeyPairListContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="Combined1Parser.property3KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitProperty3KeyPairList([NotNull] Combined1Parser.Property3KeyPairListContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>delay_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterDelay_cmd([NotNull] Combined1Parser.Delay_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>delay_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitDelay_cmd([NotNull] Combined1Parser.Delay_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>notchfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterNotchfilter_cmd([NotNull] Combined1Parser.Notchfilter_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>notchfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitNotchfilter_cmd([NotNull] Combined1Parser.Notchfilter_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>clearfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterClearfilter_cmd([NotNull] Combined1Parser.Clearfilter_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>clearfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitClearfilter_cmd([NotNull] Combined1Parser.Clearfilter_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="Combined1Parser.location"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterLocation([NotNull] Combined1Parser.LocationContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="Combined1Parser.location"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitLocation([NotNull] Combined1Parser.LocationContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="Combined1Parser.propertyValueList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterPropertyValueList([NotNull] Combined1Parser.PropertyValueListContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="Combined1Parser.propertyValueList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitPropertyValueList([NotNull] Combined1Parser.PropertyValueListContext context);
        /// <summary>
        /// Enter a parse tree produced by the <c>bandpassfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterBandpassfilter_cmd([NotNull] Combined1Parser.Bandpassfilter_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by the <c>bandpassfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitBandpassfilter_cmd([NotNull] Combined1Parser.Bandpassfilter_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="Combined1Parser.property2KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterProperty2KeyPairList([NotNull] Combined1Parser.Property2KeyPairListContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="Combined1Parser.property2KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitProperty2KeyPairList([NotNull] Combined1Parser.Property2KeyPairListContext context);
    }

    [System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
    [System.CLSCompliant(false)]
    public interface ICombined1Visitor<Result> : IParseTreeVisitor<Result>
    {
        /// <summary>
        /// Visit a parse tree produced by the <c>peqfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitPeqfilter_cmd([NotNull] Combined1Parser.Peqfilter_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="Combined1Parser.propertyKeyPair"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitPropertyKeyPair([NotNull] Combined1Parser.PropertyKeyPairContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>route_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitRoute_cmd([NotNull] Combined1Parser.Route_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>set_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitSet_cmd([NotNull] Combined1Parser.Set_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>hornfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitHornfilter_cmd([NotNull] Combined1Parser.Hornfilter_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>shutdown_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitShutdown_cmd([NotNull] Combined1Parser.Shutdown_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>loadac_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitLoadac_cmd([NotNull] Combined1Parser.Loadac_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>clrmatrix_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitClrmatrix_cmd([NotNull] Combined1Parser.Clrmatrix_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>crossoverfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitCrossoverfilter_cmd([NotNull] Combined1Parser.Crossoverfilter_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="Combined1Parser.property4KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitProperty4KeyPairList([NotNull] Combined1Parser.Property4KeyPairListContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>executepreset_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitExecutepreset_cmd([NotNull] Combined1Parser.Executepreset_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>reboot_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitReboot_cmd([NotNull] Combined1Parser.Reboot_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>defaultsytem_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitDefaultsytem_cmd([NotNull] Combined1Parser.Defaultsytem_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="Combined1Parser.route_type"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitRoute_type([NotNull] Combined1Parser.Route_typeContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>get_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitGet_cmd([NotNull] Combined1Parser.Get_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>clrroute_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitClrroute_cmd([NotNull] Combined1Parser.Clrroute_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>shelvefilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitShelvefilter_cmd([NotNull] Combined1Parser.Shelvefilter_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitCommand_stmt([NotNull] Combined1Parser.Command_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="Combined1Parser.propertyList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitPropertyList([NotNull] Combined1Parser.PropertyListContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>callmacro_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitCallmacro_cmd([NotNull] Combined1Parser.Callmacro_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="Combined1Parser.propertyValue"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitPropertyValue([NotNull] Combined1Parser.PropertyValueContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="Combined1Parser.property3KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitProperty3KeyPairList([NotNull] Combined1Parser.Property3KeyPairListContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>delay_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitDelay_cmd([NotNull] Combined1Parser.Delay_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>notchfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNotchfilter_cmd([NotNull] Combined1Parser.Notchfilter_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>clearfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitClearfilter_cmd([NotNull] Combined1Parser.Clearfilter_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="Combined1Parser.location"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitLocation([NotNull] Combined1Parser.LocationContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="Combined1Parser.propertyValueList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitPropertyValueList([NotNull] Combined1Parser.PropertyValueListContext context);
        /// <summary>
        /// Visit a parse tree produced by the <c>bandpassfilter_cmd</c>
        /// labeled alternative in <see cref="Combined1Parser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitBandpassfilter_cmd([NotNull] Combined1Parser.Bandpassfilter_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="Combined1Parser.property2KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitProperty2KeyPairList([NotNull] Combined1Parser.Property2KeyPairListContext context);
    }

    [System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
    [System.CLSCompliant(false)]
    public interface IIdealCmdGrammarListener : IParseTreeListener
    {
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.propertyKeyPair"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterPropertyKeyPair([NotNull] IdealCmdGrammarParser.PropertyKeyPairContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.propertyKeyPair"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitPropertyKeyPair([NotNull] IdealCmdGrammarParser.PropertyKeyPairContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.disable_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterDisable_stmt([NotNull] IdealCmdGrammarParser.Disable_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.disable_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitDisable_stmt([NotNull] IdealCmdGrammarParser.Disable_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.setfilter_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterSetfilter_stmt([NotNull] IdealCmdGrammarParser.Setfilter_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.setfilter_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitSetfilter_stmt([NotNull] IdealCmdGrammarParser.Setfilter_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.property4KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterProperty4KeyPairList([NotNull] IdealCmdGrammarParser.Property4KeyPairListContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.property4KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitProperty4KeyPairList([NotNull] IdealCmdGrammarParser.Property4KeyPairListContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.query_cmd"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterQuery_cmd([NotNull] IdealCmdGrammarParser.Query_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.query_cmd"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitQuery_cmd([NotNull] IdealCmdGrammarParser.Query_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.enable_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterEnable_stmt([NotNull] IdealCmdGrammarParser.Enable_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.enable_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitEnable_stmt([NotNull] IdealCmdGrammarParser.Enable_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.factoryrest_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterFactoryrest_stmt([NotNull] IdealCmdGrammarParser.Factoryrest_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.factoryrest_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitFactoryrest_stmt([NotNull] IdealCmdGrammarParser.Factoryrest_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.wait_cmd"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterWait_cmd([NotNull] IdealCmdGrammarParser.Wait_cmdContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.wait_cmd"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitWait_cmd([NotNull] IdealCmdGrammarParser.Wait_cmdContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.peq_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterPeq_stmt([NotNull] IdealCmdGrammarParser.Peq_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.peq_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitPeq_stmt([NotNull] IdealCmdGrammarParser.Peq_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.route_type"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterRoute_type([NotNull] IdealCmdGrammarParser.Route_typeContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.route_type"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitRoute_type([NotNull] IdealCmdGrammarParser.Route_typeContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.run_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterRun_stmt([NotNull] IdealCmdGrammarParser.Run_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.run_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitRun_stmt([NotNull] IdealCmdGrammarParser.Run_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.setroute_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterSetroute_stmt([NotNull] IdealCmdGrammarParser.Setroute_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.setroute_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitSetroute_stmt([NotNull] IdealCmdGrammarParser.Setroute_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.notch_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterNotch_stmt([NotNull] IdealCmdGrammarParser.Notch_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.notch_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitNotch_stmt([NotNull] IdealCmdGrammarParser.Notch_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.horn_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterHorn_stmt([NotNull] IdealCmdGrammarParser.Horn_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.horn_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitHorn_stmt([NotNull] IdealCmdGrammarParser.Horn_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterCommand_stmt([NotNull] IdealCmdGrammarParser.Command_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitCommand_stmt([NotNull] IdealCmdGrammarParser.Command_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.set_statment"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterSet_statment([NotNull] IdealCmdGrammarParser.Set_statmentContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.set_statment"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitSet_statment([NotNull] IdealCmdGrammarParser.Set_statmentContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.propertyList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterPropertyList([NotNull] IdealCmdGrammarParser.PropertyListContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.propertyList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitPropertyList([NotNull] IdealCmdGrammarParser.PropertyListContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.restart_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterRestart_stmt([NotNull] IdealCmdGrammarParser.Restart_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.restart_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitRestart_stmt([NotNull] IdealCmdGrammarParser.Restart_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.propertyValue"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterPropertyValue([NotNull] IdealCmdGrammarParser.PropertyValueContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.propertyValue"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitPropertyValue([NotNull] IdealCmdGrammarParser.PropertyValueContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.bandpass_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterBandpass_stmt([NotNull] IdealCmdGrammarParser.Bandpass_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.bandpass_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitBandpass_stmt([NotNull] IdealCmdGrammarParser.Bandpass_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.reset_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterReset_stmt([NotNull] IdealCmdGrammarParser.Reset_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.reset_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitReset_stmt([NotNull] IdealCmdGrammarParser.Reset_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.setvaluefilter_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterSetvaluefilter_stmt([NotNull] IdealCmdGrammarParser.Setvaluefilter_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.setvaluefilter_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitSetvaluefilter_stmt([NotNull] IdealCmdGrammarParser.Setvaluefilter_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.property3KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterProperty3KeyPairList([NotNull] IdealCmdGrammarParser.Property3KeyPairListContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.property3KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitProperty3KeyPairList([NotNull] IdealCmdGrammarParser.Property3KeyPairListContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.routeid_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterRouteid_stmt([NotNull] IdealCmdGrammarParser.Routeid_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.routeid_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitRouteid_stmt([NotNull] IdealCmdGrammarParser.Routeid_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.crossover_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterCrossover_stmt([NotNull] IdealCmdGrammarParser.Crossover_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.crossover_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitCrossover_stmt([NotNull] IdealCmdGrammarParser.Crossover_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.shelving_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterShelving_stmt([NotNull] IdealCmdGrammarParser.Shelving_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.shelving_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitShelving_stmt([NotNull] IdealCmdGrammarParser.Shelving_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.location"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterLocation([NotNull] IdealCmdGrammarParser.LocationContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.location"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitLocation([NotNull] IdealCmdGrammarParser.LocationContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.propertyValueList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterPropertyValueList([NotNull] IdealCmdGrammarParser.PropertyValueListContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.propertyValueList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitPropertyValueList([NotNull] IdealCmdGrammarParser.PropertyValueListContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.delete_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterDelete_stmt([NotNull] IdealCmdGrammarParser.Delete_stmtContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.delete_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitDelete_stmt([NotNull] IdealCmdGrammarParser.Delete_stmtContext context);
        /// <summary>
        /// Enter a parse tree produced by <see cref="IdealCmdGrammarParser.property2KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterProperty2KeyPairList([NotNull] IdealCmdGrammarParser.Property2KeyPairListContext context);
        /// <summary>
        /// Exit a parse tree produced by <see cref="IdealCmdGrammarParser.property2KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitProperty2KeyPairList([NotNull] IdealCmdGrammarParser.Property2KeyPairListContext context);
    }

    [System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
    [System.CLSCompliant(false)]
    public interface IIdealCmdGrammarVisitor<Result> : IParseTreeVisitor<Result>
    {
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.propertyKeyPair"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitPropertyKeyPair([NotNull] IdealCmdGrammarParser.PropertyKeyPairContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.disable_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitDisable_stmt([NotNull] IdealCmdGrammarParser.Disable_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.setfilter_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitSetfilter_stmt([NotNull] IdealCmdGrammarParser.Setfilter_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.property4KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitProperty4KeyPairList([NotNull] IdealCmdGrammarParser.Property4KeyPairListContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.query_cmd"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitQuery_cmd([NotNull] IdealCmdGrammarParser.Query_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.enable_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitEnable_stmt([NotNull] IdealCmdGrammarParser.Enable_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.factoryrest_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitFactoryrest_stmt([NotNull] IdealCmdGrammarParser.Factoryrest_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.wait_cmd"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitWait_cmd([NotNull] IdealCmdGrammarParser.Wait_cmdContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.peq_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitPeq_stmt([NotNull] IdealCmdGrammarParser.Peq_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.route_type"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitRoute_type([NotNull] IdealCmdGrammarParser.Route_typeContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.run_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitRun_stmt([NotNull] IdealCmdGrammarParser.Run_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.setroute_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitSetroute_stmt([NotNull] IdealCmdGrammarParser.Setroute_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.notch_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNotch_stmt([NotNull] IdealCmdGrammarParser.Notch_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.horn_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitHorn_stmt([NotNull] IdealCmdGrammarParser.Horn_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.command_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitCommand_stmt([NotNull] IdealCmdGrammarParser.Command_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.set_statment"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitSet_statment([NotNull] IdealCmdGrammarParser.Set_statmentContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.propertyList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitPropertyList([NotNull] IdealCmdGrammarParser.PropertyListContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.restart_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitRestart_stmt([NotNull] IdealCmdGrammarParser.Restart_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.propertyValue"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitPropertyValue([NotNull] IdealCmdGrammarParser.PropertyValueContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.bandpass_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitBandpass_stmt([NotNull] IdealCmdGrammarParser.Bandpass_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.reset_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitReset_stmt([NotNull] IdealCmdGrammarParser.Reset_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.setvaluefilter_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitSetvaluefilter_stmt([NotNull] IdealCmdGrammarParser.Setvaluefilter_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.property3KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitProperty3KeyPairList([NotNull] IdealCmdGrammarParser.Property3KeyPairListContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.routeid_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitRouteid_stmt([NotNull] IdealCmdGrammarParser.Routeid_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.crossover_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitCrossover_stmt([NotNull] IdealCmdGrammarParser.Crossover_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.shelving_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitShelving_stmt([NotNull] IdealCmdGrammarParser.Shelving_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.location"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitLocation([NotNull] IdealCmdGrammarParser.LocationContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.propertyValueList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitPropertyValueList([NotNull] IdealCmdGrammarParser.PropertyValueListContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.delete_stmt"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitDelete_stmt([NotNull] IdealCmdGrammarParser.Delete_stmtContext context);
        /// <summary>
        /// Visit a parse tree produced by <see cref="IdealCmdGrammarParser.property2KeyPairList"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitProperty2KeyPairList([NotNull] IdealCmdGrammarParser.Property2KeyPairListContext context);
    }

    public interface ICommandCapability
    {
        bool MultiLocation { get; }
        bool GroupsInSrcLocation { get; }
        bool AllowMultipleProperties { get; }
    }
    public interface IMultiLocCapability : ICommandCapability
    {
        bool GroupsInDestLocation { get; }
    }

    [Flags]
    public enum IOFlowType
    {
        None = 0,
        In = 1,
        Out = 2
    }

    public interface IFilterCapability : ICommandCapability
    {
        Dictionary<FilterTypes, IOFlowType> FilterFlowTypes { get; }
    }

    public enum TimeUnits
    {
        None = 0,
        [Description("nanosecond")]
        Nanosecond = 1,
        [Description("millisecond")]
        Millisecond = 2,
        [Description("second")]
        Second = 3
    }

    public enum TimpCmdNouns
    {
        None = 0,
        route,
        location,
        filterlocation, 
        Macro,
        Preset,
        Configuration,
        // Named by 018's CmdVMHelper; no file gives its script keyword.
        Matrix
    }

}
