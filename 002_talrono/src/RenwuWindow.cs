/*
 * Shows three task lists, prichang, ptiaozhan and pchengjiu, filled from DataManager.renwuList by
 * task type 1, 2 and 3. Each list is ordered claimable (dostate 2), then in progress (1), then
 * completed (3). open() builds the lists once through the OpenProc coroutine, and later opens only
 * reorder pchengjiu. A resRenWuInfo message patches renwuList while the matching pack is unbuilt,
 * or marks the shown element once it is built. Each tab's select handler reorders its pack the
 * first time that tab is chosen, and the red-dot images follow whether a type has a claimable
 * task. The static helpers send task and guide requests and edit DataManager's pending key lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using talrono.evderex;
using UnityEngine;
using UnityEngine.UI;

public class RenwuWindow : MonoBehaviour {

	//任务包
	public Pack prichang;//日常
	public Pack ptiaozhan;//挑战
	public Pack pchengjiu;//任务

	public Image RiChangHD;
	public Image TiaoZhanHD;
	public Image ChengjiuHD;

	public EffectObj lingquEff;

	/// <summary>
	/// hasInit is set as soon as the build starts, and openProcDone only when OpenProc finishes.
	/// OnDisable uses the pair to tell an interrupted build from a finished one.
	/// </summary>
	bool hasInit = false;
	bool openProcDone = false;

	void OnDisable()
	{
		// A list build cut short by deactivation is started again on the next open.
		if(openProcDone==false)
			hasInit=false;
	}

	/// <summary>
	/// Each tab reorders its pack on its first selection only. Later selections show the order as
	/// it stands.
	/// </summary>
	bool richanghasreorder=false;
	bool tiaozhanreorder=false;
	bool chengjiuhasreorder=false;

	/// <summary>
	/// recvListenRenWu is the only resRenWuInfo handler registered here, so this must run before
	/// task updates arrive.
	/// </summary>
	public void listenRenwuInfo()
	{
		Net2.registRecvFunc (eCommand.resRenWuInfo,recvListenRenWu);
	}


	/// <summary>
	/// Only completion updates (dostate 2) are accepted. Before the matching pack is built, the
	/// state is written into renwuList so OpenProc sorts it in. After the build, the first element
	/// with the same key gets wanChengState and is redrawn, but the list is not reordered.
	/// </summary>
	void recvListenRenWu(IRecvMSGData d)
	{
		ResRenWuInfo info = Net2.deserMSG<ResRenWuInfo>(d);

		if(info.dostate != 2)
		{
			Debug.LogError("任务状态错误:"+info.dostate);
			return;
		}

		// Type 4 also maps to prichang, so its updates follow prichang's build state.
		if(getPackByType(info.type).hasInit==false)
		{
			//修改队列数据
			foreach(ResRenWuInfo item in DataManager.renwuList)
			{
				if(item.key == info.key)
				{
					item.dostate = info.dostate;
				}
			}
		}
		else
		{
			Pack pack = getPackByType(info.type);//容器

			PackElement[,]  Packview;//界面状态

			Packview = pack.elements;

			int w=Packview.GetLength(0);
			int h=Packview.GetLength(1);

			//改变队列状态
			for(int i=0;i<w;i++)
			{
				for(int j=0;j<h;j++)
				{
					// Every slot is cast to PackElement_RenWu, and slots whose data is null are
					// skipped.
					PackElement_RenWu pe = (PackElement_RenWu)Packview[i,j];

					RenWuData stordata = pe.getData<RenWuData>();

					if(stordata!=null && stordata.rc.key == info.key)
					{
						stordata.wanChengState();
						pe.resetView(false);
						// Returning here stops at the first match, so a later element with the
						// same key is left as it was.
						return;
					}

				}
			}

		}
	}

	/// <summary>
	/// Activates the window and refreshes the red dots every time. The first open, or the first
	/// after an interrupted build, starts OpenProc. Later opens reorder pchengjiu only while
	/// yindaoStep is 29 or less and its pack is built.
	/// </summary>
	public void open()
	{
		this.gameObject.SetActive(true);
		resetHDView();

		if(hasInit==false)
		{
			hasInit=true;
			StartCoroutine(OpenProc());
		}
		else if(DataManager.yindaoStep <= 29)//成就引导中引导完成后才刷新列表
		{
			if(pchengjiu.hasInit==true)
			{
				reOrderPack(pchengjiu);

				// While isQiangZhiYindao() is true, pchengjiu scrolling is disabled and held at
				// the top (normalized position 1).
				if(DataManager.isQiangZhiYindao() && pchengjiu.scroll!=null)
				{
					pchengjiu.scroll.enabled=false;
					pchengjiu.scroll.verticalNormalizedPosition=1.0f;
				}
			}
		}

		// Scrolling is turned back on at every open once isQiangZhiYindao() is false, even while
		// OpenProc is still running.
		if(DataManager.isQiangZhiYindao()==false && pchengjiu.scroll!=null)
		{
			pchengjiu.scroll.enabled=true;
		}

	}

	/// <summary>
	/// The red dots come from renwuList rather than the packs, so they can be set before any list
	/// is built.
	/// </summary>
	public void resetHDView()
	{
		bool hasrc,hastz,haschj;
		hasHongDian(out hasrc,out hastz,out haschj);
		RiChangHD.enabled = hasrc;
		TiaoZhanHD.enabled = hastz;
		ChengjiuHD.enabled = haschj;
	}

	public void hide()
	{
		this.gameObject.SetActive(false);
	}

	public void closeBtn()
	{
		hide();
		Main.self.mainpage.resetRenwuHd();
	}

	/// <summary>
	/// Counts renwuList entries of type t, and OpenProc sizes each pack with this count. Example:
	/// types [1, 3, 1] with t = 1 give 2.
	/// </summary>
	int getTypeCount(int t,List<ResRenWuInfo> rl)
	{
		int count=0;

		foreach(ResRenWuInfo item in rl)
		{
			if(item.type == t)
				count++;
		}

		return count;
	}

	/// <summary>
	/// Builds each unbuilt pack in turn, yielding until initPackView finishes. It then adds that
	/// type's tasks in three passes, dostate 2, then 1, then 3. An entry with any other dostate is
	/// counted in the pack size but never added.
	/// </summary>
	IEnumerator OpenProc()
	{
		List<ResRenWuInfo> renwulist = DataManager.renwuList;

		if(prichang.hasInit==false)
		{
			yield return prichang.initPackView(getTypeCount(1,renwulist), 1, 6,1);

			foreach (ResRenWuInfo data in renwulist) {
				if (data.type == 1 && data.dostate == 2)
					prichang.addData (new RenWuData (data.key,data), null);
			}

			foreach (ResRenWuInfo data in renwulist) {
				if (data.type == 1 && data.dostate == 1)
					prichang.addData (new RenWuData (data.key,data), null);
			}

			foreach (ResRenWuInfo data in renwulist) {
				if (data.type == 1 && data.dostate == 3)
					prichang.addData (new RenWuData (data.key,data), null);
			}
		}

		if(ptiaozhan.hasInit==false)
		{
			yield return ptiaozhan.initPackView(getTypeCount(2,renwulist), 1, 6,1);

			foreach (ResRenWuInfo data in DataManager.renwuList) {
				if (data.type == 2 && data.dostate == 2)
					ptiaozhan.addData (new RenWuData (data.key,data), null);
			}

			foreach (ResRenWuInfo data in DataManager.renwuList) {
				if (data.type == 2 && data.dostate == 1)
					ptiaozhan.addData (new RenWuData (data.key,data), null);
			}

			foreach (ResRenWuInfo data in DataManager.renwuList) {
				if (data.type == 2 && data.dostate == 3)
					ptiaozhan.addData (new RenWuData (data.key,data), null);
			}
		}

		if(pchengjiu.hasInit==false)
		{
			yield return pchengjiu.initPackView(getTypeCount(3,renwulist),1, 6,1);

			foreach (ResRenWuInfo data in DataManager.renwuList) {
				if (data.type == 3 && data.dostate == 2)
					pchengjiu.addData (new RenWuData (data.key,data), null);
			}
				
			foreach (ResRenWuInfo data in DataManager.renwuList) {
				if (data.type == 3 && data.dostate == 1)
					pchengjiu.addData (new RenWuData (data.key,data), null);
			}

			foreach (ResRenWuInfo data in DataManager.renwuList) {
				if (data.type == 3 && data.dostate == 3)
					pchengjiu.addData (new RenWuData (data.key,data), null);
			}
				
		}

		// Same gate as open(): pchengjiu is reordered only while yindaoStep is 29 or less.
		if(DataManager.yindaoStep <= 29)
		{
			reOrderPack(pchengjiu);	
		}

		// Same scroll rule as open(), applied once the lists exist.
		if(pchengjiu.scroll!=null)
		{
			if(DataManager.isQiangZhiYindao())
			{
				pchengjiu.scroll.enabled=false;
				pchengjiu.scroll.verticalNormalizedPosition=1.0f;
			}
			else
			{
				pchengjiu.scroll.enabled=true;
			}
		}


		// All packs are hidden and the default tab is clicked, so that tab's select handler shows
		// its pack and does its first reorder.
		prichang.gameObject.SetActive(false);
		ptiaozhan.gameObject.SetActive(false);
		pchengjiu.gameObject.SetActive(false);

		this.GetComponentInChildren<SingleSelectBtnGroup>().clickDefault();
		// Set last, so a deactivation during any yield above leaves openProcDone false and
		// OnDisable clears hasInit for a rebuild.
		openProcDone=true;
	}



	/// <summary>
	/// Reorders whichever pack is active, checking prichang, then ptiaozhan, and otherwise
	/// pchengjiu. It then sets that tab's red dot from whether a claimable task was found.
	/// </summary>
	public void reOrderActivePack()
	{
		if(prichang.gameObject.activeSelf == true)
		{
			if(reOrderPack(prichang))
			{
				RiChangHD.enabled = true;
			}
			else
			{
				RiChangHD.enabled = false;
			}
		}
		else if(ptiaozhan.gameObject.activeSelf == true)
		{
			if(reOrderPack(ptiaozhan))
			{
				TiaoZhanHD.enabled = true;

			}
			else
			{
				TiaoZhanHD.enabled = false;
			}
		}
		else
		{
			if(reOrderPack(pchengjiu))
			{
				ChengjiuHD.enabled = true;
			}
			else
			{
				ChengjiuHD.enabled = false;
			}

		}
	}

	/// <summary>
	/// Collects the data of every filled slot, clears the pack and re-adds the data in dostate
	/// order 2, 1, 3. Data in any other state drops out of the view. Returns true when at least one
	/// task has dostate 2; for example, states [3, 2, 1] come back as [2, 1, 3] and the method
	/// returns true.
	/// </summary>
	public bool reOrderPack(Pack p)
	{
		List<RenWuData> pdlist = new List<RenWuData> ();

		PackElement_RenWu pe;

		PackElement[,]  Packview;//界面状态

		Packview = p.elements;

		int w=Packview.GetLength(0);
		int h=Packview.GetLength(1);

		//保存原来数据
		for(int i=0;i<w;i++)
		{
			for(int j=0;j<h;j++)
			{
				pe = (PackElement_RenWu)Packview[i,j];

				RenWuData stordata = pe.getData<RenWuData>();

				if(stordata!=null)
				{
					pdlist.Add(stordata);
				}
			}
		}

		//清理ui
		p.clear();

		bool rt=false;

		//重现添加排序

		//可领取任务
		foreach(RenWuData navy in pdlist)
		{
			if(navy.dostate == 2)
			{
				p.addData(navy,null);
				rt=true;
			}
		}

		//正在进行的任务
		foreach(RenWuData lim in pdlist)
		{
			if(lim.dostate == 1)
			{
				p.addData(lim,null);
			}
		}

		//已经完成的任务
		foreach(RenWuData cnf in pdlist)
		{
			if(cnf.dostate == 3)
			{
				p.addData(cnf,null);
			}
		}

		return rt;
	}

	/// <summary>
	/// Maps a task type to its pack, with type 4 sharing prichang. Any other type logs an error and
	/// returns null.
	/// </summary>
	public Pack getPackByType(int t)
	{
		switch(t)
		{
		case 1:
			return prichang;
		case 2:
			return ptiaozhan;
		case 3:
			return pchengjiu;	
		case 4:
			return prichang;
		}

		Debug.LogError("错误的任务类型:"+t);

		return null;
	}

	//检查是否有任务奖励等待领取
	public bool hasNotLingqu()
	{
		// Unlike hasHongDian, this counts a claimable task of any type, including type 4.
		foreach(ResRenWuInfo r in DataManager.renwuList)
		{
			if(r.dostate == 2)
				return true;
		}

		return false;
	}

	//是否有红点同时进读条效果
	public void hasHongDian(out bool richang,out bool tiaozhan,out bool chengjiu)
	{
		// Each flag starts false and turns true on the first claimable task of its type. Types
		// other than 1 to 3 set no flag.
		richang = false;
		tiaozhan = false;
		chengjiu = false;

		foreach(ResRenWuInfo r in DataManager.renwuList)
		{
			switch(r.type)
			{
			case 1:
				if(r.dostate == 2)
						richang = true;
				break;
			case 2:
				if(r.dostate == 2)
						tiaozhan = true;
				break;
			case 3:
				if(r.dostate == 2)
						chengjiu = true;
				break;
			}

		}
	}

	/// <summary>
	/// Each select handler shows its pack before calling reOrderActivePack, which picks the pack by
	/// activeSelf. The unselect handlers only hide the pack.
	/// </summary>
	public void riChangSel()
	{
		prichang.gameObject.SetActive(true);
		if(richanghasreorder==false)
		{
			richanghasreorder=true;
			reOrderActivePack();
		}
	}

	public void riChangUnSel()
	{
		prichang.gameObject.SetActive(false);
	}

	public void tiaoZhanSel()
	{
		ptiaozhan.gameObject.SetActive(true);
		if(tiaozhanreorder==false)
		{
			tiaozhanreorder=true;
			reOrderActivePack();
		}
	}

	public void tiaoZhanUnSel()
	{
		ptiaozhan.gameObject.SetActive(false);
	}

	public void chengjiuSel()
	{
		pchengjiu.gameObject.SetActive(true);
		if(chengjiuhasreorder==false)
		{
			chengjiuhasreorder=true;
			reOrderActivePack();
		}
	}

	public void chengjiuUnSel()
	{
		pchengjiu.gameObject.SetActive(false);
	}

	/// <summary>
	/// Acts only while key is still in undoChengJiuList. It sends reqNewTask and posts a local
	/// resRenWuInfo with dostate 2 and type 3, so recvListenRenWu marks the task in pchengjiu or
	/// renwuList. It then removes the key, so a repeat call does nothing.
	/// </summary>
	public static void doChengjiuRenwu(int key)
	{
		if(DataManager.undoChengJiuList!=null)
		{
			if(DataManager.undoChengJiuList.Contains(key))
			{
				CommonCMD cmd = new  CommonCMD();

				cmd.cmd = key;

				Net2.sendMSG<CommonCMD>(eCommand.reqNewTask,cmd);

				ResRenWuInfo f = new ResRenWuInfo();
				f.dostate = 2;
				f.key = key;
				f.type = 3;

				Net2.sendMSGToLocal(eCommand.resRenWuInfo,f);

				DataManager.undoChengJiuList.Remove(key);

				Debug.Log("doChengjiuTask:"+key);

				//商城逻辑，临时
				if(DataManager.undoChengJiuList.Count == 1 && DataManager.undoChengJiuList.Contains(35))
				{
					doChengjiuRenwu(35);
				}
			}
		}
	}

	/// <summary>
	/// Returns false when key is in undoYinDaoList, and true otherwise, including when the list is
	/// null. With remove set, a found key is also removed and reported to the server, so a second
	/// call returns true.
	/// </summary>
	public static bool hasYindaoDo(int key,bool remove=true)
	{
		if(DataManager.undoYinDaoList!=null)
		{
			if(DataManager.undoYinDaoList.Contains(key))
			{
				if(remove)
				{
					Debug.Log("hasYindaoDo:"+key);
					DataManager.undoYinDaoList.Remove(key);
					reqRemoveYindaoOrJieSuoKey(key);
				}

				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Sends reqRemoveNewPlayerState carrying the key. No local list is changed here.
	/// </summary>
	public static void reqRemoveYindaoOrJieSuoKey(int ke)
	{
		CommonCMD cmd = new  CommonCMD();
		
		cmd.cmd = ke;
		
		Net2.sendMSG<CommonCMD>(eCommand.reqRemoveNewPlayerState,cmd);
	}

}
