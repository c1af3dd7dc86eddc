/// <summary>
/// Enumerations of Android constants: zero-based calendar months, activity result codes, camera
/// capture modes, license check results and dialog outcomes.
/// </summary>
public enum AndroidMonth{
	JANUARY    = 0,
	FEBRUARY   = 1,
	MARCH      = 2,
	APRIL      = 3,
	MAY        = 4,
	JUNE       = 5,
	JULY       = 6,
	AUGUST     = 7,
	SEPTEMBER  = 8,
	OCTOBER    = 9,
	NOVEMBER   = 10,
	DECEMBER   = 11	
}

/// <summary>
/// A negative value marks success and zero marks cancellation; codes from 1 upward belong to the
/// app.
/// </summary>
public enum AdroidActivityResultCodes{
	RESULT_OK        = -1,
	RESULT_CANCELED  = 0,
	RESULT_FIRST_USER = 1
}

public enum AN_CameraCaptureType{
	Thumbnail     = 0,
	FullSizePhoto = 1
}

#region Android Results Proxy
/// <summary>
/// License outcomes run from 0 to 9, and only 0 means licensed.
/// </summary>
public enum AN_LicenseRequestResult{
	RESULT_LICENSED 				= 0,
	RESULT_RETRY 					= 1,
	RESULT_NOT_LICENSED 			= 2,
	ERROR_CHECK_IN_PROGRESS 		= 3,
	ERROR_INVALID_PACKAGE_NAME 		= 4, 
	ERROR_INVALID_PUBLIC_KEY 		= 5,
	ERROR_MISSING_PERMISSION 		= 6,
	ERROR_NON_MATCHING_UID 			= 7,
	ERROR_NOT_MARKET_MANAGED 		= 8, 
	ERROR_UNKNOWN 					=  9
}
#endregion

/// <summary>
/// With no explicit values, the members run from 0 to 5 in the order they are declared.
/// </summary>
public enum AndroidDialogResult{
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
	
}
