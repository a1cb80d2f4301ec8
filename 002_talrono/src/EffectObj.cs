/*
 * Plays a group of child particle systems, trail renderers, SpritAnim components and UI images as
 * one effect, then stops it after a precomputed length. preProcessEffect gathers the child
 * components, computes that length, and forces a stop so the effect starts hidden. play starts
 * every part and schedules stop through a coroutine; play1 does the same inline for a caller that
 * yields on it. WaitEffectPlayEnd lets a coroutine wait on isPlaying. The hasStop flag, cleared by
 * play and set by stop, is the shared state that makes stop act only once per play.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class WaitEffectPlayEnd : CustomYieldInstruction {

    public EffectObj obj;
    public WaitEffectPlayEnd(EffectObj e) {
        obj = e;
    }
    /// <summary>
    /// Reads isPlaying each frame, so a waiting coroutine resumes on the first frame after stop has
    /// set hasStop.
    /// </summary>
    public override bool keepWaiting {
        get {
            if (!obj.isPlaying) {
                return false;
            } else {
                return true;
            }
        }
    }
}

public class EffectObj : MonoBehaviour {

    [SerializeField]
    ParticleSystem[] particles;

    [SerializeField]
    TrailRenderer[] trails;

    [SerializeField]
    SpritAnim[] spanims;
    [SerializeField]
    Image[] imgs;

    [SerializeField]
    float effectLength;


    public EffectParent parentT = EffectParent.body;

    /// <summary>
    /// Starts true, so calling stop before any play does nothing.
    /// </summary>
    bool hasStop = true;

    void Start() {
    }



    public void play() {
        if (particles != null) {
            foreach(var p in particles) {
                p.Play();
            }
        }
        if (trails != null) {
            foreach(var t in trails) {
                // Trails are cleared rather than played, which removes points left over from the
                // previous play.
                t.Clear();
            }
        }
        if (spanims != null) {
            for (int i=0;i<spanims.Length;i++) {
                spanims[i].Play();
            }
        }
        if (imgs != null) {
            for (int i = 0; i < imgs.Length; i++) {
                imgs[i].enabled = true;
            }
        }
        hasStop = false;
        // The stop is scheduled after length seconds. A length of 0 still waits at least one
        // frame.
        StartCoroutine(delayStop());
    }

    IEnumerator delayStop() {
        yield return new WaitForSeconds(length);
        stop();
    }

    /// <summary>
    /// play already schedules delayStop, so stop is reached twice here; the hasStop guard makes the
    /// second call do nothing.
    /// </summary>
    public IEnumerator play1() {
        play();
        yield return new WaitForSeconds(length);
        stop();
    }

	public void stop() {
        if (!hasStop) {
            if (particles != null) {
                foreach (var p in particles) {
                    p.Stop();
                }
            }
            if (trails != null) {
                foreach (var t in trails) {
                }
            }
            if (spanims != null) {
                for (int i = 0; i < spanims.Length; i++) {
                    spanims[i].Stop();
                }
            }
            if (imgs != null) {
                for (int i = 0; i < imgs.Length; i++) {
                    imgs[i].enabled = false;
                }
            }
            hasStop = true;
        }     
    }

    public bool isPlaying {
        get {
            return !hasStop;
        }
    }

    public float length {
        get {
            return effectLength;
        }
    }

    public void preProcessEffect() {
        particles = GetComponentsInChildren<ParticleSystem>();
        trails = GetComponentsInChildren<TrailRenderer>();
        spanims = GetComponentsInChildren<SpritAnim>();
        imgs = GetComponentsInChildren<Image>();
        effectLength = calculateEffectLength();
        foreach (var p in particles) {
            p.playOnAwake = false;
        }
        // hasStop is cleared first so that stop really runs: it halts the particles and disables
        // the images it just collected.
        hasStop = false;
        stop();
    }

    /// <summary>
    /// Takes the longest duration among the particles and SpritAnims. For example, a 1.5 s particle
    /// and a 2 s SpritAnim give 2. A looping particle returns -1, which never beats the starting 0,
    /// so it adds nothing.
    /// </summary>
    private float calculateEffectLength() {
        float length = 0;
        foreach (var p in particles) {
            float len = getParticleLength(p);
            if (len > length) {
                length = len;
            }
        }
        for (int i = 0;i<spanims.Length;i++) {
            if (spanims[i].length() > length) {
                length = spanims[i].length();
            }
        }
        return length;
    }

    /// <summary>
    /// A disabled emission gives 0. With a constant rate of 0 or less, the result is delay plus
    /// lifetime: delay 0.5 and lifetime 2 give 2.5. Otherwise the result is delay plus the larger
    /// of duration and lifetime: delay 0, duration 5 and lifetime 1 give 5.
    /// </summary>
    private float getParticleLength(ParticleSystem ps) {
        float result = 0;
        if (ps.emission.enabled) {
            if (ps.loop) {
                return -1;
            }
            float length = 0;
            if(((ParticleSystem.MinMaxCurve)ps.emission.rate).constant <= 0) {
                length = ps.startDelay + ps.startLifetime;
            } else {
                length = ps.startDelay + Mathf.Max(ps.duration, ps.startLifetime);
            }
            if (length > result) {
                result = length;
            }
        }
        return result;
    }

    /// <summary>
    /// Editor menu action that undoes preProcessEffect's playOnAwake=false. It needs particles to
    /// be filled already.
    /// </summary>
    [ContextMenu("setPlayOnAwake")]
    public void setPlayOnAwake() {
        foreach (var p in particles) {
            p.playOnAwake = true;
        }
    }
}
