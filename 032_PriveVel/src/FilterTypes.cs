/*
 * Gives each filter kind and response family its own bit, so one value can hold several, such as
 * HighPass | Butterworth (0x82).
 */
using System;
using System.ComponentModel;

namespace PriveVel
{
     [Flags]
     public enum FilterTypes
     {
         /// <summary>
         /// None is zero, so HasFlag(None) is true for every value; test it with equality instead.
         /// </summary>
         [Description("None")]
         None = 0x00,

         [Description("AllPass")]
         AllPass = 0x01,

         [Description("HighPass")]
         HighPass = 0x02,

         [Description("LowPass")]
         LowPass = 0x04,

         [Description("HighShelving")]
         HighShelve = 0x08,

         [Description("LowShelving")]
         LowShelve = 0x10,

         [Description("Notch")]
         Notch = 0x20,

         /// <summary>
         /// Peq takes 0x800, the top bit, despite its position.
         /// </summary>
         [Description("PEQ")]
         Peq = 0x800,

         [Description("Bessel")]
         Bessel = 0x40,

         [Description("Butterworth")]
         Butterworth = 0x80,

         [Description("LinkwitzRiley")]
         LinkWitzRiely = 0x100,

         [Description("Ducker")]
         Ducker = 0x200,

         [Description("CDHorn")]
         Horn = 0x400,
        }
}
