namespace GRHandler
{
	/// <summary>
	/// Marks a handler for one family of devices; GRHandler is the one for GR devices.
	/// </summary>
	public interface IAMDeviceFamilyHandler
	{
	}
}
