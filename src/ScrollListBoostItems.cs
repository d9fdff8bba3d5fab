/*
 * Runs an upgrade shop inside a scroll list. One prefab row is instantiated, its child controls
 * are found by name, and its buttons are wired to the purchase handlers in this class.
 * SetProperties must run before Start, because Start fills every label from the GameController's
 * levels, counts and gold, then adds the row to the list. Three upgrades each count a level down
 * from 3 to 0, with BoostUtil supplying costs and values. Umbrellas and buckets are bought as
 * counted items. BringIn and Dismiss show or hide the parent panel.
 */
using UnityEngine;

public class ScrollListBoostItems : MonoBehaviour 
{
	//Public References

	public GameObject ScrollListItemPrefab;

	//Private Refernces
	private UIScrollList m_ScrollList;
	/// <summary>
	/// The one row instantiated from ScrollListItemPrefab; every control field below points into
	/// it, and Start adds it to the scroll list.
	/// </summary>
	private GameObject m_ScrollListItem;
	private UIPanel m_Panel;

	//prefab members
	private SpriteText m_AvalableCoins;
	private SpriteText m_BucketCost;
	private SpriteText m_UmbrellaCost;
	private SpriteText m_TextTitle1;
	private SpriteText m_TextTitle2;

	private UIProgressBar m_DecShitFreezeProBar;
	private UIButton m_BtnDecShitFreeze;
	private SpriteText m_DecFreezeCostText;
	private SpriteText m_DecFrezTmText;
	private SpriteText m_ShitUpgradeAmntText;

	private UIProgressBar m_MulScoreTimeProBar;
	private UIButton m_BtnMulScoreTime;
	private UIButton m_MulScoreTimeTitle;
	private SpriteText m_MulScoreTimeCostText;
	private SpriteText m_MulScoreTimeText;
	private SpriteText m_ScoreTimeUpgradeText;

	private UIProgressBar m_MulScoreProBar;
	private UIButton m_BtnMulScore;
	private SpriteText m_MulScoreRateCostText;
	private SpriteText m_MulScoreRateText;
	private SpriteText m_ScoreRateUpgradeText;

	private UIButton m_BtnBuy;
	private UIButton m_BtnOfferWall;
	private UIButton m_BtnBucket;
	private SpriteText m_BucketText;
	private UIButton m_BtnUmbrella;
	private SpriteText m_UmbrellaText;

	//private members
	private GameController m_GameContRef;
	private UIAudioController m_UIAudioContRef;
	/// <summary>
	/// Records whether the parent panel is shown, so repeated BringIn or Dismiss calls reach the
	/// panel only on a change of state; it starts false, so the first BringIn always goes through.
	/// </summary>
	private bool m_IsBoostPanelEnable = false;

