using System;
using Antlr4.Runtime.Misc;
using ErrorNodeImpl = Antlr4.Runtime.Tree.ErrorNodeImpl;
using IToken = Antlr4.Runtime.IToken;
using ParserRuleContext = Antlr4.Runtime.ParserRuleContext;
using TerminalNodeImpl = Antlr4.Runtime.Tree.TerminalNodeImpl;
namespace PriveVel {
/// <summary>
/// This class provides an empty implementation of <see cref="ICombined1Listener"/>,
/// which can be extended to create a listener which only needs to handle a subset
/// of the available methods.
/// </summary>
/// <remarks>
/// This class provides an empty implementation of <see cref="ICombined1Listener"/>,
/// which can be extended to create a listener which only needs to handle a subset
/// of the available methods.
/// </remarks>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
[System.CLSCompliant(false)]

public partial class Combined1BaseListener : ICombined1Listener {
    /// <summary>
    /// Enter a parse tree produced by the <c>peqfilter_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterPeqfilter_cmd([NotNull] Combined1Parser.Peqfilter_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>peqfilter_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitPeqfilter_cmd([NotNull] Combined1Parser.Peqfilter_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by <see cref="Combined1Parser.propertyKeyPair"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterPropertyKeyPair([NotNull] Combined1Parser.PropertyKeyPairContext context) { }
    /// <summary>
    /// Exit a parse tree produced by <see cref="Combined1Parser.propertyKeyPair"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitPropertyKeyPair([NotNull] Combined1Parser.PropertyKeyPairContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>route_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterRoute_cmd([NotNull] Combined1Parser.Route_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>route_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitRoute_cmd([NotNull] Combined1Parser.Route_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>set_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterSet_cmd([NotNull] Combined1Parser.Set_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>set_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitSet_cmd([NotNull] Combined1Parser.Set_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>hornfilter_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterHornfilter_cmd([NotNull] Combined1Parser.Hornfilter_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>hornfilter_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitHornfilter_cmd([NotNull] Combined1Parser.Hornfilter_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>shutdown_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterShutdown_cmd([NotNull] Combined1Parser.Shutdown_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>shutdown_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitShutdown_cmd([NotNull] Combined1Parser.Shutdown_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>loadac_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterLoadac_cmd([NotNull] Combined1Parser.Loadac_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>loadac_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitLoadac_cmd([NotNull] Combined1Parser.Loadac_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>clrmatrix_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterClrmatrix_cmd([NotNull] Combined1Parser.Clrmatrix_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>clrmatrix_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitClrmatrix_cmd([NotNull] Combined1Parser.Clrmatrix_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>crossoverfilter_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterCrossoverfilter_cmd([NotNull] Combined1Parser.Crossoverfilter_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>crossoverfilter_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitCrossoverfilter_cmd([NotNull] Combined1Parser.Crossoverfilter_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by <see cref="Combined1Parser.property4KeyPairList"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterProperty4KeyPairList([NotNull] Combined1Parser.Property4KeyPairListContext context) { }
    /// <summary>
    /// Exit a parse tree produced by <see cref="Combined1Parser.property4KeyPairList"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitProperty4KeyPairList([NotNull] Combined1Parser.Property4KeyPairListContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>executepreset_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterExecutepreset_cmd([NotNull] Combined1Parser.Executepreset_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>executepreset_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitExecutepreset_cmd([NotNull] Combined1Parser.Executepreset_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>reboot_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterReboot_cmd([NotNull] Combined1Parser.Reboot_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>reboot_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitReboot_cmd([NotNull] Combined1Parser.Reboot_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>defaultsytem_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterDefaultsytem_cmd([NotNull] Combined1Parser.Defaultsytem_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>defaultsytem_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitDefaultsytem_cmd([NotNull] Combined1Parser.Defaultsytem_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by <see cref="Combined1Parser.route_type"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterRoute_type([NotNull] Combined1Parser.Route_typeContext context) { }
    /// <summary>
    /// Exit a parse tree produced by <see cref="Combined1Parser.route_type"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitRoute_type([NotNull] Combined1Parser.Route_typeContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>get_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterGet_cmd([NotNull] Combined1Parser.Get_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>get_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitGet_cmd([NotNull] Combined1Parser.Get_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>clrroute_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterClrroute_cmd([NotNull] Combined1Parser.Clrroute_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>clrroute_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitClrroute_cmd([NotNull] Combined1Parser.Clrroute_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>shelvefilter_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterShelvefilter_cmd([NotNull] Combined1Parser.Shelvefilter_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>shelvefilter_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitShelvefilter_cmd([NotNull] Combined1Parser.Shelvefilter_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by <see cref="Combined1Parser.command_stmt"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterCommand_stmt([NotNull] Combined1Parser.Command_stmtContext context) { }
    /// <summary>
    /// Exit a parse tree produced by <see cref="Combined1Parser.command_stmt"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitCommand_stmt([NotNull] Combined1Parser.Command_stmtContext context) { }
    /// <summary>
    /// Enter a parse tree produced by <see cref="Combined1Parser.propertyList"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterPropertyList([NotNull] Combined1Parser.PropertyListContext context) { }
    /// <summary>
    /// Exit a parse tree produced by <see cref="Combined1Parser.propertyList"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitPropertyList([NotNull] Combined1Parser.PropertyListContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>callmacro_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterCallmacro_cmd([NotNull] Combined1Parser.Callmacro_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>callmacro_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitCallmacro_cmd([NotNull] Combined1Parser.Callmacro_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by <see cref="Combined1Parser.propertyValue"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterPropertyValue([NotNull] Combined1Parser.PropertyValueContext context) { }
    /// <summary>
    /// Exit a parse tree produced by <see cref="Combined1Parser.propertyValue"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitPropertyValue([NotNull] Combined1Parser.PropertyValueContext context) { }
    /// <summary>
    /// Enter a parse tree produced by <see cref="Combined1Parser.property3KeyPairList"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterProperty3KeyPairList([NotNull] Combined1Parser.Property3KeyPairListContext context) { }
    /// <summary>
    /// Exit a parse tree produced by <see cref="Combined1Parser.property3KeyPairList"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitProperty3KeyPairList([NotNull] Combined1Parser.Property3KeyPairListContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>delay_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterDelay_cmd([NotNull] Combined1Parser.Delay_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>delay_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitDelay_cmd([NotNull] Combined1Parser.Delay_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>notchfilter_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterNotchfilter_cmd([NotNull] Combined1Parser.Notchfilter_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>notchfilter_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitNotchfilter_cmd([NotNull] Combined1Parser.Notchfilter_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>clearfilter_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterClearfilter_cmd([NotNull] Combined1Parser.Clearfilter_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>clearfilter_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.non_parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitClearfilter_cmd([NotNull] Combined1Parser.Clearfilter_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by <see cref="Combined1Parser.location"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterLocation([NotNull] Combined1Parser.LocationContext context) { }
    /// <summary>
    /// Exit a parse tree produced by <see cref="Combined1Parser.location"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitLocation([NotNull] Combined1Parser.LocationContext context) { }
    /// <summary>
    /// Enter a parse tree produced by <see cref="Combined1Parser.propertyValueList"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterPropertyValueList([NotNull] Combined1Parser.PropertyValueListContext context) { }
    /// <summary>
    /// Exit a parse tree produced by <see cref="Combined1Parser.propertyValueList"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitPropertyValueList([NotNull] Combined1Parser.PropertyValueListContext context) { }
    /// <summary>
    /// Enter a parse tree produced by the <c>bandpassfilter_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterBandpassfilter_cmd([NotNull] Combined1Parser.Bandpassfilter_cmdContext context) { }
    /// <summary>
    /// Exit a parse tree produced by the <c>bandpassfilter_cmd</c>
    /// labeled alternative in <see cref="Combined1Parser.parameterized_cmds"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitBandpassfilter_cmd([NotNull] Combined1Parser.Bandpassfilter_cmdContext context) { }
    /// <summary>
    /// Enter a parse tree produced by <see cref="Combined1Parser.property2KeyPairList"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void EnterProperty2KeyPairList([NotNull] Combined1Parser.Property2KeyPairListContext context) { }
    /// <summary>
    /// Exit a parse tree produced by <see cref="Combined1Parser.property2KeyPairList"/>.
    /// <para>The default implementation does nothing.</para>
    /// </summary>
    /// <param name="context">The parse tree.</param>
    public virtual void ExitProperty2KeyPairList([NotNull] Combined1Parser.Property2KeyPairListContext context) { }
    /// <inheritdoc/>
    /// <remarks>The default implementation does nothing.</remarks>
    public virtual void EnterEveryRule([NotNull] ParserRuleContext context) { }
    /// <inheritdoc/>
    /// <remarks>The default implementation does nothing.</remarks>
    public virtual void ExitEveryRule([NotNull] ParserRuleContext context) { }
    /// <inheritdoc/>
    /// <remarks>The default implementation does nothing.</remarks>
    public virtual void VisitTerminal([NotNull] Antlr4.Runtime.Tree.ITerminalNode node) { }
    /// <inheritdoc/>
    /// <remarks>The default implementation does nothing.</remarks>
    public virtual void VisitErrorNode([NotNull] Antlr4.Runtime.Tree.IErrorNode node) { }
}
}
