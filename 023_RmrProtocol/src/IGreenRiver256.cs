/*
 * Exposes a settable CDevice and three read-only counts: basic microphones, Dante units and output
 * objects.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IGreenRiver256
	{
		CDevice Device {get; set;}
		uint BasicMicrophoneCount {get; }
		uint DanteCount {get; }
		uint OutputGRCount {get; }

	}

}