	/// <summary>
	/// Must run before Start: it fills m_ScrollList, m_Panel, m_UIAudioContRef and the control
	/// fields that Start reads without null checks. The parent object must carry a UIPanel, and an
	/// object tagged UIAudio must exist.
	/// </summary>
	public void SetProperties()
	{
		m_ScrollList = GetComponent<UIScrollList>();
      	m_ScrollList.renderCamera = GameController.GetInstance.CameraComponent;
      	m_ScrollListItem = (GameObject)Instantiate(ScrollListItemPrefab);

		m_UIAudioContRef = GameObject.FindWithTag("UIAudio").GetComponent<UIAudioController>();
		m_Panel = gameObject.transform.parent.gameObject.GetComponent<UIPanel>();

		// Only direct children of the row are matched, by exact name. Any other name is skipped,
		// and a name missing from the prefab leaves its fields null, which makes Start fail on
		// them.
		for (int i = 0; i < m_ScrollListItem.transform.childCount; i ++) 
		{
      		GameObject go = m_ScrollListItem.transform.GetChild(i).gameObject;
      		switch (go.name) 
			{
			case "AvalableCoins":
				m_AvalableCoins = go.GetComponent<SpriteText>();
				break;
			case "TxtTitle1":
				m_TextTitle1 = go.GetComponent<SpriteText>();
				break;
			case "TxtTitle2":
				m_TextTitle2 = go.GetComponent<SpriteText>();
				break;
			//////////////////////////////////////////////////////
			case "DecShitFreez":
				// Within each upgrade group the bar, button, price text and labels are also found
				// by child name, so renaming a prefab child breaks this lookup.
				m_DecShitFreezeProBar = go.transform.FindChild("DecShitPrgBar").gameObject.GetComponent<UIProgressBar>();
				m_BtnDecShitFreeze = go.transform.FindChild("BtnShtFrez").gameObject.GetComponent<UIButton>();
				m_BtnDecShitFreeze.soundOnClick = m_UIAudioContRef.BtnClickSound;
				m_DecFreezeCostText = m_BtnDecShitFreeze.gameObject.transform.FindChild("TxtFreezeCost").gameObject.
																						   GetComponent<SpriteText>();
				Transform currentT = go.transform.FindChild("DecShitTitle");
				m_DecFrezTmText = currentT.gameObject.GetComponentInChildren<SpriteText>();
				// Placeholder text; Start overwrites this label and the other labels set in this
				// method.
				m_DecFrezTmText.Text = "4s";
				// The button calls its handler by name on this object, so the string must match
				// one of the handler methods below exactly.
				m_BtnDecShitFreeze.scriptWithMethodToInvoke = this;
	      		m_BtnDecShitFreeze.methodToInvoke = "OnShitDecreaseBtnSelect";
				GameObject go_ShitUpgradeAmntText = go.transform.FindChild("IconShit").gameObject;
				m_ShitUpgradeAmntText = go_ShitUpgradeAmntText.GetComponentInChildren<SpriteText>();
				m_ShitUpgradeAmntText.Text = "5s";
				break;
			//////////////////////////////////////////////////////
			case "MulScoreTime":
				m_MulScoreTimeProBar = go.transform.FindChild("ScoreTimePrgBar").gameObject.GetComponent<UIProgressBar>();
				m_BtnMulScoreTime = go.transform.FindChild("BtnMulScoTime").gameObject.GetComponent<UIButton>();
				m_BtnMulScoreTime.soundOnClick = m_UIAudioContRef.BtnClickSound;

				m_MulScoreTimeCostText = m_BtnMulScoreTime.gameObject.transform.FindChild("TxtScoreMulTime").gameObject.
																						   GetComponent<SpriteText>();
				Transform current = go.transform.FindChild("MulScoreTimeTitle");
				m_MulScoreTimeText = current.gameObject.GetComponentInChildren<SpriteText>();
				m_MulScoreTimeText.Text = "10s";
				m_BtnMulScoreTime.scriptWithMethodToInvoke = this;
	      		m_BtnMulScoreTime.methodToInvoke = "OnMulScoreTimeBtnSelect";
				GameObject go_ScoreTimeUpgradeText = go.transform.FindChild("IconTime").gameObject;
				m_ScoreTimeUpgradeText = go_ScoreTimeUpgradeText.GetComponentInChildren<SpriteText>();
				m_ScoreTimeUpgradeText.Text = "2s";
				break;
			//////////////////////////////////////////////////////
			case "MultiScoreRate":
				m_MulScoreProBar = go.transform.FindChild("MulScorePrgBar").gameObject.GetComponent<UIProgressBar>();
				m_BtnMulScore = go.transform.FindChild("BtnMultiScore").gameObject.GetComponent<UIButton>();
				m_BtnMulScore.soundOnClick = m_UIAudioContRef.BtnClickSound;
				m_MulScoreRateCostText = m_BtnMulScore.gameObject.transform.FindChild("TxtScoreMul").gameObject.
																						   GetComponent<SpriteText>();
				Transform currentTT = go.transform.FindChild("ScoreRateTitle");
				m_MulScoreRateText = currentTT.gameObject.GetComponentInChildren<SpriteText>();
				m_MulScoreRateText.Text = "3x";
				m_BtnMulScore.scriptWithMethodToInvoke = this;
	      		m_BtnMulScore.methodToInvoke = "OnScoreMultiplyRateBtnSelect";
				GameObject go_ScoreRateUpgradeText = go.transform.FindChild("IconRate").gameObject;
				m_ScoreRateUpgradeText = go_ScoreRateUpgradeText.GetComponentInChildren<SpriteText>();
				m_ScoreRateUpgradeText.Text = "2x";
				break;
			//////////////////////////////////////////////////////
			case "BtnEarnMore":
				m_BtnOfferWall = go.GetComponent<UIButton>();
				m_BtnOfferWall.soundOnClick = m_UIAudioContRef.BtnClickSound;
				m_BtnOfferWall.scriptWithMethodToInvoke = this;
	      		m_BtnOfferWall.methodToInvoke = "OnOfferWallSelect";
				break;
			/////////////////////////////////////////////////////
			case "BtnBucket":
				m_BtnBucket = go.GetComponent<UIButton>();
				m_BtnBucket.soundOnClick = m_UIAudioContRef.BtnClickSound;
				// The first SpriteText found under the button becomes the price label.
				m_BucketCost = m_BtnBucket.GetComponentInChildren<SpriteText>();
				m_BtnBucket.scriptWithMethodToInvoke = this;
	      		m_BtnBucket.methodToInvoke = "OnBucketSelect";
				break;
			//////////////////////////////////////////////////////
			case "IconUmbrella":
				GameObject go_UmbTxt = go.transform.FindChild("UmbrellaAmount").gameObject;
				m_UmbrellaText = go_UmbTxt.GetComponent<SpriteText>();
				m_UmbrellaText.Text = "0";
				break;
			//////////////////////////////////////////////////////
			case "IconBucket":
				GameObject go_bucketTxt = go.transform.FindChild("BucketAmount").gameObject;
				m_BucketText = go_bucketTxt.GetComponent<SpriteText>();
				m_BucketText.Text = "0";
				break;
			//////////////////////////////////////////////////////
			case "BtnUmbrella":
				m_BtnUmbrella = go.GetComponent<UIButton>();
				m_BtnUmbrella.soundOnClick = m_UIAudioContRef.BtnClickSound;
				m_UmbrellaCost = go.GetComponentInChildren<SpriteText>();
				m_BtnUmbrella.scriptWithMethodToInvoke = this;
	      		m_BtnUmbrella.methodToInvoke = "OnUbrellaSelect";
				break;
			}//Switch

		}//for

	}//SetProperties

