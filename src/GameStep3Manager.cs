/*
 * Runs a single-choice mixing stage. InsertIngredients greys the chosen shelf item, shows the
 * matching SecondIngredients entry and stores the matching colour in GlobalData.colorTesto, then
 * MixerMode closes the shelf and shows the mixer after one second. MixerManager lets the player
 * stir inside a box: sideways movement fades the chosen entry out and blends Testo toward the
 * chosen colour, and StageComplite is called once its alpha falls below 0.05.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStep3Manager : MonoBehaviour {
	public GameObject[] FirstIngredients;
	public GameObject[] SecondIngredients;
	public GameObject Shelf;
	public GameObject MixerObj;

	#region Dependencies
	[Space (10)]
	public GameManager gameManager;
	public Color[] colors;
	public Image Testo;
	public ParticleSystem particle;
	[Space (10)]
	public Animator Tutorial;
	public AudioSource audioSource;
	#endregion
	#region LocalData
	private Camera mainCam;
	private Vector2 posMixer;
	private Vector2 speedMixer;
	private Vector2 lastPosMixer;
	private int SelectType;
	private bool complite;
	#endregion
	void Start () {
		mainCam = Camera.main;
		if(GlobalData.IsFirtsGame.Equals(0)){
			Tutorial.Play("Stage3step1");
		}
	}
	void Update () {
		MixerManager ();
	}
	#region ShelfMode
	public void InsertIngredients(int _type){
		FirstIngredients [_type].GetComponent<Image> ().color = Color.gray;
		SecondIngredients [_type].SetActive (true);
		// GameStep4Manager later reads this colour to tint its testo images.
		GlobalData.colorTesto = colors [_type];
		SelectType = _type;
		if (GlobalData.IsFirtsGame.Equals (0)) {
			Tutorial.Play ("CloseTutorial");
		}
		MixerMode ();
	}
	void MixerMode(){
		Shelf.GetComponent<Animator> ().Play ("ShelfClose");
		particle.Play ();
		particle.GetComponent<AudioSource> ().Play ();
		if(GlobalData.IsFirtsGame.Equals(0)){
			Tutorial.Play ("Stage3step2");
		}
		// Both delayed switches use 1 second, so the mixer appears as the shelf disappears.
		StartCoroutine (GlobalData.OnActiveSelf (true, MixerObj, 1));
		StartCoroutine (GlobalData.OnActiveSelf (false, Shelf, 1));
	}
	#endregion
	#region MixerMode
	void MixerManager(){
		if(MixerObj.activeSelf && !complite && Input.GetMouseButton(0) ){
			if(GlobalData.IsFirtsGame.Equals(0)){
				Tutorial.Play("CloseTutorial");
			}
			Vector3 v = new Vector3 (mainCam.ScreenToWorldPoint (Input.mousePosition).x, mainCam.ScreenToWorldPoint (Input.mousePosition).y, 0);
			// The mixer's x changes only between -0.5 and 1.8, and its y only between -0.8 and 1;
			// outside those ranges the last value is kept.
			if(v.x > -0.5f && v.x < 1.8f){
				posMixer.x = v.x;
			}
			if(v.y > -0.8f && v.y < 1){	
				posMixer.y = v.y; 
			}
			MixerObj.transform.position = posMixer;
			// Stirring counts only at or below y 0.
			if(posMixer.y <= 0){
				speedMixer = ((Vector2)MixerObj.transform.position - lastPosMixer) / Time.deltaTime;
				lastPosMixer = MixerObj.transform.position;
				if(!speedMixer.x.Equals(0)){
					if(!audioSource.isPlaying){
						audioSource.Play();
					}
					// A Lerp with t set to deltaTime closes a fraction of the remaining gap each
					// frame, so alpha decays roughly as e to the minus t. Starting from 1, it
					// drops below 0.05 after about 3 seconds of sideways movement.
					SecondIngredients[SelectType].GetComponent<Image>().color = Color.Lerp(SecondIngredients[SelectType].GetComponent<Image>().color,new Color(1,1,1,0),Time.deltaTime);
					Testo.color = Color.Lerp(Testo.color,colors[SelectType],Time.deltaTime);
					if(SecondIngredients[SelectType].GetComponent<Image>().color.a < 0.05f){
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
