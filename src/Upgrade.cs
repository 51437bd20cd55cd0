/*
 * Drives a vehicle upgrade page: the player steps through vehicle models with previous and next
 * buttons and sees each one's name, coin cost and lock state. From there a vehicle can be bought
 * with coins, unlocked by sharing, or taken into the chosen level. Unlock state is kept in
 * PlayerPrefsX as one int array with one entry per vehicle, 1 meaning unlocked, and it is read
 * again each time it is needed. showingvehicle is a 1-based vehicle number used by all methods.
 * After it changes, UpdateVehicleCost and CheckForShareBtn must run, because the text they write
 * to unlockstatus decides what buying and selecting do.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class Upgrade : MonoBehaviour
{
	/// <summary>
	/// Shown while this page is enabled and hidden again in OnDisable.
	/// </summary>
	public GameObject Set3D;

	public Text freegamescount;
	public Text vehicleName;
	public Text totalcoins;
	public Button nextbtn, prevbtn;
	public Text dispvehiclecost;
	public Text unlockstatus;
	public GameObject singlelineref, unlockref, costref;
	/// <summary>
	/// Entry i is the model for vehicle number i + 1. vehicleCost and names are read with the same
	/// index.
	/// </summary>
	public GameObject[] vehicles;
	public int[] vehicleCost;
	/// <summary>
	/// Static, so it outlives the page, but OnEnable sets it again from
	/// GameManager.selectedvehicle. It must stay between 1 and vehicles.Length, and within names,
	/// which has 10 entries.
	/// </summary>
	static int showingvehicle;
	string[] names = new string[] {"The Annihilator",
                                   "The Barbarian",
                                   "Jolly Green Giant",
                                   "Asphalt Assault",
                                   "Iron Giant",
                                   "Cannonball",
                                   "The Butcher",
                                   "Steamroller",
                                   "Inferno",
                                   "Wicked Wrecker"};

	/// <summary>
	/// Sets the array length that isUnlockAllVehicles reads, since that static method cannot see
	/// vehicles.
	/// </summary>
	public static int totalVehicles = 10;
	public static int totallevels = 15;

	/// <summary>
	/// Page widgets that OnEnable animates in.
	/// </summary>
	public GameObject striptop, mg, headd, coins, watchvidcons, unlockAllVehicleBtn, downstrip, rate, sub, fbl, fwl, uv, stt, leftstrip, rightstrip, buttonsetup, continueBtn;
	/// <summary>
	/// Resting local positions, taken in Awake before any tween has moved the widgets. OnEnable
	/// puts each widget back here before every entrance.
	/// </summary>
	Vector3 stripTopTrans, mgTrans, headdTrans, coinsTrans, watchvidconsTrans, downStripTrans, rateTrans, subTrans, fblTrans, fwlTrans, uvTrans, sttTrans, buttonSetupTrans, leftStripTrans, rightStripTrans;
	void Awake()
	{
        Debug.Log("--------- upgrade Awake");

		stripTopTrans = striptop.transform.localPosition;
		mgTrans = mg.transform.localPosition;
		headdTrans = headd.transform.localPosition;
		coinsTrans = coins.transform.localPosition;
		watchvidconsTrans = watchvidcons.transform.localPosition;
		downStripTrans = downstrip.transform.localPosition;
		rateTrans = rate.transform.localPosition;
		subTrans = sub.transform.localPosition;
		fblTrans = fbl.transform.localPosition;
		fwlTrans = fwl.transform.localPosition;
		uvTrans = uv.transform.localPosition;
		sttTrans = stt.transform.localPosition;
		buttonSetupTrans = buttonsetup.transform.localPosition;
		leftStripTrans = leftstrip.transform.localPosition;
		rightStripTrans = rightstrip.transform.localPosition;
	}
	public static Upgrade Instance;
	void Start()
	{
        Debug.Log("--------- upgrade Start");
		// Instance stays null until the first Start, which Unity runs after the first Awake and
		// OnEnable.
		Instance = this;
		ShareBtn.SetActive(false);
	}
	public GameObject buyBtn, ShareBtn;
	/// <summary>
	/// Vehicle numbers, 1-based, that offer a Share button in place of Buy while they are locked.
	/// </summary>
	public List<int> shareVehicles;
	void CheckForShareBtn()
	{
		if (shareVehicles.Contains(showingvehicle))
		{
			Debug.Log("------------ checkForShareBtn");

			// Unlike UpdateVehicleCost, this does not force entry 0 to 1, so it sees only what is
			// stored.
			int[] isUnlocked = PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, vehicles.Length);


			if (isUnlocked[showingvehicle - 1] == 1)
			{
				ShareBtn.SetActive(false);	
				buyBtn.SetActive(true);
			}
			else
			{
				ShareBtn.SetActive(true);	
				buyBtn.SetActive(false);
			}

			// Refreshes the status and cost labels for vehicles that can be shared.
			UpdateVehicleCost();
		}
		else
		{
			buyBtn.SetActive(true);
			ShareBtn.SetActive(false);

		}
	}
	void OnEnable()
	{
        Debug.Log("--------- upgrade OnEnable");

		if (Set3D != null)
		{
			Set3D.SetActive(true);
		}


		showingvehicle = GameManager.selectedvehicle;
		SetVehicleDetails();

		if (vehicles.Length > 0)
		{
			// Only the first model's parent is activated, so the models below it can show.
			vehicles[0].transform.parent.gameObject.SetActive(true);

		}
		for (int i = 0; i < vehicles.Length; i++)
		{
			if (i == showingvehicle - 1)
			{
				vehicles[i].SetActive(true);
			}
			else
			{
				vehicles[i].SetActive(false);
			}
		}
		// Example with 10 vehicles: at 1, only Next is enabled; at 10, only Prev; in between,
		// both. This disables the Button components, not their GameObjects.
		if (showingvehicle <= 1)
		{
			prevbtn.enabled = false;
			nextbtn.enabled = true;
		}
		else if (showingvehicle >= vehicles.Length)
		{
			prevbtn.enabled = true;
			nextbtn.enabled = false;
		}
		else
		{
			prevbtn.enabled = true;
			nextbtn.enabled = true;
		}


		UpdateVehicleCost();
		CheckForShareBtn();

 
		float delayadd = 0.2f;
		float time = 1.0f;

		// Each widget is stopped and reset before MoveFrom. MoveFrom jumps the widget to the given
		// y and animates it back to its current position, so the reset makes that target the Awake
		// position even if an earlier entrance was cut off.
		iTween.Stop(striptop);
		striptop.transform.localPosition = stripTopTrans;
		iTween.MoveFrom(striptop, iTween.Hash("y", 1300, "time", time, "delay", delayadd, "easeType", iTween.EaseType.easeOutSine));

		iTween.Stop(mg);
		mg.transform.localPosition = mgTrans;
		iTween.MoveFrom(mg, iTween.Hash("y", 1300, "time", time, "delay", delayadd + 0.4f, "easeType", iTween.EaseType.easeOutBack));

		iTween.Stop(headd);
		headd.transform.localPosition = headdTrans;
		iTween.MoveFrom(headd, iTween.Hash("y", 1300, "time", time, "delay", delayadd + 0.6f, "easeType", iTween.EaseType.easeOutBack));

		iTween.Stop(coins);
		coins.transform.localPosition = coinsTrans;
		iTween.MoveFrom(coins, iTween.Hash("y", 1300, "time", time, "delay", delayadd + 0.8f, "easeType", iTween.EaseType.easeOutBack));

		iTween.Stop(watchvidcons);
		watchvidcons.transform.localPosition = watchvidconsTrans;
		// When this slide finishes, iTween calls videoBtnAnim on this object, which starts the
		// button's endless pulse.
		iTween.MoveFrom(watchvidcons, iTween.Hash("y", 1300, "time", time, "delay", delayadd + 1.0f, "easeType", iTween.EaseType.easeOutBack, "OnComplete", "videoBtnAnim", "OnCompleteTarget", gameObject));


		iTween.Stop(unlockAllVehicleBtn);
		// Scale is set to one first so that ScaleFrom grows the button from zero to full size. It
		// starts at 1.7 s.
		unlockAllVehicleBtn.transform.localScale = Vector3.one;
		iTween.ScaleFrom(unlockAllVehicleBtn, iTween.Hash("x", 0, "y", 0, "time", time, "delay", delayadd + 1.5f, "easeType", iTween.EaseType.easeOutBack, "OnComplete", "unlockAllBtnAnim", "OnCompleteTarget", gameObject));


		// The lower group starts at 0.5 s and steps by 0.2 s: downstrip 0.5, rate 0.7, sub 0.9,
		// fbl 1.1, fwl 1.3, uv and buttonsetup 1.5, stt 1.7. The continue button and side strips
		// follow at 2.5 s.
		float _delay = 0.5f;
		iTween.Stop(downstrip);
		downstrip.transform.localPosition = downStripTrans;
		iTween.MoveFrom(downstrip, iTween.Hash("y", -100, "time", time, "delay", _delay, "easeType", iTween.EaseType.easeOutSine));

		iTween.Stop(rate);
		rate.transform.localPosition = rateTrans;
		iTween.MoveFrom(rate, iTween.Hash("y", 1000, "time", time, "delay", _delay + 0.2f, "easeType", iTween.EaseType.easeOutBack));

		iTween.Stop(sub);
		sub.transform.localPosition = subTrans;
		iTween.MoveFrom(sub, iTween.Hash("y", -100, "time", time, "delay", _delay + 0.4f, "easeType", iTween.EaseType.easeOutBack));

		iTween.Stop(fbl);
		fbl.transform.localPosition = fblTrans;
		iTween.MoveFrom(fbl, iTween.Hash("y", -100, "time", time, "delay", _delay + 0.6f, "easeType", iTween.EaseType.easeOutBack));

		iTween.Stop(fwl);
		fwl.transform.localPosition = fwlTrans;
		iTween.MoveFrom(fwl, iTween.Hash("y", -100, "time", time, "delay", _delay + 0.8f, "easeType", iTween.EaseType.easeOutBack));

		iTween.Stop(uv);
		uv.transform.localPosition = uvTrans;
		iTween.MoveFrom(uv, iTween.Hash("y", -100, "time", time, "delay", _delay + 1.0f, "easeType", iTween.EaseType.easeOutBack));

		iTween.Stop(stt);
		stt.transform.localPosition = sttTrans;
		iTween.MoveFrom(stt, iTween.Hash("y", -100, "time", time, "delay", _delay + 1.2f, "easeType", iTween.EaseType.easeOutBack));

		iTween.Stop(buttonsetup);
		buttonsetup.transform.localPosition = buttonSetupTrans;
		iTween.MoveFrom(buttonsetup, iTween.Hash("y", -100, "time", time, "delay", _delay + 1.0f, "easeType", iTween.EaseType.easeOutSine));



        Debug.Log("update vehicleCost 55555555=" + continueBtn.transform.localScale);
		iTween.Stop(continueBtn);
		continueBtn.transform.localScale = Vector3.one;
		iTween.ScaleFrom(continueBtn, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", _delay + 2.0f, "easeType", iTween.EaseType.spring));


		iTween.Stop(leftstrip);
		leftstrip.transform.localPosition = leftStripTrans;
		iTween.MoveFrom(leftstrip, iTween.Hash("x", -100, "time", time, "delay", _delay + 2.0f, "easeType", iTween.EaseType.easeOutSine));

		iTween.Stop(rightstrip);
		rightstrip.transform.localPosition = rightStripTrans;
		// Starts the right strip past the screen's right edge and slides it back in.
		iTween.MoveFrom(rightstrip, iTween.Hash("x", Screen.width + 100, "time", time, "delay", _delay + 2.0f, "easeType", iTween.EaseType.easeOutSine));


		// Music and ads run only when their manager objects exist.
		if (SoundManager.obj) {
			SoundManager.obj.PlayBgM(SoundManager.obj.PlayMusicLoop);
		}
        if (GirlGameConfigs.mee ) {
            GirlGameConfigs.mee.showRotationAds(GameManager.selectedlevel, AdsPageType.upgradeOrLevelSelection);
        }
	}
    void videoBtnAnim()
    {
        Debug.Log("watchVideoBtn");
        // Pulses between the current scale and 1.1 every 0.5 s for as long as the tween is not
        // stopped.
        iTween.ScaleTo(watchvidcons, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

    }

    void unlockAllBtnAnim()
    {
        Debug.Log("watchVideoBtn");
        iTween.ScaleTo(unlockAllVehicleBtn, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

    
    }
	void OnDisable()
	{
		if (Set3D != null)
		{
			Set3D.SetActive(false);
		}
	}

	void UpdateVehicleCost()
	{
		Debug.Log("update vehicleCost 11111");

		totalcoins.text = GameManager.Coins + "";

		int[] isUnlocked = PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, vehicles.Length);

		// Vehicle 1 always shows as unlocked, but the change is only kept in this copy; nothing is
		// saved here.
		isUnlocked[0] = 1;

		// unlockstatus gets AVAILABLE or UNLOCK here. UnlockVehicleClick and OnVehicleSelection
		// compare against exactly those strings.
		if (isUnlocked[showingvehicle - 1] == 1)
		{

            Debug.Log("update vehicleCost 222222=" + continueBtn.transform.localScale);

			unlockstatus.text = ("AVAILABLE");
			dispvehiclecost.text = string.Empty;
			unlockstatus.gameObject.transform.position = singlelineref.transform.position;
			continueBtn.SetActive(true);
		}
		else
		{
            Debug.Log("update vehicleCost 4444444=" + continueBtn.transform.localScale);

			unlockstatus.text = ("UNLOCK");
			unlockstatus.gameObject.transform.position = unlockref.transform.position;
			dispvehiclecost.text = vehicleCost[showingvehicle - 1] + "";
			dispvehiclecost.transform.position = costref.transform.position;
			print("Text Updated");
			continueBtn.SetActive(false);
		}


		// A vehicle that is locked but costs 0 shows FREE. An unlocked one has empty cost text and
		// is not affected.
		if (dispvehiclecost.text == "0")
		{
			dispvehiclecost.text = "FREE";
		}

	}


	public void UnlockVehicleClick()
	{

		print("button clickeed cost : " + vehicleCost[showingvehicle - 1]);
		// Example: with 500 coins and a cost of 300, the coins drop to 200 and the vehicle is
		// unlocked. With 100 coins, the shop opens instead, and this page stays active.
		if (GameManager.Coins >= vehicleCost[showingvehicle - 1] && unlockstatus.text == ("UNLOCK"))
		{
			GameManager.Coins -= vehicleCost[showingvehicle - 1];
			unlockingvehicle = showingvehicle;
			Unlock();

			totalcoins.text = GameManager.Coins + "";
		}
		else if (GameManager.Coins < vehicleCost[showingvehicle - 1] && unlockstatus.text != ("AVAILABLE"))
		{

			UIManager.Instance.SavePrevPage(gameObject);
			UIManager.Instance.ShowShop();
		}


		// Redraws the labels, since the shop path does not change them.
		if (unlockstatus.text != ("AVAILABLE"))
		{
			UpdateVehicleCost();
		}

	}

	public void SetCoinsText()
	{
		totalcoins.text = GameManager.Coins + "";
	}
	
	// The vehicle shown when Buy or Share was pressed; a share unlocks 2 s later, when another
	// vehicle may be shown.
	int unlockingvehicle;

	/// <summary>
	/// Saves unlockingvehicle as unlocked, and vehicle 1 with it so that it is stored as well.
	/// </summary>
	void Unlock()
	{
		int[] isUnlocked = PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, vehicles.Length);

		// Saving entry 0 alongside the unlocked vehicle keeps vehicle 1 recorded as unlocked in
		// the stored array.
		isUnlocked[0] = 1;
		isUnlocked[unlockingvehicle - 1] = 1;
		PlayerPrefsX.SetIntArray("HILLDRIVEVEHUPG", isUnlocked);

		dispvehiclecost.text = (string.Empty);
		unlockstatus.text = ("AVAILABLE");
		unlockstatus.gameObject.transform.position = singlelineref.transform.position;
		// These refresh from showingvehicle, not unlockingvehicle. After a delayed share unlock,
		// the labels match whichever vehicle is on screen.
		UpdateVehicleCost();


		CheckForShareBtn();
	}



	/// <summary>
	/// Sets every stored entry to 1. The array length comes from vehicles.Length; the screen is
	/// then refreshed as Unlock does.
	/// </summary>
	public void UnlockAllVehicles()
	{
		int[] isUnlocked = PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, vehicles.Length);

		for (int i = 0; i < isUnlocked.Length; i++)
		{
			isUnlocked[i] = 1;
		}

		PlayerPrefsX.SetIntArray("HILLDRIVEVEHUPG", isUnlocked);

		dispvehiclecost.text = (string.Empty);
		unlockstatus.text = ("AVAILABLE");
		unlockstatus.gameObject.transform.position = singlelineref.transform.position;
		UpdateVehicleCost();
		CheckForShareBtn();
	}


	public static bool isUnlockAllVehicles()
	{

		// Reads totalVehicles entries, not vehicles.Length. The scan returns false at the first 0
		// it finds. Vehicle 1 counts only after Unlock or UnlockAllVehicles has saved it.
		int[] isUnlocked = PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, totalVehicles);

		for (int i = 0; i < isUnlocked.Length ; i++)
		{
			if (isUnlocked[i] ==0)
			{
				return false;
			}
		}


		return true;
	}




	public void OnVehicleSelection()
	{

		// Only an unlocked vehicle can be taken into play.
		if (unlockstatus.text == ("AVAILABLE"))
		{

		

			GameManager.selectedvehicle = showingvehicle;
			print("vehicle selected " + showingvehicle);

			UIManager.Instance.ShowLoading();

			// The scene name is built from the level number; level 3 loads "LEVEL3".
			Application.LoadLevel("LEVEL" + GameManager.selectedlevel);
		}

	}



	public void MoreFreeGamesClick()
	{

	}

	public void CoinsClick()
	{
		// Same steps as OnCoinsClick: the page is hidden before the shop is shown and the page is
		// saved.
		gameObject.SetActive(false);
		UIManager.Instance.ShowShop();
		UIManager.Instance.SavePrevPage(gameObject);
	}

	public void WatchVideo_50Click()
	{
        // The callback may run after the video closes. Coins are added and the label redrawn only
        // when it reports true.
        GirlGameConfigs.mee.showAnyRewardedVideoHere(result =>
        {
            if (result == true)
            {
                GameManager.AddCoins(GirlGameConfigs.mee.videoRewardCoinsToAdd);
                totalcoins.text = GameManager.Coins + "";
                /*Reward coins*/
            }
            else
            {
                Debug.Log("-- Video result not found No reward");
                /*No reward*/
            }
        });
	}

	/// <summary>
	/// Every branch is empty, so no number has any effect.
	/// </summary>
	public void GameIconClick(int no)
	{
		if (no == 1)
		{
		}
		else if (no == 2)
		{

		}
		else if (no == 3)
		{

		}
		else if (no == 4)
		{

		}

	}

	public void RateUsClick()
	{

	}

	public void SubscribeClick()
	{

	}

	public void ShareToUnlockVehicle()
	{


		if (GirlGameConfigs.mee)
		{
			GirlGameConfigs.mee.shareFB("");
		}

		// The vehicle is captured now. Unlock runs 2 s later whatever happened to the share, and
		// the player may have moved to another vehicle by then.
		unlockingvehicle = showingvehicle;
		Invoke("Unlock", 2.0f);
	}

	public void FollowClick()
	{
	}

	public void UnlockAllVehicleClick()
	{

	}

	public void OnSettingClick()
	{
		UIManager.Instance.ShowSettings();
		gameObject.SetActive(false);
	}

	public void OnBackClick()
	{

		// Deactivating the page runs OnDisable, which hides Set3D. The widget tweens are then
		// stopped.
		gameObject.SetActive(false);
		iTween.Stop(striptop);

		iTween.Stop(mg);

		iTween.Stop(headd);

		iTween.Stop(coins);

		iTween.Stop(watchvidcons);	

		iTween.Stop(downstrip);

		iTween.Stop(rate);

		iTween.Stop(sub);

		iTween.Stop(fbl);

		iTween.Stop(fwl);

		iTween.Stop(uv);

		iTween.Stop(stt);

		iTween.Stop(buttonsetup);

		iTween.Stop(continueBtn);

		iTween.Stop(leftstrip);

		iTween.Stop(rightstrip);

		UIManager.Instance.ShowLevelSelection();
	}

	public void OnNextClick()
	{

		// Clamped to vehicles.Length, so pressing Next on the last vehicle leaves it where it is.
		// The remaining steps are the same as in OnPrevClick and OnEnable.
		if (showingvehicle < vehicles.Length)
		{
			showingvehicle++;

		}
		for (int i = 0; i < vehicles.Length; i++)
		{
			if (i == showingvehicle - 1)
			{
				vehicles[i].SetActive(true);
			}
			else
			{
				vehicles[i].SetActive(false);
			}
		}
		if (showingvehicle <= 1)
		{
			prevbtn.enabled = false;
			nextbtn.enabled = true;
		}
		else if (showingvehicle >= vehicles.Length)
		{
			prevbtn.enabled = true;
			nextbtn.enabled = false;
		}
		else
		{
			prevbtn.enabled = true;
			nextbtn.enabled = true;
		}

		UpdateVehicleCost();

		CheckForShareBtn();
		SetVehicleDetails();
	}

	public void OnPrevClick()
	{

		// Clamped at 1, the first vehicle.
		if (showingvehicle > 1)
		{
			showingvehicle--;

		}

		for (int i = 0; i < vehicles.Length; i++)
		{
			if (i == showingvehicle - 1)
			{
				vehicles[i].SetActive(true);
			}
			else
			{
				vehicles[i].SetActive(false);
			}
		}
		if (showingvehicle <= 1)
		{
			prevbtn.enabled = false;
			nextbtn.enabled = true;
		}
		else if (showingvehicle >= vehicles.Length)
		{
			prevbtn.enabled = true;
			nextbtn.enabled = false;
		}
		else
		{
			prevbtn.enabled = true;
			nextbtn.enabled = true;
		}

		UpdateVehicleCost();

		CheckForShareBtn();
		SetVehicleDetails();
	}

	void SetVehicleDetails()
	{
		// Would throw if showingvehicle were outside 1 to 10, the length of names.
		vehicleName.text = names[showingvehicle - 1];
	}

	public void OnCoinsClick()
	{
		gameObject.SetActive(false);
		UIManager.Instance.ShowShop();
		UIManager.Instance.SavePrevPage(gameObject);
	}

	public void UnlockAll()
	{
        if (GirlGameConfigs.mee)
        {
            // Passes the call on to the config object when it exists. Nothing on this page unlocks
            // here, and no label is refreshed.
            GirlGameConfigs.mee.BUY(2, true);
        }
	}

}