	/// <summary>
	/// Relies on SetProperties having already filled the fields. Paints every label, button state
	/// and bar from the shared GameController state, then appends the prepared row to the scroll
	/// list.
	/// </summary>
	private void Start()
	{
		m_GameContRef = GameController.GetInstance;




		//inintailize panel memebers////////////
		if(BoostUtil.GetScoreMultiplyRateCost(m_GameContRef.ScoreMultiplyRateLevel) != 0)
		{		
			// A nonzero cost means the rate upgrade can still be bought, so the price goes on the
			// button. Numeric addition runs before the string join, so a current rate of 2 shows
			// "3x", not "21x".
			m_MulScoreRateCostText.Text = BoostUtil.GetScoreMultiplyRateCost(m_GameContRef.ScoreMultiplyRateLevel)+"";
			m_MulScoreRateText.Text =  BoostUtil.GetScoreMultiplyRate(m_GameContRef.ScoreMultiplyRateLevel) + 1
																+"x";
		}
		else
		{
			// A zero cost is treated as the top level: the current rate is shown, the button is
			// disabled and the price is cleared.
			m_MulScoreRateText.Text =  BoostUtil.GetScoreMultiplyRate(m_GameContRef.ScoreMultiplyRateLevel) 
																+"x";
			m_BtnMulScore.controlIsEnabled = false;
			m_MulScoreRateCostText.Text = string.Empty;
												
		}

		

        if(BoostUtil.GetScoreMultiplyTimeCost(m_GameContRef.ScoreMultiplyLevel) != 0)
        {
			m_MulScoreTimeCostText.Text = BoostUtil.GetScoreMultiplyTimeCost(m_GameContRef.ScoreMultiplyLevel)+"";
			// The cast binds before the addition, so a time of 12.7 shows as 12 + 10 = "22s".
			m_MulScoreTimeText.Text =  (int)BoostUtil.GetScoreMultiplyingTime(m_GameContRef.ScoreMultiplyLevel) + 10
															+"s";
		}
		else
		{
			m_MulScoreTimeText.Text =  (int)BoostUtil.GetScoreMultiplyingTime(m_GameContRef.ScoreMultiplyLevel) 
															+"s";
			m_BtnMulScoreTime.controlIsEnabled = false;
			m_MulScoreTimeCostText.Text = string.Empty;
												
		}

		if(BoostUtil.GetFreezeTimeDecreaseCost(m_GameContRef.FoxFrozenLevel) != 0) 
		{
			m_DecFreezeCostText.Text = BoostUtil.GetFreezeTimeDecreaseCost(m_GameContRef.FoxFrozenLevel)+"";
			// A freeze time of 50 shows "4s" here, while the icon label set further down shows the
			// current "5s".
			m_DecFrezTmText.Text =  BoostUtil.GetFreezeTime(m_GameContRef.FoxFrozenLevel) / 10 - 1
												+"s";
		}
		else
		{
			m_DecFrezTmText.Text =  BoostUtil.GetFreezeTime(m_GameContRef.FoxFrozenLevel) / 10 
												+"s";
			m_BtnDecShitFreeze.controlIsEnabled = false;
			m_DecFreezeCostText.Text = string.Empty;
		}

		// Umbrellas and buckets have no level; their labels show owned counts and fixed BoostUtil
		// prices.
		m_UmbrellaText.Text = m_GameContRef.UmbrellaCount+"";
		m_BucketText.Text = m_GameContRef.BucketCount+"";
		m_AvalableCoins.Text = m_GameContRef.PersistantGoldCount+"";
		m_BucketCost.Text = BoostUtil.GetBucketCost()+"";
		m_UmbrellaCost.Text = BoostUtil.GetUmbrellaCost()+"";

		// The icon labels show the current value of each upgrade, whichever branch ran above.
		m_ShitUpgradeAmntText.Text = BoostUtil.GetFreezeTime(m_GameContRef.FoxFrozenLevel) / 10+"s";
		m_ScoreTimeUpgradeText.Text = (int)BoostUtil.GetScoreMultiplyingTime(m_GameContRef.ScoreMultiplyLevel)+"s";
		m_ScoreRateUpgradeText.Text = BoostUtil.GetScoreMultiplyRate(m_GameContRef.ScoreMultiplyRateLevel)+"x";




		// Levels 3, 2 and 1 give a fill of (3 - level) / 3, that is 0, one third and two thirds.
		// Level 0, or any other value, fills the bar to 1. The same mapping is used for all three
		// bars.
		if(m_GameContRef.FoxFrozenLevel == 3)
			m_DecShitFreezeProBar.Value = 0;
	
		else if(m_GameContRef.FoxFrozenLevel == 2)
			m_DecShitFreezeProBar.Value = 0.33333334f;
	
		else if(m_GameContRef.FoxFrozenLevel == 1)
			m_DecShitFreezeProBar.Value = 0.6666667f;
	
		else
			m_DecShitFreezeProBar.Value = 1;
		
	
	
        if(m_GameContRef.ScoreMultiplyRateLevel == 3)
			m_MulScoreProBar.Value = 0;

		else if(m_GameContRef.ScoreMultiplyRateLevel == 2)
			m_MulScoreProBar.Value = 0.33333334f;
	
		else if(m_GameContRef.ScoreMultiplyRateLevel == 1)
			m_MulScoreProBar.Value = 0.6666667f;
	
		else
			m_MulScoreProBar.Value = 1;
	
	
	
        if(m_GameContRef.ScoreMultiplyLevel == 3)
			m_MulScoreTimeProBar.Value = 0;
	
		else if(m_GameContRef.ScoreMultiplyLevel == 2)
			m_MulScoreTimeProBar.Value = 0.33333334f;
	
		else if(m_GameContRef.ScoreMultiplyLevel == 1)
			m_MulScoreTimeProBar.Value = 0.6666667f;
	
		else
			m_MulScoreTimeProBar.Value = 1;
		

		///////////////////////////////////////

		m_ScrollList.AddItem(m_ScrollListItem);

	}//Start

