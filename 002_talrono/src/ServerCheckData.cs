/// <summary>
/// Holds three string fields, with warning 0649 (field never assigned) muted.
/// </summary>
public class ServerCheckData {
#pragma warning disable 0649
	public string ts;
	public string playerID;
	public string gameAuthSign;
#pragma warning restore 0649
}
