namespace DorbeMex
{
	/// <summary>
	/// Named only by IOutputLineGRAPHICEQ_0.SetValues. Version 1 has no GRAPHICEQ_0 block (no
	/// payload type, block number or constants), so nothing creates or fills one.
	/// </summary>
	public class COutputLineGRAPHICEQ_0
	{
	}
}