	/// <summary>
	/// Brings in the parent UIPanel only when it is not already marked as shown.
	/// </summary>
	public void BringIn() 
	{
		if (!m_IsBoostPanelEnable){
			m_Panel.BringIn();
			m_IsBoostPanelEnable = true;
		}
	}
		
	/// <summary>
	/// Dismisses the parent UIPanel only when it is marked as shown, so a second call does nothing.
	/// </summary>
	public void Dismiss() 
	{
		if (m_IsBoostPanelEnable){
			m_Panel.Dismiss();
			m_IsBoostPanelEnable = false;
		}
	}

	//Events

	void OnOfferWallSelect()
	{
		// Opens the plugin's offers screen; gold and labels are not touched here.
		TapjoyPlugin.ShowOffers();
	
	}

	/// <summary>
	/// The cost is read at the current level before the level is lowered, so the player pays for
	/// the step being bought. Texts written after the decrement describe the new level.
	/// </summary>
	void OnShitDecreaseBtnSelect()
	{
		if(m_BtnDecShitFreeze.controlState != UIButton.CONTROL_STATE.DISABLED)
		{
		  // Rejects the purchase when gold minus cost would go below zero; spending down to
		  // exactly zero is allowed. With 100 gold and a cost of 120 the result is -20, so only
		  // the message appears.
		  if((m_GameContRef.ReturnPersistantGoldCount() - BoostUtil.GetFreezeTimeDecreaseCost(m_GameContRef.FoxFrozenLevel))< 0 )
		  {
			 PanelMain.Instance.MsgBringIn("Not enough \"Dollers\" to Upgrade"," ");
		  }
		  else
		  {
			m_GameContRef.DecrementPersistantGoldCount(BoostUtil.GetFreezeTimeDecreaseCost(m_GameContRef.FoxFrozenLevel));
			// Adds one third per step, matching Start's mapping: three purchases from level 3 take
			// the bar from 0 to about 1.
			m_DecShitFreezeProBar.Value += 0.33333334f;
			m_GameContRef.FoxFrozenLevel--;
			

			// At level 0 the button is disabled and the price cleared. Only the current value and
			// gold are redrawn, and the return skips the next-value and price updates below.
			if(m_GameContRef.FoxFrozenLevel == 0) 
			{
			   m_BtnDecShitFreeze.controlIsEnabled = false;
			   m_DecFreezeCostText.Text = string.Empty;
			   m_ShitUpgradeAmntText.Text = BoostUtil.GetFreezeTime(m_GameContRef.FoxFrozenLevel) / 10+"s"; 
			   m_AvalableCoins.Text = m_GameContRef.PersistantGoldCount+"";
			   return;
			}
			
			m_ShitUpgradeAmntText.Text = BoostUtil.GetFreezeTime(m_GameContRef.FoxFrozenLevel) / 10+"s";
		    m_DecFrezTmText.Text =  BoostUtil.GetFreezeTime(m_GameContRef.FoxFrozenLevel) / 10 - 1
												+"s";
		    m_DecFreezeCostText.Text = BoostUtil.GetFreezeTimeDecreaseCost(m_GameContRef.FoxFrozenLevel)+"";

		    // Text must be updated after decrement has happend to show updated
		    m_AvalableCoins.Text = m_GameContRef.PersistantGoldCount+"";
		
		  }//else
		}//if

	}//OnShitDecreaseBtnSelect

