/*
 * Lists four Bluetooth connection states, ordered Unknown, NotFound, Found, Connected.
 */
namespace basic.communication{
	
	public enum BluetoothConnectionState {
		Unknown,
		NotFound,
		Found,
		Connected
	}

}
