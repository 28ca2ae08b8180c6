/*
 * Runs a Unity panel that lists the player's candidate partners and drives every relationship
 * action on them through chains of PopBox dialogs. Init wires the scroll list, and Show fills it
 * from the game data. A click on a row stores the row's PeopleInfo in selPeopleInfo and opens a
 * box whose buttons lead to PeoFuncEvent. That method either acts at once or opens a confirm box,
 * whose handler applies the outcome and ends in PeoFuncBoxClick0, which refreshes the list. A
 * separate OuYu path charges money and stamina, generates a random opposite-sex person into
 * ouyuPeoPle, and lets the player keep, view or discard them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Security.Cryptography;  
using BigInteger = BigInteger2.BigInteger;

/// <summary>
/// Panel component: every box handler below reads the selPeopleInfo or ouyuPeoPle stored earlier by
/// the click that opened the box, so the opening click must always come first.
/// </summary>
public class XiangQinUI : MonoBehaviour,IUIManager
{
	[SerializeField]
	private Text titleText;
	[SerializeField]
	private Text btnText;


	/// <summary>
	/// Scroll list found under the child "peolist" in Init; its cell and click delegates point back
	/// into this class.
	/// </summary>
	private ScroViewList peopleScroList;
	/// <summary>
	/// Person picked by the last PeopleClick; every PopBox handler from PeopleClick onward (dates,
	/// intimacy, breakups, deletion and the rest) acts on this reference.
	/// </summary>
	private PeopleInfo selPeopleInfo;

	[SerializeField]
	private Text destext;

	/// <summary>
	/// Button index (0, 1 or 2) chosen in OuYuBoxCLick; InitOuYuPeo reads it to pick the education,
	/// attribute and age tables.
	/// </summary>
	int selouyutype;
	/// <summary>
	/// Person generated by InitOuYuPeo and used by OuYu_people_BoxCLick; it is cleared to null
	/// before each generation and after a discard.
	/// </summary>
	PeopleInfo ouyuPeoPle;
	
	[SerializeField]
	private Image bgnode;
	[SerializeField]
	private Image topnode;
	[SerializeField]
	private Image downnode;

	/// <summary>
	/// Applies one color to the background, top and bottom images so the three stay matched.
	/// </summary>
	public void SetBgColor(Color bgcolor)
	{
		bgnode.color = bgcolor;
		topnode.color = bgcolor;
		downnode.color = bgcolor;

	}
	/// <summary>
	/// Must run before Show: it hooks the list delegates, fills the description with the adult age
	/// from GlobaleData, then hides the panel until it is shown.
	/// </summary>
	public void Init()
	{
		peopleScroList = transform.Find("peolist").GetComponent<ScroViewList>();
		peopleScroList.InitInfo();
		peopleScroList.onUpdateDelegate = OnUpdateCellInfo;
		peopleScroList.onClickDelegate = PeopleClick;

		destext.text = string.Format(LgManager.GetLgById(254),GlobaleData.GetAdultAge());

		Hide();
	}
	/// <summary>
	/// Activates the panel and moves it to the last sibling so it draws above its siblings,
	/// rebuilds the list with true, and sets the title and button texts.
	/// </summary>
	public void Show()
	{
		transform.gameObject.SetActive(true);
		transform.SetAsLastSibling();

		UpdateInfo(true);
		Game.Instance.IsShowFlyUI(true);

		titleText.text = LgManager.GetLgById(546);
		btnText.text = LgManager.GetLgById(547);

	}
	/// <summary>
	/// Collects the rows from GetYueHuiListInfo into a fresh list and hands it to the scroll view,
	/// passing the caller's flag through unchanged; Show passes true and all later refreshes pass
	/// false.
	/// </summary>
	void UpdateInfo(bool b)
	{
	
		List<CellDataInfo> dateInfoList = new List<CellDataInfo>();


		Game.GameDataManager.GetYueHuiListInfo(ref dateInfoList);
		Debug.Log("sex count = "+dateInfoList.Count);
		peopleScroList.UpdateShow(dateInfoList,b);
	}

	public void Hide()
	{
		transform.gameObject.SetActive(false);
	}
	/// <summary>
	/// Row callback for the main list; always uses display mode 0 with no extra data.
	/// </summary>
	void OnUpdateCellInfo(ScroViewCell cell,CellDataInfo dataInfo)
	{
		OnPeopleUpdateCell(cell,dataInfo,0,0);
	}

	//0 xiangqin 1 xiangqin choose
	public static void OnPeopleUpdateCell(ScroViewCell cell,CellDataInfo dataInfo,int type,int extdata)
	{
		// The row data is expected to be a PeopleInfo; any other CellDataInfo gives null here and
		// the member calls below would then fail.
		PeopleInfo peoInfo = dataInfo as PeopleInfo;
		PeopleInfo selfInfo = Game.GameDataManager.GetSelfInfo();

		Text nametext = cell.transform.Find("text1").GetComponent<Text>();
		Text text2 = cell.transform.Find("text2").GetComponent<Text>();
		Text text3 = cell.transform.Find("text3").GetComponent<Text>();
		Text text4 = cell.transform.Find("text4").GetComponent<Text>();
		nametext.text = peoInfo.GetName();
		string sext = LgManager.GetKeyValue(LgManager.GetLgById(5),LgManager.GetSex(peoInfo.Sex));
		string age = LgManager.GetKeyValue(LgManager.GetLgById(4),peoInfo.Age().ToString());
		string strbirth = LgManager.GetKeyValue(LgManager.GetLgById(127),peoInfo.GetBirthStr());
		string strxueli = LgManager.GetKeyValue(LgManager.GetLgById(98),PeopleInfoEnum.GetXueLiType(peoInfo.XueLi));
		SchoolInfo info = peoInfo.GetSchoolInfo();
		// When a school record exists, its name replaces the education level in the same line,
		// shown under a different label.
		if(info.SchoolType!=SchoolType.School_null)
		{
			strxueli = LgManager.GetKeyValue(LgManager.GetLgById(71),info.GetName());
		}
		string strwork = peoInfo.GetWorkTypeName();
		long wages = peoInfo.GetWages();
		string strworktype = LgManager.GetKeyValue(LgManager.GetLgById(99),strwork);
		string strwage = LgManager.GetKeyValue(LgManager.GetLgById(84),GlobaleData.MoneySplit(wages));
		
		// Affinity toward the player; it is also the value the action odds in PeoFuncEvent and
		// QiuHunBoxClick are based on.
		int cofvalue = peoInfo.GetCof(selfInfo);

		string strcof = LgManager.GetKeyValue(LgManager.GetLgById(100),cofvalue.ToString());

		string strlv = LgManager.GetKeyValue(LgManager.GetLgById(119),((int)peoInfo.GetLearnLevel()).ToString());

		text2.text = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}",new object[]{
			sext,
			age,
			strxueli,
			strworktype,
			strwage,
			strlv}
		);
		text3.text = string.Format("{0}\n{1}",new object[]{
			strbirth,
			strcof
			}
		);
		List<GeneType> gelist = new List<GeneType>();
		peoInfo.GetGeneList(ref gelist);
		string ngenestr = string.Empty;
		// Builds a string of bracketed gene names, each with a leading space; for example, two
		// genes A and B give " 「A」 「B」".
		for( int i = 0 ; i < gelist.Count ; ++i)
		{
			ngenestr = string.Format("{0} 「{1}」",ngenestr,PeopleInfoEnum.GetGeneInfoStruct(gelist[i]).name);

		}
		// With no genes, the label shows a fixed text id instead of an empty value.
		if(0<gelist.Count)
		{
			text4.text = LgManager.GetKeyValue(LgManager.GetLgById(441),ngenestr);
		}
		else
		{
			text4.text = LgManager.GetKeyValue(LgManager.GetLgById(441),LgManager.GetLgById(442));
		}

		Image bgnode = cell.transform.GetComponent<Image>();


		Transform fuqiimg = nametext.transform.Find("fuqi");
		Transform qinglvimg = nametext.transform.Find("qinglv");
		Transform editnameimg = nametext.transform.Find("editname");

		Transform deadimg = cell.transform.Find("dead");
		Transform baomuimg = cell.transform.Find("baomu");

		Transform huaiyunnode = cell.transform.Find("huaiyun");

		// Reset every optional marker before the mode branches decide which ones to turn back on.
		fuqiimg.gameObject.SetActive(false);
		qinglvimg.gameObject.SetActive(false);
		editnameimg.gameObject.SetActive(false);

		deadimg.gameObject.SetActive(false);
		baomuimg.gameObject.SetActive(false);

		huaiyunnode.gameObject.SetActive(false);


		if(type==0)
		{
			ChengHuType ctype = PeopleInfoEnum.GetTeSuGuanXi(selfInfo,peoInfo);
			// The two spouse relation types get the first color plus the fuqi icon, and the
			// relation name is appended to the person's name.
			if(ctype==ChengHuType.ChengHuType_zhangfu||ctype==ChengHuType.ChengHuType_qizi)
			{
				// Color takes 0–1 floats, so the 0–255 components are divided by 255; 186 becomes
				// about 0.73.
				bgnode.color = new Color(186,241,227,255)/255 ;
				fuqiimg.gameObject.SetActive(true);
				qinglvimg.gameObject.SetActive(false);

				nametext.text = string.Format("{0}（{1}）",peoInfo.GetName(),PeopleInfoEnum.GetChengHu(ctype));

			}	
			else
			{
				fuqiimg.gameObject.SetActive(false);
				// Any other non-null relation gets the second color and the qinglv icon; with no
				// relation the row uses the plain color and name.
				if(ctype!=ChengHuType.ChengHuType_null)
				{
					bgnode.color = new Color(243,231,254,255)/255 ;
					nametext.text = string.Format("{0}（{1}）",peoInfo.GetName(),PeopleInfoEnum.GetChengHu(ctype));	

					qinglvimg.gameObject.SetActive(true);
				}
				else
				{
					bgnode.color =  new Color(209,231,254,255)/255 ;
					nametext.text = peoInfo.GetName();	
					qinglvimg.gameObject.SetActive(false);
				}
			}
			// The pregnancy badge and its month count show only when the Sex flag is true and
			// IsHuaiYun reports a pregnancy.
			if(peoInfo.Sex&&peoInfo.IsHuaiYun())
			{
				huaiyunnode.gameObject.SetActive(true);
				int month = peoInfo.HaveHuaiYunMonth();
				Text montext = huaiyunnode.Find("month").GetComponent<Text>();
				montext.text = month.ToString();
			}


		}
		else if(type==1)
		{
			// Extdata 12, 15 and 19 show the edit-name icon; only 12 and 15 also check the baomu
			// badge.
			if(extdata==12||extdata==15||extdata==19)
			{
				editnameimg.gameObject.SetActive(true);
			}
			if(extdata==12||extdata==15)
			{
				int btype = peoInfo.BaoMuType;
				if(0<btype&&GuanXiUI.IsHaveBaoMu(peoInfo))
				{
					baomuimg.gameObject.SetActive(true);
					Text baomutext = baomuimg.Find("type").GetComponent<Text>();
					// Text ids for the types are consecutive from 457: btype 1 uses 457 and btype
					// 2 uses 458, followed by the common suffix id 455.
					baomutext.text = string.Format("{0}{1}",LgManager.GetLgById(457+btype-1),LgManager.GetLgById(455));
				}
				else
				{
					baomuimg.gameObject.SetActive(false);
				}
			}
			// In mode 1 the pregnancy badge is shown only on the player's own row, and only when
			// the player's Sex flag is true.
			if(peoInfo.PeoPleID == selfInfo.PeoPleID&&peoInfo.Sex)
			{
				if(peoInfo.IsHuaiYun())
				{
					huaiyunnode.gameObject.SetActive(true);
					int month = peoInfo.HaveHuaiYunMonth();
					Text montext = huaiyunnode.Find("month").GetComponent<Text>();
					montext.text = month.ToString();
				}
			}
		}

		// The dead marker is set last, after both modes, so it reflects IsDead in every case.
		deadimg.gameObject.SetActive(peoInfo.IsDead());
		PeoAttrNode attrnode = cell.transform.Find("peoattrnode").GetComponent<PeoAttrNode>();
		// The attribute node is initialised again on every update before its values are drawn.
		attrnode.Init();

		attrnode.UpdatePeoAttr(peoInfo);
	}

	/// <summary>
	/// Confirm handler for lihun. Button 0 checks stamina again and then has three outcomes. If
	/// either partner, as chosen by the player's Sex flag, is pregnant, only a message is shown.
	/// Otherwise 70% of the time affinity just drops by 5–9. In the remaining 30%
	/// FamilyManager.LiHun runs, the count is raised and the player loses attributes. Any other
	/// button returns BOX_RET_Close.
	/// </summary>
	int LiHunBoxClick(int type)
	{
		if(type==0)
		{
			PeopleInfo selfpeo = Game.GameDataManager.GetSelfInfo();
			if(!Game.Instance.TiLiIsEngouth(GetNeedLiti(),true))
			{
				return BOX_RET_RE.BOX_RET_NOClose;
			}

			int textid = 0;

			bool huaiyun = false;


			// The pregnancy check looks at the player when the player's Sex flag is true, and at
			// the selected person when it is false; the text id differs for each case.
			if(selfpeo.Sex)
			{
				if(selfpeo.IsHuaiYun())
				{
					huaiyun = true;
					textid = 287;
				}
			}
			else
			{
				if(selPeopleInfo.IsHuaiYun())
				{
					huaiyun = true;
					textid = 286;

				}
			}

			if(huaiyun)
			{
				PopBoxInfo info0 = new PopBoxInfo(string.Empty);

				info0.title = string.Empty;
				info0.des = string.Format(LgManager.GetLgById(textid),selPeopleInfo.GetName());

				info0.btnTitle[0] = LgManager.GetLgById(10);
				info0.isReport = false;
				info0.isShowClose = false;
				info0.onClickEvent = PeoFuncBoxClick0;
				Game.Instance.PopBox.Show(info0);

			}
			else if(UnityEngine.Random.Range(0,100)<70)
			{
				PopBoxInfo info0 = new PopBoxInfo(string.Empty);

				info0.title = string.Empty;

				// Range(5,10) gives 5–9, and it is negated so AddCof lowers affinity.
				int refduvalue = -UnityEngine.Random.Range(5,10);
				string reducestr = LgManager.AddHaoGanduStr(refduvalue);

				selPeopleInfo.AddCof(selfpeo,refduvalue);


				info0.des = string.Format(LgManager.GetLgById(424),selPeopleInfo.GetName()) + reducestr;

				info0.btnTitle[0] = LgManager.GetLgById(10);
				info0.isReport = false;
				info0.isShowClose = false;
				info0.onClickEvent = PeoFuncBoxClick0;
				Game.Instance.PopBox.Show(info0);
			}
			else
			{

				// The report line is added before LiHun runs.
				string notestr = string.Format(LgManager.GetLgById(174),LgManager.GetSpouseChengHu2(selfpeo.Sex), selPeopleInfo.GetName());

				Game.GameDataManager.AddReport(notestr,0);
						
				string textstr = string.Empty;
				FamilyManager.LiHun(selfpeo,selPeopleInfo,ref textstr);	
		

				Game.GameDataManager.ChengJiuM.LiHunCount++;

	


				List<PeoAttrInfo> attrlist = new List<PeoAttrInfo>();
				// Attribute losses: xq drops by 1–9, qs by 1–5 and zs by 1–5, applied together
				// through AddPeoAttr after the change text is built.
				PeoAttrInfo att1 = new PeoAttrInfo(PeoAttr.PeoAttr_xq,-UnityEngine.Random.Range(1,10));
				attrlist.Add(att1);	

				PeoAttrInfo att2 = new PeoAttrInfo(PeoAttr.PeoAttr_qs,-UnityEngine.Random.Range(1,6));
				attrlist.Add(att2);	

				PeoAttrInfo att3 = new PeoAttrInfo(PeoAttr.PeoAttr_zs,-UnityEngine.Random.Range(1,6));
				attrlist.Add(att3);	

				string textstr2 = PeopleInfoEnum.PeoAttrChange(attrlist,0);
				selfpeo.AddPeoAttr(attrlist);

				PopBoxInfo info0 = new PopBoxInfo(string.Empty);

				info0.title = LgManager.GetLgById(173);
				info0.des = textstr+textstr2;

				info0.btnTitle[0] = LgManager.GetLgById(187);

				info0.isReport = true;
				info0.isShowClose = false;
				info0.onClickEvent = PeoFuncBoxClick0;

				Game.Instance.PopBox.Show(info0);
			}


			return BOX_RET_RE.BOX_RET_NOClose;
		}
		return BOX_RET_RE.BOX_RET_Close;
	}
	/// <summary>
	/// Confirm handler for qiuhun. Button 0 first checks that the deposit covers GetQiuHunCost,
	/// then rolls the success chance. Money is taken only when the roll succeeds, together with
	/// JieHun and the counter update. Failure costs nothing and shows a different message.
	/// </summary>
	int QiuHunBoxClick(int type)
	{
		
		if(type==0)
		{
			FamilyManager fammanager = Game.GameDataManager.FamilyM;
			BigInteger cost = GetQiuHunCost();
			if(!fammanager.SelfDespotIsEnough(cost,true))
			{
				return BOX_RET_RE.BOX_RET_NOClose;
			}
			PeopleInfo selfpeo = Game.GameDataManager.GetSelfInfo();


			bool success =false;

			int cof =selPeopleInfo.GetCof(selfpeo);
			int limit = GetCofBiaoBaiLimit();
			// Chance in percent is (cof - 50) * 2 + 2, capped at 85; for example, cof 60 gives
			// 22%. Any cof at or below 49 gives 0 or less, so the roll can never succeed.
			int bili = (cof -limit)*2+2;
			bili= Mathf.Min(85,bili);
			if(UnityEngine.Random.Range(0,100)<bili)
			{
				success = true;
			}

			PopBoxInfo info0 = new PopBoxInfo(string.Empty);

			string coupleName = string.Format("{0} {1}",LgManager.GetLoverChengHu(selfpeo.Sex),selPeopleInfo.GetName());

			if(success)
			{
				info0.isReport = true;
				info0.des = string.Format(LgManager.GetLgById(177),coupleName);

				FamilyManager.JieHun(selfpeo,selPeopleInfo,0);

				Game.GameDataManager.ChengJiuM.MarryCount++;

				fammanager.AddSelfMoney(-cost,BillType.BillType_dailylife);



			}
			else
			{
				info0.isReport = false;

				info0.des = string.Format(LgManager.GetLgById(178),coupleName);
			}
			info0.title = string.Empty;
			info0.btnTitle[0] = LgManager.GetLgById(10);

			info0.isShowClose = false;
			info0.onClickEvent = PeoFuncBoxClick0;

			Game.Instance.PopBox.Show(info0);
			return BOX_RET_RE.BOX_RET_NOClose;
		}
		return BOX_RET_RE.BOX_RET_Close;
	}

	///fen shou
	int FenShouBoxClick( int type)
	{

		if(type==1)
		{
			return BOX_RET_RE.BOX_RET_Close;
		}
		else if(type==0)
		{

			PeopleInfo selfpeo = Game.GameDataManager.GetSelfInfo();

			int textid = 0;

			bool huaiyun = false;


			if(selfpeo.Sex)
			{
				if(selfpeo.IsHuaiYun())
				{
					huaiyun = true;
					textid = 287;
				}
			}
			else
			{
				if(selPeopleInfo.IsHuaiYun())
				{
					huaiyun = true;
					textid = 286;
				}
			}

			if(huaiyun)
			{
				PopBoxInfo info0 = new PopBoxInfo(string.Empty);

				info0.title = string.Empty;
				info0.des = string.Format(LgManager.GetLgById(textid),selPeopleInfo.GetName());

				info0.btnTitle[0] = LgManager.GetLgById(10);
				info0.isReport = true;
				info0.isShowClose = false;
				info0.onClickEvent = PeoFuncBoxClick0;
				Game.Instance.PopBox.Show(info0);

			}
			else
			{

				int random = UnityEngine.Random.Range(0,100);
				// Random values 0–49 mean an actual split, so this is a 50% chance.
				bool distence = random < 50;

							
				PopBoxInfo info0 = new PopBoxInfo(string.Empty);

				string prestr = string.Format("{0} {1}",LgManager.GetLoverChengHu(selfpeo.Sex),selPeopleInfo.GetName());

				int cofBiaoBaiLimit =GetCofBiaoBaiLimit();
				int start =1;
				int end = 10;

				if(distence)
				{
					info0.des = string.Format(LgManager.GetLgById(180),prestr);
					FamilyManager.FenShou(selfpeo,selPeopleInfo);

					// With the limit at 50, a split gives start 15 and end 45, so the drop is
					// 15–44; the milder branch gives 5 and 22, so the drop is 5–21.
					start = (int)(cofBiaoBaiLimit*0.3f);
					end = (int)(cofBiaoBaiLimit*0.9f);
					



				}
				else
				{
					info0.des = string.Format(LgManager.GetLgById(181),prestr);

					start = (int)(cofBiaoBaiLimit*0.1f);
					end = (int)(cofBiaoBaiLimit*0.45f);
				}

				int refduvalue = -UnityEngine.Random.Range(start,end);

				selPeopleInfo.AddCof(selfpeo,refduvalue);

				string reducestr = LgManager.AddHaoGanduStr(refduvalue);
				info0.des +=reducestr;
				info0.title = string.Empty;
				info0.btnTitle[0] = LgManager.GetLgById(10);
				info0.isReport = true;
				info0.isShowClose = false;
				info0.onClickEvent = PeoFuncBoxClick0;
				Game.Instance.PopBox.Show(info0);
			}

		}
		// Reached after button 0 and for any index other than 1, including -1.
		return BOX_RET_RE.BOX_RET_NOClose;
	}

	/// <summary>
	/// Confirm handler for del: button 0 removes each person from the other's list, both ways, then
	/// refreshes the rows; every button ends with BOX_RET_Close.
	/// </summary>
	int DelBoxCLick(int type)
	{
		if(type==0)
		{
			PeopleInfo selfpeo = Game.GameDataManager.GetSelfInfo();
			selfpeo.RemoveOppsiteSexPeo(selPeopleInfo);

			selPeopleInfo.RemoveOppsiteSexPeo(selfpeo);

			UpdateInfo(false);
		}

		return BOX_RET_RE.BOX_RET_Close;
	}



	/// <summary>
	/// Button handler for the spouse box built in PeopleClick: 0 leads to yuehui, 1 to qingmi, and
	/// any other index except -1 to lihun. Index -1 skips all actions and returns BOX_RET_Close.
	/// </summary>
	int FuQiBoxClick(int type)
	{

		if(type==-1)
		{
		}
		else if(type==0)
		{
			return PeoFuncEvent(PeoFuncType.yuehui);
		}
		else if(type==1)
		{
			return PeoFuncEvent(PeoFuncType.qingmi);

		}
		else
		{
			return PeoFuncEvent(PeoFuncType.lihun);

		}
		return BOX_RET_RE.BOX_RET_Close;
	}

	/// <summary>
	/// Button handler for the lover box: 0 leads to yuehui, 1 to qiuhun, 2 to fenshou, and any
	/// higher index to qingmi. Button 3 exists only when IsHandle is false. Index -1 returns
	/// BOX_RET_Close.
	/// </summary>
	int LoverBoxClick(int type)
	{

		if(type==-1)
		{
		}
		else if(type==0)
		{
			return PeoFuncEvent(PeoFuncType.yuehui);

		}
		else if(type==1)
		{

			return PeoFuncEvent(PeoFuncType.qiuhun);
		}
		else if(type==2)
		{
			return PeoFuncEvent(PeoFuncType.fenshou);
		}
		else
		{
			return PeoFuncEvent(PeoFuncType.qingmi);

		}
		return BOX_RET_RE.BOX_RET_Close;
	}

	/// <summary>
	/// Button handler used when affinity has reached the limit: 0 leads to yuehui, 1 to biaobai,
	/// any other index to del, and -1 returns BOX_RET_Close.
	/// </summary>
	int FriendsBoxClick(int type)
	{
		if(type==-1)
		{
		}
		else if(type==0)
		{
			return PeoFuncEvent(PeoFuncType.yuehui);

		}
		else if(type==1)
		{
			return PeoFuncEvent(PeoFuncType.biaobai);
		}
		else
		{
			return PeoFuncEvent(PeoFuncType.del);
		}
		return BOX_RET_RE.BOX_RET_Close;
	}

	/// <summary>
	/// Two-button variant for affinity below the limit: 0 leads to yuehui, and any other index
	/// except -1 leads to del.
	/// </summary>
	int FriendsBoxClick2(int type)
	{
		if(type==-1)
		{
		}
		else if(type==0)
		{
			return PeoFuncEvent(PeoFuncType.yuehui);
		}
		else
		{
			return PeoFuncEvent(PeoFuncType.del);
		}
		return BOX_RET_RE.BOX_RET_Close;
	}

	/// <summary>
	/// Fixed stamina cost shared by all relationship actions; OuYu uses its own value of 35
	/// instead.
	/// </summary>
	int GetNeedLiti()
	{
		return 17;
	}

	/// <summary>
	/// Price of a date, based on both ages and wages. Wages are divided as integers before the
	/// float factors are applied. Example: ages 30 and 28, wages 9000 and 8000. 9000/90*0.6 = 60
	/// and 0.4*(8000/80) = 40, so the wage part is 100. Then 31*8 + 29*10 + 100 = 638, rounded down
	/// to the tens gives 630, and the minimum of 100 does not apply.
	/// </summary>
	long GetYueHuiCost()
	{

		PeopleInfo selfpeo = Game.GameDataManager.GetSelfInfo();
		int selfage = selfpeo.Age();
		int peoage = selPeopleInfo.Age();

		long selfwage = selfpeo.GetWages(); 

		long peowage = selPeopleInfo.GetWages();

		long wagebase = (long)(selfwage/90*0.6f + 0.4f*(peowage/80));

		long value = (selfage+1)*8 + (peoage+1)*10 + wagebase;

		value = value/10*10;
		value = (long)Mathf.Max(100,value);
		
	
		return value;
	}

	/// <summary>
	/// Handler for the dead-person notice; it rebuilds the list, which by then no longer holds the
	/// removed person.
	/// </summary>
	int PeoDeadBoxCLick(int type)
	{
		UpdateInfo(false);
		return BOX_RET_RE.BOX_RET_Close;
	}

	/// <summary>
	/// Row click: stores the clicked person in selPeopleInfo before anything else, so every later
	/// handler acts on them. Nulls and a failing IsCanClick stop early. A dead person triggers a
	/// notice and is removed from the player's lists. Otherwise the box depends on the relation:
	/// spouse, lover, or anyone else, with the last case further split by the affinity limit.
	/// </summary>
	void PeopleClick(CellDataInfo dateInfo, int type)
	{
		selPeopleInfo = dateInfo as PeopleInfo;
		if(selPeopleInfo==null)
		{
			return;
		}

		FamilyManager fammana = Game.GameDataManager.FamilyM;

		if(!fammana.IsCanClick(true))
		{
			return;
		}



		PeopleInfo selfpeo = Game.GameDataManager.GetSelfInfo();
		if(selPeopleInfo.IsDead())
		{
			PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
			popinfo.des = string.Format(LgManager.GetLgById(369),selPeopleInfo.GetName(),LgManager.GetTimeInfo(selPeopleInfo.DateOfDead));

			popinfo.title = string.Empty;
			popinfo.btnTitle[0] = LgManager.GetLgById(284);
			popinfo.isReport = false;
			popinfo.isShowClose = false;
			popinfo.onClickEvent = PeoDeadBoxCLick;
			Game.Instance.PopBox.Show(popinfo);

			// The removal happens when the notice is shown, not when it is closed; PeoDeadBoxCLick
			// only refreshes the rows.
			selfpeo.RemoveOppsiteSexPeo(selPeopleInfo);
			selfpeo.RemoveLover(selPeopleInfo.PeoPleID);
			return;
		}

		int needlt = GetNeedLiti();

		long cost = GetYueHuiCost();


		if(selfpeo.SpouseID == selPeopleInfo.PeoPleID)
		{
			PopBoxInfo info0 = new PopBoxInfo(string.Empty);

			// The cost and stamina shown here are the same values PeoFuncEvent charges later for
			// yuehui.
			info0.des = string.Format(LgManager.GetLgById(158),PeopleInfoEnum.GetSpouseChengHuStr(selfpeo.Sex),GlobaleData.MoneySplit(cost),needlt.ToString());

			info0.title = string.Empty;
			info0.btnTitle[0] = LgManager.GetLgById(102);
			info0.btnTitle[1] = LgManager.GetLgById(103);
			info0.btnTitle[2] = LgManager.GetLgById(159);
			info0.isReport = false;
			info0.isShowClose = true;
			info0.onClickEvent = FuQiBoxClick;
			Game.Instance.PopBox.Show(info0);


		}
		else if(selfpeo.IsLovers(selPeopleInfo.PeoPleID))
		{
			PopBoxInfo info0 = new PopBoxInfo(string.Empty);
			info0.des = string.Format(LgManager.GetLgById(101),selPeopleInfo.GetName(),GlobaleData.MoneySplit(cost),needlt.ToString());
			info0.title = string.Empty;
			info0.btnTitle[0] = LgManager.GetLgById(102);
			info0.btnTitle[1] = LgManager.GetLgById(105);
			info0.btnTitle[2] = LgManager.GetLgById(160);

			// The fourth button is added only when IsHandle is false, so LoverBoxClick's fallback
			// index 3 exists only then.
			if(!Game.Instance.IsHandle())
			{
				info0.btnTitle[3] = LgManager.GetLgById(103);
			}
			info0.isReport = false;
			info0.isShowClose = true;
			info0.onClickEvent = LoverBoxClick;
			Game.Instance.PopBox.Show(info0);


		}
		else
		{
			
			int cof =selPeopleInfo.GetCof(selfpeo);

			

			PopBoxInfo info0 = new PopBoxInfo(string.Empty);
			info0.des = string.Format(LgManager.GetLgById(101),selPeopleInfo.GetName(),GlobaleData.MoneySplit(cost),needlt.ToString());
			info0.title = string.Empty;
			info0.btnTitle[0] = LgManager.GetLgById(102);

			int cofBiaoBaiLimit = GetCofBiaoBaiLimit();
			// Below the limit, the description gains a note with the required value, and biaobai
			// is not offered.
			if(cofBiaoBaiLimit <=cof)
			{
				
			}
			else
			{
				string notestr = string.Format(LgManager.GetLgById(169),cofBiaoBaiLimit);
				info0.des = string.Format("{0}\n\n({1})",info0.des,notestr);

			}
				
			if(cofBiaoBaiLimit <=cof)
			{
				info0.btnTitle[1] = LgManager.GetLgById(104);
				info0.btnTitle[2] = LgManager.GetLgById(451);
				info0.onClickEvent = FriendsBoxClick;
			}
			else
			{
				info0.btnTitle[1] = LgManager.GetLgById(451);
				info0.onClickEvent = FriendsBoxClick2;
			}
			info0.isReport = false;
			info0.isShowClose = true;
			Game.Instance.PopBox.Show(info0);

		}




	}




	/// <summary>
	/// Common end handler for the result boxes: it refreshes the rows and closes.
	/// </summary>
	int PeoFuncBoxClick0(int type)
	{
		UpdateInfo(false);
		return BOX_RET_RE.BOX_RET_Close;
	}

	/// <summary>
	/// Handler for the box QinMi_HuaiYun opens. Button 0 records the pregnancy on one person,
	/// chosen by the player's Sex flag, and closes. Any other index ends the pregnancy instead.
	/// That path pays 2000–9999 from selfpeo.AddMoney rather than the family manager. It also takes
	/// attribute losses, larger when the Sex flag is true, and drops affinity by 3–7.
	/// </summary>
	int HuaiYunBoxClick(int type)
	{
		PeopleInfo selfpeo = Game.GameDataManager.GetSelfInfo();
		bool sex = selfpeo.Sex;

		int day = Game.GameDataManager.Day;
		if(type==0)
		{
			if(sex)
			{
				// The HuaiYunEvent call always goes on the person whose Sex flag is true, passing
				// the other person and the current day.
				selfpeo.HuaiYunEvent(selPeopleInfo,day);
			}
			else
			{	
				selPeopleInfo.HuaiYunEvent(selfpeo,day);
			}
			
			return BOX_RET_RE.BOX_RET_Close;
		}
		else
		{
			
			PopBoxInfo info0 = new PopBoxInfo(string.Empty);
			long totalcost = UnityEngine.Random.Range(2000,10000);

			List<PeoAttrInfo> attrlist = new List<PeoAttrInfo>();

			string textstr = string.Format(LgManager.GetLgById(229),GlobaleData.MoneySplit(totalcost));

			if(!sex)
			{
				PeoAttrInfo info1 = new PeoAttrInfo(PeoAttr.PeoAttr_lx,-UnityEngine.Random.Range(1,3));
				attrlist.Add(info1);
				PeoAttrInfo info2 = new PeoAttrInfo(PeoAttr.PeoAttr_xq,-UnityEngine.Random.Range(1,3));
				attrlist.Add(info2);

				// ResetHuaiYun is applied to the same person who would have received HuaiYunEvent.
				selPeopleInfo.ResetHuaiYun();
			}
			else
			{
				PeoAttrInfo info1 = new PeoAttrInfo(PeoAttr.PeoAttr_lx,-UnityEngine.Random.Range(2,5));
				attrlist.Add(info1);
				PeoAttrInfo info2 = new PeoAttrInfo(PeoAttr.PeoAttr_xq,-UnityEngine.Random.Range(2,5));
				attrlist.Add(info2);
				PeoAttrInfo info3 = new PeoAttrInfo(PeoAttr.PeoAttr_jk,-UnityEngine.Random.Range(3,6));
				attrlist.Add(info3);

				selfpeo.ResetHuaiYun();
			}

			string textstr2 = PeopleInfoEnum.PeoAttrChange(attrlist,0);

			int refduvalue = -UnityEngine.Random.Range(3,8);

			selPeopleInfo.AddCof(selfpeo,refduvalue);
			string reducestr = LgManager.AddHaoGanduStr(refduvalue);

			textstr = textstr + textstr2 +reducestr;

			selfpeo.AddPeoAttr(attrlist);
			selfpeo.AddMoney(-totalcost,BillType.BillType_dailylife);
			info0.des = textstr;
			info0.title = LgManager.GetLgById(230);

			info0.btnTitle[0] = LgManager.GetLgById(10);
			info0.isReport = true;
			info0.isShowClose = false;
			info0.onClickEvent = PeoFuncBoxClick0;
			Game.Instance.PopBox.Show(info0);
		}
		return BOX_RET_RE.BOX_RET_NOClose;
	}

	/// <summary>
	/// Shown when FamilyManager.Qinmi reports a pregnancy; the second button is offered only when
	/// IsHandle is false, and the buttons route to HuaiYunBoxClick.
	/// </summary>
	int QinMi_HuaiYun(int type)
	{
		PeopleInfo selfpeo = Game.GameDataManager.GetSelfInfo();
		bool sex = selfpeo.Sex;

		PopBoxInfo info0 = new PopBoxInfo(string.Empty);
		if(!sex)
		{
			info0.des = string.Format(LgManager.GetLgById(225),selPeopleInfo.GetName());
		}
		else 
		{
			info0.des = string.Format(LgManager.GetLgById(224),selPeopleInfo.GetName());
		}
		info0.title = LgManager.GetLgById(228);
		info0.btnTitle[0] = LgManager.GetLgById(227);
		if(!Game.Instance.IsHandle())
		{
			info0.btnTitle[1] = LgManager.GetLgById(226);
		}
		
		info0.isReport = true;
		info0.isShowClose = false;
		info0.onClickEvent = HuaiYunBoxClick;
		Game.Instance.PopBox.Show(info0);

		return BOX_RET_RE.BOX_RET_NOClose;
	}


	/// <summary>
	/// Triggers the settings UI's GameClick and then quits the game through GlobaleData.
	/// </summary>
	int StopGame(int type)
	{
		Game.Instance.SetUI.GameClick();
		GlobaleData.QuitGame();
		return BOX_RET_RE.BOX_RET_Close;
	}

	/// <summary>
	/// Central action dispatcher; every path returns 1. biaobai and qingmi resolve here with random
	/// rolls. yuehui charges money and stamina and then raises affinity. qiuhun, lihun, fenshou and
	/// del only open a confirm box; its handler does the work.
	/// </summary>
	int PeoFuncEvent(PeoFuncType type)
	{
		FamilyManager fammana = Game.GameDataManager.FamilyM;

		// Stamina check for any type other than qiuhun, yuehui, lihun and del. The tiLi value is
		// read before and after TiLiIsEngouth and the difference is compared with the required
		// amount.
		if(type!=PeoFuncType.qiuhun&&type!=PeoFuncType.yuehui&&type!=PeoFuncType.lihun&&type!=PeoFuncType.del)
		{
			int prelt = fammana.GetTiLi();
			int needlt = GetNeedLiti();
			if(!Game.Instance.TiLiIsEngouth(GetNeedLiti(),true))
			{
				return 1;
			}
			int newlt = fammana.GetTiLi();
			int sublt = prelt -newlt;

			int selfage =fammana.SelfInfo.Age();

			// For a player aged 3 or older, the StopGame box opens in three cases: the drop is not
			// exactly 17, the value before was 1000 or more, or the value after is 1000 or more.
			// Its only button quits the game.
			if(3<=selfage)
			{
				if(sublt!=needlt || prelt>=1000 || 1000 <= newlt)
			{
				PopBoxInfo info0 = new PopBoxInfo(string.Empty);

				info0.des = string.Format(LgManager.GetLgById(444),GlobaleData.GetQQString());
				info0.title = string.Empty;

				info0.btnTitle[0] = LgManager.GetLgById(445);
				info0.isReport = true;
				info0.isShowClose = false;
				info0.onClickEvent = StopGame;
				Game.Instance.PopBox.Show(info0);

				return 1;
			}
			}

			
		} 

		PeopleInfo selfpeo = Game.GameDataManager.GetSelfInfo();
		bool realSpouse = selfpeo.SpouseID == selPeopleInfo.PeoPleID;
		bool realLover = selfpeo.IsLovers(selPeopleInfo.PeoPleID);

		string name = selPeopleInfo.GetName();

		
		string nameString = string.Empty;

		// Display name with a spouse or lover prefix, chosen by the player's Sex flag; anyone else
		// is shown by name alone.
		if(realSpouse)
		{
			nameString = string.Format("{0} {1}",LgManager.GetSpouseChengHu2(selfpeo.Sex),name);

		}
		else if(realLover)
		{
			nameString =string.Format("{0} {1}",LgManager.GetLoverChengHu(selfpeo.Sex),name);
		}
		else
		{
			nameString = name;
		}

		if(type == PeoFuncType.yuehui)
		{
			long cost = GetYueHuiCost();
			// The deposit is read before charging so the actual amount removed can be compared
			// with the cost afterwards.
			BigInteger prezhanghu = fammana.GetSelfDeposit();
			if(!fammana.SelfDespotIsEnough(cost,true))
			{
				return 1;
		
			}

			// Money is checked before stamina, and neither is taken until both checks pass.
			if(!Game.Instance.TiLiIsEngouth(GetNeedLiti(),true))
			{
				return 1;
			}

			fammana.AddSelfMoney(-cost,BillType.BillType_dailylife);

			BigInteger curzhanghu = fammana.GetSelfDeposit();

			BigInteger subzhanghu = prezhanghu-curzhanghu;

			// If the deposit fell by less than the cost, the StopGame box is shown instead of the
			// date result, and affinity stays unchanged.
			if(subzhanghu < cost)
			{
				PopBoxInfo errinfo = new PopBoxInfo(string.Empty);

				errinfo.des = string.Format(LgManager.GetLgById(444),GlobaleData.GetQQString());
				errinfo.title = string.Empty;

				errinfo.btnTitle[0] = LgManager.GetLgById(445);
				errinfo.isReport = true;
				errinfo.isShowClose = false;
				errinfo.onClickEvent = StopGame;
				Game.Instance.PopBox.Show(errinfo);

				return 1;
			}


			//cofvalue 1-3
			int cofvalue = UnityEngine.Random.Range(1,4);

			PopBoxInfo info0 = new PopBoxInfo(string.Empty);
			info0.des = string.Format(LgManager.GetLgById(170),nameString,cofvalue);
			info0.title = LgManager.GetLgById(102);

	
			info0.btnTitle[0] = LgManager.GetLgById(10);

			info0.isReport = false;
			info0.isShowClose = false;
			info0.onClickEvent = PeoFuncBoxClick0;
			Game.Instance.PopBox.Show(info0);

			// Affinity is added after the box is shown; the box text already carries the same
			// cofvalue.
			selPeopleInfo.AddCof(selfpeo,cofvalue);

		}
		else if(type == PeoFuncType.biaobai)
		{

			int cof =selPeopleInfo.GetCof(selfpeo);
			int cofBiaoBaiLimit = GetCofBiaoBaiLimit();

			// Chance is (cof - 50) * 3 + 40, capped at 85; for example, cof 55 gives 55%, and cof
			// 36 or below gives 0% or less.
			int bili = (cof-cofBiaoBaiLimit)*3+40;

			bili = Mathf.Min(85,bili);

			bool success = false;

			if(UnityEngine.Random.Range(0,100)<bili)
			{
				success = true;

				// BiaoBai runs only on success; the count that rises depends on the selected
				// person's Sex flag.
				fammana.BiaoBai(selfpeo,selPeopleInfo);
			}

			


			PopBoxInfo info0 = new PopBoxInfo(string.Empty);


			
			if(success)
			{

				string str2 = string.Format(LgManager.GetLgById(163),selPeopleInfo.GetName());

				info0.des = string.Format("{0}\n{1}",LgManager.RandomAcceptBiaoBaiDes(),str2);
				info0.title = LgManager.GetLgById(161);
				info0.btnTitle[0] = LgManager.GetLgById(165);

				if(selPeopleInfo.Sex)
				{
					Game.GameDataManager.ChengJiuM.GirlCount++;
				}
				else
				{
					Game.GameDataManager.ChengJiuM.BoyCount++;
				}

				info0.isReport = true;
			}
			else
			{
				string str2 = string.Format(LgManager.GetLgById(164),selPeopleInfo.GetName());

				info0.des = string.Format("{0}\n{1}",LgManager.RandomRefuseBiaoBaiDes(),str2);
				info0.title = LgManager.GetLgById(162);
				info0.btnTitle[0] = LgManager.GetLgById(166);


				info0.isReport = false;
			}


			info0.isShowClose = false;
			info0.onClickEvent = PeoFuncBoxClick0;
			Game.Instance.PopBox.Show(info0);



		}
		else if(type == PeoFuncType.qingmi)
		{
			int cof =selPeopleInfo.GetCof(selfpeo);
			int cofBiaoBaiLimit = GetCofBiaoBaiLimit();

			// Chance is (cof - 50) * 3 + 10, capped at 85, and a spouse then gets +10, so the
			// maximum is 95. For example, cof 60 gives 40%, or 50% for a spouse.
			int bili = (cof-cofBiaoBaiLimit)*3+10;

			bili = Mathf.Min(85,bili);

			if(realSpouse)
			{
				bili+=10;
			}

			if(UnityEngine.Random.Range(0,100)<bili)
			{


				// On success affinity rises by 0–2, since the upper bound 3 is excluded.
				int cofvalue = UnityEngine.Random.Range(0,3);

				PopBoxInfo info0 = new PopBoxInfo(string.Empty);

				// The birth rate from FamilyManager is scaled to a percentage and printed with
				// three decimals.
				float birth = 100*FamilyManager.GetBirthChildRate(selfpeo,selPeopleInfo,true);
				info0.des = string.Format(LgManager.GetLgById(171),nameString,birth.ToString("f3"),cofvalue);
				info0.title = LgManager.GetLgById(103);
				

				info0.btnTitle[0] = LgManager.GetLgById(10);
	
				info0.isReport = false;
				info0.isShowClose = false;
				info0.onClickEvent = PeoFuncBoxClick0;

				selPeopleInfo.AddCof(selfpeo,cofvalue);

				bool huaiyun = FamilyManager.Qinmi(selfpeo,selPeopleInfo,Game.GameDataManager.Day,true);

				// If Qinmi reports a pregnancy, closing this box leads to QinMi_HuaiYun instead of
				// a plain refresh.
				if(huaiyun)
				{
					info0.onClickEvent = QinMi_HuaiYun;
					info0.isReport = true;
				}

				Game.Instance.PopBox.Show(info0);
			}
			else
			{
				string tstr = string.Empty;
				if(realSpouse)
				{
					// On failure a spouse loses nothing 80% of the time and 1–2 otherwise; anyone
					// else loses nothing 70% of the time and 1–3 otherwise.
					int cofvalue = UnityEngine.Random.Range(1,3);
					if(UnityEngine.Random.Range(0,100)<80)
					{
						cofvalue = 0;
					}
					tstr = string.Format(LgManager.GetLgById(411),nameString,cofvalue);

					selPeopleInfo.AddCof(selfpeo,-cofvalue);
				
				}
				else
				{
					int cofvalue = UnityEngine.Random.Range(1,4);
					if(UnityEngine.Random.Range(0,100)<70)
					{
						cofvalue = 0;
					}
					tstr = string.Format(LgManager.GetLgById(412),nameString,cofvalue);

					selPeopleInfo.AddCof(selfpeo,-cofvalue);

				}
				PopBoxInfo info0 = new PopBoxInfo(string.Empty);

				info0.des = tstr;
				info0.title = string.Empty;
				

				info0.btnTitle[0] = LgManager.GetLgById(10);
	
				info0.isReport = false;
				info0.isShowClose = false;
				info0.onClickEvent = PeoFuncBoxClick0;
				Game.Instance.PopBox.Show(info0);

			}
		}
		else if(type == PeoFuncType.qiuhun)
		{
			int needage = GlobaleData.GetAdultAge();
			// Both people must have reached the adult age; the error goes to the log UI and no box
			// opens.
			if(selfpeo.Age()<needage||selPeopleInfo.Age()<needage)
			{
				string notestr = string.Format(LgManager.GetLgById(253),needage);

					Game.Instance.LogTextUI.Show(notestr,LogType.LogType_error);
					return 1;
			}

			// A player who already has a usable spouse is refused here.
			if(PeopleInfo.IsCanUse(selfpeo.Spouse()))
			{
				string notestr = string.Format(LgManager.GetLgById(175),PeopleInfoEnum.GetSpouseChengHuStr(selfpeo.Sex));

					Game.Instance.LogTextUI.Show(notestr,LogType.LogType_error);
					return 1;
			}
			
			// Stamina is only checked here; money is checked later in QiuHunBoxClick, once the
			// player confirms.
			if(!Game.Instance.TiLiIsEngouth(GetNeedLiti(),true))
			{
				
				return 1;
			}

			{
				PopBoxInfo info0 = new PopBoxInfo(string.Empty);


				// The price is printed through its string form; the BigInteger goes to MoneySplit
				// as text.
				info0.des = string.Format(LgManager.GetLgById(176),nameString,GlobaleData.MoneySplit(GetQiuHunCost().ToString()) );
				info0.title = LgManager.GetLgById(105);

		
				info0.btnTitle[0] = LgManager.GetLgById(10);
				info0.btnTitle[1] = LgManager.GetLgById(94);
				info0.onClickEvent = QiuHunBoxClick;
				info0.isReport = false;
				info0.isShowClose = false;
				Game.Instance.PopBox.Show(info0);

			}

		}
		else if(type == PeoFuncType.lihun)
		{
			PopBoxInfo info0 = new PopBoxInfo(string.Empty);


				info0.des = string.Format(LgManager.GetLgById(172),nameString);
				info0.title = LgManager.GetLgById(159);

		
				info0.btnTitle[0] = LgManager.GetLgById(10);
				info0.btnTitle[1] = LgManager.GetLgById(94);
				info0.onClickEvent = LiHunBoxClick;
				info0.isReport = false;
				info0.isShowClose = false;
				Game.Instance.PopBox.Show(info0);
			

		}
		else if(type == PeoFuncType.fenshou)
		{
			PopBoxInfo info0 = new PopBoxInfo(string.Empty);


				info0.des = string.Format(LgManager.GetLgById(179),nameString);
				info0.title = LgManager.GetLgById(160);

		
				info0.btnTitle[0] = LgManager.GetLgById(10);
				info0.btnTitle[1] = LgManager.GetLgById(94);
				info0.onClickEvent = FenShouBoxClick;
				info0.isReport = false;
				info0.isShowClose = false;
				Game.Instance.PopBox.Show(info0);
			
			
		}
		else if(type == PeoFuncType.del)
		{
			PopBoxInfo info0 = new PopBoxInfo(string.Empty);


			info0.des = string.Format(LgManager.GetLgById(452),nameString);
			info0.title = LgManager.GetLgById(451);

	
			info0.btnTitle[0] = LgManager.GetLgById(10);
			info0.btnTitle[1] = LgManager.GetLgById(94);
			info0.onClickEvent = DelBoxCLick;
			info0.isReport = false;
			info0.isShowClose = false;
			Game.Instance.PopBox.Show(info0);
		}
		return 1;
	}
	/// <summary>
	/// Price for qiuhun. Each wage is floored at 5000, the higher one is weighted 7 and the lower
	/// one 5, and the total is floored at 150000. It is raised to a twentieth of the deposit if
	/// that is larger, then rounded down to a multiple of 1000. Example: wages 6000 and 4000 become
	/// 6000 and 5000, giving 6000*7 + 5000*5 = 67000, which is floored to 150000. A deposit of
	/// 4,000,000 then raises it to 200000.
	/// </summary>
	public BigInteger GetQiuHunCost()
	{

		PeopleInfo selfpeo = Game.GameDataManager.GetSelfInfo();

		long wage = selfpeo.GetWages(); 
		wage = (long)Mathf.Max(5000,wage);


		long peowage = selPeopleInfo.GetWages();
		peowage = (long)Mathf.Max(5000,peowage);

		long beginvalue = wage*5+peowage*7;
		// The weights swap when the partner earns less, so the higher wage always gets the weight
		// 7.
		if(peowage<wage)
		{
			beginvalue = wage*7+peowage*5;
		}
		beginvalue = (long)Mathf.Max(150000,beginvalue);

		BigInteger value = beginvalue;

		BigInteger min = selfpeo.Deposit/20;

		if(value<=min)
		{
			value = min;
		}

		

		// Dividing and then multiplying the BigInteger by 1000 drops the last three digits, for
		// example 203456 becomes 203000.
		value /= 1000;
		value *=1000;
	
		return value;
	}


	/// <summary>
	/// Affinity threshold used for the button set in PeopleClick, for every success formula, and
	/// for the size of the fenshou drop.
	/// </summary>
	public static int GetCofBiaoBaiLimit()
	{
		return 50;
	}
	public static int GetCofQiuHunLimit()
	{
		return 80;
	}

	/// <summary>
	/// Reverses Show: refreshes the main game view, hides the panel and turns the fly UI back off.
	/// </summary>
	public void BackClick()
	{

		Game.Instance.UpdateInfo();
		Hide();
		Game.Instance.IsShowFlyUI(false);

	}

	/// <summary>
	/// OuYu prices grow by 200 per year of the player's age; at age 30 they are 14000, 10000 and
	/// 7000, and stamina is always 35.
	/// </summary>
	void InitOuYuCost(PeopleInfo peoinfo,ref OuYuCost info)
	{
		int mlage = peoinfo.Age();
		info.jiuhuicost = 8000 + mlage*200;
		info.jiubacost = 4000 + mlage*200;
		info.malucost =1000 +  mlage*200;
		info.needtili =  35;

	}
	/// <summary>
	/// Entry for OuYu: requires IsCanClick and the adult age, then lists the three prices and the
	/// stamina in one box. The buttons are ordered so index 0 is the cheapest option, matching
	/// OuYuBoxCLick.
	/// </summary>
	public void OuYuClick()
	{
		FamilyManager fammana = Game.GameDataManager.FamilyM;
		if(!fammana.IsCanClick(true))
		{
			return;
		}

		PeopleInfo selfpeo = Game.GameDataManager.GetSelfInfo();
		int adultage = GlobaleData.GetAdultAge();

		if(selfpeo.Age()<adultage)
		{
			string notestr = string.Format(LgManager.GetLgById(427),adultage);

			Game.Instance.LogTextUI.Show(notestr,LogType.LogType_error);
			return;
		}

		OuYuCost cost = new OuYuCost();

		InitOuYuCost(selfpeo,ref cost);

		PopBoxInfo info0 = new PopBoxInfo(string.Empty);

		info0.des = string.Format(LgManager.GetLgById(353),new object[]{
			GlobaleData.MoneySplit(cost.jiuhuicost),
			GlobaleData.MoneySplit(cost.jiubacost),
			GlobaleData.MoneySplit(cost.malucost),
			cost.needtili
		});
		info0.title = LgManager.GetLgById(357);

		
		info0.btnTitle[0] = LgManager.GetLgById(356);
		info0.btnTitle[1] = LgManager.GetLgById(355);
		info0.btnTitle[2] = LgManager.GetLgById(354);
		info0.isReport = false;
		info0.isShowClose = true;
		info0.onClickEvent = OuYuBoxCLick;
		Game.Instance.PopBox.Show(info0);


	}

	/// <summary>
	/// Button -1 closes the box. Index 0 uses the malu price, 1 the jiuba price, and anything else
	/// the jiuhui price. Money and stamina are checked, money is paid, and then a person is
	/// generated. The person is found with a 70% chance. The text arrays are indexed by type, so
	/// only indices 0–2 are valid there.
	/// </summary>
	public int OuYuBoxCLick(int type)
	{
		if(type==-1)
		{
			return BOX_RET_RE.BOX_RET_Close;
		}
		FamilyManager fammana = Game.GameDataManager.FamilyM;
		PeopleInfo selfpeo = Game.GameDataManager.GetSelfInfo();

		OuYuCost cost = new OuYuCost();

		InitOuYuCost(selfpeo,ref cost);
		
		long thiscost = 0;

		if(type ==0 )
		{
			thiscost = cost.malucost;
		}
		else if(type ==1 )
		{
			thiscost = cost.jiubacost;
		}
		else
		{
			thiscost = cost.jiuhuicost;
		}
		if(!fammana.SelfDespotIsEnough(thiscost,true))
		{
			return BOX_RET_RE.BOX_RET_NOClose;
		}

		if(!Game.Instance.TiLiIsEngouth(cost.needtili,true))
		{
			return BOX_RET_RE.BOX_RET_NOClose;
		}

		// Money is taken before the roll, so the price is paid even when nobody is found.
		if(0L<thiscost)
		{
			fammana.AddSelfMoney(-thiscost,BillType.BillType_dailylife);
		}

		selouyutype = type;
		ouyuPeoPle = null;
		// The person is generated before the find roll, so a generated person exists even when the
		// result is shown as not found.
		InitOuYuPeo();
		bool isfind = UnityEngine.Random.Range(0,100)<70;

		if(!isfind)
		{
			int[] array = new int[]{
					361,
					363,
					365,
				};
			PopBoxInfo info0 = new PopBoxInfo(string.Empty);

			info0.des = LgManager.GetLgById(array[type]);
			info0.title = string.Empty;
		
			info0.btnTitle[0] = LgManager.GetLgById(10);
			info0.isReport = false;
			info0.isShowClose = false;
			info0.onClickEvent = OuYu_null_BoxCLick;
			Game.Instance.PopBox.Show(info0);

			return BOX_RET_RE.BOX_RET_NOClose;
		}
		else
		{
			PopBoxInfo info0 = new PopBoxInfo(string.Empty);
		
			int[] array = new int[]{
				362,
				364,
				366,
			};
			info0.des = LgManager.GetLgById(array[type]);
			info0.title = string.Empty;

			info0.btnTitle[0] = LgManager.GetLgById(360);
			info0.btnTitle[1] = LgManager.GetLgById(359);
			info0.btnTitle[2] = LgManager.GetLgById(358);
			info0.isReport = false;
			info0.isShowClose = false;
			info0.onClickEvent = OuYu_people_BoxCLick;
			Game.Instance.PopBox.Show(info0);
				
		}


		return BOX_RET_RE.BOX_RET_NOClose;
	}
	/// <summary>
	/// Button 0 removes the generated person from the people manager. Button 1 activates them and
	/// adds affinity of 1–4, plus another 1–4 with 10% odds. They are then added to the player's
	/// opposite-sex list. Any other index shows them in the shared list view and returns
	/// BOX_RET_NOClose.
	/// </summary>
	public int OuYu_people_BoxCLick(int type)
	{
		
		
		
		if(type==0)
		{
			Game.GameDataManager.PeopleM.RemovePeople(ouyuPeoPle);
			ouyuPeoPle = null;
			return BOX_RET_RE.BOX_RET_Close;
		}
		else if(type==1)
		{
			PeopleInfo selfpeo = Game.GameDataManager.GetSelfInfo();
			ouyuPeoPle.IsActive = true;
			ouyuPeoPle.AddCof(selfpeo,UnityEngine.Random.Range(1,5));

			if(UnityEngine.Random.Range(0,100)<10)
			{
				ouyuPeoPle.AddCof(selfpeo,UnityEngine.Random.Range(1,5));
			}
			selfpeo.AddOppositeSex(ouyuPeoPle);
			PopBoxInfo info0 = new PopBoxInfo(string.Empty);

			info0.des = string.Format(LgManager.GetLgById(368),ouyuPeoPle.GetName());
			info0.title = string.Empty;
		
			info0.btnTitle[0] = LgManager.GetLgById(10);
			info0.isReport = true;
			info0.isShowClose = false;
			info0.onClickEvent = OuYu_GetPeo_BoxCLick;
			Game.Instance.PopBox.Show(info0);

		}
		else
		{
			CommonListInfo info = new CommonListInfo();
			info.onCellUpdate = OuYu_OnUpdateCellInfo;
			info.oncellClick = null;
			info.onCloseEvent = null;
			info.onRefreshEvent = null;
			info.desstr = string.Empty;
			info.newcell = null;
			info.titleStr = LgManager.GetLgById(367);

			info.dateInfoList = new List<CellDataInfo>();
			info.dateInfoList.Add(ouyuPeoPle);
			Game.Instance.CommonListUI001.Show(info);
		}
		return BOX_RET_RE.BOX_RET_NOClose;
	}

	/// <summary>
	/// Reuses the main list's cell layout, in mode 0, for the single-person preview.
	/// </summary>
	void OuYu_OnUpdateCellInfo(ScroViewCell cell,CellDataInfo dataInfo)
	{
		OnPeopleUpdateCell(cell,dataInfo,0,0);
	}

	public int OuYu_null_BoxCLick(int type)
	{
		return BOX_RET_RE.BOX_RET_Close;
	}
	/// <summary>
	/// Runs after a kept person is confirmed; it refreshes so the new person appears in the rows.
	/// </summary>
	public int OuYu_GetPeo_BoxCLick(int type)
	{
		UpdateInfo(false);
		return BOX_RET_RE.BOX_RET_Close;
	}
	/// <summary>
	/// Builds a random person for the OuYu type in selouyutype. The person is given the opposite
	/// Sex flag, a finished education, a learn level, seven attributes and an age. They also get a
	/// name, birthday, place, work, deposit and genes. Higher types give better education,
	/// attributes and ages.
	/// </summary>
	void InitOuYuPeo()
	{
		int type = selouyutype;

		PeopleInfo selfpeo = Game.GameDataManager.GetSelfInfo();


		ouyuPeoPle = Game.GameDataManager.PeopleM.GeneralPeopleInfo(false);

		XueLiType xueli = XueLiType.XueLi_null;
		int random = UnityEngine.Random.Range(0,100);

		// Education table by type. Type 0: gaozhong 20%, chuzhong 35%, xiaoxue 30%, youeryuan 15%.
		// Type 1: daxue 10%, gaozhong 70%, chuzhong 20%. Type 2: daxue 90%, gaozhong 10%.
		if(type==0)
		{
			if(random <20)
			{
				xueli = XueLiType.XueLi_gaozhong;	

			}
			else if(random <55)
			{
				xueli = XueLiType.XueLi_chuzhong;

			}
			else if(random <85)
			{
				xueli = XueLiType.XueLi_xiaoxue;

			}
			else
			{
				xueli = XueLiType.XueLi_youeryuan;

			}
		}
		else if(type==1)
		{
			if(random <10)
			{
				xueli = XueLiType.XueLi_daxue;	

			}
			else if(random <80)
			{
				xueli = XueLiType.XueLi_gaozhong;	

			}
			else
			{
				xueli = XueLiType.XueLi_chuzhong;

			}
		}
		else
		{
			if(random <90)
			{
				xueli = XueLiType.XueLi_daxue;

			}
			else
			{
				xueli = XueLiType.XueLi_gaozhong;

			}
		}

		ouyuPeoPle.IsFinishLearn = true;
		
		ouyuPeoPle.Sex = !selfpeo.Sex;
		ouyuPeoPle.XueLi = xueli;
		// The learn-level factor is drawn from a range that shifts with the type: 0.1–0.4 for type
		// 0 and 0.3–0.6 for type 2.
		ouyuPeoPle.SetLearnLevel(FamilyManager.GetLearnLvlByXueLi(ouyuPeoPle.XueLi,type+1,UnityEngine.Random.Range(0.1f+type*0.1f,0.4f+type*0.1f)));

		int[] arraybase = new int[]{50,80,100};
		int[] arraytop = new int[]{100,130,180};


		// Sets the first seven PeoAttr values. The upper bound is excluded, so type 0 gives 50–99;
		// only type 2, with 10% odds per attribute, can reach its top value of 180.
		for(int i = 0 ; i < 7 ; ++i)
		{
			PeoAttr attr = (PeoAttr)i;

			int value = UnityEngine.Random.Range(arraybase[type],arraytop[type]);
			if(type==2)
			{
				if(UnityEngine.Random.Range(0,100)<10)
				{
					value = arraytop[type];
				}
			}

			ouyuPeoPle.SetPeoAttr(attr,value);
		}

		int[] array0 = new int[]{25,28,35};

		// The age is drawn from a normal distribution with mean 25, 28 or 35 and spread 3, then
		// clamped to 19–79.
		int rage = (int)GlobaleData.NormalRand(array0[type],3f);

		rage = Mathf.Max(rage,19);
		rage = Mathf.Min(rage,79);


		ouyuPeoPle.SurnameId = PeopleName.RandomSurName();


		ouyuPeoPle.NameId = PeopleName.RandomName(ouyuPeoPle.Sex);

		// Birth date is the current day minus age times 360 days, shifted by a random birthday
		// offset.
		ouyuPeoPle.DateOfBirth = GlobaleData.GetDaysByOffset(Game.GameDataManager.Day,-rage*360+PeopleInfoEnum.RandomBirthday());

		ouyuPeoPle.PlaceType =  PeopleInfoEnum.RandomPlace();

		FamilyManager.FindWork(ouyuPeoPle,false);


		FamilyManager.SetInitDespot(ouyuPeoPle);

		// For type 2 there is a 10% chance that the starting deposit is multiplied by ten after
		// SetInitDespot.
		if(type ==2&&UnityEngine.Random.Range(0,100)<10)
		{
			ouyuPeoPle.SetInitDeposit(ouyuPeoPle.Deposit*10);
		}

		ouyuPeoPle.IsPlayerFamily = false;

		ouyuPeoPle.RandAddGene();




	}



}
