/*
 * True in the Windows editor or when appChild is "test" or "tiyan"; Main then shows its TEST node.
 */
using UnityEngine;
using UnityEngine.Networking;
using talrono.evderex;

public static class app {
	public static bool isInTestContext() {
		if (Application.platform == RuntimePlatform.WindowsEditor ||
			UpdateAPK3.codeVersionInfo.appChild == "test" ||
			UpdateAPK3.codeVersionInfo.appChild == "tiyan") {
			return true;
		}

		return false;
	}
}
