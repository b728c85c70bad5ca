/*
 * Lists the command identifiers as an enum, and gives most of them a lowercase keyword in a
 * Description attribute, which is why System.ComponentModel is imported. NONE stands for no
 * command. The last eight members carry no keyword.
 */
using System.ComponentModel;

namespace PriveVel
   {
   public enum TimpCommandId
      {
      /// <summary>
      /// NONE is pinned to -1 so that SET takes 0 and each later member counts up by one from
      /// there. Inserting, removing or reordering members shifts every value after that point.
      /// </summary>
      [Description("none")]
      NONE = -1,
      [Description("set")]
      SET,
      [Description("get")]
      GET,
      [Description("query")]
      QUERY,
      [Description("route")]
      ROUTE,
      [Description("clrroute")]
      CLRROUTE,
      [Description("call")]
      CALL,
      [Description("execute")]
      EXECUTE,
      [Description("load")]
      LOAD,
      [Description("reboot")]
      REBOOT,
      [Description("restart")]
      RESTART,
      [Description("shutdown")]
      SHUTDOWN,
      [Description("connect")]
      CONNECT,
      [Description("disconnect")]
      DISCONNECT,
      /// <summary>
      /// The keyword is not the lowercased member name here, so a lookup by name and one by
      /// Description text give different strings.
      /// </summary>
      [Description("gpioupdate")]
      GPIOOUTPUTPINUPDATE,
      [Description("discovery")]
      DISCOVERY,
      /// <summary>
      /// The keyword "firmwarestate" differs from the member name FIRMWARESTATUS.
      /// </summary>
      [Description("firmwarestate")]
      FIRMWARESTATUS,
      [Description("firmwareupload")]
      FIRMWAREUPLOAD,
      [Description("getsystemfile")]
      GETSYSTEMFILE,
      [Description("getlivevalues")]
      GETLIVEVALUES,
      [Description("getlog")]
      GETLOG,
      [Description("setsystemfile")]
      SETSYSTEMFILE,
      [Description("vtable")]
      VTABLE,
      [Description("meter")]
      METER,
      [Description("wait")]
      WAIT,
      [Description("delay")]
      DELAY,
      [Description("run")]
      RUN,
      [Description("transfer")]
      TRANSFER,
      /// <summary>
      /// The keyword reverses the member name's word order.
      /// </summary>
      [Description("defaultsystem")]
      SYSTEMDEFAULT,
      [Description("factoryreset")]
      FACTORYRESET,
      [Description("version")]
      VERSION,
      /// <summary>
      /// Filter keywords drop the FILTER suffix and sometimes differ further, as "cdhorn" for
      /// HORNFILTER.
      /// </summary>
      [Description("peq")]
      PEQFILTER,
      [Description("allpass")]
      ALLPASSFILTER,
      [Description("lowpass")]
      LOWPASSFILTER,
      [Description("highpass")]
      HIGHPASSFILTER,
      [Description("cdhorn")]
      HORNFILTER,
      [Description("notch")]
      NOTCHFILTER,
      [Description("lowshelving")]
      LOWSHELVE,
      [Description("highshelving")]
      HIGHSHELVE,
      [Description("bessel")]
      BESSELFILTER,
      [Description("butterworth")]
      BUTTERWORTHFILTER,
      [Description("linkwitzriley")]
      LINKWITZRILEYFILTER,
      [Description("ducker")]
      DUCKER,
      [Description("clrmatrix")]
      CLRMATRIX,
      [Description("clrfilter")]
      CLRFILTER,
      [Description("filter")]
      FILTER,
      [Description("delete")]
      DELETE,
      [Description("enable")]
      ENABLE,
      [Description("disable")]
      DISABLE,
      // Named by 018's callers; no file gives their script keyword, so they carry no Description.
      Mute,
      Unmute,
      UnityGain,
      Matrix,
      Conjunction,
      RouteByName,
      MuteRoute,
      ConnectMatrix,
      }
   }
