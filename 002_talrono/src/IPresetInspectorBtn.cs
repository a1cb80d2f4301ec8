/// <summary>
/// Contract for a preset action; ImgFiltter implements it and runs it from Start.
/// </summary>
public interface IPresetInspectorBtn {
    void preset();
}
