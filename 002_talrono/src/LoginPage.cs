/*
 * Switches the password field between masked and plain text, following a state button.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginPage : MonoBehaviour
{
    public InputField normalpass;
    public StateBtn normalpassView;

    // Use this for initialization
    void Start()
    {

    }

    public void setNormalPassView()
    {
        if (normalpassView.isState1())
        {
            normalpass.contentType = InputField.ContentType.Password;
        }
        else
        {
            normalpass.contentType = InputField.ContentType.Standard;
        }

        // Reassigning the text and forcing a label update make the field redraw with the new
        // content type at once.
        normalpass.text = normalpass.text;
        normalpass.ForceLabelUpdate();

    }

}
