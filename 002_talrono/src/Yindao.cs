/*
 * Scales its Canvas to the screen once on Start and, as an IInputWindowBtn, saves the text it
 * receives as a step number through DataManager.
 */
using UnityEngine;

public class Yindao : MonoBehaviour, IInputWindowBtn {
    public PopUI popui;
    bool hasScreenScale = false;

    // Use this for initialization
    void Start() {
        // The flag limits setScreenScale to one call for the component's lifetime.
        if (hasScreenScale == false) {
            hasScreenScale = true;
            Canvas c = GetComponent<Canvas>();
            UICanvas.setScreenScale(c);
        }

    }
    public void openInputWindow(string str) {
        // Convert.ToInt32 throws FormatException on non-numeric text, and then no step is saved.
        DataManager.saveYindaoStep(System.Convert.ToInt32(str));
        Debug.Log(str);
    }
}
