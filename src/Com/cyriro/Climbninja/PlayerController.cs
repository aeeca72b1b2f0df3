/*
 * Runs one round of a one-tap climbing game from a single Unity component. Awake and Start reset
 * the per-round PlayerPrefs keys, load the four collection targets and the reward for the active
 * world mode, and pick and tint the selected bird. Each Update moves the player sideways between
 * two x limits. A tap in the lower five-sixths of the screen starts a jump that either scrolls the
 * Levels transform or, while Padaet is set, moves Players itself, and moving too far ends the
 * round. Trigger contacts handle enemies, lives, collectibles and switches, and bringing Need1 to
 * Need4 down to zero leads to the victory path in Proverka. Most state is shared through
 * PlayerPrefs, and each loss path writes the best score, analytics, optional database values and
 * advert counters before disabling this component.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
namespace Com.cyriro.Climbninja{
public class PlayerController : MonoBehaviour {

	[SerializeField]
	private GameObject[] m_birdObjs;
	private GameObject m_currentBird;
	[SerializeField]
	private Text m_bonusGemText;

	public GameObject PokazReklZaZhizn;
	public Animator _animator;
	public Animator _animatorZhizniZaVideo;

	private Rigidbody2D m_playerRigid2D;

	public GameObject Pause;
	public Text ScoreLevel;
	public bool PauseBool;
	/// <summary>
	/// Need1 to Need4 hold how many of each of four collectible groups are still to be picked up.
	/// Awake loads them only in a world mode, and they stay 0 otherwise. Proverka ends the level in
	/// victory once all four are at or below 0.
	/// </summary>
	int Need1;
	int Need2;
	int Need3;
	int Need4;
	/// <summary>
	/// Gems granted by Proverka on victory, read in Awake from the level's PlayerPrefs key.
	/// </summary>
	int Nagrada;
	public Text NeedText1;
	public Text NeedText2;
	public Text NeedText3;
	public Text NeedText4;
	public GameObject PobedaWorlds;
	public GameObject PorazhenieWorlds;
	public GameObject Gem;
	public GameObject WorldsGO;
	public GameObject GemPoints;
	public Text TextVictory;
	public GameObject NagradaWorlds;
	public GameObject ButtonNext;
	public int NumberLevelsAsia;
	public int NumberLevelsEurope;
	public int NumberLevelsAmerican;
	/// <summary>
	/// Pickup latch. Each pickup handler sets it and schedules DeactOneShot 0.05 s later, so any
	/// further pickup trigger entered inside that window is skipped, not queued.
	/// </summary>
	public bool OneShot;
	[Range(0.01f,1f)]
	public float SpeedJump;
	[Range(0.01f,10f)]
	public float SpeedDown;
	/// <summary>
	/// Extra fall speed added to SpeedDown in free fall. Update grows it by 5 per second and a tap
	/// resets it to 0, so the longer the player goes without tapping, the faster the fall.
	/// </summary>
	public float UskoreniePadenija;
	[Range(0.01f,1f)]
	public float TimeJump;
	/// <summary>
	/// Seconds left in the current jump tween. A tap sets it to TimeJump, Update counts it down,
	/// and every jump branch compares it with 0.
	/// </summary>
	private float SaveTimeJump;
	/// <summary>
	/// Jump targets computed on each tap. The first is the Levels y the scene scrolls towards while
	/// Padaet is false; the second is the Players y the player moves towards while it is true.
	/// </summary>
	public float NewPositionJump;
	public float NewPositionJumpPadaet;
	public Transform GOTr;
	/// <summary>
	/// Base sideways step per 60 fps frame, where negative means left. Update lowers it over time,
	/// and it reaches SpeedMoveUse only at a wall bounce.
	/// </summary>
	[Range(-5f,0f)]
	public float SpeedMove;
	/// <summary>
	/// Signed sideways step actually applied to GOTr. SmenaNapravlenija flips its sign, and the
	/// wall checks at the end of Update set it from SpeedMove.
	/// </summary>
	private float SpeedMoveUse;
	/// <summary>
	/// Step values used after passing the left and right limit, recomputed from SpeedMove at each
	/// bounce. With SpeedMove -4, LeftStenka is 4 and RightStenka is -4.
	/// </summary>
	private float LeftStenka;
	private float RightStenka;
	/// <summary>
	/// True while inside a trigger named "Down". It pauses Shariki spawning and the per-frame
	/// vertical movement, though a running jump tween still moves the player.
	/// </summary>
	bool Down;
	public Transform Levels;
	/// <summary>
	/// Pool of trail objects reused in turn by Update; each respawn repositions and replays one of
	/// them instead of creating a new object.
	/// </summary>
	public GameObject[] Shariki;
	int NumberSharik;
	public Transform RoditelForShariki;
	/// <summary>
	/// x keeps the lowest Levels y seen so far (a jump lowers Levels y), and y copies Levels y
	/// whenever it goes below that low. Update sets Padaet as soon as Levels y is not below x.
	/// </summary>
	public float x;
	public float y;
	/// <summary>
	/// Offset of Players from its origin, in either direction, beyond which the round is lost. The
	/// loss path then sets it to 10000000 so the check cannot fire again.
	/// </summary>
	public float MaxVysota;
	/// <summary>
	/// Selects what moves vertically: false scrolls the Levels transform, true moves Players
	/// itself. Update sets it when Levels y makes no new low, and clears it once Players y rises
	/// above 0.
	/// </summary>
	public bool Padaet;
	[Range(0.1f,2f)]
	public float TimeRespaunSharik;
	/// <summary>
	/// Spawn interval copied from TimeRespaunSharik in Awake. Update restarts the countdown from it
	/// after each trail spawn.
	/// </summary>
	private float TimeRespaunSharikRezerv;
	/// <summary>
	/// Countdown in seconds to the next speed-up check. TimeClear is the 30 s countdown to the next
	/// garbage collection.
	/// </summary>
	private float TimeUsk = 5f;
	private float TimeClear = 30f;
	public Text GemText;
	/// <summary>
	/// Last gem collected, kept so DestroyGem can remove it before its delayed Destroy runs.
	/// </summary>
	GameObject GemForDestroy;
	public GameObject Attention;
	public Sprite VictoryAttention;
	public Color32[] ColorForShariki;
	private Transform TrPlayer;
	/// <summary>
	/// Set by SmenaNapravlenija and cleared at the end of each Update, so a tap that switches
	/// direction does not also play the jump sound; the jump itself is not blocked.
	/// </summary>
	bool NoSoundPryzhok;
	/// <summary>
	/// Local x limits for GOTr; passing either one makes Update bounce the player back.
	/// </summary>
	float GranicaLeft = -120f;
	float GranicaRight = 122f;
	/// <summary>
	/// Panel shown on the loss and victory paths whenever an interstitial advert is due and loaded.
	/// </summary>
	[Tooltip("Время которое игрок не сможет поменять направление после смены направления")]
	[Range(1f,10f)]
	public GameObject MessegeNoASD;
	public Sprite ButtonNextIfVictory;
	public Image ButNextLevel;
	AudioSource AudSounds;
	public AudioSource AudWinLose;
	public AudioSource AudSwitch;
	public AudioClip SwitchSound;
	public AudioClip SoundWin;
	public AudioClip SoundLose;
	public AudioClip SoundGem;
	public AudioClip SoundSerdce;
	bool Razv;
	public Sprite SprGem;
	public Animator ImgSobrWorldOne;
	public Animator ImgSobrWorldTwo;
	public Animator ImgSobrWorldThree;
	public Animator ImgSobrWorldFour;
	public AudioSource AudSmenaGO;
	/// <summary>
	/// Stored direction switches left, kept in step with the "SwitchSave" key. At 0, a switch costs
	/// GemZaSwitch gems instead.
	/// </summary>
	int MaxKolSwitchUse;
	public Text OstalosSwitch;
	public Text TextSfery;
	public int GemZaSwitch;
	public GameObject ImgSferyNoSwitch;
	public bool ReklZaZhizn;
	GameObject[] GOSmenyNaBombuAsia;
	GameObject[] GOSmenyNaBombuEurope;
	GameObject[] GOSmenyNaBombuAmerica;
	public GameObject BombochkaBlack;
	/// <summary>
	/// Screen height in pixels, captured once in Awake for the tap-zone check.
	/// </summary>
	int ScreHe;
	GameObject TimeForGames;
	/// <summary>
	/// Database root reference. On a loss, Gem and SwitchSave are written under the child named by
	/// "UserID", but only when "AutGood" is 1.
	/// </summary>
	Firebase.Database.DatabaseReference reference;
	/// <summary>
	/// Grace time in seconds: enemy contacts are ignored until it drops below 0. Update counts it
	/// down unless PauseBool is set, and a life loss or ZhiznZaReklamu resets it to 3.
	/// </summary>
	float TimeMorg = 3f;
		public GameObject GameOver;
		public Transform Players;
	private void Awake(){
			// Awake resets the per-round PlayerPrefs keys before Start, so everything that reads
			// them later sees a fresh round.
			TimeForGames = GameObject.FindGameObjectWithTag ("TimeLevels");
			ScreHe = Screen.height;
			PlayerPrefs.SetInt ("ReklamaPause",0);
			PlayerPrefs.SetInt ("Izbegat",0);
			PlayerPrefs.DeleteKey ("IzbegatRed");
			PlayerPrefs.SetInt ("ZhiznZaReklOne",0);
			PlayerPrefs.SetInt ("Switch", 5);
			PlayerPrefs.SetInt ("TenFloor", 1);
			// The switch label shows the stored count. At 0 or below it is recoloured and, a few
			// lines down, shows the gem price and the no-switch image instead.
			OstalosSwitch.text = PlayerPrefs.GetInt ("SwitchSave").ToString();
			if (PlayerPrefs.GetInt ("SwitchSave") <= 0) {
				OstalosSwitch.color = new Color32 (66, 179, 192, 255);
			}
			MaxKolSwitchUse = PlayerPrefs.GetInt ("SwitchSave");
			if (PlayerPrefs.GetInt ("SwitchSave") <= 0) {
				ImgSferyNoSwitch.SetActive (true);
				OstalosSwitch.text = GemZaSwitch.ToString ();
			}
			PlayerPrefs.SetInt ("SerdceEtazh",0);
			PlayerPrefs.SetInt ("BombaOchered",0);
			PlayerPrefs.SetInt ("NumberEtazha", 1);
			// The inspector spawn interval is kept so the countdown can restart from it after each
			// spawn.
			TimeRespaunSharikRezerv = TimeRespaunSharik;
			AudSounds = GetComponent<AudioSource> ();
			AudSounds.volume = PlayerPrefs.GetFloat ("VolumeZvuki");
			AudSwitch.volume = PlayerPrefs.GetFloat ("VolumeZvuki");
			AudWinLose.volume = PlayerPrefs.GetFloat ("VolumeZvuki");
			// Both x and y start at the current Levels height, so the first frame makes no new low
			// and Update sets Padaet at once.
			x = Levels.localPosition.y;
			y = Levels.localPosition.y;
		// With a negative SpeedMove the player starts moving left. LeftStenka and RightStenka are
		// set the same way the wall checks set them.
		SpeedMoveUse = SpeedMove;
		LeftStenka = -SpeedMoveUse;
		RightStenka = SpeedMoveUse;
		// Both end-screen animators stay off until a loss, a victory or the extra-life offer
		// enables them.
		_animator.enabled = false;
			_animatorZhizniZaVideo.enabled = false;
			// Only the first world mode whose flag is 1 is loaded. Each key is the mode prefix,
			// the group digit and the level number joined as text: with "AsianClasicLevel" 3,
			// Need1 comes from "AsianClassic13" and the reward from "AsianClassicNagrada3".
			if (PlayerPrefs.GetInt ("AsianClassicLoad") == 1) {
				Need1 = PlayerPrefs.GetInt ("AsianClassic1"+PlayerPrefs.GetInt("AsianClasicLevel"));
				NeedText1.text = Need1.ToString ();
				Need2 = PlayerPrefs.GetInt ("AsianClassic2"+PlayerPrefs.GetInt("AsianClasicLevel"));
				NeedText2.text = Need2.ToString ();
				Need3 = PlayerPrefs.GetInt ("AsianClassic3"+PlayerPrefs.GetInt("AsianClasicLevel"));
				NeedText3.text = Need3.ToString ();
				Need4 = PlayerPrefs.GetInt ("AsianClassic4"+PlayerPrefs.GetInt("AsianClasicLevel"));
				NeedText4.text = Need4.ToString ();
				Nagrada = PlayerPrefs.GetInt ("AsianClassicNagrada"+PlayerPrefs.GetInt("AsianClasicLevel"));
				Gem.transform.localPosition = new Vector2 (117f,208f);
				GemPoints.SetActive (false);
				WorldsGO.SetActive (true);
			} else if (PlayerPrefs.GetInt ("NewEuropeLoad") == 1) {
				Need1 = PlayerPrefs.GetInt ("NewEurope1"+PlayerPrefs.GetInt("NewEuropeLevel"));
				NeedText1.text = Need1.ToString ();
				Need2 = PlayerPrefs.GetInt ("NewEurope2"+PlayerPrefs.GetInt("NewEuropeLevel"));
				NeedText2.text = Need2.ToString ();
				Need3 = PlayerPrefs.GetInt ("NewEurope3"+PlayerPrefs.GetInt("NewEuropeLevel"));
				NeedText3.text = Need3.ToString ();
				Need4 = PlayerPrefs.GetInt ("NewEurope4"+PlayerPrefs.GetInt("NewEuropeLevel"));
				NeedText4.text = Need4.ToString ();
				Nagrada = PlayerPrefs.GetInt ("NewEuropeNagrada"+PlayerPrefs.GetInt("NewEuropeLevel"));
				Gem.transform.localPosition = new Vector2 (117f,208f);
				GemPoints.SetActive (false);
				WorldsGO.SetActive (true);
			} else if (PlayerPrefs.GetInt ("AmericanGoldLoad") == 1) {
				Need1 = PlayerPrefs.GetInt ("AmericanGold1"+PlayerPrefs.GetInt("AmericanGoldLevel"));
				NeedText1.text = Need1.ToString ();
				Need2 = PlayerPrefs.GetInt ("AmericanGold2"+PlayerPrefs.GetInt("AmericanGoldLevel"));
				NeedText2.text = Need2.ToString ();
				Need3 = PlayerPrefs.GetInt ("AmericanGold3"+PlayerPrefs.GetInt("AmericanGoldLevel"));
				NeedText3.text = Need3.ToString ();
				Need4 = PlayerPrefs.GetInt ("AmericanGold4"+PlayerPrefs.GetInt("AmericanGoldLevel"));
				NeedText4.text = Need4.ToString ();
				Nagrada = PlayerPrefs.GetInt ("AmericanGoldNagrada"+PlayerPrefs.GetInt("AmericanGoldLevel"));
				Gem.transform.localPosition = new Vector2 (117f,208f);
				GemPoints.SetActive (false);
				WorldsGO.SetActive (true);
			}
			// BestVremenno is this round's score. Gem pickups add to it, and the loss paths
			// compare it with "Best".
			PlayerPrefs.SetInt ("BestVremenno", 0);
			// Runs after the reads above, so Need1 to Need4 are already loaded when these
			// unsuffixed keys are removed.
			for (int i = 1; i < 5; i++) {
				PlayerPrefs.DeleteKey ("AsianClassic" + i.ToString ());
				PlayerPrefs.DeleteKey ("NewEurope" + i.ToString ());
				PlayerPrefs.DeleteKey ("AmericanGold" + i.ToString ());
			}
		m_playerRigid2D = GetComponent<Rigidbody2D>();
	}

	void Start () {
			// Sets the database URL used in the editor and keeps the root reference that the loss
			// paths write to.
			Firebase.Unity.Editor.FirebaseEditorExtensions.SetEditorDatabaseUrl (Firebase.FirebaseApp.DefaultInstance, "https://YOUR-PROJECT-ID.firebaseio.com/");
			reference = Firebase.Database.FirebaseDatabase.DefaultInstance.RootReference;
			TrPlayer = gameObject.GetComponent<Transform> ();
		GemText.text = PlayerPrefs.GetInt ("Gem").ToString ();
		Initialize ();
	}

	private void Initialize()
	{
		// Only SavePLayer's overlap search uses the Enemy layer mask, so SavePLayer depends on
		// Initialize having run.
		m_layerMask = LayerMask.GetMask("Enemy");

		// Birds
		int index = 0;
		// Bird type n (1 to 10) activates the object named "p" plus n and tints every trail object
		// with ColorForShariki[n - 1], so ColorForShariki needs at least n entries. Any other type
		// keeps index 0 and leaves the tint unchanged.
		if (GameData.Instance.GetBirdTypeData == 1)
		{
			index = Array.FindIndex(m_birdObjs, obj => obj.name == "p1");
			for (int i = 0; i < Shariki.Length; i++) {
				Shariki [i].GetComponent<Image> ().color = ColorForShariki [0];
			}
		}
		else if (GameData.Instance.GetBirdTypeData == 2)
		{
			index = Array.FindIndex(m_birdObjs, obj => obj.name == "p2");
			for (int i = 0; i < Shariki.Length; i++) {
				Shariki [i].GetComponent<Image> ().color = ColorForShariki [1];
			}
		}
		else if (GameData.Instance.GetBirdTypeData == 3)
		{
			index = Array.FindIndex(m_birdObjs, obj => obj.name == "p3");
			for (int i = 0; i < Shariki.Length; i++) {
				Shariki [i].GetComponent<Image> ().color = ColorForShariki [2];
			}
		}
		else if (GameData.Instance.GetBirdTypeData == 4)
		{
			index = Array.FindIndex(m_birdObjs, obj => obj.name == "p4");
			for (int i = 0; i < Shariki.Length; i++) {
				Shariki [i].GetComponent<Image> ().color = ColorForShariki [3];
			}
		}
		else if (GameData.Instance.GetBirdTypeData == 5)
		{
			index = Array.FindIndex(m_birdObjs, obj => obj.name == "p5");
			for (int i = 0; i < Shariki.Length; i++) {
				Shariki [i].GetComponent<Image> ().color = ColorForShariki [4];
			}
		}
		else if (GameData.Instance.GetBirdTypeData == 6)
		{
			index = Array.FindIndex(m_birdObjs, obj => obj.name == "p6");
			for (int i = 0; i < Shariki.Length; i++) {
				Shariki [i].GetComponent<Image> ().color = ColorForShariki [5];
			}
		}
		else if (GameData.Instance.GetBirdTypeData == 7)
		{
			index = Array.FindIndex(m_birdObjs, obj => obj.name == "p7");
			for (int i = 0; i < Shariki.Length; i++) {
				Shariki [i].GetComponent<Image> ().color = ColorForShariki [6];
			}
		}
		else if (GameData.Instance.GetBirdTypeData == 8)
		{
			index = Array.FindIndex(m_birdObjs, obj => obj.name == "p8");
			for (int i = 0; i < Shariki.Length; i++) {
				Shariki [i].GetComponent<Image> ().color = ColorForShariki [7];
			}
		}
		else if (GameData.Instance.GetBirdTypeData == 9)
		{
			index = Array.FindIndex(m_birdObjs, obj => obj.name == "p9");
			for (int i = 0; i < Shariki.Length; i++) {
				Shariki [i].GetComponent<Image> ().color = ColorForShariki [8];
			}
		}
		else if (GameData.Instance.GetBirdTypeData == 10)
		{
			index = Array.FindIndex(m_birdObjs, obj => obj.name == "p10");
			for (int i = 0; i < Shariki.Length; i++) {
				Shariki [i].GetComponent<Image> ().color = ColorForShariki [9];
			}
		}
		// Array.FindIndex returns -1 when no object has the searched name, so the matching bird
		// must exist in m_birdObjs for this lookup to succeed.
		m_currentBird = m_birdObjs[index];
		m_currentBird.SetActive(true);
	}
	/// <summary>
	/// Handles a direction switch. While stored switches remain it spends one; otherwise it charges
	/// GemZaSwitch gems, and with neither available it does nothing. Each switch negates
	/// SpeedMoveUse and mirrors the sprite's x scale.
	/// </summary>
	public void SmenaNapravlenija() {
			if (MaxKolSwitchUse > 0) {
				NoSoundPryzhok = true;
				// The stored count lives in both the "SwitchSave" key and MaxKolSwitchUse. Both
				// are decremented here, and the switch pickup in OnTriggerEnter2D increments both.
				PlayerPrefs.SetInt ("SwitchSave", PlayerPrefs.GetInt ("SwitchSave") - 1);
				AudSwitch.Play ();
				SpeedMoveUse = -SpeedMoveUse;
				TrPlayer.localScale = new Vector2 (-TrPlayer.localScale.x, 1f);
				MaxKolSwitchUse--;
				OstalosSwitch.text = MaxKolSwitchUse.ToString ();
				// After the last stored switch, the label shows the gem price, the same display
				// Awake sets up for an empty store.
				if (PlayerPrefs.GetInt ("SwitchSave") <= 0) {
					ImgSferyNoSwitch.SetActive (true);
					OstalosSwitch.color = new Color32 (66, 179, 192, 255);
					OstalosSwitch.text = GemZaSwitch.ToString ();
					}
			} else {
				// Example: with GemZaSwitch 10 and 25 gems, the switch happens and leaves 15 gems;
				// with 5 gems nothing happens.
				if (PlayerPrefs.GetInt ("Gem") >= GemZaSwitch) {
					NoSoundPryzhok = true;
					AudSwitch.Play ();
					SpeedMoveUse = -SpeedMoveUse;
					TrPlayer.localScale = new Vector2 (-TrPlayer.localScale.x, 1f);
					PlayerPrefs.SetInt ("Gem", PlayerPrefs.GetInt ("Gem") - GemZaSwitch);
					TextSfery.text = PlayerPrefs.GetInt ("Gem").ToString ();
				}
			}
		}
	/// <summary>
	/// Runs once per frame while enabled, in this order: speed-up and cleanup timers, trail
	/// spawning, the height-loss check, tap handling, sideways and vertical movement, wall bounces
	/// and the grace timer.
	/// </summary>
	private void Update () {

			// Every 5 s SpeedMove is recomputed from the floor number, and once it is -4.5 or
			// lower it is never changed again. Example: "NumberEtazha" 20 gives -4 - 0.4 = -4.4,
			// and 30 gives -4.6, which stops further changes.
			if (TimeUsk < 0) {
				TimeUsk = 5f;
			if (SpeedMove > -4.5f) {
					SpeedMove = -4f - PlayerPrefs.GetInt ("NumberEtazha")/50f;
				}
			} else {
				TimeUsk -= Time.deltaTime;
			}
			if (TimeClear < 0) {
				TimeClear = 30f;
				GC.Collect ();
			} else {
				TimeClear -= Time.deltaTime;
			}
			
			// Grows every frame. Only the free-fall branches below use it, and a tap resets it.
			UskoreniePadenija += 5f * Time.deltaTime;
		if (!Down) {
			// Every TimeRespaunSharikRezerv seconds the next trail object moves to GOTr's position
			// and replays its animation. NumberSharik wraps from the last index back to 0, so with
			// 8 objects it runs 0 to 7 and then 0 again.
			if (TimeRespaunSharik < 0) {
				Shariki [NumberSharik].transform.position = new Vector2 (GOTr.position.x,GOTr.position.y);
				Shariki [NumberSharik].GetComponent<RectTransform> ().localScale = new Vector2 (0.6f,0.6f);
				Shariki[NumberSharik].GetComponent<Image> ().enabled = true;
				Shariki[NumberSharik].GetComponent<Animator> ().enabled = true;
					Shariki [NumberSharik].GetComponent<Animator> ().Play ("SharikAnimka");
				if (NumberSharik < Shariki.Length - 1) {
					NumberSharik++;
				} else {
					NumberSharik = 0;
				}
				TimeRespaunSharik = TimeRespaunSharikRezerv;
			} else {
				TimeRespaunSharik -= Time.deltaTime;
				}
			}
			// While Levels y keeps making new lows, the latest value is stored in y. Any frame
			// without a new low sets Padaet, so Players moves instead.
			if (!m_die)
			{
				if (Levels.localPosition.y < x) {

					y = Levels.localPosition.y;
				} else {
					Padaet = true;
					// Loss by height: Players has moved further than MaxVysota from its origin in
					// either direction.
					if (Math.Abs(Players.localPosition.y) > MaxVysota) {
						if (PlayerPrefs.GetInt ("AutGood") == 1) {
							reference.Child (PlayerPrefs.GetString ("UserID")).Child ("Gem").SetValueAsync (PlayerPrefs.GetInt ("Gem"));
							reference.Child (PlayerPrefs.GetString ("UserID")).Child ("SwitchSave").SetValueAsync (PlayerPrefs.GetInt ("SwitchSave"));
						}
						// Raising the limit makes this block run only once, even though Update
						// carries on for the rest of this frame.
						MaxVysota = 10000000f;
						if (!AudWinLose.isPlaying) {
							AudWinLose.clip = SoundLose;
							AudWinLose.Play ();
						}
						// "Best" keeps the highest BestVremenno across rounds.
						if (PlayerPrefs.GetInt ("BestVremenno") > PlayerPrefs.GetInt ("Best")) {
							PlayerPrefs.SetInt ("Best", PlayerPrefs.GetInt ("BestVremenno"));
						}
						ScoreLevel.text = PlayerPrefs.GetInt ("BestVremenno").ToString ();
						// SaveNumberEtazha keeps the highest floor reached, and it is reported as
						// the MaxLevel user property only when it rises.
						if (PlayerPrefs.GetInt ("SaveNumberEtazha") < PlayerPrefs.GetInt ("NumberEtazha")) {
							PlayerPrefs.SetInt ("SaveNumberEtazha", PlayerPrefs.GetInt ("NumberEtazha"));
							Firebase.Analytics.FirebaseAnalytics.SetUserProperty ("MaxLevel", PlayerPrefs.GetInt ("NumberEtazha").ToString ());
						}
						// The time analytics call is skipped in all three world modes and in the
						// scene with build index 3.
						if (PlayerPrefs.GetInt ("AsianClassicLoad") != 1 && PlayerPrefs.GetInt ("NewEuropeLoad") != 1 && PlayerPrefs.GetInt ("AmericanGoldLoad") != 1 && Application.loadedLevel != 3) {
							TimeForGames.GetComponent<AnalyticsTimeForLevels> ().SaveTime ();

						}  
						// Logs the loss under the first bucket at or above "NumberEtazha". With
						// the loop's own +1, i visits 0, 3, 6, 9, then 10 to 30 by 5, then 30 to
						// 70 by 10. Example: floor 17 walks 0, 3, 6, 9, 10, 15, 20 and logs
						// "Level20". Floor 70 logs "Level70". Floor 71 reaches i = 70, finds 71 >
						// 70 and logs "LevelOver70", so the 200 bound is never reached.
						for (int i = 0; i < 200; i++) {
							if (PlayerPrefs.GetInt ("NumberEtazha") <= i) {
								Firebase.Analytics.FirebaseAnalytics.LogEvent ("GameOverLevel", "Level" + i.ToString (), 1);
								break;
							} else {
								if (i <= 9) {
									if (i == 9) {

									} else {
										i += 2;
									}
								} else if (i >= 10 && i < 30) {
									i += 4;
								} else if (i >= 30 && i < 70) {
									i += 9;
								} else {
									Firebase.Analytics.FirebaseAnalytics.LogEvent ("GameOverLevel", "LevelOver70", 1);
									break;
								}
							}
						}
						// Shows the game-over screen and disables this component, which stops
						// Update from the next frame.
						_animator.enabled = true;
						_animator.GetComponent<OtklSound> ().enabled = true;
						WorldsGOs.SetActive (false);
						GameOver.SetActive (true);
						GetComponent<PlayerController> ().enabled = false;
						// ReklamaPropuskaemaja counts losses toward an interstitial and is not
						// raised when "NoADS" is 1. At 5 or more with an interstitial loaded, it
						// resets to 0 and MessegeNoASD is shown. If none is loaded it stays at 5
						// or more, so the next loss tries again.
						if (PlayerPrefs.GetInt ("NoADS") != 1) {
							PlayerPrefs.SetInt ("ReklamaPropuskaemaja", PlayerPrefs.GetInt ("ReklamaPropuskaemaja") + 1);
						}
						if (PlayerPrefs.GetInt ("ReklamaPropuskaemaja") >= 5) {
							if (AppodealAds.Unity.Api.Appodeal.isLoaded (AppodealAds.Unity.Api.Appodeal.INTERSTITIAL)) {
								PlayerPrefs.SetInt ("ReklamaPropuskaemaja", 0);
								ScoreLevel.text = PlayerPrefs.GetInt ("BestVremenno").ToString ();
								if (PlayerPrefs.GetInt ("BestVremenno") > PlayerPrefs.GetInt ("Best")) {
									PlayerPrefs.SetInt ("Best", PlayerPrefs.GetInt ("BestVremenno"));
								}
								MessegeNoASD.SetActive (true);
								_animator.enabled = true;
								_animator.GetComponent<OtklSound> ().enabled = true;
								GetComponent<PlayerController> ().enabled = false;
							} else {
								if (PlayerPrefs.GetInt ("BestVremenno") > PlayerPrefs.GetInt ("Best")) {
									PlayerPrefs.SetInt ("Best", PlayerPrefs.GetInt ("BestVremenno"));
								}
								ScoreLevel.text = PlayerPrefs.GetInt ("BestVremenno").ToString ();
								_animator.enabled = true;
								_animator.GetComponent<OtklSound> ().enabled = true;
								GetComponent<PlayerController> ().enabled = false;
							}
						}
					}
				}
			
			// The new low is recorded after the check above, so that check always compares against
			// the lowest value from earlier frames.
			if (Levels.localPosition.y < x) {
				x = Levels.localPosition.y;
			}
			// A tap starts a jump only below the top sixth of the screen. Example: ScreHe 1920
			// gives a cut-off of 1920 - 320 = 1600 pixels from the bottom, and taps at or above it
			// are ignored.
			if (Input.GetMouseButtonDown (0)) {
				if (Input.mousePosition.y < ScreHe - (ScreHe / 6)) {
					SaveTimeJump = TimeJump;
					UskoreniePadenija = 0f;
					// Both targets are taken from the current positions at the tap, whichever mode
					// is active, so Padaet can change mid-jump without losing a target.
					NewPositionJump = Levels.localPosition.y - m_forceJump;
					NewPositionJumpPadaet = Players.localPosition.y + m_forceJump;
					if (!NoSoundPryzhok) {
						SoundManager.instance.PlaySound ("BirdSound");
					}
				}
			}
				// Frame-rate factor relative to 60 fps, clamped to 1 through 2. 30 fps gives 2; 20
				// fps gives 3, clamped to 2; 120 fps gives 0.5, raised to 1. So per-frame steps
				// never fall below their 60 fps size.
				DeltaTimes = Time.deltaTime * 60f;
				DeltaTimes = Mathf.Clamp (DeltaTimes,1f,2f);
			GOTr.localPosition = new Vector2 (GOTr.localPosition.x + (SpeedMoveUse*DeltaTimes), GOTr.localPosition.y);
			// Vertical movement apart from the jump tween. When Padaet is false the Levels
			// transform scrolls up; when it is true Players moves down by the same amount. The
			// Down trigger stops both.
			if (!Padaet) {
				if (!Down) {

					if (SaveTimeJump > 0f) {
						// During a jump, Perstavka runs from 100 × DeltaTimes down to 0 as
						// SaveTimeJump runs out, and the pull is SpeedDown × (1 - Perstavka /
						// 100). At 60 fps the pull is 0 at the jump's start and nears SpeedDown at
						// its end. Example: SpeedDown 5 halfway through gives an offset of 2.5,
						// and the 0.1 lerp moves 0.25 of it this frame.
						float Perstavka = SaveTimeJump / TimeJump * 100f * DeltaTimes;
						Levels.localPosition = Vector2.Lerp (Levels.localPosition, new Vector2 (Levels.localPosition.x, Levels.localPosition.y + (SpeedDown - (SpeedDown / 100f * Perstavka))),0.1f);
					} else {
		
						// Free fall speeds up with UskoreniePadenija. Example: with it at 10, two
						// seconds after a tap, SpeedDown 5 moves 15 units per frame at 60 fps.
						Levels.localPosition = new Vector2 (Levels.localPosition.x, Levels.localPosition.y + ((SpeedDown + UskoreniePadenija) * DeltaTimes));
					} 
				}	
			
			} else {
				
				if (!Down) {
					
					if (SaveTimeJump > 0f) {
						float Perstavka = SaveTimeJump / TimeJump * 100f * DeltaTimes;
						Players.localPosition = Vector2.Lerp (Players.localPosition, new Vector2 (Players.localPosition.x, Players.localPosition.y - (SpeedDown - (SpeedDown / 100f * Perstavka))), 0.1f);
						// Once Players is back above its origin, vertical movement returns to the
						// Levels scroll.
						if (Players.localPosition.y > 0) {
							Padaet = false;
						}
					} else {

						Players.localPosition = new Vector2 (Players.localPosition.x, Players.localPosition.y - (SpeedDown + UskoreniePadenija) * DeltaTimes);
						if (Players.localPosition.y > 0) {
							Padaet = false;
						}
					} 
				}	
			}
		

		// Jump tween, run in the same frame as the branches above. The active transform eases
		// towards its target by SpeedJump × DeltaTimes of the remaining distance until
		// SaveTimeJump runs out, and Down does not stop it.
		if (SaveTimeJump > 0) {
				if (NewPositionJumpPadaet < 0) {
				}

		if (!Padaet) {
						Levels.localPosition = Vector2.Lerp (Levels.localPosition, new Vector2 (Levels.localPosition.x, NewPositionJump), SpeedJump * DeltaTimes);

				SaveTimeJump -= Time.deltaTime;

		} else {
						
						Players.localPosition = Vector2.Lerp (Players.localPosition, new Vector2 (Players.localPosition.x, NewPositionJumpPadaet), SpeedJump * DeltaTimes);
						SaveTimeJump -= Time.deltaTime;
				
			} 
		}
            }

		// Wall bounce. Each limit re-reads SpeedMove, so a speed-up from the 5 s check takes
		// effect here. With SpeedMove -4, the left limit sets the step to +4 with x scale -1, and
		// the right limit sets it to -4 with scale 1.
		if (GOTr.localPosition.x < GranicaLeft) {		
			SpeedMoveUse = SpeedMove;

				LeftStenka = -SpeedMoveUse;
				RightStenka = SpeedMoveUse;
			SpeedMoveUse = LeftStenka;
			TrPlayer.localScale = new Vector2 (-1f, 1f);
		}
		if (GOTr.localPosition.x > GranicaRight) {		
			SpeedMoveUse = SpeedMove;
				LeftStenka = -SpeedMoveUse;
				RightStenka = SpeedMoveUse;
			SpeedMoveUse = RightStenka;
			TrPlayer.localScale = new Vector2 (1f,1f);
		}

		// Clearing the flag here limits a direction switch's jump-sound suppression to the Update
		// that follows it.
		NoSoundPryzhok = false;
			// The grace timer counts down only while not paused; OnTriggerEnter2D reads it in the
			// enemy check.
			if (!PauseBool) {
				TimeMorg -= Time.deltaTime;
			}

	}
		public AudioSource AudDead;
		public GameObject WorldsGOs;
		public Animator _animators;
		/// <summary>
		/// Frame-rate factor computed at the start of the movement steps in each Update and shared
		/// by them.
		/// </summary>
		private float DeltaTimes;
		private Animation m_playerAnim;

	public bool Stena;
		public bool Deact;
	[SerializeField]
	[Range(1f,100f)]
	private float m_forceJump;
	private int m_layerMask;
	/// <summary>
	/// Update's height checks run only while this is false; LiveAgain clears it.
	/// </summary>
	private bool m_die;
	/// <summary>
	/// Leaving the "Down" trigger resumes normal vertical movement and trail spawning.
	/// </summary>
	private void OnTriggerExit2D(Collider2D other){
		if (other.name == "Down") {
			Down = false;		
		}
	}
	/// <summary>
	/// Handles each trigger the player enters: the "Down" trigger, enemies, four groups of
	/// world-mode collectibles, hearts, gems and switches. These are separate checks, so the name
	/// check and a tag check can both run for one contact.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D other) {

		if (other.name == "Down") {
			Down = true;
		}
		// An enemy hurts only when Deact is clear and TimeMorg is below 0.
		if (other.tag == "Enemy" && (!Deact) && TimeMorg < 0) {
			if (PlayerPrefs.GetInt ("AutGood") == 1) {
				reference.Child (PlayerPrefs.GetString ("UserID")).Child ("Gem").SetValueAsync (PlayerPrefs.GetInt ("Gem"));
				reference.Child (PlayerPrefs.GetString ("UserID")).Child ("SwitchSave").SetValueAsync (PlayerPrefs.GetInt ("SwitchSave"));
			}
					// The player is frozen and taken out of the physics simulation during the hit.
					// SSS clears Deact 0.3 s later, and the life-loss branch below turns physics
					// back on at once.
					Deact = true;
					GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
					GetComponent<Rigidbody2D> ().simulated = false;
					if (other.gameObject.name == "BombaRed(Clone)") {
						
						// A red bomb removes 4 lives here, and the branch below takes 1 more if
						// any remain. Example: 6 lives become 2 and then 1, while 3 lives become
						// -1 and go straight to the loss path.
						PlayerPrefs.SetInt ("ZhizniUI", PlayerPrefs.GetInt ("ZhizniUI") - 4);
						other.gameObject.GetComponent<Animator> ().Play ("BoomAnimka");
						other.gameObject.GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("VolumeZvuki");
						other.GetComponent<DestroyBombaTime> ().enabled = true;
						other.gameObject.GetComponent<AudioSource> ().Play ();
					
					}

					if (other.gameObject.name == "Bomba(Clone)") {
				other.gameObject.GetComponent<Animator> ().Play ("BoomAnimka");
				other.GetComponent<DestroyBombaTime> ().enabled = true;
					}
					Invoke ("SSS", 0.3f);
					// Under 1 life the round ends; otherwise one life is lost and play goes on.
					if (PlayerPrefs.GetInt ("ZhizniUI") < 1) {
						
						// On a loss, 5 or more counted losses lead to an interstitial attempt;
						// otherwise a rewarded extra-life offer may be shown. Each ending variant
						// below repeats Update's end-of-round bookkeeping.
						if (PlayerPrefs.GetInt ("NoADS") != 1) {
							PlayerPrefs.SetInt ("ReklamaPropuskaemaja", PlayerPrefs.GetInt ("ReklamaPropuskaemaja") + 1);
						}
						if (PlayerPrefs.GetInt ("ReklamaPropuskaemaja") >=5) {
							if (AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL)) {
								PlayerPrefs.SetInt ("ReklamaPropuskaemaja", 0);
								ScoreLevel.text = PlayerPrefs.GetInt ("BestVremenno").ToString ();
								if (PlayerPrefs.GetInt ("BestVremenno") > PlayerPrefs.GetInt ("Best")) {
									PlayerPrefs.SetInt ("Best", PlayerPrefs.GetInt ("BestVremenno"));
								}

								MessegeNoASD.SetActive (true);
								if (PlayerPrefs.GetInt ("SaveNumberEtazha") < PlayerPrefs.GetInt ("NumberEtazha")) {
									PlayerPrefs.SetInt ("SaveNumberEtazha", PlayerPrefs.GetInt ("NumberEtazha"));
									Firebase.Analytics.FirebaseAnalytics.SetUserProperty ("MaxLevel", PlayerPrefs.GetInt ("NumberEtazha").ToString ());
								}
								if (PlayerPrefs.GetInt ("AsianClassicLoad") != 1 && PlayerPrefs.GetInt ("NewEuropeLoad") != 1 && PlayerPrefs.GetInt ("AmericanGoldLoad") != 1 && Application.loadedLevel != 3) {
									TimeForGames.GetComponent<AnalyticsTimeForLevels> ().SaveTime ();

								}  
								for (int i = 0; i < 200; i++) {
									if (PlayerPrefs.GetInt ("NumberEtazha") <= i) {
										Firebase.Analytics.FirebaseAnalytics.LogEvent ("GameOverLevel", "Level" + i.ToString (), 1);
										break;
									} else {
										if (i <= 9) {
											if (i == 9) {

											} else {
												i += 2;
											}
										} else if (i >= 10 && i < 30) {
											i += 4;
										} else if (i >= 30 && i < 70) {
											i += 9;
										} else {
											Firebase.Analytics.FirebaseAnalytics.LogEvent ("GameOverLevel", "LevelOver70", 1);
											break;
										}
									}
								}

								// A plain bomb enables the end animator through Porazhenie after
								// 0.3 s, giving its boom animation that long first; other enemies
								// enable it at once.
								if (other.gameObject.name == "Bomba(Clone)") {
									
									Invoke ("Porazhenie", 0.3f);
								} else {
									_animator.enabled = true;
								}
								if (!AudWinLose.isPlaying) {
									AudWinLose.clip = SoundLose;
									AudWinLose.Play ();
								}

								_animator.GetComponent<OtklSound> ().enabled = true;
								GetComponent<PlayerController> ().enabled = false;
							} else {
								if (PlayerPrefs.GetInt ("BestVremenno") > PlayerPrefs.GetInt ("Best")) {
									PlayerPrefs.SetInt ("Best", PlayerPrefs.GetInt ("BestVremenno"));
								}
								ScoreLevel.text = PlayerPrefs.GetInt ("BestVremenno").ToString ();


								if (PlayerPrefs.GetInt ("SaveNumberEtazha") < PlayerPrefs.GetInt ("NumberEtazha")) {
									PlayerPrefs.SetInt ("SaveNumberEtazha", PlayerPrefs.GetInt ("NumberEtazha"));
									Firebase.Analytics.FirebaseAnalytics.SetUserProperty ("MaxLevel", PlayerPrefs.GetInt ("NumberEtazha").ToString ());
								}
								if (PlayerPrefs.GetInt ("AsianClassicLoad") != 1 && PlayerPrefs.GetInt ("NewEuropeLoad") != 1 && PlayerPrefs.GetInt ("AmericanGoldLoad") != 1 && Application.loadedLevel != 3) {
									TimeForGames.GetComponent<AnalyticsTimeForLevels> ().SaveTime ();

								}  
								for (int i = 0; i < 200; i++) {
									if (PlayerPrefs.GetInt ("NumberEtazha") <= i) {
										Firebase.Analytics.FirebaseAnalytics.LogEvent ("GameOverLevel", "Level" + i.ToString (), 1);
										break;
									} else {
										if (i <= 9) {
											if (i == 9) {

											} else {
												i += 2;
											}
										} else if (i >= 10 && i < 30) {
											i += 4;
										} else if (i >= 30 && i < 70) {
											i += 9;
										} else {
											Firebase.Analytics.FirebaseAnalytics.LogEvent ("GameOverLevel", "LevelOver70", 1);
											break;
										}
									}
								}

								if (other.gameObject.name == "Bomba(Clone)") {
									
									Invoke ("Porazhenie", 0.3f);
								} else {
									_animator.enabled = true;
								}
								if (!AudWinLose.isPlaying) {
									AudWinLose.clip = SoundLose;
									AudWinLose.Play ();
								}

								_animator.GetComponent<OtklSound> ().enabled = true;
								GetComponent<PlayerController> ().enabled = false;
							}
						} else {
							// ReklamaNoPropusk counts losses that brought no interstitial. From
							// the third such loss, and only while "ZhiznZaReklOne" is 0 as Awake
							// sets it, a loaded rewarded video brings up the extra-life offer,
							// resets the count and disables this component without recording the
							// loss. NoZhiznZaReklamu records it if the offer is declined.
							PlayerPrefs.SetInt ("ReklamaNoPropusk", PlayerPrefs.GetInt ("ReklamaNoPropusk") + 1);
							if (PlayerPrefs.GetInt ("ReklamaNoPropusk") >= 3 && PlayerPrefs.GetInt ("ZhiznZaReklOne") == 0) {


								if (AppodealAds.Unity.Api.Appodeal.isLoaded (AppodealAds.Unity.Api.Appodeal.REWARDED_VIDEO)) {
									PlayerPrefs.SetInt ("ReklamaNoPropusk", 0);
									_animatorZhizniZaVideo.enabled = true;
									PokazReklZaZhizn.SetActive (true);
									GetComponent<PlayerController> ().enabled = false;
								} else {
									// No rewarded video is loaded, so the round ends normally.
									if (PlayerPrefs.GetInt ("BestVremenno") > PlayerPrefs.GetInt ("Best")) {
										PlayerPrefs.SetInt ("Best", PlayerPrefs.GetInt ("BestVremenno"));
									}
									ScoreLevel.text = PlayerPrefs.GetInt ("BestVremenno").ToString ();
									if (PlayerPrefs.GetInt ("SaveNumberEtazha") < PlayerPrefs.GetInt ("NumberEtazha")) {
										PlayerPrefs.SetInt ("SaveNumberEtazha", PlayerPrefs.GetInt ("NumberEtazha"));
										Firebase.Analytics.FirebaseAnalytics.SetUserProperty ("MaxLevel", PlayerPrefs.GetInt ("NumberEtazha").ToString ());
									}
									if (PlayerPrefs.GetInt ("AsianClassicLoad") != 1 && PlayerPrefs.GetInt ("NewEuropeLoad") != 1 && PlayerPrefs.GetInt ("AmericanGoldLoad") != 1 && Application.loadedLevel != 3) {
										TimeForGames.GetComponent<AnalyticsTimeForLevels> ().SaveTime ();

									}  
									for (int i = 0; i < 200; i++) {
										if (PlayerPrefs.GetInt ("NumberEtazha") <= i) {
											Firebase.Analytics.FirebaseAnalytics.LogEvent ("GameOverLevel", "Level" + i.ToString (), 1);
											break;
										} else {
											if (i <= 9) {
												if (i == 9) {

												} else {
													i += 2;
												}
											} else if (i >= 10 && i < 30) {
												i += 4;
											} else if (i >= 30 && i < 70) {
												i += 9;
											} else {
												Firebase.Analytics.FirebaseAnalytics.LogEvent ("GameOverLevel", "LevelOver70", 1);
												break;
											}
										}
									}

									if (other.gameObject.name == "Bomba(Clone)") {

										Invoke ("Porazhenie", 0.3f);
									} else {
										_animator.enabled = true;
									}
									if (!AudWinLose.isPlaying) {
										AudWinLose.clip = SoundLose;
										AudWinLose.Play ();
									}

									_animator.GetComponent<OtklSound> ().enabled = true;
									GetComponent<PlayerController> ().enabled = false;
								}


							} else {
								// Fewer than 3 counted losses, or "ZhiznZaReklOne" is not 0, so
								// the round ends normally.
								if (PlayerPrefs.GetInt ("BestVremenno") > PlayerPrefs.GetInt ("Best")) {
									PlayerPrefs.SetInt ("Best", PlayerPrefs.GetInt ("BestVremenno"));
								}
								ScoreLevel.text = PlayerPrefs.GetInt ("BestVremenno").ToString ();
								if (PlayerPrefs.GetInt ("SaveNumberEtazha") < PlayerPrefs.GetInt ("NumberEtazha")) {
									PlayerPrefs.SetInt ("SaveNumberEtazha", PlayerPrefs.GetInt ("NumberEtazha"));
									Firebase.Analytics.FirebaseAnalytics.SetUserProperty ("MaxLevel", PlayerPrefs.GetInt ("NumberEtazha").ToString ());
								}
								if (PlayerPrefs.GetInt ("AsianClassicLoad") != 1 && PlayerPrefs.GetInt ("NewEuropeLoad") != 1 && PlayerPrefs.GetInt ("AmericanGoldLoad") != 1 && Application.loadedLevel != 3) {
									TimeForGames.GetComponent<AnalyticsTimeForLevels> ().SaveTime ();

								}  
								for (int i = 0; i < 200; i++) {
									if (PlayerPrefs.GetInt ("NumberEtazha") <= i) {
										Firebase.Analytics.FirebaseAnalytics.LogEvent ("GameOverLevel", "Level" + i.ToString (), 1);
										break;
									} else {
										if (i <= 9) {
											if (i == 9) {

											} else {
												i += 2;
											}
										} else if (i >= 10 && i < 30) {
											i += 4;
										} else if (i >= 30 && i < 70) {
											i += 9;
										} else {
											Firebase.Analytics.FirebaseAnalytics.LogEvent ("GameOverLevel", "LevelOver70", 1);
											break;
										}
									}
								}

								if (other.gameObject.name == "Bomba(Clone)") {

									Invoke ("Porazhenie", 0.3f);
								} else {
									_animator.enabled = true;
								}
								if (!AudWinLose.isPlaying) {
									AudWinLose.clip = SoundLose;
									AudWinLose.Play ();
								}

								_animator.GetComponent<OtklSound> ().enabled = true;
								GetComponent<PlayerController> ().enabled = false;
							}
						}
					} else {
						// Losing one life restarts the 3 s grace time, plays the "Zhizni"
						// animation and restores physics with only rotation frozen.
						PlayerPrefs.SetInt ("ZhizniUI", PlayerPrefs.GetInt ("ZhizniUI") - 1);
					TimeMorg = 3f;
					GetComponent<Animator> ().Play ("Zhizni");
				GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
				GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.FreezeRotation;
					GetComponent<Rigidbody2D> ().simulated = true;
					}


		}
		// Group 1 of the world-mode collectibles. Groups 2 to 4 below follow the same steps with
		// their own Need counter, icon animator and "WE" key.
		if (other.tag == "AsianClassic1" || other.tag == "NewEurope1" || other.tag == "AmericanGold1") {
			if (!OneShot) {
				OneShot = true;
				// While Need1 is above 0, each pickup lowers it and Proverka updates the labels
				// and checks for victory. Once Need1 is 0, pickups only play the sound and
				// disappear.
				if (Need1 > 0) {
					// On the last pickup of this group, the icon animation plays, "WE1" is set to
					// 1, and every other object with the same tag is replaced by a BombochkaBlack.
					if (Need1 == 1) {
						AudSounds.clip = SoundGem;
						AudSounds.Play ();
						AudSmenaGO.Play ();
						ImgSobrWorldOne.Play ("SmenaIkonSobrWorldAnimka");
						Invoke ("DeactOneShot", 0.05f);
						Need1 -= 1;
						Proverka ();

						PlayerPrefs.SetInt ("WE1", 1);
						if (other.tag == "AsianClassic1") {
							GOSmenyNaBombuAsia = GameObject.FindGameObjectsWithTag ("AsianClassic1");
							for (int i = 0; i < GOSmenyNaBombuAsia.Length; i++) {
								if (GOSmenyNaBombuAsia [i] != other.gameObject) {
									// The new object is parented first and then given the old
									// object's local position and a 0.625 scale, so it takes the
									// old object's place inside the same parent.
									GameObject BombochkaGO = Instantiate (BombochkaBlack, new Vector2 (0, 0), Quaternion.identity);
									BombochkaGO.transform.SetParent (GOSmenyNaBombuAsia [i].gameObject.transform.parent);
									BombochkaGO.transform.localPosition = GOSmenyNaBombuAsia [i].transform.localPosition;
									BombochkaGO.transform.localScale = new Vector2 (0.625f, 0.625f);
									Destroy (GOSmenyNaBombuAsia [i]);
								}
							}
						} else if (other.tag == "NewEurope1") {
							GOSmenyNaBombuEurope = GameObject.FindGameObjectsWithTag ("NewEurope1");
							for (int i = 0; i < GOSmenyNaBombuEurope.Length; i++) {
								if (GOSmenyNaBombuEurope [i] != other.gameObject) {
									GameObject BombochkaGO = Instantiate (BombochkaBlack, new Vector2 (0, 0), Quaternion.identity);
									BombochkaGO.transform.SetParent (GOSmenyNaBombuEurope [i].gameObject.transform.parent);
									BombochkaGO.transform.localPosition = GOSmenyNaBombuEurope [i].transform.localPosition;
									BombochkaGO.transform.localScale = new Vector2 (0.625f, 0.625f);
									Destroy (GOSmenyNaBombuEurope [i]);
								}
							}
						} else if (other.tag == "AmericanGold1") {
							GOSmenyNaBombuAmerica = GameObject.FindGameObjectsWithTag ("AmericanGold1");
							for (int i = 0; i < GOSmenyNaBombuAmerica.Length; i++) {
								if (GOSmenyNaBombuAmerica [i] != other.gameObject) {
									GameObject BombochkaGO = Instantiate (BombochkaBlack, new Vector2 (0, 0), Quaternion.identity);
									BombochkaGO.transform.SetParent (GOSmenyNaBombuAmerica [i].gameObject.transform.parent);
									BombochkaGO.transform.localPosition = GOSmenyNaBombuAmerica [i].transform.localPosition;
									BombochkaGO.transform.localScale = new Vector2 (0.625f, 0.625f);
									Destroy (GOSmenyNaBombuAmerica [i]);
								}
							}
						}
						Destroy (other.gameObject);
					} else {
						AudSounds.clip = SoundGem;
						AudSounds.Play ();
						Invoke ("DeactOneShot", 0.05f);
						Need1 -= 1;
						Proverka ();
					
						Destroy (other.gameObject);
					}
				} else {
					AudSounds.clip = SoundGem;
					AudSounds.Play ();
					Invoke ("DeactOneShot", 0.05f);
					Destroy (other.gameObject);
				}
			}
		}
		if (other.tag == "AsianClassic2" || other.tag == "NewEurope2" || other.tag == "AmericanGold2") {
			if (!OneShot) {
				OneShot = true;
				if (Need2 > 0) {
					if (Need2 == 1) {
						AudSounds.clip = SoundGem;
						AudSounds.Play ();
						AudSmenaGO.Play ();
						ImgSobrWorldTwo.Play ("SmenaIkonSobrWorldAnimka");
						Invoke ("DeactOneShot", 0.05f);
						Need2 -= 1;
						Proverka ();

						PlayerPrefs.SetInt ("WE2", 1);
						if (other.tag == "AsianClassic2") {
							GOSmenyNaBombuAsia = GameObject.FindGameObjectsWithTag ("AsianClassic2");
							for (int i = 0; i < GOSmenyNaBombuAsia.Length; i++) {
								if (GOSmenyNaBombuAsia [i] != other.gameObject) {
									GameObject BombochkaGO = Instantiate (BombochkaBlack, new Vector2 (0, 0), Quaternion.identity);
									BombochkaGO.transform.SetParent (GOSmenyNaBombuAsia [i].gameObject.transform.parent);
									BombochkaGO.transform.localPosition = GOSmenyNaBombuAsia [i].transform.localPosition;
									BombochkaGO.transform.localScale = new Vector2 (0.625f, 0.625f);
									Destroy (GOSmenyNaBombuAsia [i]);
								}
							}
						} else if (other.tag == "NewEurope2") {
							GOSmenyNaBombuEurope = GameObject.FindGameObjectsWithTag ("NewEurope2");
							for (int i = 0; i < GOSmenyNaBombuEurope.Length; i++) {
								if (GOSmenyNaBombuEurope [i] != other.gameObject) {
									GameObject BombochkaGO = Instantiate (BombochkaBlack, new Vector2 (0, 0), Quaternion.identity);
									BombochkaGO.transform.SetParent (GOSmenyNaBombuEurope [i].gameObject.transform.parent);
									BombochkaGO.transform.localPosition = GOSmenyNaBombuEurope [i].transform.localPosition;
									BombochkaGO.transform.localScale = new Vector2 (0.625f, 0.625f);
									Destroy (GOSmenyNaBombuEurope [i]);
								}
							}
						} else if (other.tag == "AmericanGold2") {
							GOSmenyNaBombuAmerica = GameObject.FindGameObjectsWithTag ("AmericanGold2");
							for (int i = 0; i < GOSmenyNaBombuAmerica.Length; i++) {
								if (GOSmenyNaBombuAmerica [i] != other.gameObject) {
									GameObject BombochkaGO = Instantiate (BombochkaBlack, new Vector2 (0, 0), Quaternion.identity);
									BombochkaGO.transform.SetParent (GOSmenyNaBombuAmerica [i].gameObject.transform.parent);
									BombochkaGO.transform.localPosition = GOSmenyNaBombuAmerica [i].transform.localPosition;
									BombochkaGO.transform.localScale = new Vector2 (0.625f, 0.625f);
									Destroy (GOSmenyNaBombuAmerica [i]);
								}
							}
						}
						Destroy (other.gameObject);
					} else {
						AudSounds.clip = SoundGem;
						AudSounds.Play ();
						Invoke ("DeactOneShot", 0.05f);
						Need2 -= 1;
						Proverka ();
					
						Destroy (other.gameObject);
					}
				} else {
					AudSounds.clip = SoundGem;
					AudSounds.Play ();
					Invoke ("DeactOneShot", 0.05f);
					Destroy (other.gameObject);
				}
			}
		}
		if (other.tag == "AsianClassic3" || other.tag == "NewEurope3" || other.tag == "AmericanGold3") {
			if (!OneShot) {
				OneShot = true;
				if (Need3 > 0) {
					if (Need3 == 1) {
						AudSounds.clip = SoundGem;
						AudSounds.Play ();
						AudSmenaGO.Play ();
						ImgSobrWorldThree.Play ("SmenaIkonSobrWorldAnimka");
						Invoke ("DeactOneShot", 0.05f);
						Need3 -= 1;
						Proverka ();
					
						PlayerPrefs.SetInt ("WE3", 1);
						if (other.tag == "AsianClassic3") {
							GOSmenyNaBombuAsia = GameObject.FindGameObjectsWithTag ("AsianClassic3");
							for (int i = 0; i < GOSmenyNaBombuAsia.Length; i++) {
								if (GOSmenyNaBombuAsia [i] != other.gameObject) {
									GameObject BombochkaGO = Instantiate (BombochkaBlack, new Vector2 (0, 0), Quaternion.identity);
									BombochkaGO.transform.SetParent (GOSmenyNaBombuAsia [i].gameObject.transform.parent);
									BombochkaGO.transform.localPosition = GOSmenyNaBombuAsia [i].transform.localPosition;
									BombochkaGO.transform.localScale = new Vector2 (0.625f, 0.625f);
									Destroy (GOSmenyNaBombuAsia [i]);
								}
							}
						} else if (other.tag == "NewEurope3") {
							GOSmenyNaBombuEurope = GameObject.FindGameObjectsWithTag ("NewEurope3");
							for (int i = 0; i < GOSmenyNaBombuEurope.Length; i++) {
								if (GOSmenyNaBombuEurope [i] != other.gameObject) {
									GameObject BombochkaGO = Instantiate (BombochkaBlack, new Vector2 (0, 0), Quaternion.identity);
									BombochkaGO.transform.SetParent (GOSmenyNaBombuEurope [i].gameObject.transform.parent);
									BombochkaGO.transform.localPosition = GOSmenyNaBombuEurope [i].transform.localPosition;
									BombochkaGO.transform.localScale = new Vector2 (0.625f, 0.625f);
									Destroy (GOSmenyNaBombuEurope [i]);
								}
							}
						} else if (other.tag == "AmericanGold3") {
							GOSmenyNaBombuAmerica = GameObject.FindGameObjectsWithTag ("AmericanGold3");
							for (int i = 0; i < GOSmenyNaBombuAmerica.Length; i++) {
								if (GOSmenyNaBombuAmerica [i] != other.gameObject) {
									GameObject BombochkaGO = Instantiate (BombochkaBlack, new Vector2 (0, 0), Quaternion.identity);
									BombochkaGO.transform.SetParent (GOSmenyNaBombuAmerica [i].gameObject.transform.parent);
									BombochkaGO.transform.localPosition = GOSmenyNaBombuAmerica [i].transform.localPosition;
									BombochkaGO.transform.localScale = new Vector2 (0.625f, 0.625f);
									Destroy (GOSmenyNaBombuAmerica [i]);
								}
							}
						}
						Destroy (other.gameObject);
					} else {
						AudSounds.clip = SoundGem;
						AudSounds.Play ();
						Invoke ("DeactOneShot", 0.05f);
						Need3 -= 1;
						Proverka ();
					
						Destroy (other.gameObject);
					}
				} else {
					AudSounds.clip = SoundGem;
					AudSounds.Play ();
					Invoke ("DeactOneShot", 0.05f);
					Destroy (other.gameObject);
				}
			}
		}
		if (other.tag == "AsianClassic4" || other.tag == "NewEurope4" || other.tag == "AmericanGold4") {
			if (!OneShot) {
				OneShot = true;
				if (Need4 > 0) {
					if (Need4 == 1) {
						AudSounds.clip = SoundGem;
						AudSounds.Play ();
						AudSmenaGO.Play ();
						ImgSobrWorldFour.Play ("SmenaIkonSobrWorldAnimka");
						Invoke ("DeactOneShot", 0.05f);
						Need4 -= 1;
						Proverka ();
					
						PlayerPrefs.SetInt ("WE4", 1);
						if (other.tag == "AsianClassic4") {
							GOSmenyNaBombuAsia = GameObject.FindGameObjectsWithTag ("AsianClassic4");
							for (int i = 0; i < GOSmenyNaBombuAsia.Length; i++) {
								if (GOSmenyNaBombuAsia [i] != other.gameObject) {
									GameObject BombochkaGO = Instantiate (BombochkaBlack, new Vector2 (0, 0), Quaternion.identity);
									BombochkaGO.transform.SetParent (GOSmenyNaBombuAsia [i].gameObject.transform.parent);
									BombochkaGO.transform.localPosition = GOSmenyNaBombuAsia [i].transform.localPosition;
									BombochkaGO.transform.localScale = new Vector2 (0.625f, 0.625f);
									Destroy (GOSmenyNaBombuAsia [i]);
								}
							}
						} else if (other.tag == "NewEurope4") {
							GOSmenyNaBombuEurope = GameObject.FindGameObjectsWithTag ("NewEurope4");
							for (int i = 0; i < GOSmenyNaBombuEurope.Length; i++) {
								if (GOSmenyNaBombuEurope [i] != other.gameObject) {
									GameObject BombochkaGO = Instantiate (BombochkaBlack, new Vector2 (0, 0), Quaternion.identity);
									BombochkaGO.transform.SetParent (GOSmenyNaBombuEurope [i].gameObject.transform.parent);
									BombochkaGO.transform.localPosition = GOSmenyNaBombuEurope [i].transform.localPosition;
									BombochkaGO.transform.localScale = new Vector2 (0.625f, 0.625f);
									Destroy (GOSmenyNaBombuEurope [i]);
								}
							}
						} else if (other.tag == "AmericanGold4") {
							GOSmenyNaBombuAmerica = GameObject.FindGameObjectsWithTag ("AmericanGold4");
							for (int i = 0; i < GOSmenyNaBombuAmerica.Length; i++) {
								if (GOSmenyNaBombuAmerica [i] != other.gameObject) {
									GameObject BombochkaGO = Instantiate (BombochkaBlack, new Vector2 (0, 0), Quaternion.identity);
									BombochkaGO.transform.SetParent (GOSmenyNaBombuAmerica [i].gameObject.transform.parent);
									BombochkaGO.transform.localPosition = GOSmenyNaBombuAmerica [i].transform.localPosition;
									BombochkaGO.transform.localScale = new Vector2 (0.625f, 0.625f);
									Destroy (GOSmenyNaBombuAmerica [i]);
								}
							}
						}
						Destroy (other.gameObject);
					} else {
						AudSounds.clip = SoundGem;
						AudSounds.Play ();
						Invoke ("DeactOneShot", 0.05f);
						Need4 -= 1;
						Proverka ();
					
						Destroy (other.gameObject);
					}
				} else {
					AudSounds.clip = SoundGem;
					AudSounds.Play ();
					Invoke ("DeactOneShot", 0.05f);
					Destroy (other.gameObject);
				}
			}
		}
		// A heart adds one life. Its sound plays only if the effects source is idle, so it never
		// cuts off another clip.
		if (other.tag == "Serdce") {
			if (!OneShot) {
				OneShot = true;
				Invoke ("DeactOneShot", 0.05f);
				PlayerPrefs.SetInt ("ZhizniUI", PlayerPrefs.GetInt ("ZhizniUI") + 1);
				if (!AudSounds.isPlaying) {
					AudSounds.clip = SoundSerdce; 
					AudSounds.Play ();
				}
				Destroy (other.gameObject);
			}
		}
		if (other.tag == "Gem") {
			if (!OneShot) {


				OneShot = true;
				Invoke ("DeactOneShot", 0.05f);
				// Score and gems both rise by 1 plus the floor number divided by 10, using integer
				// division. Example: floor 25 adds 1 + 2 = 3, and the floating label shows "+3".
				PlayerPrefs.SetInt ("BestVremenno", PlayerPrefs.GetInt ("BestVremenno") + 1 + Mathf.FloorToInt (PlayerPrefs.GetInt ("NumberEtazha") / 10));
				PlayerPrefs.SetInt ("Gem", PlayerPrefs.GetInt ("Gem") + 1 + Mathf.FloorToInt (PlayerPrefs.GetInt ("NumberEtazha") / 10));
				GemText.text = PlayerPrefs.GetInt ("Gem").ToString ();
				// The gem is not destroyed at once. Its collider is turned off and it is kept for
				// 1.5 s so the pickup animation can play.
				GemForDestroy = other.gameObject;
				other.gameObject.GetComponent<ActCircleCollider> ().x = 100f;
				other.gameObject.GetComponent<CircleCollider2D> ().enabled = false;
				other.gameObject.GetComponentInChildren<Text> ().text = "+" + (1 + Mathf.FloorToInt (PlayerPrefs.GetInt ("NumberEtazha") / 10)).ToString ();
				other.gameObject.GetComponent<Animator> ().Play ("PodborGemAnimka");

				if (!AudSounds.isPlaying) {
					AudSounds.clip = SoundGem;
					AudSounds.Play ();
				}
				Destroy (other.gameObject, 1.5f);
			}
		}
		// A switch pickup adds one stored switch to both the "SwitchSave" key and MaxKolSwitchUse.
		// The label then changes from the gem-price display back to the count, in black.
		if (other.tag == "Switch") {
			if (!OneShot) {
				OneShot = true;
				Invoke ("DeactOneShot", 0.05f);
				ImgSferyNoSwitch.SetActive (false);

				PlayerPrefs.SetInt ("SwitchSave", PlayerPrefs.GetInt ("SwitchSave") + 1);
				MaxKolSwitchUse++;
				OstalosSwitch.text = MaxKolSwitchUse.ToString ();
				OstalosSwitch.color = new Color32 (0, 0, 0, 255);

				if (!AudSounds.isPlaying) {
					AudSounds.clip = SoundSerdce;
					AudSounds.Play ();
				}
				Destroy (other.gameObject);
			}
		}
	}
	/// <summary>
	/// Invoked 0.3 s after a plain bomb ends the round, to start the end animator.
	/// </summary>
	public void Porazhenie(){
		_animator.enabled = true;
	}
	/// <summary>
	/// Removes the most recent gem picked up; otherwise its delayed Destroy in OnTriggerEnter2D
	/// removes it after 1.5 s.
	/// </summary>
	public void DestroyGem(){
		Destroy (GemForDestroy);
	}
	/// <summary>
	/// Invoked 0.3 s after an enemy hit so the next hit can register.
	/// </summary>
	public void SSS(){
		Deact = false;
	}
	/// <summary>
	/// Invoked 0.05 s after a pickup to reopen the pickup latch.
	/// </summary>
	public void DeactOneShot(){
		OneShot = false;
	}
	/// <summary>
	/// Refreshes the four counters. Once all are at or below 0 it runs the victory path: it freezes
	/// the player, disables this component, awards Nagrada, advances the mode's level and shows the
	/// victory screen.
	/// </summary>
	public void Proverka(){
		NeedText1.text = Need1.ToString ();
				NeedText2.text = Need2.ToString ();
				NeedText3.text = Need3.ToString ();
				NeedText4.text = Need4.ToString ();
				if (Need1 <= 0 && Need2 <= 0 && Need3 <= 0 && Need4 <= 0) {
					GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
					GetComponent<Rigidbody2D> ().simulated = false;
					_animator.enabled = true;
					GetComponent<PlayerController> ().enabled = false;
				// Only every second victory counts toward the interstitial: "Pobeda" toggles
				// between 0 and 1, and the counter rises only when it was 1. Example: wins with
				// "Pobeda" at 0, 1 and 0 raise the count once. Nothing changes when "NoADS" is 1.
				if (PlayerPrefs.GetInt ("NoADS") != 1) {
					if (PlayerPrefs.GetInt ("Pobeda") == 1) {
						PlayerPrefs.SetInt ("ReklamaPropuskaemaja", PlayerPrefs.GetInt ("ReklamaPropuskaemaja") + 1);
							PlayerPrefs.SetInt("Pobeda",0);
						if (PlayerPrefs.GetInt ("ReklamaPropuskaemaja") >=5) {
							if (AppodealAds.Unity.Api.Appodeal.isLoaded (AppodealAds.Unity.Api.Appodeal.INTERSTITIAL)) {
									MessegeNoASD.SetActive (true);
									PlayerPrefs.SetInt ("ReklamaPropuskaemaja", 0);
							}
						}
						} else {
						PlayerPrefs.SetInt("Pobeda",1);
					}
					}
					// The reward is added before the level number moves on, so it is the reward of
					// the level just finished.
					PlayerPrefs.SetInt ("Gem", PlayerPrefs.GetInt ("Gem") + Nagrada);

					// Moving past the mode's last level hides the next button: with
					// NumberLevelsAsia 20, finishing level 20 stores 21, which is at least 21. The
					// button label follows "Language": "ENG" selects the first text, and any other
					// value selects the second.
					if (PlayerPrefs.GetInt ("AsianClassicLoad") == 1) {
						PlayerPrefs.SetInt ("AsianClasicLevel", PlayerPrefs.GetInt ("AsianClasicLevel") + 1);
						if (PlayerPrefs.GetInt ("AsianClasicLevel") >= NumberLevelsAsia + 1) {
							ButtonNext.SetActive (false);
						} else {
							if (PlayerPrefs.GetString ("Language") == "ENG") {
								ButtonNext.GetComponentInChildren<Text> ().text = "NEXT LEVEL";
							} else {
								ButtonNext.GetComponentInChildren<Text> ().text = "СЛЕДУЮЩИЙ УРОВЕНЬ";
							}
						}
					} else if (PlayerPrefs.GetInt ("NewEuropeLoad") == 1) {
						PlayerPrefs.SetInt ("NewEuropeLevel", PlayerPrefs.GetInt ("NewEuropeLevel") + 1);
						if (PlayerPrefs.GetInt ("NewEuropeLevel") >= NumberLevelsEurope + 1) {
							ButtonNext.SetActive (false);
						} else {
							if (PlayerPrefs.GetString ("Language") == "ENG") {
								ButtonNext.GetComponentInChildren<Text> ().text = "NEXT LEVEL";
							} else {
								ButtonNext.GetComponentInChildren<Text> ().text = "СЛЕДУЮЩИЙ УРОВЕНЬ";
							}
						}
					} else if (PlayerPrefs.GetInt ("AmericanGoldLoad") == 1) {
						PlayerPrefs.SetInt ("AmericanGoldLevel", PlayerPrefs.GetInt ("AmericanGoldLevel") + 1);
						if (PlayerPrefs.GetInt ("AmericanGoldLevel") >= NumberLevelsAmerican + 1) {
							ButtonNext.SetActive (false);
						} else {
							if (PlayerPrefs.GetString ("Language") == "ENG") {
								ButtonNext.GetComponentInChildren<Text> ().text = "NEXT LEVEL";
							} else {
								ButtonNext.GetComponentInChildren<Text> ().text = "СЛЕДУЮЩИЙ УРОВЕНЬ";
							}
						}
					}
					ButNextLevel.sprite = ButtonNextIfVictory;
					PobedaWorlds.SetActive (true);
					NagradaWorlds.SetActive (true);
					NagradaWorlds.GetComponent<Text> ().text = "+" + Nagrada.ToString ();
					Attention.GetComponent<Image> ().sprite = VictoryAttention;
					if (PlayerPrefs.GetString ("Language") == "ENG") {
						TextVictory.text = "VICTORY";
				} else {
					TextVictory.text = "ПОБЕДА";
				}

					AudWinLose.clip = SoundWin;
					AudWinLose.Play ();
					_animator.GetComponent<AudioSource> ().Play ();

				}
	}
	/// <summary>
	/// Resumes after the pause panel. It restores physics with only rotation frozen, re-enables
	/// this component and plays the "Zhizni" animation unless ReklZaZhizn is set, then clears
	/// ReklZaZhizn for the next pause.
	/// </summary>
	public void MyPause(){
		GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
		GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.FreezeRotation;
		GetComponent<Rigidbody2D> ().simulated = true;
		PauseBool = false;
		GetComponent<PlayerController> ().enabled = true;
		Pause.SetActive (false);
		if (!ReklZaZhizn) {
			GetComponent<Animator> ().Play ("Zhizni");
		}
		ReklZaZhizn = false;


	}
	/// <summary>
	/// Starts the extra-life advert. It resets the grace time to 3 s, sets PauseBool so Update does
	/// not count it down, shows the pause panel, silences the music and shows the rewarded video.
	/// Lives are not changed here, and MyPause is what re-enables play.
	/// </summary>
	public void ZhiznZaReklamu(){
		TimeMorg = 3f;
		PauseBool = true;
		Pause.SetActive (true);
		// An object tagged "Music" with an AudioSource must exist, or the next line throws.
		GameObject Music = GameObject.FindGameObjectWithTag ("Music");
		Music.GetComponent<AudioSource> ().volume = 0f;
		AppodealAds.Unity.Api.Appodeal.show (AppodealAds.Unity.Api.Appodeal.REWARDED_VIDEO);
	}
	/// <summary>
	/// Declining the extra-life offer finishes the loss that OnTriggerEnter2D held back: best
	/// score, lose sound, end animator, floor records and the same analytics buckets as Update.
	/// Advert counters are not changed.
	/// </summary>
	public void NoZhiznZaReklamu(){
			if (PlayerPrefs.GetInt ("BestVremenno") > PlayerPrefs.GetInt ("Best")) {
				PlayerPrefs.SetInt ("Best", PlayerPrefs.GetInt ("BestVremenno"));
			}
			ScoreLevel.text = PlayerPrefs.GetInt ("BestVremenno").ToString ();
			AudSounds.clip = SoundLose;
			AudSounds.Play ();
			_animator.enabled = true;
			_animator.GetComponent<OtklSound> ().enabled = true;
			WorldsGO.SetActive (false);
			GetComponent<PlayerController> ().enabled = false;
			if (PlayerPrefs.GetInt ("SaveNumberEtazha") < PlayerPrefs.GetInt ("NumberEtazha")) {
				PlayerPrefs.SetInt ("SaveNumberEtazha", PlayerPrefs.GetInt ("NumberEtazha"));
				Firebase.Analytics.FirebaseAnalytics.SetUserProperty ("MaxLevel", PlayerPrefs.GetInt ("NumberEtazha").ToString ());
			}
			if (PlayerPrefs.GetInt ("AsianClassicLoad") != 1 && PlayerPrefs.GetInt ("NewEuropeLoad") != 1 && PlayerPrefs.GetInt ("AmericanGoldLoad") != 1 && Application.loadedLevel != 3) {
				TimeForGames.GetComponent<AnalyticsTimeForLevels> ().SaveTime ();

			}  
			for (int i = 0; i < 200; i++) {
				if (PlayerPrefs.GetInt ("NumberEtazha") <= i) {
					Firebase.Analytics.FirebaseAnalytics.LogEvent ("GameOverLevel", "Level" + i.ToString (), 1);
					break;
				} else {
					if (i <= 9) {
						if (i == 9) {

						} else {
							i += 2;
						}
					} else if (i >= 10 && i < 30) {
						i += 4;
					} else if (i >= 30 && i < 70) {
						i += 9;
					} else {
						Firebase.Analytics.FirebaseAnalytics.LogEvent ("GameOverLevel", "LevelOver70", 1);
						break;
					}
				}
			}
	}
	/// <summary>
	/// Destroys the game object of every collider on the Enemy layer within 2.5 units of the
	/// current bird, then starts UIManager's WaitToRePlay coroutine on this component. It needs
	/// Initialize to have set m_currentBird and m_layerMask first.
	/// </summary>
	public void SavePLayer(){
		Collider2D[] colls = Physics2D.OverlapCircleAll( m_currentBird.transform.position, 2.5f, m_layerMask);
		foreach( Collider2D obj in colls )
		{
			Destroy( obj.gameObject );
		}
		StartCoroutine( UIManager.instance.WaitToRePlay() );
	}
	/// <summary>
	/// Clears m_die so Update's height checks run again, and puts the player's body back under
	/// physics by turning off isKinematic.
	/// </summary>
	public void LiveAgain(){
		m_die = false;
		m_playerRigid2D.isKinematic = false;
	}
}
}
