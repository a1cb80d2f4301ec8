using System.Collections;
using UnityEngine;

/// <summary>
/// The rating stars of the result screen (Score): each time it is shown, starCount stars light one
/// after another.
/// </summary>
public class WanMeiScoreAnim : MonoBehaviour
{
    public GameObject[] stars;
    public float interval = 0.15f;
    public int starCount;

    void OnEnable()
    {
        StartCoroutine(showStars());
    }

    /// <summary>
    /// The count is cleared when hidden, so a showing that sets none (a fight win) lights no stars.
    /// </summary>
    void OnDisable()
    {
        starCount = 0;
    }

    IEnumerator showStars()
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(false);
        }
        for (int i = 0; i < starCount; i++)
        {
            yield return new WaitForSeconds(interval);
            stars[i].SetActive(true);
        }
    }
}
