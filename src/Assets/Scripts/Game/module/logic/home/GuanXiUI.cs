/*
 * Shows the player's relatives in a scroll list and turns clicks on them into chains of pop-up
 * dialogs that change money, attributes, BaoMu and school state. UpdateInfo builds the list, and
 * OnUpdateCellInfo draws each cell. A click goes to DateCellClick, which stores the person in
 * selDateInfo and opens a PopBox. The PopBox's onClickEvent then routes the pressed button index
 * to DateBoxClick, FuQiBoxClick or the BaoMu dialogs. Each callback returns a BOX_RET_RE code for
 * the box, and most finish by calling UpdateInfo again. Init must run before Show, because Init
 * wires the scroll list delegates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BigInteger2;
using UnityEngine.UI;

public class GuanXiUI : MonoBehaviour, IUIManager {

	[SerializeField]
	private Text titletext;

	[SerializeField]
	private Text noshcooltext;

	[SerializeField]
	private Text nobaomutext;

	/// <summary>
	/// Looked up under the child object "list" in Init, so it stays null until Init has run.
	/// </summary>
	ScroViewList dateScroList;
	/// <summary>
	/// Set by each cell click and read by every later dialog callback, so one dialog chain always
	/// acts on the person clicked last.
	/// </summary>
	PeopleInfo selDateInfo = null;

	[SerializeField]
	private Text destext;

	[SerializeField]
	private Toggle readytoschooltoggle;

	[SerializeField]
	private Toggle nobaomutoggle;

	/// <summary>
	/// Captured before the input UI opens, so EidtCallBack can report the old name next to the
	/// current one.
	/// </summary>
	string oldName = string.Empty;

	/// <summary>
	/// UpdateInfo writes these ids and GetChengHuType compares against them, so cells are
	/// classified against the most recent rebuild. Zero means no match.
	/// </summary>
	private int tempfatherid = 0;
	private int tempmotherid = 0;
	private int spouceid = 0;

	[SerializeField]
	private Image bgnode;

	[SerializeField]
	private Image topnode;

	[SerializeField]
	private Image downnode;

	/// <summary>
	/// Applies one color to the background and both bars, so the three images stay matched.
	/// </summary>
	public void SetBgColor(Color bgcolor){
		bgnode.color = bgcolor;
		topnode.color = bgcolor;
		downnode.color = bgcolor;
	}

	/// <summary>
	/// Fills destext's placeholder with the adult age from GlobaleData. It hides the panel only
	/// after the list delegates are connected.
	/// </summary>
	public void Init(){
		dateScroList = transform.Find("list").GetComponent<ScroViewList>();
		dateScroList.InitInfo();
		dateScroList.onUpdateDelegate = OnUpdateCellInfo;
		dateScroList.onClickDelegate = DateCellClick;
		destext.text = string.Format(LgManager.GetLgById(255),GlobaleData.GetAdultAge()); 
		Hide ();
		readytoschooltoggle.isOn = false;
		nobaomutoggle.isOn = false;
	}

	/// <summary>
	/// Both toggles are cleared before UpdateInfo(true), so the panel always opens on the
	/// unfiltered list. SetAsLastSibling draws it above its sibling UI.
	/// </summary>
	public void Show(){
		readytoschooltoggle.isOn = false;
		nobaomutoggle.isOn = false;
		transform.gameObject.SetActive(true);
		transform.SetAsLastSibling ();
		UpdateInfo (true);
		Game.Instance.IsShowFlyUI (true);
		titletext.text = LgManager.GetLgById (539);
		noshcooltext.text = LgManager.GetLgById (540);
		nobaomutext.text = LgManager.GetLgById (541);
	}

	/// <summary>
	/// Type 0 flips the school filter and type 1 flips the BaoMu filter, each followed by a
	/// rebuild. Any other value does nothing.
	/// </summary>
	public void SortClick(int type){
		if(type == 0){
			readytoschooltoggle.isOn = !readytoschooltoggle.isOn;
			UpdateInfo (false);
		} else if(type == 1){
			nobaomutoggle.isOn = !nobaomutoggle.isOn;
			UpdateInfo (false);
		}
	}

	public void Hide(){
		transform.gameObject.SetActive(false);
	}

	/// <summary>
	/// The flag b is passed unchanged to the scroll list's UpdateShow. Show passes true, and every
	/// later refresh passes false.
	/// </summary>
	private void UpdateInfo(bool b){
		FamilyManager mf = Game.GameDataManager.FamilyM;
		PeopleInfo selfinfo = Game.GameDataManager.GetSelfInfo ();
		List<CellDataInfo> paterlist = new List<CellDataInfo> ();
		// Reset so that ids from an earlier rebuild can't match people in GetChengHuType.
		tempfatherid = 0;
		tempmotherid = 0;
		bool readytoschool = readytoschooltoggle.isOn;
		bool nobaomu = nobaomutoggle.isOn;
		// 父母
		List<PeopleInfo> parentsList = new List<PeopleInfo> ();
		FamilyManager.GetParentsList (ref parentsList, selfinfo, false);
		for (int i = 0; i < parentsList.Count; i++) {
			PeopleInfo pinfo1 = parentsList [i];
			// Sex true is treated as the mother, which matches how DateCellClick picks its label.
			if (pinfo1.Sex) {
				tempmotherid = pinfo1.PeoPleID;
			} else {
				tempfatherid = pinfo1.PeoPleID;
			}
			paterlist.Add (pinfo1);
		}

		PeopleInfo pinfo2 = selfinfo.Spouse ();
		if (pinfo2 != null) {
			paterlist.Add (pinfo2);
			spouceid = pinfo2.PeoPleID;
		}

		// 自己
		paterlist.Add (selfinfo);
		// 子女
		List<CellDataInfo> childlist1 = new List<CellDataInfo> ();
		// With any filter on, the parents, the spouse and self are cleared away and only the
		// children are tested. The two filters combine with AND, so a child must pass every
		// enabled test.
		if (readytoschool || nobaomu){
			paterlist.Clear ();
			selfinfo.GetChildrenList (ref paterlist,false);
			for (int i = 0; i < paterlist.Count; i++) {
				PeopleInfo pinfo1 = (PeopleInfo)paterlist [i];
				if (pinfo1 != null && !pinfo1.IsDead()) {
					bool isAdd = true;
					// 没有上学
					if(readytoschool){
						// A child passes only if it has not finished learning, has no school type,
						// and has a XueLi below XueLi_xiaoxue.
						if (!pinfo1.IsFinishLearn && pinfo1.GetSchoolInfo ().SchoolType == SchoolType.School_null
						    && pinfo1.XueLi < XueLiType.XueLi_xiaoxue) {
							
						}
						else{
							isAdd = false;
						}
					}
					// 没有保姆
					if(nobaomu){
						// BaoMuType 0 is the value that ChangeBapoMuCLick writes when it clears
						// the BaoMu, so only children without one pass.
						if (pinfo1.BaoMuType == 0)
						{
						}
						else{
							isAdd = false;
						}
					}
					if(isAdd){
						childlist1.Add (pinfo1);
					}
				}
			}
		}else{
			// The list that already holds the parents, the spouse and self is handed by ref to the
			// children and brother lookups. Only entries that are non-null and not dead go on to
			// childlist1.
			selfinfo.GetChildrenList (ref paterlist,false);
			// The brother list is looked up only when self has at least one parent entry.
			if (0 < parentsList.Count) {
				mf.GetBrotherList (selfinfo, ref paterlist);
			}
			for (int i = 0; i < paterlist.Count; i++) {
				PeopleInfo pinfo1 = (PeopleInfo)paterlist [i];
				if (pinfo1 != null && !pinfo1.IsDead()) {
					childlist1.Add (pinfo1);
				}
			}
		}
		dateScroList.UpdateShow (childlist1,b);
	}


	//获取人物类型
	private int GetPeoType(PeopleInfo info)
	{
		ChengHuType ctype = GetChengHuType (info);
		if (ctype == ChengHuType.ChengHuType_zilv || ctype == ChengHuType.ChengHuType_sizilv)
		{
			return 2;
		}
		else if (ctype == ChengHuType.ChengHuType_zhangfu || ctype == ChengHuType.ChengHuType_qizi)
		{
			return 1;
		}
		else if(ctype == ChengHuType.ChengHuType_self){
			return -1;
		}
		else if(ctype == ChengHuType.ChengHuType_gege || ctype == ChengHuType.ChengHuType_jiejie 
			|| ctype == ChengHuType.ChengHuType_didi || ctype == ChengHuType.ChengHuType_meimei)
		{
			return 3;
		}
		return 0;
	}

	/// <summary>
	/// Tests in a fixed order: the cached parent ids, the spouse id, then self's id. Next it
	/// matches the person's FatherID or MotherID against the first or last parent entry. Anyone
	/// left over is classed as a child. The cached ids come from UpdateInfo, so the result depends
	/// on the last rebuild.
	/// </summary>
	private ChengHuType GetChengHuType(PeopleInfo info){
		PeopleInfo selfinfo = Game.GameDataManager.GetSelfInfo ();
		List<PeopleInfo> parentsList = new List<PeopleInfo> ();
		FamilyManager.GetParentsList (ref parentsList, selfinfo, false);
		int count = parentsList.Count;
		int infoid = info.PeoPleID;
		// 父母
		if (infoid == tempfatherid || infoid == tempmotherid)
		{
			return PeopleInfoEnum.GetParentsChengHu(selfinfo,info);
		}
		else if (infoid == spouceid)
		{
			return PeopleInfoEnum.GetSpouseChengHu(selfinfo.Sex);
		}
		else if (infoid == selfinfo.PeoPleID)
		{
			return ChengHuType.ChengHuType_self;
		}
		else if(0 < count){
			// With two parents these are both of them. With one parent, both names point to the
			// same entry.
			long tempid = parentsList [0].PeoPleID;
			long tempid1 = parentsList [count - 1].PeoPleID;
			// 兄弟姐妹
			if (info.FatherID == tempid || info.MotherID == tempid || info.FatherID == tempid1 || info.MotherID == tempid1) {
				return PeopleInfoEnum.GetBrotherChengHu(selfinfo, info);
			}
		}
		// 子女
		if(info.IsSiShengZi())
		{
			// The IsSiShengZi case is checked first, and every other unmatched person gets the
			// plain child type.
			return ChengHuType.ChengHuType_sizilv;
		}
		return ChengHuType.ChengHuType_zilv;
	}

	private string GetChengHu(PeopleInfo info){
		return PeopleInfoEnum.GetChengHu(GetChengHuType (info));
	}

	/// <summary>
	/// Delegate for each visible cell. XiangQinUI does the common drawing in mode 1 with the title
	/// type as an int. The "text1" label is then overwritten as "name (title)".
	/// </summary>
	private void OnUpdateCellInfo(ScroViewCell cell,CellDataInfo dataInfo){
		PeopleInfo mpinfo = (PeopleInfo)dataInfo;
		ChengHuType type1 = GetChengHuType (mpinfo);
		XiangQinUI.OnPeopleUpdateCell (cell, dataInfo, 1, (int)type1);
		Text desText = cell.transform.Find("text1").GetComponent<Text>();
		desText.text = string.Format("{0} ({1})",mpinfo.GetName(),GetChengHu(mpinfo));
	}
		
	/// <summary>
	/// Button -1 closes the box. Button 0 needs 17 TiLi and keeps the box open when that is short.
	/// Otherwise it shows a result box. Any other button leaves the box open and does nothing.
	/// </summary>
	private int FuQiBoxClick(int type){
		if (type == -1) {
			return BOX_RET_RE.BOX_RET_Close;
		}
		if (type == 0) {
			if (!Game.Instance.TiLiIsEngouth (GetPeiBanLili (), true)) {
				return BOX_RET_RE.BOX_RET_NOClose;
			} 
			PeopleInfo selfinfo = Game.GameDataManager.GetSelfInfo ();

			int[] langs = new int[]{ 221, 222, 223 };
			// The integer Range excludes its upper bound, so the index is 0, 1 or 2, one of the
			// three text ids.
			int randomIndex = UnityEngine.Random.Range (0, langs.Length);
			PopBoxInfo info1 = new PopBoxInfo (string.Empty);
			info1.des = LgManager.GetLgById (langs [randomIndex]);
			info1.title = string.Empty;
			info1.btnTitle[0] = LgManager.GetLgById (10);
			info1.isReport = false;
			info1.isShowClose = false;
			string haodutext = FamilyManager.RandomHaoGanDu(selDateInfo, selfinfo,1,20f);
			info1.des += haodutext;
			info1.onClickEvent = CellBoxClick;
			Game.Instance.PopBox.Show (info1);
		}
		return BOX_RET_RE.BOX_RET_NOClose;
	}

	/// <summary>
	/// Rebuilds the list and then closes the box.
	/// </summary>
	private int PeoFuncBoxClick0(int type)
	{
		UpdateInfo (false);
		return BOX_RET_RE.BOX_RET_Close;
	}

	/// <summary>
	/// Only type 0 acts. It reports oldName next to selDateInfo's current name, shows a notice and
	/// rebuilds the list. It always returns 0.
	/// </summary>
	private int EidtCallBack(int type,string inpoutStr){
		if (type == 0) {
			string newname = selDateInfo.GetName ();
			string context = string.Format (LgManager.GetLgById (319), oldName, newname);
			Game.GameDataManager.AddReport (context);
			Game.Instance.LogTextUI.Show (LgManager.GetLgById(320),LogType.LogType_good);
			PeoFuncBoxClick0 (0);
		}
		return 0;
	}

	// 每次互动的消耗
	private int GetPeiBanLili(){
		return 17;
	}

	/// <summary>
	/// The scroll list passes -1 for the edit action. Other values open the interaction dialog for
	/// the category that GetPeoType gives.
	/// </summary>
	private void DateCellClick(CellDataInfo dateInfo ,int type){
		selDateInfo = (PeopleInfo)dateInfo;
		if (selDateInfo == null) {
			return;
		}
		FamilyManager mf = Game.GameDataManager.FamilyM;
		PeopleInfo selfinfo = Game.GameDataManager.GetSelfInfo ();
		// The selection is already stored when FamilyManager refuses the click, so later callbacks
		// can still see it.
		if(!mf.IsCanClick(true)){return;}
		// 死亡不能点击
		if (selDateInfo.IsDead ()) {
			Game.Instance.LogTextUI.Show (LgManager.GetLgById (284),LogType.LogType_error);
			return;
		}
		// 修改信息
		if (type == -1) {
			oldName = selDateInfo.GetName();
			Game.Instance.InputUI.Show (selDateInfo,selDateInfo.Father(),selDateInfo.Mother());
			Game.Instance.InputUI.clickEvent = EidtCallBack;
			return;
		}

		int peoType = GetPeoType (selDateInfo);
		PopBoxInfo info1 = new PopBoxInfo (string.Empty);
		int plilicost = GetPeiBanLili ();
		if (peoType == -1) {
			Game.Instance.LogTextUI.Show (LgManager.GetLgById (288),LogType.LogType_good);
			return;
		}
		// PopBox passes the pressed button index to DateBoxClick. The third button, which only
		// shows while self is under 10, arrives as type 2.
		if (peoType == 0) {
			string chenghu = selDateInfo.Sex? PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_mother):PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_father);
			info1.des = string.Format (LgManager.GetLgById (189), chenghu, plilicost);
			info1.title = LgManager.GetLgById (191);
			info1.btnTitle [0] = LgManager.GetLgById (193);
			info1.btnTitle [1] = LgManager.GetLgById (194);
			if (selfinfo.Age () < 10) {
				info1.btnTitle [2] = LgManager.GetLgById (247);
			}
			info1.onClickEvent = DateBoxClick;
		}else if(peoType == 1){
			string name = GetChengHu (selDateInfo);
			info1.des = string.Format (LgManager.GetLgById (220),name, plilicost);
			info1.title = LgManager.GetLgById (159);
			info1.btnTitle [0] = LgManager.GetLgById (193);
			info1.onClickEvent = FuQiBoxClick;
		}else if(peoType == 2){
			info1.des = string.Format (LgManager.GetLgById (190), selDateInfo.GetName(), plilicost);
			info1.title = LgManager.GetLgById (192);
			info1.btnTitle [0] = LgManager.GetLgById (195);
			info1.btnTitle [1] = LgManager.GetLgById (196);
			// Buttons 0 and 1 are always present. A child under adult age gets BaoMu at index 2,
			// which pushes the school button to index 3. For example, a 5-year-old below xiaoxue
			// gets four buttons, while an adult child below xiaoxue gets school at index 2.
			bool isbaomu = IsHaveBaoMu (selDateInfo);
			int index = 2;
			if(isbaomu){
				info1.btnTitle [2] = LgManager.GetLgById (455);
				index = 3;
			}
			if(selDateInfo.XueLi < XueLiType.XueLi_xiaoxue){
				info1.btnTitle [index] = LgManager.GetLgById (241);
			}
			info1.onClickEvent = DateBoxClick;
		}else if(peoType == 3){
			string name = GetChengHu (selDateInfo) + " " +selDateInfo.GetName();
			info1.des = string.Format (LgManager.GetLgById (302),name, plilicost);
			info1.title = string.Empty;
			info1.btnTitle [0] = LgManager.GetLgById (303);
			info1.btnTitle [1] = LgManager.GetLgById (304);
			info1.onClickEvent = DateBoxClick;
		}

		// The category -1 has already returned above, so this box is shown for categories 0 to 3.
		info1.isReport = false;
		info1.isShowClose = true;
		Game.Instance.PopBox.Show (info1);
	}

	// 未成年可以雇佣保姆
	public static bool IsHaveBaoMu(PeopleInfo info){
		int age = info.Age ();
		return age < GlobaleData.GetAdultAge();
	}

	/// <summary>
	/// Runs SetUI.GameClick before quitting and returns Close. This is the only exit from the
	/// game-over box.
	/// </summary>
	private int StopGame(int type){
		Game.Instance.SetUI.GameClick();
		GlobaleData.QuitGame ();
		return BOX_RET_RE.BOX_RET_Close;
	}

	/// <summary>
	/// Button indexes 0 to 3 are stored as BaoMuType 1 to 4, so 0 still means no BaoMu. These
	/// values match GetBaoMuCost(1..4) and the text ids 457 to 460.
	/// </summary>
	private int SelBaoMuBoxClick(int type){
		if (type == -1) {
			return BOX_RET_RE.BOX_RET_Close;
		}
		selDateInfo.BaoMuType = type + 1;
		Game.Instance.LogTextUI.Show (LgManager.GetLgById (464),LogType.LogType_good);
		UpdateInfo (false);
		return BOX_RET_RE.BOX_RET_Close;
	}

	/// <summary>
	/// The four costs fill the description in the same order as the four buttons, so button i costs
	/// GetBaoMuCost(i+1).
	/// </summary>
	private void SelBaoMuBox(){
		long cost1 = GlobaleData.GetBaoMuCost (1);
		long cost2 = GlobaleData.GetBaoMuCost (2);
		long cost3 = GlobaleData.GetBaoMuCost (3);
		long cost4 = GlobaleData.GetBaoMuCost (4);
		PopBoxInfo info1 = new PopBoxInfo (string.Empty);
		info1.des = string.Format (LgManager.GetLgById (456), GlobaleData.MoneySplit(cost1), GlobaleData.MoneySplit(cost2),GlobaleData.MoneySplit(cost3),GlobaleData.MoneySplit(cost4));
		info1.isReport = false;
		info1.title = string.Empty;
		info1.isShowClose = true;
		info1.btnTitle[0] = LgManager.GetLgById(457);
		info1.btnTitle[1] = LgManager.GetLgById(458);
		info1.btnTitle[2] = LgManager.GetLgById(459);
		info1.btnTitle[3] = LgManager.GetLgById(460);
		info1.onClickEvent = SelBaoMuBoxClick;
		Game.Instance.PopBox.Show (info1);
	}

	/// <summary>
	/// Button 0 opens the selection box and keeps this box open. Any other non-close button clears
	/// BaoMuType to 0 and rebuilds the list.
	/// </summary>
	private int ChangeBapoMuCLick(int type){
		if (type == -1) {
			return BOX_RET_RE.BOX_RET_Close;
		}
		if (type == 0) {
			SelBaoMuBox ();
			return BOX_RET_RE.BOX_RET_NOClose;
		} else {
			selDateInfo.BaoMuType = 0;
			Game.Instance.LogTextUI.Show (LgManager.GetLgById (465),LogType.LogType_good);
			UpdateInfo (false);
			return BOX_RET_RE.BOX_RET_Close;
		}
	}

	/// <summary>
	/// Type 0 goes straight to selection. Otherwise the name id is 457+type-1, so type 3 uses 459,
	/// the same text as that type's button.
	/// </summary>
	private void OpenBaoMuBox(){
		int mbaomutype = selDateInfo.BaoMuType;
		if (mbaomutype == 0) {
			SelBaoMuBox ();
		} else {
			PopBoxInfo info1 = new PopBoxInfo (string.Empty);
			long cost = GlobaleData.GetBaoMuCost (mbaomutype);
			info1.des = string.Format (LgManager.GetLgById (462), LgManager.GetLgById(457+mbaomutype - 1), GlobaleData.MoneySplit(cost));
			info1.isReport = false;
			info1.title = string.Empty;
			info1.isShowClose = true;
			info1.btnTitle[0] = LgManager.GetLgById(461);
			info1.btnTitle[1] = LgManager.GetLgById(463);
			info1.onClickEvent = ChangeBapoMuCLick;
			Game.Instance.PopBox.Show (info1);
		}
	}

	// 互动具体操作
	private int DateBoxClick(int type){
		if (type == -1) {
			return BOX_RET_RE.BOX_RET_Close;
		}
		// Only button 0 is checked here. The parent's third button does its own check below, and
		// the other buttons cost no TiLi.
		if (type == 0 && !Game.Instance.TiLiIsEngouth (GetPeiBanLili (), true)) {
			return BOX_RET_RE.BOX_RET_NOClose;
		} 
		FamilyManager mf = Game.GameDataManager.FamilyM;
		PeopleInfo selfinfo = Game.GameDataManager.GetSelfInfo ();
		PopBoxInfo info1 = new PopBoxInfo (string.Empty);
		string chenghu = GetChengHu (selDateInfo);
		int peoType = GetPeoType (selDateInfo);
		if (peoType == 0) {
			string name = chenghu;
			// 关怀
			if (type == 0) {
				info1.des = string.Format (LgManager.GetLgById(199));
				string descripty1 = FamilyManager.RandomPeoAttr (selfinfo, 1, 10);
				string haodutext = FamilyManager.RandomHaoGanDu(selDateInfo, selfinfo,1,20f);
				info1.des += descripty1 + haodutext;
			}
			// 赠送金钱
			else if (type == 1) {
				// Without wages the gift is 1000 to 1999 plus age*50, so age 30 gives 2500 to
				// 3499. With wages it is 10% to 30%, so 10000 gives 1000 to 3000.
				long sendsilve = 0;
				long selfwages = selfinfo.GetWages ();
				if (selfwages == 0) {
					sendsilve = UnityEngine.Random.Range(1000,2000) + selfinfo.Age () * 50;
				} else {
					sendsilve = (long)(selfwages * UnityEngine.Random.Range (0.1f, 0.3f));
				}
				// 金钱不足
				BigInteger silver = selfinfo.Deposit;
				// A short deposit only shows a message, and no money moves.
				if (silver < sendsilve) {
					info1.des = string.Format (LgManager.GetLgById (301));
				} else {
					string descripty2 = string.Format (LgManager.GetLgById (198), name, GlobaleData.MoneySplit(sendsilve));
					info1.des = string.Format ("{0}\n{1}", LgManager.GetLgById (197), descripty2);
					mf.AddSelfMoney (-sendsilve , BillType.BillType_dailylife);
					selDateInfo.AddMoney (sendsilve, BillType.BillType_dailylife);
					string descripty3 = FamilyManager.RandomPeoAttr (selfinfo, 1, 20);
					string haodutext = FamilyManager.RandomHaoGanDu(selDateInfo, selfinfo,1,50f);
					info1.des += descripty3 + haodutext;
				}
			}
			// 陪护
			else {
				if (!Game.Instance.TiLiIsEngouth (GetPeiBanLili (), true)) {
					return BOX_RET_RE.BOX_RET_NOClose;
				} 
				// The chance starts at 40 when Sex is true and 50 otherwise, adds GetCof-50, and
				// is capped at 90. For example, Sex false and cof 70 gives 70. Any value of 0 or
				// less makes the roll always fail.
				int bili = selDateInfo.Sex?40:50;
				int mycof = selDateInfo.GetCof (selfinfo);
				bili += mycof - 50;
				bili = Mathf.Min(90,bili);
				long wages = selDateInfo.GetWages ();
				// The range runs from wages/150 to wages/100 using integer division. Wages of
				// 30000 give 200 to 300. When the amount comes out as 0, the chance drops to 10
				// and the amount becomes 1 to 9.
				long sendsilve = (long)UnityEngine.Random.Range (wages / 150, wages / 100);
				if (sendsilve == 0) {
					bili = 10;
					sendsilve = UnityEngine.Random.Range (1,10);
				}
				// Range(0,100) gives 0 to 99, so a chance of 70 succeeds 70 times in 100.
				if (UnityEngine.Random.Range (0, 100) < bili) {
					info1.des = string.Format (LgManager.GetLgById (248), name, GlobaleData.MoneySplit(sendsilve));
					// The deposit is measured before and after AddMoney to see how much was really
					// taken. If that is less than requested and self is at least 3, the game-over
					// box is shown and no money reaches self.
					BigInteger preDeposit = selDateInfo.Deposit;
					selDateInfo.AddMoney (-sendsilve,BillType.BillType_dailylife);
					BigInteger curDeposit = selDateInfo.Deposit;
					BigInteger subDeposit = preDeposit - curDeposit;
					// 扣包养费
					if(3 <= selfinfo.Age() && subDeposit < sendsilve ){
						// 游戏结束
						PopBoxInfo info2 = new PopBoxInfo (string.Empty);
						info2.des = string.Format (LgManager.GetLgById (444),GlobaleData.GetQQString());
						info2.title = string.Empty;
						info2.btnTitle[0] = LgManager.GetLgById (445);
						info2.isReport = true;
						info2.isShowClose = false;
						info2.onClickEvent = StopGame;
						Game.Instance.PopBox.Show (info2);
						return BOX_RET_RE.BOX_RET_NOClose;
					}
					selfinfo.AddMoney (sendsilve, BillType.BillType_dailylife);
					string descripty5 = FamilyManager.RandomPeoAttr (selfinfo, 1, 5);
					info1.des += descripty5;
				} else {
					info1.des = string.Format (LgManager.GetLgById (249), name);
					string descripty5 = FamilyManager.RandomPeoAttr (selfinfo, -1, 80);
					string haodutext = FamilyManager.RandomHaoGanDu(selDateInfo, selfinfo,-1,50f);
					info1.des += descripty5+ haodutext;
				}
			}
		}
		else if(peoType == 2){
			// 教育
			if (type == 0) {
				info1.des = string.Format (LgManager.GetLgById (201));
				List<PeoAttr> atlist = new List<PeoAttr>();
				// Gathers the attributes from PeoAttr_qs up to, but not including, PeoAttr_E that
				// are still under 100.
				for (PeoAttr i = PeoAttr.PeoAttr_qs; i < PeoAttr.PeoAttr_E; i++) {
					float att = selDateInfo.GetPeoAttr(i);
					if(att < 100){
						atlist.Add (i);
					}
				}
				// The count starts at 15, becomes 6 when three or fewer attributes are under 100,
				// and 1 when none are. It is then capped at 20-age with a floor of 1. Age 12 with
				// five open attributes gives min(15,8)=8, and age 25 gives 1.
				int rancout = 15;
				if (atlist.Count <= 3) {
					rancout = 6;
				}
				if (atlist.Count == 0) {
					rancout = 1;
				}
				rancout = Mathf.Min(rancout,20 - selDateInfo.Age());
				rancout = Mathf.Max(rancout,1);
				string descripty5 = FamilyManager.RandomPeoAttr (selDateInfo, 1, rancout, null, 1);
				string haodutext = FamilyManager.RandomHaoGanDu(selDateInfo, selfinfo,1,20f);
				info1.des += descripty5 + haodutext;
			}
			// 补花钱
			else if (type == 1) {
				long sendsilve = 0;
				long selfwages = selfinfo.GetWages ();
				if (selfwages == 0) {
					// Without wages the amount is 100 to 499 plus the child's age*20. With wages
					// it is 5% to 10% of self's wages.
					sendsilve = UnityEngine.Random.Range(100,500) + selDateInfo.Age () * 20;
				} else {
					sendsilve = (long)(selfwages * UnityEngine.Random.Range (0.05f, 0.1f));
				}
				// 金钱不足
				BigInteger silver = selfinfo.Deposit;
				if (silver < sendsilve) {
					info1.des = string.Format (LgManager.GetLgById (307));
				} else {
					// This uses FamilyManager's deposit before and after the deduction. A
					// shortfall shows the game-over box at any age, with no age check as in the
					// parent branch.
					BigInteger preDeposit = mf.GetSelfDeposit();
					mf.AddSelfMoney (-sendsilve, BillType.BillType_dailylife);
					BigInteger curDeposit = mf.GetSelfDeposit ();
					BigInteger subDeposit = preDeposit - curDeposit;
					// 扣包养费
					if( subDeposit < sendsilve ){
						// 游戏结束
						PopBoxInfo info2 = new PopBoxInfo (string.Empty);
						info2.des = string.Format (LgManager.GetLgById (444),GlobaleData.GetQQString());
						info2.title = string.Empty;
						info2.btnTitle[0] = LgManager.GetLgById (445);
						info2.isReport = true;
						info2.isShowClose = false;
						info2.onClickEvent = StopGame;
						Game.Instance.PopBox.Show (info2);
						return BOX_RET_RE.BOX_RET_NOClose;
					}

					selDateInfo.AddMoney (sendsilve, BillType.BillType_dailylife);
					info1.des = string.Format (LgManager.GetLgById (200), selDateInfo.GetName (), GlobaleData.MoneySplit(sendsilve));
					List<PeoAttr> atlist = new List<PeoAttr>();
					for (PeoAttr i = PeoAttr.PeoAttr_qs; i < PeoAttr.PeoAttr_E; i++) {
						float att = selDateInfo.GetPeoAttr(i);
						if(att < 100){
							atlist.Add (i);
						}
					}
					// Same rule as education, but it starts at 10 and is capped at 18-age. Age 10
					// with eight open attributes gives min(10,8)=8.
					int rancout = 10;
					if (atlist.Count <= 3) {
						rancout = 6;
					}
					if (atlist.Count == 0) {
						rancout = 1;
					}
					rancout = Mathf.Min(rancout,18 - selDateInfo.Age());
					rancout = Mathf.Max(rancout,1);
					string descripty5 = FamilyManager.RandomPeoAttr (selDateInfo, 1, rancout, null, 1);
					string haodutext = FamilyManager.RandomHaoGanDu(selDateInfo, selfinfo,1,20f);
					info1.des += descripty5 + haodutext;
				}
			}
			// 保姆 / 上学
			else {
				// This follows the button layout from DateCellClick. For a BaoMu-eligible child,
				// type 2 is BaoMu and any later index is school. For other children, every index
				// from 2 on is school.
				bool isbaomu = IsHaveBaoMu(selDateInfo);

				bool toschool = false;

				if(isbaomu){
					if(type == 2){
						OpenBaoMuBox ();
						return BOX_RET_RE.BOX_RET_NOClose;
					}else{
						toschool = true;
					}
				}else{
					toschool = true;
				}
				if(toschool){
					SchoolInfo info3 = selDateInfo.GetSchoolInfo ();
					// School_null means not enrolled, so the child goes through the age gate and
					// into SchoolUI. An enrolled child only gets a text with the school's end
					// time.
					if (info3.SchoolType == SchoolType.School_null) {
						int nowage = selDateInfo.Age();
						int minage = GlobaleData.GotoSchoolAgeLimit();
						if(nowage < minage){
							string errostr = string.Format(LgManager.GetLgById(243),minage);
							Game.Instance.LogTextUI.Show(errostr,LogType.LogType_error);
							return BOX_RET_RE.BOX_RET_NOClose;
						}
						Game.Instance.SchoolUI.Show(selDateInfo);
						Game.Instance.SchoolUI.onCloseEvent = ChildSelSchool;
						return BOX_RET_RE.BOX_RET_Close;
					} else {
						string endtime = LgManager.GetTimeInfo (info3.GetEndDay ());
						info1.des = string.Format (LgManager.GetLgById(242), selDateInfo.GetName (), info3.GetName (), endtime);
					}
				}
			}
		}else if (peoType == 3) {
			string name = chenghu + " " + selDateInfo.GetName () ;
			// 乐趣
			if (type == 0) {
				// An 80% chance of the positive outcome.
				if (UnityEngine.Random.Range (0, 100) < 80) {
					info1.des = string.Format (LgManager.GetLgById(305), name);
					string descripty5 = FamilyManager.RandomPeoAttr (selfinfo, 1, 30);
					string haodutext = FamilyManager.RandomHaoGanDu(selDateInfo, selfinfo,1,30f);
					info1.des += descripty5+ haodutext;
				}
				// 骂骂骂
				else {
					info1.des = string.Format (LgManager.GetLgById(306), name);
					string descripty5 = FamilyManager.RandomPeoAttr (selfinfo, -1, 30);
					string haodutext = FamilyManager.RandomHaoGanDu(selDateInfo, selfinfo,-1,40f);
					info1.des += descripty5+ haodutext;
				}
			}
			// 借钱
			else { 
				// flag true means the loan fails. It fails on zero wages or when the sibling's
				// deposit is below the amount, which is 1% to 8% of wages. Otherwise the chance is
				// GetCof-9, capped at 70, so cof 50 gives 41.
				long wages = selDateInfo.GetWages ();
				long sendsilve = 0;
				bool flag = false;
				if (wages == 0) {
					flag = true;
				} else {
					sendsilve = (long)(wages * UnityEngine.Random.Range(0.01f,0.08f));
				}
				// 金钱不足
				BigInteger silver = selDateInfo.Deposit;
				if (silver < sendsilve) {
					flag = true;
				} 

				if(!flag){
					int bili = 1 + selDateInfo.GetCof (selfinfo) - 10; 
					bili = 	Mathf.Min(70,bili);
					flag = true;
					// 借钱成功
					if(UnityEngine.Random.Range (0, 100) < bili){
						flag = false;
					}
				}

				if(flag){
					info1.des = string.Format (LgManager.GetLgById(309), name);
					string descripty5 = FamilyManager.RandomPeoAttr (selfinfo, -1, 20);
					string haodutext = FamilyManager.RandomHaoGanDu(selDateInfo, selfinfo,-1,50f);
					info1.des += descripty5+ haodutext;
				}else{
					info1.des = string.Format (LgManager.GetLgById(308), name); 
					selDateInfo.AddMoney (-sendsilve, BillType.BillType_dailylife);
					selfinfo.AddMoney (sendsilve, BillType.BillType_dailylife);
					string descripty5 = FamilyManager.RandomPeoAttr (selfinfo, 1, 30);
					string haodutext = FamilyManager.RandomHaoGanDu(selDateInfo, selfinfo,-1,40f);
					info1.des += descripty5+ haodutext;
				}
			}
		}
		// Common ending: one button whose CellBoxClick rebuilds the list when the box closes.
		info1.isReport = false;
		info1.title = string.Empty;
		info1.btnTitle [0] = LgManager.GetLgById (10);
		info1.onClickEvent = CellBoxClick;
		Game.Instance.PopBox.Show (info1);
		return BOX_RET_RE.BOX_RET_NOClose;
	}

	// 选择学校回调
	public void ChildSelSchool(int type){
		if (type == -1) {
			return;
		}
		UpdateInfo (false);
	}

	public int CellBoxClick(int type){
		if (type == -1) {
			return BOX_RET_RE.BOX_RET_Close;
		}
		UpdateInfo (false);
		return BOX_RET_RE.BOX_RET_Close;
	}

	/// <summary>
	/// Turns off the fly UI that Show turned on, after refreshing Game's info and hiding the panel.
	/// </summary>
	public void BackClick(){
		Game.Instance.UpdateInfo ();
		Hide ();
		Game.Instance.IsShowFlyUI (false);
	}
}
