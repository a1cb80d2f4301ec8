/*
 * Checks a registration form as the user types: account length from 4 to 16, password length of at
 * least 6, and a matching confirmation. Account submission sends the name to the server and shows
 * zhError according to the reply. The submit button becomes interactable only after a check finds
 * the two password fields equal.
 */
using talrono.evderex;
using UnityEngine;
using UnityEngine.UI;

public class regist : MonoBehaviour {
    public InputField zh;
    public InputField mima1;
    public InputField mima2;
    public bool hasError;
    public Text mimaError;
    public Text mimaError2;
    public Text zhError;
    public Button submitBtn;

    /// <summary>
    /// Each time the form is shown, the error flag, the button and all three messages are reset.
    /// </summary>
    void OnEnable() {
        hasError = false;
        submitBtn.interactable = false;
        mimaError.enabled = false;
        mimaError2.enabled = false;
        zhError.enabled = false;
    }

    public void onChangeZH() {
        Debug.Log("onChangeZH");
        // Lengths 4 through 16 are valid, so 3 or 17 sets hasError; an invalid length sets the
        // flag but does not turn zhError on.
        if (zh.text.Length < 4) {
            hasError = true;
        } else if (zh.text.Length > 16) {
            hasError = true;
        } else {
            hasError = false;
            zhError.enabled = false;
        }
    }

    public void SubmitEventZhang() {
        // A short name shows a popup but does not end the method. hasError, as last set by
        // onChangeZH, decides whether the check request goes out.
        if (zh.text.Length < 4) {
            PopWindow.showOKWindow("账号长度最少4最多16");
        }
        Debug.Log("SubmitEventZhang");

        if (hasError == false) {
            CommonCMD c = new CommonCMD();
            c.attachInfo = zh.text;
            Net2.registRecvFunc(eCommand.resRegistCheckZH, onCheckre);
            Net2.sendMSG(eCommand.reqRegistCheckZH, c);
        }
    }
    public void onCheckre(IRecvMSGData d) {
        Debug.Log("onCheckre");
        CommonCMD c = Net2.deserMSG<CommonCMD>(d);
        // Any reply other than OK shows zhError.
        if (c.attachInfo == "OK") {
            zhError.enabled = false;
        } else {
            zhError.enabled = true;
        }
    }

    public void onMimaChange1() {

        // Fewer than 6 characters shows mimaError; the submit button is not affected.
        if (mima1.text.Length < 6) {
            mimaError.enabled = true;
        } else {
            mimaError.enabled = false;
        }
    }
    public void onMimaChange2() {
        Debug.Log("onMimaChange2");
        // The button depends only on the two fields being equal; length is reported separately
        // through mimaError.
        if (mima1.text == mima2.text) {
            submitBtn.interactable = true;
            mimaError2.enabled = false;
        } else {
            submitBtn.interactable = false;
            mimaError2.enabled = true;
        }
    }
    public void SubmitEventMima() {
        Debug.Log("SubmitEventMima");
        // CompareTo is a culture-sensitive comparison that returns 0 for equal strings, whereas ==
        // in onMimaChange2 compares ordinally.
        if (mima1.text.CompareTo(mima2.text) != 0) {
            mimaError2.enabled = true;
        } else {
            mimaError2.enabled = false;
            submitBtn.interactable = true;
        }
    }
}
