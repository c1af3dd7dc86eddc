/*
 * Integer-backed enumerations for games services: leaderboard scope and time span, connection and
 * achievement states, requests, logging, quests, real-time rooms and messages, turn-based matches,
 * invitations, app-state status codes and activity results. Most members carry explicit numbers,
 * so reordering them changes nothing, but changing a number changes what that integer maps to.
 */
using UnityEngine;

public enum GPCollectionType {
	GLOBAL = 0,
	FRIENDS = 1
}

/// <summary>
/// The members are declared longest first, but their values rise from TODAY = 0 to ALL_TIME = 2.
/// </summary>
public enum GPBoardTimeSpan {
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}


public enum GPConnectionState {
	
	STATE_UNCONFIGURED = 0,
	STATE_DISCONNECTED = 1, 
	STATE_CONNECTING = 2,
	STATE_CONNECTED = 3
}

public enum GPAchievementState {
	STATE_UNLOCKED = 0,
	STATE_REVEALED = 1,
	STATE_HIDDEN   = 2
}

public enum GPAchievementType {
	
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1
}

public enum GPGameRequestType
{
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}


/// <summary>
/// Severity rises from VERBOSE = 0 to ERROR = 3.
/// </summary>
public enum GPLogLevel {
	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3
};

//
// Quests
//

public enum GP_QuestsSelect{
	/// <summary>
	/// Selectors 1 to 6 share names and numbers with GP_QuestState; 101 and 102 select quests with
	/// no matching state.
	/// </summary>
	SELECT_UPCOMING = 1,
	SELECT_OPEN = 2,
	SELECT_ACCEPTED = 3,
	SELECT_COMPLETED = 4,
	SELECT_EXPIRED = 5,
	SELECT_FAILED = 6,
	SELECT_COMPLETED_UNCLAIMED = 101,
	SELECT_ENDING_SOON = 102,
}

public enum GP_QuestSortOrder{
	SORT_ORDER_RECENTLY_UPDATED_FIRST = 0,
	SORT_ORDER_ENDING_SOON_FIRST = 1
}

public enum GP_QuestState{
	STATE_UPCOMING = 1,
	STATE_OPEN = 2,
	STATE_ACCEPTED = 3,
	STATE_COMPLETED = 4,
	STATE_EXPIRED = 5,
	STATE_FAILED = 6,
}


//
// Real-time messaging
//


public enum GP_RTM_RoomStatus{
	/// <summary>
	/// This negative value sits outside the 0 to 3 range of the real room statuses.
	/// </summary>
	ROOM_VARIANT_DEFAULT = -1,
	ROOM_STATUS_INVITING = 0,
	ROOM_STATUS_AUTO_MATCHING = 1,
	ROOM_STATUS_CONNECTING = 2,
	ROOM_STATUS_ACTIVE = 3
}




public enum GP_RTM_ParticipantStatus
{
	STATUS_NOT_INVITED_YET = 0,
	STATUS_INVITED = 1,
	STATUS_JOINED = 2,
	STATUS_DECLINED = 3,
	STATUS_LEFT = 4,
	STATUS_FINISHED = 5,
	STATUS_UNRESPONSIVE = 6,
}


/// <summary>
/// Holds the same two values as GP_RTM_MessageType, under different names.
/// </summary>
public enum GP_RTM_PackageType{
	RELIABLE = 0,
	UNRELIABLE = 1
}

public enum GP_RTM_MessageType{
	Reliable = 0,
	Unreliable = 1
}
//
// TBM
//

public enum GP_TBM_MatchStatus
{
	MATCH_STATUS_AUTO_MATCHING = 0,
	MATCH_STATUS_ACTIVE = 1,
	MATCH_STATUS_COMPLETE = 2,
	MATCH_STATUS_EXPIRED = 3,
	MATCH_STATUS_CANCELED = 4,
}

public enum GP_InvitationType {
	INVITATION_TYPE_REAL_TIME = 0,
	INVITATION_TYPE_TURN_BASED = 1
}



//
// App State
//

public enum GP_AppStateStatusCodes
{
	/// <summary>
	/// The codes are not contiguous: 8 to 13 are unused, and the write and key errors start at
	/// 2000.
	/// </summary>
	STATUS_OK = 0,
	STATUS_INTERNAL_ERROR = 1,
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,
	STATUS_NETWORK_ERROR_STALE_DATA = 3,
	STATUS_NETWORK_ERROR_NO_DATA = 4,
	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
	STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
	STATUS_DEVELOPER_ERROR = 7,
	STATUS_INTERRUPTED = 14,
	STATUS_TIMEOUT = 15,
	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
	STATUS_WRITE_SIZE_EXCEEDED = 2001,
	STATUS_STATE_KEY_NOT_FOUND = 2002,
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
}


public enum GP_GamesActivityResultCodes{
	
	/// <summary>
	/// The first three values match AdroidActivityResultCodes; the error codes start at 10001.
	/// </summary>
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,
	// internal errors
	RESULT_RECONNECT_REQUIRED = 10001,
	RESULT_SIGN_IN_FAILED = 10002,
	RESULT_LICENSE_FAILED = 10003,
	RESULT_APP_MISCONFIGURED = 10004,
	RESULT_LEFT_ROOM = 10005,
	RESULT_NETWORK_FAILURE = 10006,
	RESULT_SEND_REQUEST_FAILED = 10007,
	RESULT_INVALID_ROOM = 10008,

}
