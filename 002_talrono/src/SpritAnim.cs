using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Frame-by-frame sprite animation on an Image, one of the parts EffectObj plays and stops.
/// </summary>
public class SpritAnim : MonoBehaviour
{
    public Image img;
    public Sprite[] sprites;
    public float frameTime = 0.1f;
    public bool loop;

    Coroutine playc;

    /// <summary>
    /// Starts again from the first frame.
    /// </summary>
    public void Play()
    {
        Stop();
        playc = StartCoroutine(playProc());
    }

    IEnumerator playProc()
    {
        int i = 0;
        while (true)
        {
            img.sprite = sprites[i];
            yield return new WaitForSeconds(frameTime);
            i++;
            if (i == sprites.Length)
            {
                if (!loop)
                {
                    playc = null;
                    yield break;
                }
                i = 0;
            }
        }
    }

    public void Stop()
    {
        if (playc != null)
        {
            StopCoroutine(playc);
            playc = null;
        }
    }

    /// <summary>
    /// Seconds one run takes. A looping animation has no end and gives -1, as a looping particle
    /// system does in EffectObj.
    /// </summary>
    public float length()
    {
        if (loop)
        {
            return -1;
        }
        return sprites.Length * frameTime;
    }
}
