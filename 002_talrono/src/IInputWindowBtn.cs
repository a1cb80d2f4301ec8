/// <summary>
/// Contract for a component that opens an input window given one string.
/// </summary>
public interface IInputWindowBtn  {
    void openInputWindow(string a);
}
