/*
 * Editor helper, run from the component's context menu, that lays out a grid of FightRole objects
 * copied from one template and assigns them to ft.roles.
 */
using UnityEngine;
using UnityEngine.UI;
using talrono.evderex;

public class PresetFight : MonoBehaviour
{
    public GameObject template;
    public Transform parent;
    public Fight ft;
    public int xlen = 3;
    public int ylen = 2;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
    /// <summary>
    /// Destroys every child FightRole except the one named "1", which preSet gives the template, so
    /// repeated runs do not pile up copies before the grid is rebuilt.
    /// </summary>
    [ContextMenu("preSetFight")]
    public void preSetFight()
    {
        FightRole[] all = transform.GetComponentsInChildren<FightRole>();
        foreach (var item in all)
        {
            if (item.gameObject.name != "1")
            {
                DestroyImmediate(item.gameObject);
            }
        }
        ft.roles = preSet(transform);
    }

    /// <summary>
    /// The template itself becomes index 0. Every other cell is a parented clone offset 230 units
    /// right per column and 560 down per row, with a row-major index; for example, with xlen 3, x=1
    /// and y=1 give index 4, named "5", at pos plus (230, -560). Each entry gets its posIndex
    /// before preSet is called on it.
    /// </summary>
    public FightRole[] preSet(Transform t)
    {
        Vector2 pos = template.GetComponent<RectTransform>().anchoredPosition;
        FightRole[] f = new FightRole[xlen * ylen];
        f[0] = template.GetComponent<FightRole>();
        for (int y = 0; y < ylen; y++)
        {
            for (int x = 0; x < xlen; x++)
            {
                Vector2 addPos = new Vector2(230*x, -y*560);

                GameObject go;
                var index = 0;
                if (x == 0 && y == 0)
                {
                    go = template;
                    index = 0;
                }
                else
                {
                    go = GameObject.Instantiate(template);
                    index = y*xlen + x;
                    RectTransform rt = go.GetComponent<RectTransform>();
                    rt.SetParent(parent, false);
                    rt.anchoredPosition = pos + addPos;
                }
                go.name = (index + 1).ToString();
                f[index] = go.GetComponent<FightRole>();
                f[index].posIndex = index;
                f[index].preSet();
            }
        }
        return f;
    }
}
