/*
 * Drives the menu, stage switching and the stage-complete and game-over windows, with a black
 * panel animation covering each change. Static flags outlive scene reloads: IsStartGame shows the
 * loading window only on the first load, and IsGameOver, set by GameOver, makes the next Play
 * reload the scene, after which Awake opens straight into Stages[4]. The current stage lives in
 * GlobalData.numberStage. Stage scripts call StageComplite, which plays effects, opens Windows[1]
 * and then shows an interstitial.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

	public bool testMode;
	public int numberStage;
	public GameObject[] Stages;
	public GameObject[] Windows;
	public Animator BlackPanel;
	public ParticleSystem partile;
	public AudioSource audioSource;
	public AudioSource gameMusic;
	public Admob_Runner ads;

	public static bool IsStartGame = true;
	public static bool IsGameOver;


	private void Awake()
	{
		BlackPanel.Play("PanelOpen");

		// GameOver sets this before Play reloads the scene; clearing it here lets the following
		// Play start a normal run.
		if (IsGameOver)
		{
			Windows[0].SetActive(false);
			Stages[4].SetActive(true);
			IsGameOver = false;
			gameMusic.volume = 0.2f;
		}
		else
		{
			gameMusic.volume = 1f;
		}
		// In test mode the inspector's numberStage becomes the start stage, and Play keeps it
		// instead of resetting it to 0.
		if (testMode)
		{
			GlobalData.numberStage = numberStage;
		}
		LoadData();
		LoadingManager();
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.D))
		{
			// Pressing D clears every saved preference, including the first-game flag, so after a
			// restart the tutorial shows again.
			PlayerPrefs.DeleteAll();
			print("Delete all data");
		}
	}

	private void LoadData()
	{
		if (PlayerPrefs.HasKey("IsFirtsGame"))
		{
			GlobalData.IsFirtsGame = PlayerPrefs.GetInt("IsFirtsGame");
		}
	}

	private void LoadingManager()
	{
		var LoadingPanel = Windows[5];
		if (IsStartGame)
		{
			LoadingPanel.SetActive(true);
			IsStartGame = false;
		}
		else
		{
			LoadingPanel.SetActive(false);
		}
	}

	public void Buttons(string name)
	{
		switch (name)
		{
			case "Play":
				StartCoroutine(AllCorontine("Play"));
				break;
			case "NextLevel":
				StartCoroutine(AllCorontine("NextLevel"));
				break;
		}
	}

	private IEnumerator AllCorontine(string name)
	{
		switch (name)
		{
			case "Play":
				{
					gameMusic.volume = 0.2f;
					if(!IsGameOver)
					{
						BlackPanel.Play("PanelClose");
						yield return new WaitForSeconds(0.5f);
						if (!testMode) GlobalData.numberStage = 0;
						Windows[0].SetActive(false);
						Stages[GlobalData.numberStage].SetActive(true);
						BlackPanel.Play("PanelOpen");
						if (GlobalData.IsFirtsGame.Equals(0))
						{
							Windows[3].SetActive(true);
							Windows[4].SetActive(true);
						}
					}
					else
					{
						BlackPanel.Play("PanelClose");
						yield return new WaitForSeconds(0.5f);
						SceneManager.LoadScene(SceneManager.GetActiveScene().name);
					}

					break;
				}
			case "NextLevel":
				{
					BlackPanel.Play("PanelClose");
					yield return new WaitForSeconds(0.5f);
					// Stages needs at least seven entries. From stage 2 this hides Stages[2] and
					// shows Stages[3]; at stage 6 the scene reloads and numberStage returns to -1.
					if (GlobalData.numberStage < 6)
					{
						GlobalData.numberStage++;
						Windows[1].SetActive(false);
						Stages[GlobalData.numberStage - 1].SetActive(false);
						Stages[GlobalData.numberStage].SetActive(true);
						BlackPanel.Play("PanelOpen");
					}
					else
					{
						SceneManager.LoadScene(SceneManager.GetActiveScene().name);
						GlobalData.numberStage = -1;
					}

					break;
				}
			case "Complite":
				{
					partile.Play();
					audioSource.Play();
					yield return new WaitForSeconds(0.5f);
					Windows[1].SetActive(true);
					Windows[1].GetComponent<Animator>().Play("StageCompliteOpen");
					yield return new WaitForSeconds(0.5f);
					ads.ShowInterstitial();
					break;
				}
		}
	}

	public void GameOver()
	{
		Windows[2].SetActive(true);
		Windows[2].GetComponent<Animator>().Play("StageCompliteOpen");
		IsGameOver = true;
	}

	public void StageComplite()
	{
		StartCoroutine(AllCorontine("Complite"));
	}
	public void RewardedVideo()
	{
		// Hides the object that LockVideoRewarded stored and clears it, so a second reward does
		// nothing.
		if (GlobalData.CloseObjectRewardedVideo != null)
		{
			GlobalData.CloseObjectRewardedVideo.SetActive(false);
			GlobalData.CloseObjectRewardedVideo = null;
		}
	}
}
