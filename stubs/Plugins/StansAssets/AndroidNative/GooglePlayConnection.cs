// Stand-in for Stan's Assets GooglePlayConnection: no Google sign-in; Connect() signs in a local player at once and
// reports through the same static actions. The connection is not kept across restarts (the game connects on demand).
using System;
using UnityEngine;

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }
public enum GP_ConnectionResultCode { SUCCESS }

public class GooglePlayConnectionResult {
	public GP_ConnectionResultCode code;
	public bool IsSuccess { get { return code == GP_ConnectionResultCode.SUCCESS; } }
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection> {
	public static Action<GooglePlayConnectionResult> ActionConnectionResultReceived = delegate { };
	public static Action ActionPlayerConnected = delegate { };
	static GPConnectionState _state;
	public static GPConnectionState State { get { return _state; } }

	internal static void Reset() {
		_state = GPConnectionState.STATE_DISCONNECTED;
		ActionConnectionResultReceived = delegate { };
		ActionPlayerConnected = delegate { };
	}

	public void Connect() {
		if (_state == GPConnectionState.STATE_CONNECTED) return;
		_state = GPConnectionState.STATE_CONNECTED;
		Engine.Device("google play: signed in as " + GooglePlayManager.Instance.player.name);
		ActionConnectionResultReceived(new GooglePlayConnectionResult());
		ActionPlayerConnected();
	}
}
