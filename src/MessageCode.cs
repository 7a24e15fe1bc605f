using System;
using System.Diagnostics;

namespace WildfireOcpGui
{

	#region CPU/OCP messages

	/// <summary>
	/// CPU tx messages
	/// </summary>
	enum CPUMessage: int
	{
		/// <summary>
		///		No operation
		/// </summary>
		NoOperation = 0,

		/// <summary>
		/// Scan command
		/// </summary>
		StartCmd,
		/// <summary>
		/// Pause command
		/// </summary>
		PauseCmd,
		/// <summary>
		/// Lower Elevetaor command
		/// </summary>
		LowerElevatorCmd,
		/// <summary>
		/// Increment image address command
		/// </summary>
		IncrementImageAddressCmd,
		/// <summary>
		/// CycleTransportCmd
		/// </summary>
		CycleTransportCmd,
		/// <summary>
		/// Image calibration command
		/// </summary>
		ImageCalibrationCmd,
		/// <summary>
		/// UDDS calibration command
		/// </summary> 
		UddsCalibrationCmd,
		/// <summary>
		/// Omit Print command
		/// </summary>
		OmitPrintCmd,
		/// <summary>
		/// Omit Patch command
		/// </summary>
		OmitPatchCmd,
		/// <summary>
		/// Omit MultiFeed command
		/// </summary>
		OmitMultiFeedCmd,
		/// <summary>
		/// Override lamp wamup command
		/// </summary>
		OverrideLampWarmupCmd,
		/// <summary>
		/// self test command
		/// </summary> 
		SelfTestCmd,
		/// <summary>
		/// Print Test command
		/// </summary>
		PrintTestCmd,
		/// <summary>
		/// Patch test Cmd
		/// </summary>
		PatchTestCmd,
		///<summary>
		/// Elevator Position Cmd
		///</summary>
		SetElevatorPositionCmd,
		///<summary>
		/// Udds sensitivity cmd
		///</summary>
		SetUddsSensitivityCmd,
		/// <summary>
		/// Scanner life data request cmd
		/// </summary> 
		ScannerLifeDataRequestCmd,
		/// <summary>
		/// OCP response to CPU cmd
		/// </summary>
		OcpResponseToCmd,
		/// <summary>
		/// Count only mode command
		/// </summary>
		CountOnlyModeCmd,
		/// <summary>
		/// Set Scanner personality from OCP cmd
		/// </summary>
		SetScannerPersonalityFromOCPCmd,
		/// <summary>
		/// GMT clock from CPU
		/// </summary>
		GMTClockCmd,
		/// <summary>
		/// Activity Notification - Used for Energy star
		/// </summary>
		ActivityNotificationCmd,
		/// <summary> 
		/// End of job
		/// </summary>
		EndOfJobCmd,
		/// <summary>
		/// End of batch cmd
		/// </summary>
		EndOfBatchCmd,
		/// <summary>
		/// Sent to OCP by CPU to define target language
		/// </summary>
		LanguageCmd,
		/// <summary>
		/// Version Name
		/// </summary>
		VersionCmd,
		/// <summary>
		/// Printer Cmd
		/// </summary> 
		TogglePrinterCmd,
		/// <summary>
		/// Print Offset Cmd
		/// </summary>
		PrintOffsetCmd,
		/// <summary>
		/// Available Memory Cmd
		/// </summary>
		AvailableMemoryCmd,
		/// <summary>
		/// Sent to OCP to set the current feed mode.  This comment is usually sent when the user selects a
        /// fragile feed button in the options menu
		/// </summary>
		FragileFeedModeCmd,

		/// <summary>
		/// The number of commands
		/// </summary> 
		NumberOfCommands
	} //CPUMessage



