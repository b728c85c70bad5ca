namespace GRHandler
{
	/// <summary>
	/// All possible GR Handler return codes
	/// </summary>
	public enum GRHandlerReturnCodes
	{
		/// <summary>
		/// No error
		/// </summary>
		NoError,
		/// <summary>
		/// No solution name
		/// </summary>
		NoSolutionName,
		/// <summary>
		/// Failed to set system file packet data
		/// </summary>
		SetSystemFilePacketDataFailure,
		/// <summary>
		/// Failed to create new archive for transfer
		/// </summary>
		ArchiveCreationFailure,
		/// <summary>
		/// Failed to get translated configuration
		/// </summary>
		SolutionTranslationFailure,
		/// <summary>
		/// Failed to transfer solution
		/// </summary>
		SolutionFileTransferFailure,
		/// <summary>
		/// Failed to transfer translated configuration
		/// </summary>
		TranslatedConfigTransferFailure,
		/// <summary>
		/// Failed to cleanup remote folder
		/// </summary>
		RemoteDirectoryCleanupFailure,
		/// <summary>
		/// Failed to activate solution
		/// </summary>
		SolutionActivationFailure
	}
}
