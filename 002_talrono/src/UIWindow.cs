using UnityEngine;

/// <summary>
/// Base of full-screen windows (Tollgate). It adds nothing to MonoBehaviour; it lets a field hold
/// whichever window opened another (GiftPack.showby).
/// </summary>
public class UIWindow : MonoBehaviour
{
}
