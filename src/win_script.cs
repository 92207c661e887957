/*
 * Runs the end of a deal once all eight piles reach their target counts. win() checks the static
 * counters in gameplay, adds a one-time score bonus per pile, and then takes one of two paths. In
 * normal mode it hides the board and runs the anim() coroutine, which plays one of four win
 * animations in turn. In challenge mode it hides the board and either shows a rating prompt or
 * schedules WinPopUp, which pays out the bet through WinElementMove. Update, skip_till,
 * skip_animation and final_pop let a tap cut a normal-mode animation short while keeping the same
 * cleanup for each animation variant.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class win_script : MonoBehaviour 
{
	 public audio_manager _audio;
	public GameObject PopUpGameOver;
	public GameObject Winner;
	public GameObject Loser;
	public Text BetTime;
	public Text TimeTaken;
	public Text WinAmount;
	public GameObject dummy;
	public GameObject dummyposition;
	/// <summary>
	/// Not set in the inspector; WinPopUp looks it up on the "ForInterstitial" object just before
	/// showing the ad.
	/// </summary>
	ad_Interstial InterstitialAd;
	public GameObject CoinAnimation1;
	public GameObject CoinAnimation2;
	public GameObject WinButton;
	public time obj14;
	public Button l_board;
	public GameObject effect;


	/// <summary>
	/// Set to 1 whenever the rating pop-up is shown. It is static, so the value outlives this
	/// instance.
	/// </summary>
	public static int block_quit=0;
	// Use this for initialization
	void Start () 
	{


	}

	/// <summary>
	/// won_flag counts how many of the eight piles matched during the current win() call. It is
	/// reset to 0 unless all eight match, so a value of 8 means the deal is finished. win_counter
	/// picks which win animation plays.
	/// </summary>
	public static int won_flag = 0,win_counter=0;
	/// <summary>
	/// Per-pile match counters. They only decide whether the 600-point bonus is still due, and they
	/// are never reset here, so each pile pays the bonus once.
	/// </summary>
	public static int w1,w2,w3,w4,w5,w6,w7,w8;
	public winning_anim obj12;
	public statistics obj15;
	void Update()
	{
		// A tap skips the animation only after skip_till has set anim_ to 1 and filled the skip
		// text, and only once the deal is finished. The animation's end clears the text, which
		// shuts the window again.
		if (won_flag == 8 && anim_ == 1 &&  Input.GetMouseButtonDown (0)  && skip.text!=string.Empty) {
			skip_animation ();

		}
	}
	public void win()
	{
		// Each pile has a fixed target value. Example: on the first call where f1 is 14, w1
		// becomes 1 and 600 is added; on a later call w1 becomes 2 and nothing is added.
		if (gameplay.f1 == 14) {
			won_flag++;
			w1++;
			if (w1 == 1) {
				time.score_var += 600;
			}
		}
		if (gameplay.f2 == 27) {
			won_flag++;
			w2++;
			if (w2 == 1) {
				time.score_var += 600;
			}
		}
		if (gameplay.f3 == 40) {
			won_flag++;
			w3++;
			if (w3 == 1) {
				time.score_var += 600;
			}
			}
		if (gameplay.f4 == 53) {
			won_flag++;
			w4++;
			if (w4 == 1) {
				time.score_var += 600;
			}
		}
		if (gameplay.f5 == 14) {
			won_flag++;
			w5++;
			if (w5 == 1) {
				time.score_var += 600;
			}
		}
		if (gameplay.f6 == 27) {
			won_flag++;
			w6++;
			if (w6 == 1) {
				time.score_var += 600;
			}
		}
		if (gameplay.f7 == 40) {
			won_flag++;
			w7++;
			if (w7 == 1) {
				time.score_var += 600;
			}
		}
		if (gameplay.f8 == 53) {
			won_flag++;
			w8++;
			if (w8 == 1) {
				time.score_var += 600;
			}
		}
		if (Menu.IsChallengeMode == false) {
			
			// Only a full set of eight matches proceeds. Any other count is discarded at the else
			// branch, so partial progress never carries into the next call.
			if (won_flag == 8) {
				win_counter++;
				_audio.bg_source.mute=true;
				_audio.bg_source1.mute=true;
				autofinish.no_finish=0;
				GameObject.Find ("stocks").GetComponent<SpriteRenderer>().enabled=false;
				// For each of the 104 cards, deactivates the first child of its second child
				// before the foundations, tables and stock slots are hidden.
				for (int k = 0; k < 104; k++) {
					obj.card_array_tmp_first [k].gameObject.transform.GetChild (1).gameObject.transform.GetChild(0).gameObject.SetActive(false);
				}
				for (int i = 0; i < 9; i++) {
					
					GameObject.Find ("foundations").transform.GetChild (i).gameObject.SetActive(false);

				}
				for (int i = 0; i < 10; i++) {

					GameObject.Find ("tables").transform.GetChild (i).gameObject.SetActive(false);

				}
				for (int i = 0; i < 4; i++) {

					GameObject.Find ("stocks").transform.GetChild (i).gameObject.SetActive(false);
				}
				if (System.IO.File.Exists (Application.persistentDataPath + "/gamesave.save")) {
					System.IO.File.Delete (Application.persistentDataPath + "/gamesave.save");
				}
				// The coroutine first pauses for 0.1 s, so the PlayerPrefs write below runs before
				// any card moves.
				StartCoroutine (anim ());

				PlayerPrefs.SetInt ("wins", win_counter);
			} else {
				won_flag = 0;
			}
		}
		else {
			if (won_flag == 8) {
				print ("You Win");
				autofinish.no_finish=0;
				autofinish.block = 1;
				GameObject.Find ("stocks").GetComponent<SpriteRenderer> ().enabled = false;
				for (int k = 0; k < 104; k++) {
					obj.card_array_tmp_first [k].gameObject.transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.SetActive (false);
				}
				for (int i = 0; i < 9; i++) {

					GameObject.Find ("foundations").transform.GetChild (i).gameObject.SetActive (false);

				}
				for (int i = 0; i < 10; i++) {

					GameObject.Find ("tables").transform.GetChild (i).gameObject.SetActive (false);

				}
				for (int i = 0; i < 4; i++) {

					GameObject.Find ("stocks").transform.GetChild (i).gameObject.SetActive (false);
				}

				// Unlike the normal path, challenge mode moves all 104 cards to (100,100,100) and
				// clears both child sprites at once, because no card animation follows.
				for (int k = 0; k < 104; k++) {
					obj.card_array_tmp_first [k].transform.position = new Vector3 (100f, 100f, 100f);
					obj.card_array_tmp_first [k].transform.GetChild (0).GetComponent<SpriteRenderer>().sprite = null;
					obj.card_array_tmp_first [k].transform.GetChild (1).GetComponent<SpriteRenderer>().sprite =null;
				}


				// Keeps a persisted count of challenge wins, starting at 1 when the key is
				// missing.
				if (PlayerPrefs.HasKey ("ChallengeWin")) {
					int t_c = PlayerPrefs.GetInt ("ChallengeWin");
					t_c++;
					PlayerPrefs.SetInt ("ChallengeWin", t_c);

				} else {
					PlayerPrefs.SetInt ("ChallengeWin", 1);
				}

				// Every third challenge win (3, 6, 9…) checks the network. If the player has not
				// rated and is online, the rating pop-up appears instead of WinPopUp being
				// scheduled.
				if ((PlayerPrefs.GetInt ("ChallengeWin") % 3 == 0)) {
					obj20.netChecking();

					if (rate_it_script.rate_int == 0 && obj20.internetConnectBool == true)
					{
						rate_pop_up.SetActive (true);
						block_quit = 1;
					}
					else
					{

						Invoke ("WinPopUp", 1.0f);
					}

				} else {

					Invoke ("WinPopUp", 1.0f);
				}


			} else {
				won_flag = 0;
			}
		}
	}
		
	public void WinPopUp()
	{
		
		float MultiplicationFactor = 0f;
		print ("MultiplicationFactor  " + MultiplicationFactor);
		// The bet scales its own payout factor. Example: BetAmount 1000 gives 1000*3/10000+2 =
		// 2.3, so WinAmount shows 2300.
		MultiplicationFactor = (ListBox.BetAmount * 3f / 10000f) + 2f;
		print ("MultiplicationFactor  " + MultiplicationFactor);
		int m;
		int s;
		// Splits the bet time in seconds into minutes and seconds. Example: 125 gives m 2 and s 5,
		// shown as "02:05" with the leading "0" added below.
		m = ListBox.BetTime / 60;
		s = ListBox.BetTime % 60;
		string ss = null;
		if (s < 10) {
			ss = ":0" + s;
		} else if (s >= 10) {
			ss = ":" + s;
		}

		foreach(GameObject s1 in obj.ChallengeModeButtons)
		{
			s1.SetActive (false);
		}
			PopUpGameOver.SetActive (true);
		Winner.SetActive (true);
		Loser.SetActive (false);
		BetTime.text = "0" + m + ss;

		// temp_time is in milliseconds. With win_button's 272000, TimeConversion returns "04:31".
		string SetTimeTaken = TimeConversion (obj14.temp_time);
		TimeTaken.text = string.Empty + SetTimeTaken;
		WinAmount.text = string.Empty + (MultiplicationFactor * ListBox.BetAmount);

		// Runs alongside the rest of this method; the coins are credited only after the
		// coroutine's 2.15 s of waits.
		StartCoroutine(WinElementMove(MultiplicationFactor));
		InterstitialAd = GameObject.Find ("ForInterstitial").GetComponent<ad_Interstial> ();
		GameObject.Find ("stocks").GetComponent<SpriteRenderer> ().enabled = false;
		for (int k = 0; k < 104; k++) {
			obj.card_array_tmp_first [k].gameObject.transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.SetActive (false);
		}
		for (int i = 0; i < 9; i++) {

			GameObject.Find ("foundations").transform.GetChild (i).gameObject.SetActive (false);

		}
		for (int i = 0; i < 10; i++) {

			GameObject.Find ("tables").transform.GetChild (i).gameObject.SetActive (false);

		}
		for (int i = 0; i < 4; i++) {

			GameObject.Find ("stocks").transform.GetChild (i).gameObject.SetActive (false);
		}

		for (int k = 0; k < 104; k++) {
			obj.card_array_tmp_first [k].transform.position = new Vector3 (100f, 100f, 100f);
			obj.card_array_tmp_first [k].transform.GetChild (0).GetComponent<SpriteRenderer>().sprite = null;
			obj.card_array_tmp_first [k].transform.GetChild (1).GetComponent<SpriteRenderer>().sprite =null;
		}
		// The interstitial lookup is done above, so the "ForInterstitial" object must exist by the
		// time this method runs.
		InterstitialAd.ShowInterstitial ();
	}
	private string TimeConversion(int ms)
	{
		string seconds = null, milliseconds = null, hours = null;
		string t = null;
		// One second is taken off before splitting. Example: 272000 becomes 271000, giving hh 0,
		// mm 4, ss 31.
		ms -= 1000;
		int hh, mm, ss;
		hh = ms / 3600000;
		mm = (ms % 3600000)/60000;
		ss=((ms % 3600000)%60000)/1000;
		if (ss < 10) {
			seconds = ":0" + ss;
		} else if (ss >= 10) {
			seconds = ":" + ss;
		}
		if (mm < 10) {
			milliseconds = "0" + mm;
		} else if (mm >= 10) {
			milliseconds = string.Empty + mm;
		}
		if (hh < 10) {
			hours = "0" + hh;
		} else if (hh >= 10) {
			hours = string.Empty + hh;
		}
		// Only the minute and second parts are joined; the hours string is built but left out, so
		// the result always has the form "mm:ss".
		t = string.Empty + milliseconds + string.Empty + seconds;
		return t;
	}
	private IEnumerator WinElementMove(float MultiplicationFactor)
	{
		
		
		//Wait for Some time
		yield return new WaitForSeconds(1f);
		_audio.gamesounds_source.mute=true;
		_audio.bg_source.mute=true;
		_audio.bg_source1.mute=true;
		CoinAnimation1.SetActive (true);
		CoinAnimation2.SetActive (true);
		// The coin animations stay on for 1.15 s before being hidden and the balance updated.
		yield return new WaitForSeconds (1.15f);
		CoinAnimation1.SetActive (false);
		CoinAnimation2.SetActive (false);

		// Adds the same amount WinPopUp displayed. The leaderboard gets the balance cast to int,
		// which drops any fraction.
		obj.coin=obj.coin+(MultiplicationFactor*ListBox.BetAmount);
		lb.GoogleLeaderboardUpdate ("LEADERBOARD_COINS_ID", (int)obj.coin);
		obj.DisplayCoin ();
	}
	public GameObject rate_pop_up;
	public rate_it_script obj20;
	public leaderboard lb;
	/// <summary>
	/// Cards are first moved to (100,100,100) and then, 0.2 s later, stacked at (0,10,-5) with no
	/// rotation, ready for the chosen animation.
	/// </summary>
	IEnumerator anim(){
		obj15.statistics_print ();
		l_board.interactable = false;
		yield return new WaitForSeconds (0.1f);
		for (int k = 0; k < 104; k++) {
			obj.card_array_tmp_first [k].transform.position = new Vector3 (100f, 100f, 100f);
		}
		yield return new WaitForSeconds(0.2f);
		for (int k = 0; k < 104; k++) {
			obj.card_array_tmp_first [k].transform.position = new Vector3 (0f, 10f, -5f);
			obj.card_array_tmp_first [k].transform.rotation = Quaternion.identity;

		}
		// win_counter was incremented before this coroutine started. Wins 1, 5, 9… play the
		// smiley, 2, 6… the ship, 4, 8… the stars, and 3, 7… the sword.
		if (win_counter % 4 == 1) {
			_audio.AudioClipPlay(_audio.win_sound);
			obj12.winning_smili ();
			StartCoroutine (skip_till ());
			yield return new WaitForSeconds (12.5f);
			won_anim.SetActive (true);
			yield return new WaitForSeconds (6.5f);
			_audio.gamesounds_source.mute=true;
			final_pop_up.SetActive (true);
			pop_up_bg.SetActive (true);
			anim_ = 0;
			// Releases whatever the smiley animation put under "last_parent" so those objects no
			// longer follow that parent.
			GameObject.Find ("last_parent").gameObject.transform.DetachChildren();
			skip.text=string.Empty;
			won_anim.SetActive (false);
			yield return new WaitForSeconds(2f);
			lb.OnShowLeaderBoard();
		} else if (win_counter % 4 == 2) {
			_audio.AudioClipPlay(_audio.win_sound1);
			StartCoroutine (skip_till ());
			obj12.ship_animation ();
			yield return new WaitForSeconds (18f);
			obj12.cancel ();
			_audio.gamesounds_source.mute=true;
			final_pop_up.SetActive (true);
			pop_up_bg.SetActive (true);
			anim_ = 0;
			skip.text=string.Empty;
			won_anim1.SetActive (false);
			yield return new WaitForSeconds(2f);
			lb.OnShowLeaderBoard();
		} else if (win_counter % 4 == 0) {
			_audio.AudioClipPlay(_audio.win_sound1);
			effect.SetActive(true);
			StartCoroutine (skip_till ());
			obj12.rate_animation ();
			yield return new WaitForSeconds (3f);
			// After 3 s, the objects in obj12.delete are destroyed, and the list is cleared so
			// final_pop does not touch destroyed entries.
			foreach (GameObject g in obj12.delete) {
				Destroy (g);
			}
			obj12.delete.Clear ();

			// Hides the six children of "star (0)" before the stars fly in.
			for (int i = 0; i < 6; i++) {
				GameObject.Find("star (0)").transform.GetChild (i).gameObject.SetActive(false);

			}

			yield return new WaitForSeconds (0.5f);
			won_anim1.SetActive (true);
			effect.SetActive (false);
			int pp = 0;
			GameObject.Find("star (0)").transform.localScale=new Vector3(1f,1f,1f);

			// Moves each delete1 object, one per second, onto the position and scale of "star
			// (pp)", counting pp from 0, so a matching star object must exist for each entry.
			foreach(GameObject g in obj12.delete1)
			{


				LeanTween.move(g,GameObject.Find ("star (" + pp + ")").transform.position,1f);
				LeanTween.scale(g,GameObject.Find ("star (" + pp + ")").transform.localScale,1f);
				yield return new WaitForSeconds (1f);
				pp++;
			}

			// Indexes 0 to 4 are used directly, so delete1 must hold at least five objects at this
			// point.
			LeanTween.scale(obj12.delete1[0],new Vector3(1.2f,1.2f,1.2f),1f);
			LeanTween.scale(obj12.delete1[1],new Vector3(0.9f,0.9f,0.9f),1f);
			LeanTween.scale(obj12.delete1[2],new Vector3(0.9f,0.9f,0.9f),1f);
			LeanTween.scale(obj12.delete1[3],new Vector3(0.7f,0.7f,0.7f),1f);
			LeanTween.scale(obj12.delete1[4],new Vector3(0.7f,0.7f,0.7f),1f);
			yield return new WaitForSeconds (1f);
			int qq = 0;
			foreach(GameObject g in obj12.delete1)
			{
				LeanTween.scale(g,GameObject.Find ("star (" + qq + ")").transform.localScale,1f);
				qq++;
			}
			yield return new WaitForSeconds (3f);

			foreach(GameObject g in obj12.delete1)
			{
				Destroy(g);
			}
			obj12.delete1.Clear ();

			_audio.gamesounds_source.mute=true;
			final_pop_up.SetActive (true);
			pop_up_bg.SetActive (true);
			anim_ = 0;
			skip.text=string.Empty;
			won_anim1.SetActive (false);
			yield return new WaitForSeconds(2f);
			lb.OnShowLeaderBoard();
		}
		else {
			_audio.AudioClipPlay(_audio.win_sound);
			obj12.sword_animation ();
			StartCoroutine (skip_till ());
			yield return new WaitForSeconds (4f);
			won_anim.SetActive (true);
			won_anim.transform.position=new Vector3(-0.08f,2.52f,-20f);
			yield return new WaitForSeconds (6.5f);
			obj12.cancel ();
			_audio.gamesounds_source.mute=true;
			pop_up_bg.SetActive (true);
			anim_ = 0;
			skip.text=string.Empty;
			won_anim.SetActive (false);
				obj20.netChecking ();
			if (rate_it_script.rate_int == 0 && obj20.internetConnectBool == true)
			{
				rate_pop_up.SetActive (true);
				block_quit = 1;
			}
			else
			{
				final_pop_up.SetActive (true);
				won_anim.transform.position=new Vector3(0.35f,2.048f,-4.489406f);
			}
		}

	}
	public GameObject final_pop_up,pops;
	public GameObject pop_up_bg;
	public GameObject won_anim;
	public GameObject won_anim1;
		
	public cardgen obj;
	/// <summary>
	/// Closes the final pop-up together with its background.
	/// </summary>
	public void final_shut(){
		final_pop_up.SetActive (false);
		pop_up_bg.SetActive (false);
	}
	public Text skip;
	private int anim_;
	/// <summary>
	/// Turns on skipping one second after an animation starts, by filling the skip text and setting
	/// anim_.
	/// </summary>
	IEnumerator skip_till(){
		yield return new WaitForSeconds (1f);
		skip.text = "TOUCH TO SKIP";
		anim_ = 1;
	}
	/// <summary>
	/// StopAllCoroutines stops every coroutine on this component, including anim and any running
	/// WinElementMove. It then hands cleanup to final_pop.
	/// </summary>
	void skip_animation(){
		print ("/////////");
		skip.text = string.Empty;
		StopAllCoroutines ();
		obj12.StopAll ();
		pops.SetActive(false);
		StartCoroutine (final_pop ());

	}
	public Transform[] www;
	/// <summary>
	/// Repeats the end state of the matching anim() branch, chosen by the same win_counter % 4
	/// test, so a skipped animation ends the same way as a finished one.
	/// </summary>
	IEnumerator final_pop(){
		pop_up_bg.SetActive (true);
		won_anim.SetActive (false);
		won_anim1.SetActive (false);
		yield return new WaitForSeconds(0.1f);
		_audio.bg_source.mute=true;
		_audio.bg_source1.mute=true;
		_audio.gamesounds_source.mute=true;
		anim_ = 0;
		won_anim.transform.position=new Vector3(0.35f,2.048f,-4.489406f);
		if (win_counter % 4 == 0) {
			effect.SetActive(false);
			foreach (GameObject g in obj12.delete) {
				Destroy (g);
			}
			obj12.delete.Clear ();

			foreach(GameObject g in obj12.delete1)
			{
				Destroy(g);
			}
			obj12.delete1.Clear ();
			final_pop_up.SetActive (true);
			yield return new WaitForSeconds (2f);
			lb.OnShowLeaderBoard ();
		}
		else if (win_counter % 4 == 1) {
			// Smiley cleanup: cards are moved to (100,100,100) at unit scale, "last_parent"
			// releases its children, and the first five children of "winning_animation" are
			// hidden.
			for (int k = 0; k < 104; k++) {
				obj.card_array_tmp_first [k].transform.position = new Vector3 (100f, 100f, 100f);
				obj.card_array_tmp_first [k].transform.localScale = new Vector3 (1f, 1f, 1f);
			}
			GameObject.Find ("last_parent").gameObject.transform.DetachChildren();
			for (int i = 0; i < 5; i++) {
				GameObject.Find("winning_animation").transform.GetChild (i).gameObject.SetActive(false);

			}
				
				final_pop_up.SetActive (true);
			yield return new WaitForSeconds (2f);
			lb.OnShowLeaderBoard ();
		} else if (win_counter % 4 == 2) {
			obj12.cancel ();
				final_pop_up.SetActive (true);
			yield return new WaitForSeconds (2f);
			lb.OnShowLeaderBoard ();
		}
		else {
			obj12.cancel ();
				obj20.netChecking ();
			if (rate_it_script.rate_int == 0 && obj20.internetConnectBool == true)
			{
				rate_pop_up.SetActive (true);
				block_quit = 1;
			}
			else
			{
				final_pop_up.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Forces a finished deal by setting every pile to its target and filling in a fixed move count
	/// and time. It then calls win(), which takes the same path as a real completion.
	/// </summary>
	public void win_button(){
		gameplay.f1 = 14;
		gameplay.f2 = 27;
		gameplay.f3 = 40;
		gameplay.f4 = 53;
		gameplay.f5 = 14;
		gameplay.f6 = 27;
		gameplay.f7 = 40;
		gameplay.f8 = 53;
		time.move_var = 312;
		obj14.temp_time = 272000;
		obj14.temp_timetext = " 00:04:32 ";
		// The foundations hold the 104 cards as a played-out game does: suit runs in build order, ace first.
		var founds = new[] { gameplay.found1, gameplay.found2, gameplay.found3, gameplay.found4, gameplay.found5, gameplay.found6, gameplay.found7, gameplay.found8 };
		// Card 13*i+k goes to foundation i. Example: foundation 2 receives cards 26 to 38.
		for (int i = 0; i < 8; i++) {
			founds [i].Clear ();
			for (int k = 0; k < 13; k++)
				founds [i].Add (obj.card_array_tmp_first [13 * i + k]);
		}
		win ();
		WinButton.SetActive (false);
	}
}
