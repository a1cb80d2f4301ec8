/*
 * Plays a one-shot pop: play() sets a target scale and Update grows toward it, then eases the
 * scale back to one.
 */
using UnityEngine;

public class TransformScale1 : MonoBehaviour 
{
	public float speed = 0.3f;
	public float maxSizeScale = 1.5f;
	public Vector3 desSize ;
	bool isBiger;
	float minInterval;

	void Start () {
		
	}

    private void OnEnable() {
        desSize = Vector3.one;
    }
	
	// Update is called once per frame
	void Update () 
	{
		// Growth ends when the x scale is within minInterval of the target, or when it passes
		// maxSizeScale. After that the else branch shrinks the scale toward one until x is within
		// 0.02 of it.
		if (isBiger) {
			transform.localScale = Vector3.Lerp (transform.localScale, desSize, speed);
			float interval = Mathf.Abs (transform.localScale.x - desSize.x);
			if (interval < minInterval) {
				isBiger = false;
			}
			if (transform.localScale.x > maxSizeScale) {
				isBiger = false;
			}
		}else
		{
			if (Mathf.Abs (transform.localScale.x - 1) > 0.02f)
			{
				transform.localScale = Vector3.Lerp (transform.localScale, Vector3.one, speed);
			}
		}
	}

	/// <summary>
	/// The target is relative to the current scale. From scale 1, play(1.5) aims at 1.5 with
	/// minInterval 0.075, so growth stops once x exceeds 1.425.
	/// </summary>
	public void play(float scale){
		isBiger = true;
		desSize = transform.localScale * scale;
		minInterval = scale * 0.05f;
	}

    [ContextMenu("playtest")]
    public void playtest() {
        play(1.5f);
    }
}
