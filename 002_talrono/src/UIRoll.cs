/*
 * Scrolls or flips the texture of a UI Image, mesh or sprite by writing its material's
 * mainTextureOffset and mainTextureScale. InvertUV.OwnMaterial gives an Image its own copy of a
 * shared default material, and UIRoll uses it so scrolling one object does not move others. UIRoll
 * then moves the offset each frame at a set speed.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Image))]
public class InvertUV : UnityEngine.MonoBehaviour
{
    Material mat;

    void Awake()
    {
        mat = GetComponent<Image>().material;
    }

    public void origin()
    {
        mat.mainTextureOffset = new Vector2(0, 0);
        mat.mainTextureScale = new Vector2(1, 1);
    }

    /// <summary>
    /// The Image's material, first replaced by a copy of its own when it is a shared default one.
    /// </summary>
    internal static Material OwnMaterial(Image tImage)
    {
        // Changing a shared default material would alter every Image that uses it, so those two
        // are copied first. A material that is already custom is used as is.
        if (tImage.material == tImage.defaultMaterial || tImage.material == Image.defaultETC1GraphicMaterial)
        {
            tImage.material = new Material(tImage.material);
        }
        return tImage.material;
    }

    [ContextMenu("invertY")]
    public void invertY()
    {
        mat = OwnMaterial(GetComponent<Image>());
        // An offset of 1 with a scale of -1 maps v to 1 - v, turning the texture upside down;
        // invertX does the same for u.
        mat.mainTextureOffset = new Vector2(0, 1);
        mat.mainTextureScale = new Vector2(1, -1);
    }
    [ContextMenu("invertX")]
    public void invertX()
    {
        mat = OwnMaterial(GetComponent<Image>());
        mat.mainTextureOffset = new Vector2(1, 0);
        mat.mainTextureScale = new Vector2(-1, 1);
    }
}
public class UIRoll : UnityEngine.MonoBehaviour {

    public Vector2 startpos;
    public float SpeedX = 0.0f;
    public float SpeedY = 0.0f;
    public bool repeat;

    Material mat;
    void OnEnable()
    {
        // Image, MeshRenderer and SpriteRenderer are checked in that order, and a later one
        // replaces an earlier one. Renderer.material gives the renderer its own material instance.
        Image tImage = this.GetComponent<Image>();
        if (tImage != null)
        {
            mat = InvertUV.OwnMaterial(tImage);
        }
        MeshRenderer tMeshRenderer = this.GetComponent<MeshRenderer>();
        if (tMeshRenderer != null)
        {
            mat = tMeshRenderer.material;
        }
        SpriteRenderer tSpritRenderer = this.GetComponent<SpriteRenderer>();
        if (tSpritRenderer != null)
        {
            mat = tSpritRenderer.material;
        }
        if (mat == null)
        {
            Debug.LogError("mat null:" + gameObject.name);
        }
        mat.mainTextureOffset = startpos;
    }
    public Vector2 offset;

    // Update is called once per frame
    void Update()
    {
        if (mat != null)
        {
            // Each axis is clamped to [-1, 1], and with repeat it jumps back to startpos instead.
            // For example, SpeedX 0.5 starting from 0 reaches 1 after 2 s.
            offset = new Vector2(offset.x + SpeedX * Time.deltaTime, offset.y + SpeedY * Time.deltaTime);
            if (offset.x >= 1)
            {
                offset.x = 1;
                if (repeat) { offset.x = startpos.x; }
            }
            // The negative X check uses -1, the same as the clamp and the Y axis. For example,
            // an offset of -1.2 is clamped back to -1 at once.
            if (offset.x <= -1)
            {
                offset.x = -1;
                if (repeat) { offset.x = startpos.x; }
            }


            if (offset.y >= 1)
            {
                offset.y = 1;
                if (repeat) { offset.y = startpos.y; }
            }
            if (offset.y <= -1)
            {
                offset.y = -1;
                if (repeat) { offset.y = startpos.y; }
            }
            mat.mainTextureOffset = offset;
        }
    }
}
