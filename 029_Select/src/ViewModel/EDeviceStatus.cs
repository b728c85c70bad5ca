/*
 * Device health levels; the background brush converter colours Good, Warning and Error and leaves
 * Unknown black.
 */
using CommMgr;
using Select.Converters;
using Select.Properties;
using Select.ViewModel;

namespace Select.ViewModel
{
    #region enums
    public enum EDeviceStatus { Unknown, Good, Warning, Error };
    #endregion
}
