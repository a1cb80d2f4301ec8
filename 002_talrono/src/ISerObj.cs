/*
 * Contract for objects that serialize themselves to a string through ser.
 */
using UnityEngine;

public interface ISerObj  {
    string ser();
}
