/*
 * Serializable pair of a decoration's RectTransform and Image, editable in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class LandDecorate
{
    public RectTransform rect;
    public Image img;
}
