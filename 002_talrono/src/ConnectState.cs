/// <summary>
/// Connection states coded 0 to 3; INVALID is the default zero value.
/// </summary>
public enum ConnectState
{
    INVALID = 0,
    CONNECTING = 1,
    CONNECTED = 2,
    timeOut = 3
}