	/// <summary>
	/// Follows the freeze purchase flow: price read at the current level, gold charged, level
	/// lowered, labels redrawn. At level 0 the button is disabled early.
	/// </summary>
	void OnMulScoreTimeBtnSelect()
	{
		if(m_BtnMulScoreTime.controlState != UIButton.CONTROL_STATE.DISABLED)
		{
		  if((m_GameContRef.ReturnPersistantGoldCount() - BoostUtil.GetScoreMultiplyTimeCost(m_GameContRef.ScoreMultiplyLevel))< 0 )
		  {
			 PanelMain.Instance.MsgBringIn("Not enough \"Dollers\" to Upgrade"," ");
		  }
		  else
		  {
			m_GameContRef.DecrementPersistantGoldCount(BoostUtil.GetScoreMultiplyTimeCost(m_GameContRef.ScoreMultiplyLevel));
			m_MulScoreTimeProBar.Value += 0.33333334f;
			m_GameContRef.ScoreMultiplyLevel--;
			

			if(m_GameContRef.ScoreMultiplyLevel == 0) 
			{
			   m_BtnMulScoreTime.controlIsEnabled = false;
			   m_MulScoreTimeCostText.Text = string.Empty;
			   m_ScoreTimeUpgradeText.Text =  (int)BoostUtil.GetScoreMultiplyingTime(m_GameContRef.ScoreMultiplyLevel)+"s";
			   m_AvalableCoins.Text = m_GameContRef.PersistantGoldCount+"";
			   return;
			}
			
			m_ScoreTimeUpgradeText.Text = (int)BoostUtil.GetScoreMultiplyingTime(m_GameContRef.ScoreMultiplyLevel)+"s";
			m_MulScoreTimeText.Text =  (int)BoostUtil.GetScoreMultiplyingTime(m_GameContRef.ScoreMultiplyLevel) + 10
												+"s";
			m_MulScoreTimeCostText.Text = BoostUtil.GetScoreMultiplyTimeCost(m_GameContRef.ScoreMultiplyLevel)+"";
			
		    m_AvalableCoins.Text = m_GameContRef.PersistantGoldCount+"";
		
		  }//else
		}//if
	}//OnMulScoreTimeBtnSelect

