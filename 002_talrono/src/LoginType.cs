/*
 * Component holding three GameObject references, zh, pt and yk, assigned in the editor.
 */
using UnityEngine;

public class LoginType : MonoBehaviour
{
    public GameObject zh;
    public GameObject pt;
    public GameObject yk;
}
