/*
 * Handles one fighter slot in the battle view, a head-bar health widget and a small config record.
 * FightRole.init takes blood values from a roleFightInfo and parks the slot off-screen, above or
 * below depending on whether its GameObject is named "1", "2" or "3"; moveToSite then slides it
 * into place. hitRole is a coroutine that plays one whole attack: it toggles side effects and the
 * portrait splash on the shared Fight, flies a bullet along a quadratic Bezier, applies the damage
 * to the target, shows crit or floating numbers and may trigger emoji reactions. Update on both
 * components eases the drawn health bar toward the current value each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class FightRole : MonoBehaviour
{
    public Fight ft;
    public RectTransform moveRect;
    public GameObject lightEffect;
    public int effColorIndex = 0;
    public FightEffColor shootStartEffect;
    public FightEffColor bombEffect;
    public FightEffColor shootBullet;
    public RectTransform baojiEffect;
    public Text baojiTxt;
    public GameObject deadEffect;
    public Text mybloodtxt;
    public RectTransform bloodRect;
    public Text bloodTxt;
    public RectTransform bloodTxtRect;
    public RectTransform baojiTxtRect;
    public Image emo;
    public CardFrame frame;
    public int posIndex;

    public Vector2 orgpos;
    public Vector2 orgsize;

    [HideInInspector]
    public Animator anim;

    //血量
    public int maxBlood;
    public int curBlood;

    public int curViewBlood;
    bool hasdead = false;
    public bool isDead = false;
    public roleFightInfo ri;
    /// <summary>
    /// Must run before init, moveToSite or hitRole, since those use moveRect and anim.
    /// </summary>
    public void preSet()
    {
        moveRect = GetComponent<RectTransform>();
        anim = GetComponentInChildren<Animator>();
    }
    // Update is called once per frame
    void Update()
    {
        // Moves the drawn value 15% of the way per frame and truncates it; with curViewBlood 1000
        // and curBlood 600 it becomes 940, drawn as 200 × 940 / 1000 = 188 px wide.
        curViewBlood = (int)Mathf.Lerp(curViewBlood, curBlood, 0.15f);
        int h = (int)(200f * curViewBlood / maxBlood);
        bloodRect.sizeDelta = new Vector2(h, bloodRect.sizeDelta.y);
    }
    public void init(roleFightInfo rf)
    {
        // A null slot is hidden and marked dead, so isdead, moveToSite and the emoji pass skip it
        // and hasInit returns false.
        if (rf == null)
        {
            gameObject.SetActive(false);
            hasdead = true;
            ri = null;
            return;
        }
        gameObject.SetActive(true);
        hasdead = false;
        ri = rf;
        deadEffect.gameObject.SetActive(false);
        baojiEffect.gameObject.SetActive(false);
        maxBlood = rf.ri.blood;
        curBlood = rf.ri.blood;
        curViewBlood = rf.ri.blood;
        mybloodtxt.text = curBlood.ToString() + "/" + maxBlood.ToString();
        frame.init(rf.ri);
        RectTransform rt = moveRect;
        // Upper slots start at y 850 and lower slots at -850, off-screen until moveToSite.
        if (isUpPos())
            rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, 850);
        else
            rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, -850);
    }

    public bool hasInit()
    {
        if (ri != null)
            return true;
        return false;
    }

    public void moveToSite()
    {
        // Dead slots stay where they are; live ones slide in 0.25 s to y 298 (upper) or -262
        // (lower).
        if (isdead())
            return;
        RectTransform rt = moveRect;
        if (isUpPos())
            StartCoroutine(RectFuncs.moveTo(rt, new Vector2(rt.anchoredPosition.x, 298f), 0.25f));
        else
            StartCoroutine(RectFuncs.moveTo(rt, new Vector2(rt.anchoredPosition.x, -262f), 0.25f));
    }

    void OnDisable()
    {
        // Releases the role icon held by the frame whenever the slot is disabled.
        frame.destoryRoleIcon();
    }

    /// <summary>
    /// The side comes only from the GameObject name; posIndex is used only by getTeamRole.
    /// </summary>
    bool isUpPos()
    {
        if (gameObject.name == "1" || gameObject.name == "2" || gameObject.name == "3")
            return true;
        return false;
    }

    bool isSelfTeam()
    {
        if (!isUpPos())
            return true;
        return false;
    }

    /// <summary>
    /// The muzzle point lies 105 units toward the opposing side; getBeShootPos uses 50 units for
    /// the impact point.
    /// </summary>
    Vector2 getShootPos()
    {
        if (isUpPos())
            return (transform as RectTransform).anchoredPosition - new Vector2(0, 105);
        return (transform as RectTransform).anchoredPosition + new Vector2(0, 105);
    }

    Vector2 getBeShootPos()
    {
        if (isUpPos())
            return (transform as RectTransform).anchoredPosition - new Vector2(0, 50);
        return (transform as RectTransform).anchoredPosition + new Vector2(0, 50);
    }

    /// <summary>
    /// Maps the config's highest charm type N, R, SR or UR to effect colour 0 to 3 for all three
    /// effects; any other value leaves them unchanged.
    /// </summary>
    void initHitColor()
    {
        switch (ConfigExtern.getMaxCharmT(ri.ri.config))
        {
            case CharmType.N:
                shootBullet.init(0);
                bombEffect.init(0);
                shootStartEffect.init(0);
                break;
            case CharmType.R:
                shootBullet.init(1);
                bombEffect.init(1);
                shootStartEffect.init(1);
                break;
            case CharmType.SR:
                shootBullet.init(2);
                bombEffect.init(2);
                shootStartEffect.init(2);
                break;
            case CharmType.UR:
                shootBullet.init(3);
                bombEffect.init(3);
                shootStartEffect.init(3);
                break;
            default:
                break;
        }
    }

    public IEnumerator hitRole(FightRole beHitRole, int remainBlood, bool iscri)
    {
        initHitColor();
        // Setting this side's flag clears the other side's flag; the side's chuji effect is
        // activated only when its flag was clear.
        if (isUpPos())
        {
            ft.hasDownChujiEff = false;
            if (!ft.hasUpChujiEff)
            {
                ft.hasUpChujiEff = true;
                ft.chujiEffectDifang.SetActive(true);
            }
        }
        else
        {
            ft.hasUpChujiEff = false;
            if (!ft.hasDownChujiEff)
            {
                ft.hasDownChujiEff = true;
                ft.chujiEffectSelf.SetActive(true);
            }
        }

        yield return new WaitForSeconds(0.5f);
        // The lower team shows its portrait with the "down" animation and the upper team uses the
        // "up" animation and the enemy image; the image is resized to native size once loaded.
        if (isSelfTeam())
        {
            ft.lihuiBg.SetActive(true);
            ft.lihuiEffectAnim.Play("down");
            ResExtern.setIMG(ft.lihuiEffectIMGSelf, ri.ri.getIMGRes(),
                () =>
                {
                    ft.lihuiEffectIMGSelf.SetNativeSize();
                }
                );
            ft.lihuiEffectNameSelf.text = ri.ri.config.name;
        }
        else
        {
            ft.lihuiBg.SetActive(true);
            ft.lihuiEffectAnim.Play("up");
            ResExtern.setIMG(ft.lihuiEffectIMGEnemy, ri.ri.getIMGRes(),
                () =>
                {
                    ft.lihuiEffectIMGEnemy.SetNativeSize();
                }
                );
            ft.lihuiEffectNameEnemy.text = ri.ri.config.name;
        }
        yield return new WaitForSeconds(0.9f);
        ft.chujiEffectDifang.SetActive(false);
        ft.chujiEffectSelf.SetActive(false);
        ft.lihuiBg.SetActive(false);
        lightEffect.transform.position = transform.position;
        lightEffect.SetActive(true);
        // Sibling index 6 makes the attacker draw after the siblings with lower indices.
        moveRect.SetSiblingIndex(6);
        shootStartEffect.rect.anchoredPosition = getShootPos();
        // Upper attackers rotate the effect by 180° so it faces downward.
        if (isUpPos())
            shootStartEffect.rect.rotation = Quaternion.Euler(0, 0, 180);
        else
            shootStartEffect.rect.rotation = Quaternion.identity;

        shootStartEffect.open();
        if (iscri)
        {
            Music.PlayAudioOnce("ms/baoji");
        }
        else
        {
            Music.PlayAudioOnce("ms/pugong");
        }
        yield return bulletMove(beHitRole);
        if (isUpPos())
        {
            beHitRole.anim.Play("dd");
        }
        else
        {
            beHitRole.anim.Play("mm");
        }
        bombEffect.rect.anchoredPosition = beHitRole.getBeShootPos();
        if (isUpPos())
            bombEffect.rect.rotation = Quaternion.Euler(0, 0, 180);
        else
            bombEffect.rect.rotation = Quaternion.identity;
        bombEffect.open();
        // Clamps the target's remaining blood to [0, curBlood], and add is the damage dealt; with
        // curBlood 500, a remainBlood of -20 gives 0 and add 500, and 700 gives 500 and add 0.
        if (remainBlood < 0)
            remainBlood = 0;
        if (remainBlood > beHitRole.curBlood)
            remainBlood = beHitRole.curBlood;
        int add = beHitRole.curBlood - remainBlood;
        beHitRole.curBlood = remainBlood;
        beHitRole.mybloodtxt.text = beHitRole.curBlood.ToString() + "/" + beHitRole.maxBlood.ToString();
        ft.updateHeadInfo();
        // Any value below 1 kills the target.
        if (beHitRole.curBlood < 1)
            beHitRole.onDead();
        // A crit shows the damage as a positive number at the target and hides it after 0.55 s; a
        // normal hit floats a negative number using the target's own text and coroutine.
        if (iscri)
        {
            baojiEffect.position = beHitRole.transform.position;
            baojiEffect.gameObject.SetActive(true);
            baojiTxt.text = add.ToString();
            StartCoroutine(baojiHide());
        }
        else
        {
            beHitRole.StartCoroutine(beHitRole.flyBloodTxt(-add, beHitRole.moveRect));
        }

        lightEffect.SetActive(false);
        // Emoji reactions play only after crits, before the 1.2 s pause that ends the attack.
        if (iscri)
        {
            yield return showEmo(beHitRole);
        }
        yield return new WaitForSeconds(1.2f);
        shootBullet.open();
        shootStartEffect.close();
        bombEffect.close();
        yield return new WaitForSeconds(0.2f);
    }

    IEnumerator baojiHide()
    {
        yield return new WaitForSeconds(0.55f);
        baojiEffect.gameObject.SetActive(false);
    }

    Vector2 getBullteControlPos()
    {
        if (isUpPos())
        {
            // Range(1, 3) returns 1 or 2, so each side is picked half the time; the point is 30–49
            // units sideways and 50–149 units back from the muzzle.
            if (UnityEngine.Random.Range(1, 3) == 1)
                return getShootPos() - new Vector2(UnityEngine.Random.Range(30, 50), UnityEngine.Random.Range(50, 150));
            else
                return getShootPos() - new Vector2(-UnityEngine.Random.Range(30, 50), UnityEngine.Random.Range(50, 150));
        }
        if (UnityEngine.Random.Range(1, 3) == 1)
            return getShootPos() + new Vector2(UnityEngine.Random.Range(30, 50), UnityEngine.Random.Range(50, 150));
        else
            return getShootPos() + new Vector2(-UnityEngine.Random.Range(30, 50), UnityEngine.Random.Range(50, 150));
    }

    /// <summary>
    /// Moves the bullet along a quadratic Bezier from the muzzle to the target's impact point and
    /// snaps it onto the impact point at the end, since the last t can pass 1.
    /// </summary>
    IEnumerator bulletMove(FightRole des)
    {
        Vector2 startPos = getShootPos();
        Vector2 controlPos = getBullteControlPos();
        Vector2 despos = des.getBeShootPos();
        shootBullet.rect.anchoredPosition = startPos;
        shootBullet.open();
        shootBullet.openQiu();
        float t = 0;
        float speed = 2;
        while (t <= 1)
        {
            yield return new WaitForEndOfFrame();
            t += Time.deltaTime * speed;
            // Lerp(2, 10, 0.2) is always 3.6, so t grows at 2 per second on the first frame and
            // 3.6 after that, and the flight lasts about 0.28 s.
            speed = Mathf.Lerp(2, 10, 0.2f);
            shootBullet.rect.anchoredPosition = Bezier.bezier2(startPos, controlPos, despos, t);
        }
        shootBullet.rect.anchoredPosition = despos;
        shootBullet.closeQiu();
    }

    /// <summary>
    /// Each living role reacts with a 50% chance; the attacker-side check and the target-side check
    /// are separate, and every shown emoji adds a 0.3 s pause.
    /// </summary>
    IEnumerator showEmo(FightRole beHitRole)
    {
        foreach (var r in ft.roles)
        {
            if (r.hasdead)
                continue;
            if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
            {
                if (r == this)
                {
                    r.showEmo(new string[] { "13", "14" });
                    yield return new WaitForSeconds(0.3f);
                }
                else if (r.isSameTeam(this))
                {
                    r.showEmo(new string[] { "01", "05", "13", "14", "08" });
                    yield return new WaitForSeconds(0.3f);
                }
                if (r == beHitRole)
                {
                    r.showEmo(new string[] { "09", "04" });
                    yield return new WaitForSeconds(0.3f);
                }
                else if (r.isSameTeam(beHitRole))
                {
                    r.showEmo(new string[] { "12", "11", "02", "06", "07" });
                    yield return new WaitForSeconds(0.3f);
                }
            }
        }

    }

    void showEmo(string[] randomEmo)
    {
        // Picks one name at random, loads "emo/" plus it, grows the image from 10×10 to 102×128
        // over 0.3 s, then disables it again through FuncTask.doOnceAfter.
        string one = randomEmo[UnityEngine.Random.Range(0, randomEmo.Length)];
        ResExtern.setIMG(emo, "emo/" + one, () =>
        {
            emo.enabled = true;
            emo.rectTransform.sizeDelta = new Vector2(10, 10);
            emo.StartCoroutine(RectFuncs.scale(emo.rectTransform, new Vector2(102, 128), 0.3f));
            FuncTask.doOnceAfter(1, () =>
            {
                emo.enabled = false;
            });
        }
        );
    }

    IEnumerator flyBloodTxt(int add, RectTransform startrect)
    {
        Text txt = bloodTxt;
        RectTransform txtrect = bloodTxtRect;
        txt.enabled = true;
        txt.text = add.ToString();
        txtrect.anchoredPosition = startrect.anchoredPosition;
        // The text rises 155 units, covering 10% of the remaining gap per frame (15.5 on the
        // first), and stops once it is within 3 units.
        float desy = txtrect.anchoredPosition.y + 155;
        while (desy - txtrect.anchoredPosition.y > 3)
        {
            yield return new WaitForEndOfFrame();
            float y = Mathf.Lerp(txtrect.anchoredPosition.y, desy, 0.1f);
            txtrect.anchoredPosition = new Vector2(txtrect.anchoredPosition.x, y);
        }
        txt.enabled = false;
    }

    FightRole[] getTeamRole()
    {
        FightRole[] teams = new FightRole[3];
        // Slots with posIndex 0 to 2 form one team from roles 0 to 2; every other posIndex maps to
        // roles 3 to 5.
        if (posIndex < 3)
        {
            teams[0] = ft.roles[0];
            teams[1] = ft.roles[1];
            teams[2] = ft.roles[2];
        }
        else
        {
            teams[0] = ft.roles[3];
            teams[1] = ft.roles[4];
            teams[2] = ft.roles[5];
        }
        return teams;
    }

    /// <summary>
    /// Two roles are on the same team when their name-based sides match.
    /// </summary>
    public bool isSameTeam(FightRole fr)
    {
        if (fr.isUpPos())
        {
            if (isUpPos())
                return true;
        }
        else
        {
            if (!isUpPos())
                return true;
        }
        return false;
    }

    public bool isdead()
    {
        return hasdead;
    }

    /// <summary>
    /// Marks the role dead at once and grays its frame; the dead effect appears 0.4 s later.
    /// </summary>
    public void onDead()
    {
        hasdead = true;
        frame.setGray();
        StartCoroutine(deadAnim());
    }
    IEnumerator deadAnim()
    {
        yield return new WaitForSeconds(0.4f);
        deadEffect.SetActive(true);
    }

}

public class FightRoleInfo : MonoBehaviour
{
    /// <summary>
    /// Bar width in units at full health, and the bar height stays at 33.
    /// </summary>
    const float maxBloodW = 313;
    public RectTransform bloodrect;
    public Text namet;
    public Image playerIcon;
    float curBloodPersent;
    float desBloodPersent;
    void Update()
    {
        if (curBloodPersent != desBloodPersent)
        {
            // Eases 20% per frame toward the target; going from 1 to 0.5, the first frame gives
            // 0.9, about 281.7 units wide.
            curBloodPersent = Mathf.Lerp(curBloodPersent, desBloodPersent, 0.2f);
            bloodrect.sizeDelta = new Vector2(maxBloodW * curBloodPersent, 33);
        }
    }
    public void init(string name, string iconres)
    {
        // Resets the bar to full, both drawn and target, before the name and icon are set.
        bloodrect.sizeDelta = new Vector2(maxBloodW, 33);
        curBloodPersent = 1;
        desBloodPersent = 1;
        namet.text = name;
        PlayerInfo.loadPlayerIcon(playerIcon, iconres);
    }
    public void setBlood(int cur, int max)
    {
        // Only the target ratio changes; Update animates the bar toward it.
        desBloodPersent = (float)cur / (float)max;
    }
}

/// <summary>
/// Holds a role key with its lv, star and pinjie values, assigned by the constructor in that order.
/// </summary>
public class ConfigFightRoleKeyAndLv
{
    public int rolekey;
    public int lv;
    public int star;
    public int pinjie;
    public ConfigFightRoleKeyAndLv(int key, int lv, int s, int p)
    {
        this.rolekey = key;
        this.lv = lv;
        this.star = s;
        this.pinjie = p;
    }
}
