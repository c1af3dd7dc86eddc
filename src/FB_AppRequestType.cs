/// <summary>
/// Enumerations of app request states and of request action kinds.
/// </summary>
public enum FBAppRequestState{
	Pending,
	Deleted
}


public enum FBAppRequestActionType{
	Send,
	AskFor,
	Turn,
	Undefined
}
