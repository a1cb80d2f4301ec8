/// <summary>
/// Marks a window that a Pack's contextRef points at, so its elements can call back into it
/// (XieZhanWindow).
/// </summary>
public interface PackRef
{
}