	/// <summary>
	/// Follows the same flow again; the next-rate label is the current rate plus one, as in Start.
	/// </summary>
	void OnScoreMultiplyRateBtnSelect()
	{
		if(m_BtnMulScore.controlState != UIButton.CONTROL_STATE.DISABLED)
		{
		  if((m_GameContRef.ReturnPersistantGoldCount() - BoostUtil.GetScoreMultiplyRateCost(m_GameContRef.ScoreMultiplyRateLevel))< 0 )
		  {
			 PanelMain.Instance.MsgBringIn("Not enough \"Dollers\" to Upgrade"," ");
		  }
		  else
		  {
			m_GameContRef.DecrementPersistantGoldCount(BoostUtil.GetScoreMultiplyRateCost(m_GameContRef.ScoreMultiplyRateLevel));
			m_MulScoreProBar.Value += 0.33333334f;
			m_GameContRef.ScoreMultiplyRateLevel--;
			

			if(m_GameContRef.ScoreMultiplyRateLevel == 0) 
			{
			   m_BtnMulScore.controlIsEnabled = false;
			   m_MulScoreRateCostText.Text = string.Empty;
			   m_ScoreRateUpgradeText.Text = BoostUtil.GetScoreMultiplyRate(m_GameContRef.ScoreMultiplyRateLevel)+"x";
			   m_AvalableCoins.Text = m_GameContRef.PersistantGoldCount+"";
			   return;
			}
			
			m_ScoreRateUpgradeText.Text = BoostUtil.GetScoreMultiplyRate(m_GameContRef.ScoreMultiplyRateLevel)+"x";
			m_MulScoreRateText.Text =  BoostUtil.GetScoreMultiplyRate(m_GameContRef.ScoreMultiplyRateLevel) + 1
													+"x";
			m_MulScoreRateCostText.Text = BoostUtil.GetScoreMultiplyRateCost(m_GameContRef.ScoreMultiplyRateLevel)+"";

		    m_AvalableCoins.Text = m_GameContRef.PersistantGoldCount+"";
		
		  }//else
		}//if
	}//OnScoreMultiplyRateBtnSelect

	/// <summary>
	/// Has no level or disabled check, so umbrellas can be bought any number of times while gold
	/// covers the fixed price.
	/// </summary>
	void OnUbrellaSelect()
	{
		if((m_GameContRef.ReturnPersistantGoldCount() - BoostUtil.GetUmbrellaCost()) < 0 )
		{
			 PanelMain.Instance.MsgBringIn("Not enough \"Dollers\" to Upgrade"," ");
		}
		else
		{
			m_GameContRef.UmbrellaCount ++;
			m_UmbrellaText.Text = m_GameContRef.UmbrellaCount+"";
			// The gold label is written after this charge, so it shows the reduced amount.
			m_GameContRef.DecrementPersistantGoldCount(BoostUtil.GetUmbrellaCost());
			m_AvalableCoins.Text = m_GameContRef.PersistantGoldCount+"";
		}

	}//OnUbrellaSelect

	/// <summary>
	/// Follows the umbrella flow, using the bucket price and count.
	/// </summary>
	void OnBucketSelect()
	{
		if((m_GameContRef.ReturnPersistantGoldCount() - BoostUtil.GetBucketCost()) < 0 )
		{
			PanelMain.Instance.MsgBringIn("Not enough \"Dollers\" to Upgrade"," ");
		}
		else
		{
			m_GameContRef.BucketCount ++;
			m_BucketText.Text = m_GameContRef.BucketCount+"";
			m_GameContRef.DecrementPersistantGoldCount(BoostUtil.GetBucketCost());

			m_AvalableCoins.Text = m_GameContRef.PersistantGoldCount+"";
		}


	}//OnBucketSelect

}//CLASS
