namespace RmrProtocol_V2
{
	/// <summary>
	/// Resource counts and child objects of this device model.
	/// </summary>
	public interface IGreenRiver64
	{
		CDevice Device {get; set;}
		uint BasicMicrophoneCount {get; }
		uint DanteInputCount {get; set;}
		uint DanteOutputCount {get; set;}
		uint OutputGRCount {get; }
		CBasicMicrophone GetBasicMicrophone(ushort index);
		CDanteInput GetDanteInput(ushort index);
		CDanteOutput GetDanteOutput(ushort index);
		COutputGR GetOutputGR(ushort index);
	}
}
