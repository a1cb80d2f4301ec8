/*
 * Builds a grayscale copy of img, cutting pixels at or below grayMask to transparent, and shows it
 * on outimg; it also has helpers that group pixels by hue into point trails drawn as tiny cubes.
 * Start calls preset, which starts simpleProc; pressing G raises grayMask and runs it again.
 * simpleProc stores the image size in the static texW and texH, which getPos and getLunKuoColor
 * divide by to get 0 to 1 coordinates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class ImgFiltter : MonoBehaviour ,IPresetInspectorBtn{
    public Texture2D img;
    public RawImage outimg;
    public int simpleStep = 1;
    public float grayMask = 0;
    public float grayMaskAdd = .1f;
	tempColorSapce tempcolor = new tempColorSapce();
	public List<float> hList = new List<float>() ; 
    public List<float> sList = new List<float>() ; 
    public List<float> vt = new List<float>() ;
    public struct HSV
    {
        public float h;
        public float s;
        public float v;
        public string toString()
        {
            return "h:" + h + " s:" + s + " v:" + v;
        }
    }
    void Start()
    {
        preset();
    }
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.G))
        {
            // Raises accumulate; once past 1 no grayscale value exceeds it, so the whole output
            // goes transparent.
            grayMask += grayMaskAdd;
            StartCoroutine(simpleProc());
        }
    }
    [ContextMenu("testsimple")]
    public void preset()
    {
        StartCoroutine(simpleProc());
    }
    IEnumerator  simpleProc()
    {
        outimg.texture = new Texture2D(img.width, img.height, TextureFormat.ARGB32, false);
        Texture2D outtex = outimg.texture as Texture2D;
        texH = img.height;
        texW = img.width;
        // Stride is tempcolor.sampleStep, which must be at least 1, since 0 never advances x or y.
        for (int x = 0; x < img.width; x += tempcolor.sampleStep)
        {
            for (int y = 0; y < img.height; y += tempcolor.sampleStep)
            {
				Color c = img.GetPixel(x,y);

                // With grayMask 0.3, a grayscale of 0.25 writes (0,0,0,0), while a grayscale of
                // 0.6 writes (0.6,0.6,0.6) with the source alpha.
                if (c.grayscale > grayMask)
                {
                    float gray = c.grayscale;
                    outtex.SetPixel(x, y, new Color(gray, gray, gray, c.a));
                }
                else
                {
                    outtex.SetPixel(x, y, new Color(0, 0, 0, 0));
                }
                
            }


        }
        outtex.Apply();
        // The whole pass runs before this single yield, so it finishes in the frame the coroutine
        // starts.
        yield return null;
    }
    static int texW;
    static int texH;
    Color getLeftColor(Texture2D img,int x,int y)
    {
        return img.GetPixel(x - 1, y);
    }
    Color getRightColor(Texture2D img, int x, int y)
    {
        return img.GetPixel(x + 1, y);
    }
    Color getUpColor(Texture2D img, int x, int y)
    {
        return img.GetPixel(x, y + 1);
    }
    Color getDownColor(Texture2D img, int x, int y)
    {
        return img.GetPixel(x, y - 1);
    }
    public class LineView
    {
        public GameObject root;
        int id;
        public LineView(int id)
        {
            this.id = id;
            root = new GameObject(id.ToString());
            root.transform.position = Vector3.zero;
        }
        public static Vector2 getPos(int x, int y)
        {
            // Pixel (64, 32) of a 128 by 128 image gives (0.5, 0.25).
            return new Vector2((float)x / texW, (float)y / texH);
        }
        public void addPos(Vector2 pos)
        {
            GameObject n = GameObject.CreatePrimitive(PrimitiveType.Cube);
            n.transform.parent = root.transform;
            n.transform.position = new Vector3(pos.x, pos.y, 0);
            n.transform.localScale = Vector3.one * 0.01f;
            // Red is id / 10: id 10 is full red, and id 3 gives 0.3.
            n.GetComponent<MeshRenderer>().material.color = new Color((float)id / 10, 0, 0);
        }
    }
    public class LinePos
    {
        LineView lv;
        public const float posinterval = 0.01f;
        public List<Vector2> poslist = new List<Vector2>();
        public Vector2 prePos1 = Vector2.zero;
        public Vector2 prePos2 = Vector2.zero;
        public LinePos(int key)
        {
            this.lv = new LineView(key);
        }
       /// <summary>
       /// Keeps a point only if it lies more than posinterval from the previous input, even when
       /// that input was dropped; the first input is measured from the zero vector.
       /// </summary>
       public void addPos(Vector2 pos)
        {
            var ds = posinterval;
            prePos1 = prePos2;
            prePos2 = pos;

            if (Vector2.Distance(prePos1, prePos2) > ds)
            {
                poslist.Add(pos);
                lv.addPos(pos);
            }
        }
    }
    LineView lv;

    /// <summary>
    /// Always drops a marker at the pixel, then returns the key of the first remembered hue within
    /// tolerance; an unmatched colour is stored under the next key, which is its list index, and -1
    /// is returned.
    /// </summary>
    int getLunKuoColor(HSV c, int x, int y)
    {
        if (lv == null)
            lv = new LineView(10);
        lv.addPos(new Vector2((float)x / texW, (float)y / texH));
        foreach (hsvlineTemp v in hsvlinetempvalue)
        {
            if (isNearValue(v.c, c))
            {
if(lines.ContainsKey(v.linekey))
                {
                    Vector2 pos = new Vector2((float)x / texW, (float)y / texH);
                    lines[v.linekey].addPos(pos);
                }
                else
                {
                    Debug.Log("add c:" + c.h);
                    // The first match for a key only creates its LinePos; points are added from
                    // the next match on.
                    lines.Add(v.linekey, new LinePos(v.linekey));
                }
                return v.linekey;
            }
        }
        hsvlineTemp tehp = new hsvlineTemp();
        tehp.c = c;
        tehp.linekey = hsvlinetempvalue.Count;
        hsvlinetempvalue.Add(tehp);
        
        return -1;
    }
    public struct hsvlineTemp
    {
        public HSV c;
        public int linekey;
    }
    public Dictionary<int, LinePos> lines = new Dictionary<int, LinePos>();
   

    List<hsvlineTemp> hsvlinetempvalue = new List<hsvlineTemp>();
  /// <summary>
  /// Scales hue to degrees and value by 23, derives a width from value and saturation, picks z by
  /// hue quadrant, and returns the length of (width, v, z).
  /// </summary>
  public float getColorValue10(HSV hsv)
    {
        float h = hsv.h*360;
        float v = hsv.v * 23f;
        float peak =Mathf.Tan(79)*v;
        float width = peak / 130f * hsv.s;

        float z = 0;
        if (h <= 90)
        {
            z = Mathf.Tan(h) * width;

        }
        if (h > 270)
        {
            // Every hue above 270 degrees becomes -90 here, so all such hues give the same z.
            h = -90;
            z = Mathf.Tan(h) * width;
        }
        if (h > 90 && h <= 180)
        {
            z = Mathf.Tan(h - 90) * width;
        }
        if (h > 180 && h <= 270)
        {
            z = -Mathf.Tan(h-180) * width;
        }

       
        return Vector3.Magnitude(new Vector3(width, v, z));
    }
    /// <summary>
    /// Only hue decides: true when the hues differ by under 0.02, so 0.50 matches 0.515 but not
    /// 0.53.
    /// </summary>
    public bool isNearValue(HSV v1,HSV v2)
    {
        float 容错 = 0.02f;
        if (Mathf.Abs(v1.h - v2.h) < 容错)
        {
            return true;
        }
        if (Mathf.Abs(v1.h - v2.h) < 容错)
        {
            return true;
        }
        if (Mathf.Abs(v1.h - v2.h) < 容错)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Adds h only if every stored entry differs from it by at least 1: with 10 stored, 10.5 is
    /// skipped and 11.2 is added.
    /// </summary>
    void 记忆轮廓颜色(float h)
    {
        bool canadd = true;
        foreach (float v in hList)
        {
            if( Mathf.Abs(v - h)<1)
            {
                canadd = false;
            }
        }
        if(canadd)
        {
            hList.Add(h);
        }
        
    }
}
public class tempColorSapce
{
    public class cn
    {
        public float v;
        public int number;
    }
    public List<cn> hc = new List<cn>();
    public List<cn> sc = new List<cn>();
    public List<cn> vc = new List<cn>();
    public int sampleStep = 1;
    public bool set(float h,float s ,float v)
    {
        // Each channel is updated before the results are combined, so no call is skipped; returns
        // true if any channel opened a new bucket.
        bool ret = set(h, hc, "h");
        bool ret2 = set(s, sc, "s");
        bool ret3 = set(v, vc, "v");
        return ret || ret2 || ret3;

    }
    /// <summary>
    /// Bumps the first bucket within 0.1 of f, else opens one with count 1: with a bucket at 0.3,
    /// 0.35 makes its count 2 and returns false, while 0.45 opens a new one.
    /// </summary>
    bool set(float f ,List<cn >c,string n)
    {
        float 容错 = 0.1f;
        bool canadd = true;
        foreach (cn temp in c)
        {
            if (Mathf.Abs(temp.v - f) < 容错)
            {
                canadd = false;
                temp.number++;
                break;
            }
        }
        if (canadd)
        {
            cn t = new cn();
            t.v = f;
            t.number = 1;
            c.Add(t);
            Debug.Log("add  " + n +":"+ f);
            return true;
        }
        return false;

    }
	public		void Log()
	{
		Debug.Log("tempcolor h:" + hc.Count);
		foreach (cn v in hc)
		{
			Debug.Log(v.v+","+v.number);
		}
        Debug.Log("tempcolor s:" + sc.Count);
        foreach (cn v in sc)
        {
            Debug.Log(v.v + "," + v.number);
        }
        Debug.Log("tempcolor v:" + vc.Count);
        foreach (cn v in vc)
        {
            Debug.Log(v.v + "," + v.number);
        }

    }
}