	/// <summary> OCP rx messages</summary>
	enum OCPMessage: int
	{
		/// <summary>
		/// No operation
		/// </summary>
		NoOperation = 0,
		/// <summary>
		/// ScannerState cmd
		/// </summary> 
		ScannerStateCmd,
		/// <summary>
		/// Image header cmd
		/// </summary>
		ImageHeaderCmd,
		/// <summary>
		/// Image Calibration status cmd
		/// </summary> 
		ImageCalibrationStatusCmd,
		/// <summary>
		/// UDDS calibration status cmd
		/// </summary> 
		UddsCalibrationStatusCmd,
		/// <summary>
		/// Lamps ready cmd
		/// </summary>
		LampsReadyCmd,
		/// <summary>
		/// Interlock status cmd
		/// </summary>
		InterlockStatusCmd,
		/// <summary>
		/// Scanner configuration cmd
		/// </summary>
		ScannerConfigurationCmd,
		/// <summary>
		/// Scanner life data rsp cmd
		/// </summary> 
		ScannerLifeDataRspCmd,
		/// <summary>
		/// Is Printer enabled cmd
		/// </summary>
		IsPrinterEnabledCmd,
		/// <summary>
		/// Error Notification Cmd
		/// </summary>
		ErrorNotificationCmd,
		/// <summary>
		/// CPU response to OCP cmd
		/// </summary>
		CpuResponseToCmd,
		/// <summary>
		/// File download Cmd
		/// </summary>
		FileDownloadCmd,
		/// <summary>
		/// progress bar cmd
		/// </summary>
		ProgressBarCmd,
		/// <summary>
		/// Set Scanner Personality from CPU cmd
		/// </summary>
		SetScannerPersonalityFromCPUCmd,
		/// <summary>
		/// Request GMT clock
		/// </summary>
		RequestGMTClockCmd,
		/// <summary>
		/// Energy star count down cmd
		/// </summary>
		EnergyStarCountDownCmd,
		/// <summary>
		/// Patch test data cmd
		/// </summary>
		PatchTestDataCmd,
		/// <summary>
		/// Write file cmd
		/// </summary>
		WriteFileCmd,
		/// <summary>
		/// Language request cmd
		/// </summary>
		LanguageRequestCmd,
		/// <summary>
		/// Version request
		/// </summary>
		VersionRequest,
		/// <summary>
		/// Out of paper cmd
		/// </summary>
		OutOfPaperCmd,
		/// <summary>
		/// Image calibration Notify Cmd
		/// </summary>
		ImageCalibrationNotifyCmd,
		/// <summary>
		/// UDDS calibration notify Cmd
		/// </summary>
		UddsCalibrationNotifyCmd,
		/// <summary>
		/// Print Test notify Cmd
		/// </summary>
		PrintTestNotifyCmd,
		/// <summary>
		/// Patch Test notify Cmd
		/// </summary>
		PatchTestNotifyCmd,
		/// <summary>
		/// Count Only notify Cmd
		/// </summary>
		CountOnlyNotifyCmd,
		/// <summary>
		/// Paper Present cmd
		/// </summary>
		PaperPresentCmd,
		/// <summary>
		/// Mech calibration notify Cmd
		/// </summary>
		MechCalibrationNotifyCmd,
		/// <summary>
		/// No operation cmd
		/// </summary>
		NoOperationCmd,
 		/// <summary>
		/// Patch Readers Present cmd
		/// </summary>
		PatchReadersPresentCmd,
		/// <summary>
		/// Sent by OCP to tell CPU that the user selected a fragile feed mode.  This command is
        /// usually sent when the user selected a fragile button in the options menu
		/// </summary>
		FragileFeedModeNotifyCmd,

		/// <summary>
		/// The number of commands
		/// </summary>
		NumberOfCommands
	} //OCPMessage

	#endregion

    #region enums for OCP and CPU

	/// <summary> Scanner Modes </summary>
	enum ScannerMode
	{
		/// <summary> None </summary>
		None = 0,
		/// <summary> ImageCalibration </summary>
		ImageCalibration,
		/// <summary> UddsCalibration </summary>
		UddsCalibration,
		/// <summary> MechCalibration </summary>
		MechCalibration,
		/// <summary> CountOnlyMode </summary>
		CountOnlyMode,
		/// <summary> PrintTest </summary>
		PrintTest,
		/// <summary> PatchTest </summary>
		PatchTest,
		/// <summary> SelfTest </summary>
		SelfTest,
		/// <summary> MaxModes </summary>
		MaxModes
	} //ScannerMode

	/// <summary> Scanner States </summary>
	enum ScannerState
	{
		/// <summary> Init </summary>
		Init = 0, 
		/// <summary> EnergyStar </summary>
		EnergyStar, 
		/// <summary> Idle </summary>
		Idle, 
		/// <summary> Enabled </summary>
		Enabled,
		/// <summary> Scanning </summary>
		Scanning,
		/// <summary> Diagnostics </summary>
		Diagnostics, 
		/// <summary> Calibration </summary>
		Calibration,
		/// <summary> CriticalError </summary>
		CriticalError,
		/// <summary> MaxStates </summary>
		MaxStates
	} //ScannerState

	/// <summary>Error severity enum</summary>                           
	enum Severity
	{
		/// <summary> ESCRITICAL </summary>
		ESCRITICAL = 0,
		/// <summary> ESCORRECTABLEHALT </summary>
		ESCORRECTABLEHALT,
		/// <summary> ESCORRECTABLECLEARTOHALT </summary>
		ESCORRECTABLECLEARTOHALT,
		/// <summary> ESCORRECTABLECLEAR </summary>
		ESCORRECTABLECLEAR,
		/// <summary> ESLOGONLY </summary>
		ESLOGONLY,
		/// <summary> ESINFORMATIONAL </summary>
		ESINFORMATIONAL,
		/// <summary> UNDEFINED </summary>
		UNDEFINED
	} //Severity

	#endregion
}
