/*
 * Holds one character card's state and derives its combat stats from the shared game config. That
 * state covers config, level and overflow experience, star, quality tier, fragments, equipment
 * slots, skins, liked gifts and a date timer. reCalculateProperty is the hub: init, the server
 * constructor, addFeelValue and onHecheng all call it. It converts overflow experience into
 * levels, sums the bonuses of equipped slots, and recomputes blood, attack, speed, critical and
 * combat power. Synthesis, promotion and equipment checks compare owned counts against thresholds
 * chosen by charm type, and they spend the player's gongde.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using talrono.evderex;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class RoleInfo
{
	public roleConfig config;
	public List<LikeItem> likeList;
	public List<LikeItem> verylikeList;
	public bool isFighting = false;
	public RoleInfo xiezhanRole;
	/// <summary>
	/// While true, isCanSetFight refuses this role.
	/// </summary>
	public bool isInXieZhan = false;
	CharmType _charmtype = CharmType.none;

	public int pinjie = 1; //品阶

	/// <summary>
	/// Index i is equipment slot i+1 in ZhuangbeiData lookups; reCalculateProperty adds a slot's
	/// bonuses only while its flag is true.
	/// </summary>
	public bool[] zhuangbeiState = new bool[6]; //装备状态

	Sprite _selCardFrame;
	Sprite _headSprite;
	/// <summary>
	/// Called from reCalculateProperty with the new level, once for each level gained.
	/// </summary>
	public Action<int> onlvUp;//当等级提升;

	private int _selCardIMGIndex;//当前选中的卡片图片

	/// <summary>
	/// -2 means no date and -1 means the date has ended; positive values are a countdown measured
	/// from dateRemainSetTime.
	/// </summary>
	public int dateRemainSeconds;	//约会时间限制剩余时间
	public DateTime dateRemainSetTime;

	/// <summary>
	/// -1 means not yet synthesized (see hasHecheng). hechengSuiPian sets it to 0, and JinJie
	/// raises it by one at a time up to 5. It also feeds the stat formulas as their star term.
	/// </summary>
	public int roleStar;//平民，可合成， 酷炫

	int _suiPianCount;
	public List<int> ownPifuIndexList;//皮肤 

	public int lv;//角色等级

	/// <summary>
	/// Experience not yet turned into levels; reCalculateProperty spends it and pins it to 1 once
	/// level 100 is reached.
	/// </summary>
	public int lvOverflowExp;//等级溢出经验

	public int blood;//血量
	public int ak;//攻
	public int speed;//速度
	public float critical;//暴击
	public int zhandouli;//战斗力

	/// <summary>
	/// 生成卡牌数据
	/// </summary>
	/// <param name="roleKey"></param>
	/// <param name="lv"></param>
	/// <param name="lvOverflowExp"></param>
	public RoleInfo(int roleKey, int lv, int lvOverflowExp, int roleStar, int suipianCount, int pinjie)
	{
		init(roleKey, lv, lvOverflowExp, roleStar, suipianCount,pinjie);

		likeList = new List<LikeItem>();
		verylikeList = new List<LikeItem>();
	}

	/// <param name="roleKey">卡牌id</param>
	/// <param name="lv">等级</param>
	/// <param name="lvOverflowExp">等级溢出经验</param>
	/// <param name="roleStar">合成个数</param>
	/// <param name="suipianCount">碎片个数</param>
	/// <param name="selCardIndex">选中卡牌图片序号</param>
	public RoleInfo(int roleKey, int lv, int lvOverflowExp, int roleStar, int suipianCount, int selCardIndex, int pinjie)
	{
		init(roleKey, lv, lvOverflowExp, roleStar, suipianCount,pinjie);
		likeList = new List<LikeItem>();
		verylikeList = new List<LikeItem>();
		// Assigned after init because init resets the index to 0.
		_selCardIMGIndex = selCardIndex;
	}

	/// <summary>
	/// clint交互数据生成
	/// </summary>
	/// <param name="rinet"></param>
	public RoleInfo(talrono.evderex.RoleInfo rinet)
	{
		init(rinet.key, rinet.lv, rinet.lvOverflowExp, rinet.roleStar, rinet.suiPianCount,rinet.pinjie);

		// The array is rebuilt after init, so the stats init computed ignored equipment; the
		// reCalculateProperty call below recomputes them with these slots.
		zhuangbeiState = new bool[6];
		for (int i =0;i<6;i++)
		{
			// Slots missing from a shorter server list stay false.
			if(rinet.zhuangbeiState.Count>i)
			{
				zhuangbeiState[i] = rinet.zhuangbeiState[i];
			}
		}
		this.reCalculateProperty();

		likeList = new List<LikeItem>();
		verylikeList = new List<LikeItem>();
		foreach (int ckey in rinet.likeList)
		{
			// A liked item is marked unlocked only when its key also appears in the matching
			// unlock list.
			likeList.Add(new LikeItem(commodityConfigLoader.GetConfig(ckey),rinet.unlokcLikeList.Contains(ckey)));
		}
		foreach (int ckey in rinet.likeVeryList)
		{
			verylikeList.Add(new LikeItem(commodityConfigLoader.GetConfig(ckey),rinet.unlokcLikeVeryiList.Contains(ckey)));
		}
		initDateRemain(rinet.dateRemainSecond);

		_selCardIMGIndex = rinet.selCardIndex;
		foreach (int skey in rinet.ownPifuList)
		{
			// Skin indexes are appended after the default 0 that init already added.
			int index = ConfigExtern.getPifuIndex(commodityConfigLoader.GetConfig(skey));
			ownPifuIndexList.Add(index);
		}
	}

	/// <summary>
	/// 魅力值
	/// </summary>
	public CharmType getcharmtype
	{
		get
		{
			return _charmtype;
		}		
	}

	/// <summary>
	/// 图片资源
	/// </summary>
	/// <returns></returns>
	public string getIMGRes()
	{
		return "cards1/" + config.ename + "/" + selCardIMGIndex;
	}

	public string getFrameRes()
	{
		return "cards/" + config.ename + "/" + selCardIMGIndex;
	}

	public void setSelCardFrameIMG(Image img,UnityAction ac)
	{
		// A cached sprite is applied and ac is called at once; otherwise ResExtern.setIMG loads
		// the getFrameRes path and receives ac.
		if(_selCardFrame==null)
		{
			ResExtern.setIMG(img, getFrameRes(),ac);
		}
		else
		{
			img.sprite = _selCardFrame;
			if(ac!=null)
				ac();
		}
	}

	public void setHeadIMG(Image img)
	{
		if(_headSprite==null)
		{
			ResExtern.setIMG(img,"icon/" + config.ename);
		}
		else
		{
			img.sprite = _headSprite;
		}
	}

	public int selCardIMGIndex
	{
		get
		{
			return _selCardIMGIndex;
		}
	}

	public void changeSelCardIMGIndex(int newindex)
	{
		// Only 0 through 10 are accepted; any other value is logged and the current index is kept.
		if(newindex>-1&&newindex<11)
		{
			_selCardIMGIndex = newindex;
		}
		else
		{
			Debug.LogError("error cardindex:" + newindex);
		}
	}

	/// <summary>
	/// 总碎片
	/// </summary>
	public int suipianCount
	{
		get
		{
			return _suiPianCount;
		}

	}

	#region 数据
	/// <summary>
	/// 初始化数据
	/// </summary>
	/// <param name="roleKey"></param>
	/// <param name="_lv"></param>
	/// <param name="_lvOverflowExp"></param>
	private void init(int roleKey, int _lv,int _lvOverflowExp,int _roleStar, int suipianCount, int _pinjie)
	{
		config = roleConfigLoader.GetConfig(roleKey);
		lv = _lv;
		lvOverflowExp = _lvOverflowExp;
		pinjie = _pinjie;
		roleStar = _roleStar;
		_suiPianCount = suipianCount;
		// The charm type is fixed from the config here and selects every rarity-dependent
		// threshold below.
		_charmtype = config.getMaxCharmT();
		_selCardIMGIndex = 0;

		dateRemainSeconds = -2;
		dateRemainSetTime = DateTime.Now;
		// Runs with the default all-false equipment state, so no equipment bonus is counted yet.
		this.reCalculateProperty();

		// The list is null on first construction; init then adds skin 0 as the default.
		if (ownPifuIndexList == null)
			ownPifuIndexList = new List<int>();
		ownPifuIndexList.Add(0);//默认角色皮肤

	}

	/// <summary>
	/// 重新计算属性
	/// </summary>
	public void reCalculateProperty()
	{
		// Level 0 leaves every stat untouched, which is why onHecheng sets level 1 before calling
		// this.
		if(this.lv == 0)
		{
			//还没合成
			return;
		}

		//经验导致的升级
		if (this.lv > 100)
		{
			this.lv = 100;
		}
		// Spends overflow one level at a time at the cost getLVUpExp gives for the current level.
		// For example, lv 5 with 250 overflow and a cost of 100 per level ends at lv 7 with 50
		// left, after calling onlvUp(6) and onlvUp(7).
		while (true)
		{
			int shenGuo = ConfigExtern.getLVUpExp(this.getcharmtype, this.lv);
			if (this.lvOverflowExp >= shenGuo)
			{
				this.lv++;
				this.lvOverflowExp -= shenGuo;
				if (this.onlvUp != null)
				{
					this.onlvUp(this.lv);
				}
				// Reaching 100 stops the loop and sets overflow to 1, so any remaining experience
				// is dropped.
				if (this.lv >= 100)
				{
					this.lv = 100;
					this.lvOverflowExp = 1;
					break;
				}
			}
			else
			{
				break;
			}
		}

		//装备加成
		int hpEquip = 0;
		int akEquip = 0;
		int speedEquip = 0;
		float luckEquip = 0;
		// i runs 1 to 6 because getEquip takes one-based slot numbers while zhuangbeiState is
		// zero-based. pinjie + 1 is passed as the one-based order, so pinjie p reads group index
		// p.
		for (int i = 1; i < 7; i++)
		{
			if (this.zhuangbeiState[i - 1])
			{
				hpEquip += DataManager.zhuangbeiData.getEquip(this.config.sex, this.pinjie + 1, i).config.hp;
				akEquip += DataManager.zhuangbeiData.getEquip(this.config.sex, this.pinjie + 1, i).config.ak;
				speedEquip += DataManager.zhuangbeiData.getEquip(this.config.sex, this.pinjie + 1, i).config.speed;
				luckEquip += DataManager.zhuangbeiData.getEquip(this.config.sex, this.pinjie + 1, i).config.luck;
			}
		}

		//重新计算属性
		blood = calculateBlood(this.lv, (int)this.config.getMaxCharmT(), roleStar, config.key,this.pinjie,hpEquip);
		ak = calculateAK(this.lv, (int)this.config.getMaxCharmT(), roleStar, config.key,this.pinjie,akEquip);
		speed = calculateSpeed(this.lv, (int)this.config.getMaxCharmT(), roleStar, config.key,this.pinjie,speedEquip);
		critical = calculateCri(this.lv, (int)this.config.getMaxCharmT(), roleStar, config.key,this.pinjie,luckEquip);
		// Critical is kept to two decimal places.
		critical = (float)Math.Round((double)critical,2);

		// Combat power recomputes each stat through the formulas rather than reading the fields.
		// Luck is truncated to int, so its critical term can differ from the rounded critical
		// field.
		zhandouli = calculateZhandouli(this.lv, (int)this.config.getMaxCharmT(), this.roleStar, config.key,this.pinjie,hpEquip,akEquip,(int)luckEquip,speedEquip);
	}

	/// <summary>
	/// 角色血量
	/// </summary>
	/// <param name="lv"></param>
	/// <param name="charm_type"></param>
	/// <param name="type"></param>
	/// <returns></returns>
	public int calculateBlood(int lv,int charm_type,int type,int key,int pinZhi,int hpEquip)
	{
		roleConfig role = this.config;
		// Sums several parts: a level-scaled base; a star term scaled by type*(type-1) against the
		// star upper bound; a term quadratic in lv+naturalPara; a quality term scaled by
		// pinZhi*(pinZhi+1); and the equipment bonus. type 0 or 1 makes the star term zero, and
		// pinZhi 0 makes the quality term zero.
		return (int)(DataManager.gameconfig.hpBase+lv*(DataManager.gameconfig.hpGrow*role.hp*2)+
			(DataManager.gameconfig.hpBase+DataManager.gameconfig.lvUpper*(DataManager.gameconfig.hpGrow*role.hp*2))*
			((type*(type-1))/(2*(DataManager.gameconfig.starUpper*(DataManager.gameconfig.starUpper-1))))
			*(1+lv/DataManager.gameconfig.lvUpper)+(lv+DataManager.gameconfig.naturalPara)
			*(lv+DataManager.gameconfig.naturalPara)*role.natural/(DataManager.gameconfig.naturalUpper)
			+(DataManager.gameconfig.hpBase+DataManager.gameconfig.lvUpper*(DataManager.gameconfig.hpGrow*DataManager.gameconfig.hpPU*2))*
			((pinZhi*(pinZhi+1))/(DataManager.gameconfig.qualityUpper*(DataManager.gameconfig.qualityUpper+1))) 
			+hpEquip);
	}

	/// <summary>
	/// 角色攻击力
	/// </summary>
	/// <param name="lv"></param>
	/// <param name="charm_type"></param>
	/// <param name="type"></param>
	/// <returns></returns>
	public int calculateAK(int lv,int charm_type,int type,int key,int pinZhi,int akEquip)
	{
		roleConfig role = this.config;
		// Same structure as calculateBlood with the attack parameters, except the natural term is
		// divided by 5*naturalUpper.
		return (int)(DataManager.gameconfig.akBase+lv*(DataManager.gameconfig.akGrow*role.atk*2)+
			(DataManager.gameconfig.akBase+DataManager.gameconfig.lvUpper*(DataManager.gameconfig.akGrow*role.atk*2))*
			((type*(type-1))/(2*(DataManager.gameconfig.starUpper*(DataManager.gameconfig.starUpper-1))))
			*(1+lv/DataManager.gameconfig.lvUpper)+(lv+DataManager.gameconfig.naturalPara)
			*(lv+DataManager.gameconfig.naturalPara)*role.natural/(5*DataManager.gameconfig.naturalUpper)
			+(DataManager.gameconfig.akBase+DataManager.gameconfig.lvUpper*(DataManager.gameconfig.akGrow*DataManager.gameconfig.akPU*2))*
			((pinZhi*(pinZhi+1))/(DataManager.gameconfig.qualityUpper*(DataManager.gameconfig.qualityUpper+1)))
			+akEquip);
	}

	/// <summary>
	/// 角色速度
	/// </summary>
	/// <param name="lv"></param>
	/// <param name="charm_type"></param>
	/// <param name="type"></param>
	/// <returns></returns>
	public int calculateSpeed(int lv,int charm_type,int type,int key,int pinZhi,int speedEquip)
	{
		roleConfig role = this.config;
		// Unlike blood and attack there is no level term: base, a star term, a quality term and
		// the equipment bonus, truncated to int.
		return (int)(DataManager.gameconfig.speedBase+role.spd*DataManager.gameconfig.speedGrow*
			((type*(type-1))/(DataManager.gameconfig.starUpper*(DataManager.gameconfig.starUpper-1)))+
			DataManager.gameconfig.speedPU*DataManager.gameconfig.speedGrow*((pinZhi*(pinZhi+1))/(DataManager.gameconfig.qualityUpper*(DataManager.gameconfig.qualityUpper+1)))
			+speedEquip);
	}

	/// <summary>
	/// 角色暴击
	/// </summary>
	/// <param name="lv"></param>
	/// <param name="charm_type"></param>
	/// <param name="type"></param>
	/// <returns></returns>
	public float calculateCri(int lv,int charm_type,int type,int key,int pinZhi,float luckEquip)
	{
		roleConfig role = this.config;
		// Same structure as calculateSpeed with the luck parameters, but the result stays a float.
		return DataManager.gameconfig.luckBase+role.cri*DataManager.gameconfig.luckGrow*
			((type*(type-1))/(DataManager.gameconfig.starUpper*(DataManager.gameconfig.starUpper-1)))+
			DataManager.gameconfig.luckPU*DataManager.gameconfig.luckGrow*((pinZhi*(pinZhi+1))/(DataManager.gameconfig.qualityUpper*(DataManager.gameconfig.qualityUpper+1)))
			+luckEquip;
	}

	/// <summary>
	/// 战斗力
	/// </summary>
	/// <param name="lv"></param>
	/// <param name="charm_type"></param>
	/// <param name="type"></param>
	/// <returns></returns>
	public int calculateZhandouli(int lv,int charm_type,int type,int key,int pinZhi,int hpEquip,int akEquip,int luckEquip,int speedEquip)
	{
		// Computes (blood*0.2 + attack) * (1 + speed*0.002) * (1 + crit*0.01), truncated. For
		// example, blood 1000, attack 200, speed 100 and crit 10 give 400 * 1.2 * 1.1 = 528.
		return (int)((calculateBlood(lv,charm_type,type,key,pinZhi,hpEquip)*0.2f+calculateAK(lv,charm_type,type,key,pinZhi,akEquip))*
			 (1+calculateSpeed(lv,charm_type,type,key,pinZhi,speedEquip)*0.002f)*(1+calculateCri(lv,charm_type,type,key,pinZhi,luckEquip)*0.01f));
	}

	private int getfeellv(int v)
	{
		// Integer halving, so 7 gives 3.
		return v / 2;
	}

	public float getDampTimes()
	{
		// For example, star 2 gives 3.
		return 5-this.roleStar;
	}

	/*-------------------------属性结束--------------------------*/

	/// <summary>
	/// 增加好感经验
	/// </summary>
	public void addFeelValue(int value)
	{
		// Feel points are added as level experience, so reCalculateProperty may raise the level
		// and fire onlvUp before the popup shows.
		this.lvOverflowExp += value;
		this.reCalculateProperty();
		PopWindow.showString("和" + this.config.name + "好感增加:" + value, 2);
	}
	/// <summary>
	/// 增加碎片个数
	/// </summary>
	/// <param name="number"></param>
	public void addSuiPian(int number)
	{
		_suiPianCount += number;
	}

	/// <summary>
	/// 检查能否进阶
	/// </summary>
	/// <returns></returns>
	public bool canJinjie()
	{
		// Only stars 1 to 4 can be promoted, and only when both the fragment and gongde costs are
		// covered.
		if(roleStar>=5)
		{
			return false;
		}
		else if(roleStar<1)
		{
			return false;
		}
		else 
		{
			if(suipianCount>=getJinJieSuipian()
				&&DataManager.playerinfo.gongde.value>=getJinJieGongde())
			{
				return true;
			}
		}
		return false;
	}

	public int getJinJieGongde()
	{
		switch(this.getcharmtype)
		{
		case CharmType.R:
			return DataManager.gameconfig.cardR.jinJieGongde;
		case CharmType.SR:
			return DataManager.gameconfig.cardSR.jinJieGongde;
		case CharmType.UR:
			return DataManager.gameconfig.cardUR.jinJieGongde;
		case CharmType.N:
			// N cards get int.MaxValue as their gongde cost.
			return int.MaxValue;
		default:
			Debug.LogError("getJinJieGongde error");
			return 100;
		}
	}

	public int getJinJieSuipian()
	{
		if(roleStar<1)
		{
			Debug.LogError("卡牌还没合成:" + this.config.key);
			return 9999;
		}
		else if (roleStar==5)
		{
			return 9999;
		}
		switch(this.getcharmtype)
		{
		case CharmType.R:
			// The table is indexed by the current star, so roleStar 2 reads jinJieSuipian[2], the
			// cost JinJie deducts while moving from star 2 to 3.
			return DataManager.gameconfig.cardR.jinJieSuipian[roleStar];
		case CharmType.SR:
			return DataManager.gameconfig.cardSR.jinJieSuipian[roleStar];
		case CharmType.UR:
			return DataManager.gameconfig.cardUR.jinJieSuipian[roleStar];
		case CharmType.N:
			return 9999;
		default:
			Debug.LogError("checkJinjieState error: " + this.config.key);
			return 9999;
		}
	}

	/// <summary>
	/// 扣除碎片进阶
	/// </summary>
	public bool JinJie()
	{
		if(!canJinjie())
		{
			PopWindow.showOKWindow("不能进阶");
			return false;
		}
		else
		{
			//交互
			if(DataManager.playerinfo.gongde.value<this.getJinJieGongde())
			{
				PopWindow.showSelectWindow("功德点不足，是否购买",delegate(bool isok) {
					if(isok)
					{
						Main.self.zuanshisc.show(false);
					}
				});
				return false;
			}
			else
			{
				// Both costs are deducted before roleStar++ because getJinJieSuipian and
				// getJinJieGongde read the current star; incrementing first would charge the next
				// step's fragments.
				DataManager.playerinfo.gongde.add(-this.getJinJieGongde());
				_suiPianCount -= getJinJieSuipian();
				roleStar++;
				return true;
			}
		}

	}

	/// <summary>
	/// 月会初始化
	/// </summary>
	/// <param name="remainSeconds"></param>
	public void initDateRemain(int remainSeconds)
	{
		// Resetting the start time makes isYueHui measure elapsed time from this call.
		dateRemainSetTime = DateTime.Now;
		dateRemainSeconds = remainSeconds;
	}

	/// <summary>
	/// 清楚月会状态
	/// </summary>
	public void  clearDateSate()
	{
		dateRemainSeconds = -2;
	}

	/// <summary>
	/// 是否有月会
	/// </summary>
	/// <returns></returns>
	public bool hasYuehui()
	{
		if(this.dateRemainSeconds!=-2)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// 约会是否结束
	/// </summary>
	/// <returns></returns>
	public bool isYueHuiEnd()
	{
		if(this.dateRemainSeconds==-1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// 是否在约会中
	/// </summary>
	/// <returns></returns>
	public bool isYueHui()
	{
		// Only positive countdowns count. Set 60 seconds ago with 90 remaining, it returns true.
		// After 90 seconds it returns false even though dateRemainSeconds has not changed.
		if(this.dateRemainSeconds>0)
		{
			TimeSpan sub = DateTime.Now.Subtract(this.dateRemainSetTime);
			if(sub.CompareTo(new TimeSpan(0,0,this.dateRemainSeconds))<0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 能解锁对话节点数量
	/// </summary>
	/// <returns></returns>
	public int getUnlockChatNumber()
	{
		int maxct;
		// Roles with no entry under config.ename get 0. Otherwise the result is lv/10+1, capped by
		// the table value and by getMaxChatNumber. For example, lv 35 gives 4, or 3 if the table
		// holds 3.
		if(DataManager.chatConfigNumbers.chatNumber.TryGetValue(this.config.ename,out maxct))
		{
			//每10级解锁一个
			int unlockvalue = this.lv / 10 + 1;
			if(unlockvalue>maxct)
			{
				return maxct;
			}
			else if(unlockvalue>this.getMaxChatNumber())
			{
				return this.getMaxChatNumber();
			}
			else
			{
				return unlockvalue;
			}
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// 最多能与玩家对话多少句
	/// </summary>
	/// <returns></returns>
	public int getMaxChatNumber()
	{
		switch (getcharmtype)
		{
		case CharmType.R:
			// Integer division: chatR 30 gives 100/30 + 1 = 4.
			return 100 / DataManager.gameconfig.chatR + 1;
		case CharmType.SR:
			return 100 / DataManager.gameconfig.chatSR + 1;
		case CharmType.UR:
			return 100 / DataManager.gameconfig.chatUR + 1;
		default:
			return 0;
		}
	}

	/// <summary>
	/// 解锁卡牌数量
	/// </summary>
	/// <returns></returns>
	public int getUnlockCardNumber()
	{
		if(!hasHecheng()) return 0;
		//每10级解锁一个
		int unlockvalue = 1 + this.lv / 10;
		if(unlockvalue>10)
		{
			unlockvalue = 10;
		}
		return unlockvalue;
	}

	public void destorySelCardFrame()
	{
		if(this.selCardIMGIndex!=-1)
		{
			// Releases the same path that getFrameRes builds.
			ResLoader.destory("cards/" + config.ename + "/" + selCardIMGIndex);
		}
	}

	/// <summary>
	/// 是否已经合成
	/// </summary>
	/// <returns></returns>
	public bool hasHecheng()
	{
		// Only -1 counts as unsynthesized, so the 0 set by hechengSuiPian already counts as
		// synthesized.
		if(roleStar == -1)
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// 能否合成卡牌
	/// </summary>
	/// <returns></returns>
	public bool canHecheng()
	{
		if(roleStar!=-1)
		{
			return false;
		}
		else
		{
			if(this.suipianCount<this.hechengNeedSuiPianNumber())
			{
				return false;
			}
			else if(DataManager.playerinfo.gongde.value<this.hechengNeedGongdeNumber())
			{
				return false;
			}
		}
		return true;
	}
	//---------卡牌合成-------------
	/// <summary>
	/// 碎片卡牌合成
	/// </summary>
	/// <returns></returns>
	public bool hechengSuiPian()
	{
		if(roleStar!=-1)
		{
			Debug.LogError("exception:合成碎片:"+ roleStar);
			return false;
		}
		else
		{
			//交互
			if(DataManager.playerinfo.gongde.value<this.hechengNeedGongdeNumber())
			{
				PopWindow.showSelectWindow("功德点不足，是否购买",delegate(bool isok) {
					if(isok)
					{
						Main.self.zuanshisc.show(false);
					}
				});
				return false;
			}
			else
			{
				// Only gongde is rechecked here; the fragment count is checked in canHecheng. Star
				// 0 is set locally until onHecheng replaces it with the given star.
				DataManager.playerinfo.gongde.add(-this.hechengNeedGongdeNumber());
				_suiPianCount -= hechengNeedSuiPianNumber();
				this.roleStar = 0;
				return true;
			}
		}
	}
	//合成服务器返回
	public void onHecheng(int star)
	{
		roleStar = star;
		// Level 1 is set before recalculating because level 0 makes reCalculateProperty return
		// without computing stats.
		lv = 1;
		reCalculateProperty();
	}
	/// <summary>
	/// 碎片合成需要碎片数量
	/// </summary>
	/// <returns></returns>
	public int hechengNeedSuiPianNumber()
	{
		switch (this.getcharmtype)
		{
		case CharmType.N:
			return DataManager.gameconfig.cardNhechengSuipian;
		case CharmType.R:
			return DataManager.gameconfig.cardR.hechengSuiPian;
		case CharmType.SR:
			return DataManager.gameconfig.cardSR.hechengSuiPian;
		case CharmType.UR:
			return DataManager.gameconfig.cardUR.hechengSuiPian;
		default:
			Debug.LogError("hechengNeedSuiPianNumber: error type:" + this.getcharmtype);
			return 1000;
		}
	}
	
	/// <summary>
	/// 碎片合成需要消耗功德点数量
	/// </summary>
	/// <returns></returns>
	public int hechengNeedGongdeNumber()
	{
		switch (this.getcharmtype)
		{
		case CharmType.N:
			return DataManager.gameconfig.cardNhechengGongde;
		case CharmType.R:
			// R, SR and UR share one gongde cost; only N has its own.
			return DataManager.gameconfig.hechengGongde;
		case CharmType.SR:
			return DataManager.gameconfig.hechengGongde;
		case CharmType.UR:
			return DataManager.gameconfig.hechengGongde;
		default:
			Debug.LogError("hechengNeedGongdeNumber: error type:" + this.getcharmtype);
			return 10000;
		}
	}

	//--------------------赠品------------------

	/// <summary>
	/// 能否赠送礼物
	/// </summary>
	/// <param name="type"></param>
	/// <returns></returns>
	public bool isGiftCanUse(string type)
	{
		// Each tier string names a minimum level, so L40 needs lv 40 or more and lv 39 gets false.
		// Unknown strings are logged and return false.
		switch (type)
		{
		case "L0":
			return true;
		case "L40":
			if(lv>39)return true;
			break;
		case "L60":
			if(lv>59)return true;
			break;
		case "L80":
			if(lv>79)return true;
			break;
		default:
			Debug.LogError("isGiftCanUse:" + type);
			break;
		}
		return false;
	}

	//------------------约会-------------

	/// <summary>
	/// 是否能设置战斗阵容
	/// </summary>
	/// <returns></returns>
	public bool isCanSetFight()
	{
		// hasYuehui is true for an ended date (-1) as well, so only the cleared state -2 allows
		// fighting.
		if(hasHecheng() && !hasYuehui()&&!isInXieZhan)
		{
			return true;
		}
		return false;
	}

	//---------------喜好--------------------

	/// <summary>
	/// 得到喜好,不重复
	/// </summary>
	/// <param name="key"></param>
	/// <returns></returns>
	public bool addLike(int key,out bool isVeryLike,out bool isLike)
	{
		isVeryLike = false;
		isLike = false;
		// gift1 keys go to verylikeList and gift2 keys to likeList. The out flags report which set
		// the key belongs to even when nothing is added. A key is skipped if its list already
		// holds it or if verylikeList has an item with the same iconres; both branches check
		// verylikeList for the icon. It returns true only when an item was added.
		if(this.config.gift1.Contains(key))
		{
			isVeryLike = true;
			isLike = false;
			if(!this.verylikeList.Exists(delegate(LikeItem c) {
				return c.c.key==key;
			}))
			{
				commodityConfig likec = commodityConfigLoader.GetConfig(key);
				if(!this.verylikeList.Exists(delegate(LikeItem c) {
					return c.c.iconres==likec.iconres;
				}))
				{
					verylikeList.Add(new LikeItem(commodityConfigLoader.GetConfig(key), true));
					return true;
				}
			}
		}
		else if(this.config.gift2.Contains(key))
		{
			isVeryLike = false;
			isLike = true;
			if(!this.likeList.Exists(delegate(LikeItem c) {
				return c.c.key==key;
			}))
			{
				commodityConfig likec = commodityConfigLoader.GetConfig(key);
				if(!this.verylikeList.Exists(delegate(LikeItem c) {
					return c.c.iconres==likec.iconres;
				}))
				{
					likeList.Add(new LikeItem(likec, true));
					return true;
				}
			}
		}
		return false;
	}

	public bool isLikeGift(int key)
	{
		return this.config.gift2.Contains(key);
	}

	public bool isVeryLikeGift(int key)
	{
		return this.config.gift1.Contains(key);
	}

	/// <summary>
	/// 是否可以装备
	/// </summary>
	/// <returns></returns>

	public ZBState getZhuangBeiState(int index)
	{
		if (index < 0 || index > 5)
		{
			Debug.LogError("error zb index");
		}
		// An equipped slot returns immediately, before any equipment lookup.
		if (this.zhuangbeiState.Length > index && this.zhuangbeiState[index])
		{
			return ZBState.hasZB;
		}

		ZhuangbeiItemData data = DataManager.zhuangbeiData.getEquip(this.config.sex, this.pinjie + 1, index + 1);
		if (data.canHeCheng(this))
		{
			return ZBState.canZB;
		}
		// Reached only after canHeCheng failed. Too few pieces gives SPlit; otherwise the level or
		// gongde check failed and MoneyLit is returned.
		if (data.number< data.config.commodityNum)
		{
			return ZBState.SPlit;
		}
		else
		{
			return ZBState.MoneyLit;
		}
	}
	public bool canShengPin()
	{
		for ( int i = 0; i < 6; i++)
		{
			if(this.getZhuangBeiState(i)!=ZBState.hasZB)
			{
				return false;
			}
		}
		// Needs all six slots equipped and pinjie below 11, the number of groups per side that
		// ZhuangbeiData builds.
		if(this.pinjie>=11)
		{
			return false;
		}
		return true;
	}

	#endregion 数据结束

	public static RoleInfo test(int roleKey)
	{
		// Builds an unsynthesized role (roleStar -1) at level 3 with 40 overflow, no fragments and
		// pinjie 0.
		return new RoleInfo(roleKey, 3, 40,-1,0,0) { config = roleConfigLoader.GetConfig(roleKey)};
	}

	public static CharmType castNetCharmType(int t)
	{
		return (CharmType)t;
	}

	public RoleInfo cloneData()
	{
		// The copy is shallow, so the clone shares the likes lists, skin list and zhuangbeiState
		// array with this instance.
		return (RoleInfo)MemberwiseClone();
	}

}
