/*
 * An info popup for the selected stage. show fills the title, type, up to five awards and star
 * count, then Update eases the popup and its pointer toward the tile's TollgateInfoPos each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TollgateInfoView : MonoBehaviour {

    public Text nametxt;
    public Text typetxt;

    public CommodityView[] awardlist;

    public CardStarView star;

    public RectTransform dir;
    public RectTransform self;

	TollgateInfoPos despos;

	bool move;

    void Update()
    {
		if(move){
			bool end = true;
			// Each frame moves 35% of the remaining distance, so a gap of 100 becomes 65, then
			// 42.25. Within 4 units both parts snap into place and movement stops.
			if(Vector2.Distance(self.anchoredPosition,despos.infoPos)>4){
				self.anchoredPosition = Vector2.Lerp(self.anchoredPosition,despos.infoPos,0.35f);
				end = false;
			}
			if(Vector2.Distance(dir.anchoredPosition,despos.dirpos)>4){
				dir.anchoredPosition = Vector2.Lerp(dir.anchoredPosition,despos.dirpos,0.35f);
				end = false;
			}

			if(end){
				self.anchoredPosition = despos.infoPos;
				dir.anchoredPosition = despos.dirpos;
				move = false;
			}
		}
    }

    public void show(tollgateConfig config, string type, UnLockType t,TollgateInfoPos infopos)
    {
        gameObject.SetActive(true);
        nametxt.text = "关卡标题:" + config.title;


		typetxt.text = "关卡类型:"+type;

		despos = infopos;

		// despos refers to the tile's component, so this overwrites its stored pointer y with one
		// of two fixed values, chosen by sign.
		if(despos.dirpos.y<0){
            despos.dirpos = new Vector2(despos.dirpos.x, -189.4f);
        }else{
            despos.dirpos = new Vector2(despos.dirpos.x, 146.7f);
        }		
		dir.rotation = despos.dirRotate;
        move = true;
        var awards = new System.Collections.Generic.List<int>(
            new int[]{
                config.award1,
                config.award2,
                config.award3,
				config.award4,
				config.award5,
				config.award8,
				config.award9,
                config.award10
            });
        // -1 entries are removed so real award ids fill slots from the first. Ids 12, -1, 30 fill
        // slots 0–1, hide slots 2–4, and slots past index 4 are left untouched.
        awards.RemoveAll((int a)=>{ return a== -1;});
        
        for(int i = 0;i<awardlist.Length;i++)
        {
            if (i == 5) break;
            if (i < awards.Count)
            {
                var con = commodityConfigLoader.GetConfig(awards[i]);
                awardlist[i].init(con);
            }
            else
            {
                awardlist[i].hide();
            }
        }

        int ti = (int)t;
        star.setStar(ti, CharmType.N);
    }

    public void hide()
    {

		
        gameObject.SetActive(false);
    }
}
