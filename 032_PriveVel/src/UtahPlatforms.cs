/*
 * Names the platforms as an enum whose default, None, is 0.
 */
namespace PriveVel
   {
   public enum UtahPlatforms
      {
      None,
      GreenRiver,
      Timpanogos,
      Sundance,
      Ideal
      }
   }
