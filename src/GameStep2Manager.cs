/*
 * Runs a two-phase bowl stage. First the player drags ingredients into a bowl area: PushObject
 * loads targetObg with the chosen ingredient's sprite and size, DragObject moves it with the
 * pointer, and a release near the bowl plays a type-specific animation and reveals the matching
 * SecondIngredients entry. The noTouch flag blocks new input for 1.25 seconds after each drop.
 * Once seven SecondIngredients entries are active, OnMixerReady shows the mixer after a delay.
 * MixerManager then lets the player stir, which fades in SecondIngredients[6] until it is opaque,
 * and then calls GameManager.StageComplite once, guarded by complite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameStep2Manager : MonoBehaviour {
	public GameObject[] FirstIngredients;
	public GameObject[] SecondIngredients;
	public Sprite[] SpriteIngredients;

	public GameObject MixerObj;
	#region Dependencies
	[Space (10)]
	public GameObject[] shadows;
	[Space (10)]
	public GameManager gameManager;
	public GameObject targetObg;
	public ParticleSystem particle;
	[Space (10)]
	public Animator Tutorial;
	public AudioSource audioSource;
	#endregion
	#region LocalData
	private Camera mainCam;
	/// <summary>
	/// The fixed world point of the bowl; drops are measured against it.
	/// </summary>
	private Vector2 targetEndObj = new Vector2(0, -1.3f);
	private Vector2 posMixer;
	/// <summary>
	/// Per-frame mixer velocity; only whether its x part is non-zero matters, meaning the mixer
	/// moved sideways.
	/// </summary>
	private Vector2 speedMixer;
	private Vector2 lastPosMixer;
	private int SelectedType;
	private int ScoreComplite;
	private bool complite;
	/// <summary>
	/// Set on every accepted drop and cleared by TouchCorontine after 1.25 seconds; while it is
	/// set, PushObject and DragObject ignore input.
	/// </summary>
	private bool noTouch;
	#endregion
	void Start () {
		mainCam = Camera.main;
		if(GlobalData.IsFirtsGame.Equals(0)){
			Tutorial.Play("Stage2step1");
		}
	}
	void Update () {
		DragObject ();
		MixerManager ();
	}
	#region BasketMode
	public void PushObject(int _type){
		if (noTouch)
			return;
		targetObg.SetActive (true);
		// Child 0 of targetObg carries the image, and it takes the slot's current rect size so the
		// dragged item looks like the slot.
		targetObg.transform.GetChild (0).GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, FirstIngredients [_type].GetComponent<RectTransform> ().rect.width);
		targetObg.transform.GetChild (0).GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, FirstIngredients [_type].GetComponent<RectTransform> ().rect.height);
		targetObg.transform.GetChild (0).GetComponent<Image>().sprite = SpriteIngredients[_type];
		SelectedType = _type;
	}
	void DragObject(){
		if(targetObg.activeSelf && !noTouch ){
			// Every Unity call here reads the screen position, but it is only used while the
			// button is held.
			Vector3 v = new Vector3(mainCam.ScreenToWorldPoint(Input.mousePosition).x,  mainCam.ScreenToWorldPoint(Input.mousePosition).y ,0 );
			if(Input.GetMouseButton(0)){ 
				targetObg.transform.position = v;
				FirstIngredients[SelectedType].SetActive(false);
				targetObg.GetComponent<Animator>().Play("NoneAlpha");
				shadows [SelectedType].SetActive (false);
			}else if (Input.GetMouseButtonUp(0)){
				var dist= Vector2.Distance(targetObg.transform.position, targetEndObj);
				// Example: a release at (1, -0.5) is about 1.28 units from (0, -1.3), so it is
				// accepted.
				if(dist <= 1.5f){
					noTouch = true;
					// The copy is moved to the origin before its pour animation plays.
					targetObg.transform.position = Vector2.zero;
					// Types 0 and 2 share one animation, 1 and 5 another, and 3 and 4 a third.
					// Every type hides targetObg and unlocks input after 1.25 seconds.
					switch(SelectedType){
						case 0:
							noTouch = true;
							targetObg.GetComponent<Animator>().Play("ObjectEgg");
							StartCoroutine(GlobalData.OnActiveSelf(false,targetObg, 1.25f));
							StartCoroutine(TouchCorontine(1.25f));
						break;
						case 1:
							targetObg.GetComponent<Animator>().Play("ObjectSole");
							noTouch = true;
							StartCoroutine(GlobalData.OnActiveSelf(false,targetObg, 1.25f));
							StartCoroutine(TouchCorontine(1.25f));
						break;
						case 2:
							targetObg.GetComponent<Animator>().Play("ObjectEgg");
							noTouch = true;
							StartCoroutine(GlobalData.OnActiveSelf(false,targetObg, 1.25f));
							StartCoroutine(TouchCorontine(1.25f));
						break;
						case 3:
							targetObg.GetComponent<Animator>().Play("ObjectMilk");
							noTouch = true;
							StartCoroutine(GlobalData.OnActiveSelf(false,targetObg, 1.25f));
							StartCoroutine(TouchCorontine(1.25f));
						break;
						case 4:
							targetObg.GetComponent<Animator>().Play("ObjectMilk");
							noTouch = true;
							StartCoroutine(GlobalData.OnActiveSelf(false,targetObg, 1.25f));
							StartCoroutine(TouchCorontine(1.25f));
						break;
						case 5:
							targetObg.GetComponent<Animator>().Play("ObjectSole");
							noTouch = true;
							StartCoroutine(GlobalData.OnActiveSelf(false,targetObg, 1.25f));
							StartCoroutine(TouchCorontine(1.25f));
						break;
					}
					SecondIngredients[SelectedType].SetActive(true);
					// Moving the entry to the last sibling draws it above the other bowl contents.
					SecondIngredients[SelectedType].transform.SetAsLastSibling();
					OnMixerReady();
					if(GlobalData.IsFirtsGame.Equals(0)){
						Tutorial.Play("CloseTutorial");
					}
				}else{
					// On a miss the copy is hidden, and the slot and its shadow come back.
					targetObg.GetComponent<Animator>().StopPlayback();
					targetObg.SetActive(false);
					FirstIngredients[SelectedType].SetActive(true);
					shadows [SelectedType].SetActive (true);
				}
			}
		}
	}
	IEnumerator TouchCorontine(float time){
		yield return new WaitForSeconds (time);
		noTouch = false;
	}
	IEnumerator OnTutorialMixer(){
		yield return new WaitForSeconds (1.25f);
		Tutorial.Play ("Stage2step2");
	}
	/// <summary>
	/// Counts the active SecondIngredients entries; reaching seven shows the mixer after 1.25
	/// seconds, queues the next tutorial step and plays the particle effect with its sound.
	/// </summary>
	void OnMixerReady(){
		int score = 0;
		for(int i =0; i < SecondIngredients.Length; i++){
			if(SecondIngredients[i].activeSelf){
				score ++;
			}
			if(score.Equals(7)){
				SecondIngredients[6].transform.SetAsLastSibling ();
				StartCoroutine (GlobalData.OnActiveSelf (true, MixerObj, 1.25f));
				StartCoroutine (OnTutorialMixer());
				particle.Play ();
				particle.GetComponent<AudioSource> ().Play ();
			}
		}
	}
	#endregion
	#region MixerMode
	void MixerManager(){
		// complite stops stirring after the stage ends; each held frame also closes the tutorial.
		if(MixerObj.activeSelf && Input.GetMouseButton(0) && !complite ){
			Tutorial.Play("CloseTutorial");
			Vector3 v = new Vector3 (mainCam.ScreenToWorldPoint (Input.mousePosition).x, mainCam.ScreenToWorldPoint (Input.mousePosition).y, 0);
			// Each axis updates only inside its range and otherwise keeps its last value, so the
			// mixer stays within x from -0.35 to 1.7 and above y 0.
			if(v.x > -0.35f && v.x < 1.7f){
				posMixer.x = v.x;
			}
			if(v.y > 0 ){
				posMixer.y = v.y; 
			}
			MixerObj.transform.position = posMixer;
			// Stirring counts only when the mixer is at or below y 2.2.
			if(posMixer.y <= 2.2f ){
				// Velocity comes from the position change since the last counted frame;
				// lastPosMixer is refreshed only inside this branch.
				speedMixer = ((Vector2)MixerObj.transform.position - lastPosMixer) / Time.deltaTime;
				lastPosMixer = MixerObj.transform.position;
				if(!speedMixer.x.Equals(0)){
					if(SecondIngredients[6].GetComponent<Image>().color.a < 1){
						if(!audioSource.isPlaying){audioSource.Play();}
						// Alpha rises by 0.25 per second of sideways movement, so going from 0 to
						// 1 takes about 4 seconds of stirring.
						SecondIngredients[6].GetComponent<Image>().color = new Color(1,1,1,SecondIngredients[6].GetComponent<Image>().color.a + Time.deltaTime * 0.25f);
					}else{
						// The first moving frame that finds alpha at or above 1 ends the stage;
						// complite prevents a second call.
						audioSource.Stop();
						ReadyNextStage();
						complite = true;
					}
				}else{
					audioSource.Stop();
				}
			}
		}	
	}
	#endregion
	void ReadyNextStage(){
		gameManager.StageComplite();
	}
}
