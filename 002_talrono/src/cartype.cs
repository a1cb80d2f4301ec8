/*
 * Car kinds with explicit codes 0 to 3; car is the default.
 */
using UnityEngine;

public enum cartype {
    car = 0,
    fangyu = 1,
    score = 2,
    citie = 3

}
