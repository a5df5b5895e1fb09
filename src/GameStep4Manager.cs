/*
 * Runs a two-phase filling stage. SelectBasket shows targetBasket with the chosen sprite;
 * OnDragBasket moves it and, on release, places it into any basket2 slot within 0.5 units,
 * recording the choice in GlobalData.SelectedBasket. When four slots are shown, ChangeMode swaps
 * the shelves for the plate. PlateManager then moves the plate with the pointer and fills each
 * empty slot it touches with GlobalData.colorTesto. The use flag locks the plate for 1 second
 * after each fill, and the fourth fill ends the stage after 1.25 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameStep4Manager : MonoBehaviour {
	public Image[] basket1;
	public Image[] basket2;
	public Sprite[] basketSprite;

	public GameObject targetBasket;
	#region Dependencies
	public GameObject CharImage;
	public GameObject Shelfs;
	public GameObject Plate;
	[Space (10)]
	public Image testoImage;
	[Space (10)]
	public GameManager gameManager;
	[Space (10)]
	public Animator Tutorial;
	#endregion
	#region LocalData
	private Camera mainCam;
	private int numberType;
	private bool complite;
	/// <summary>
	/// Set on each plate fill and cleared by UsePlate one second later; PlateManager returns early
	/// while it is set.
	/// </summary>
	private bool use;
	#endregion
	void Start () {
		mainCam = Camera.main;
		testoImage.color = GlobalData.colorTesto;
		if(GlobalData.IsFirtsGame.Equals(0)){
			Tutorial.Play("Stage4step1");
		}
	}
	
	void Update () {
		OnDragBasket ();
		PlateManager ();
	}
	#region BasketMode
	public void SelectBasket(int _type){
		targetBasket.SetActive (true);
		Image b = targetBasket.GetComponent<Image> ();
		b.sprite = basketSprite [_type];
		b.preserveAspect = true;
		numberType = _type;
	}
	void OnDragBasket(){
		if(targetBasket.activeSelf){
			Vector3 v = new Vector3(mainCam.ScreenToWorldPoint(Input.mousePosition).x,  mainCam.ScreenToWorldPoint(Input.mousePosition).y ,0 );
			if(Input.GetMouseButton(0)){ 
				targetBasket.transform.position = v;
				// The source basket is dimmed to half alpha while it is dragged.
				basket1 [numberType].color = new Color (1, 1, 1, 0.5f);
			}else if (Input.GetMouseButtonUp(0)){
			// Every slot within 0.5 units of the release point receives the basket. Whatever the
			// outcome, the dragged copy is hidden and the source returns to full white.
			for (int i = 0; i < basket2.Length; i++) {
				var dist = Vector2.Distance (v, basket2 [i].transform.position);
				if (dist < 0.5f) {
					GameObject temp = basket2 [i].gameObject;
					temp.SetActive (true);
					temp.GetComponent<Image> ().sprite = basketSprite[numberType];
					temp.GetComponent<Animator> ().Play ("SpawnObject");
					// The chosen basket type is stored by slot position.
					GlobalData.SelectedBasket [i] = numberType;
					basket1 [numberType].color = Color.white;
					targetBasket.SetActive (false);
					OnTestoMode ();
				} else {
					targetBasket.SetActive (false);
					basket1 [numberType].color = Color.white;
				}
			}

			}
		}
	}
	/// <summary>
	/// Counts the shown slots; the first one closes the tutorial while IsFirtsGame is 0, and the
	/// count reaching 4 switches to plate mode.
	/// </summary>
	void OnTestoMode(){
		int score = 0;
		for(int i = 0; i < basket2.Length; i++){
			if(basket2[i].gameObject.activeSelf){
				score ++;
			}
			if(GlobalData.IsFirtsGame.Equals(0) && score.Equals(1)){
				Tutorial.Play("CloseTutorial");
			}
			if(score.Equals(4)){
				ChangeMode ();
			}
		}
	}
	void ChangeMode(){
		Plate.SetActive (true);
		Shelfs.SetActive (false);
		CharImage.SetActive (true);
		if(GlobalData.IsFirtsGame.Equals(0)){
			Tutorial.Play("Stage4step2");
		}
	}
	#endregion
	#region PlateMode
	void PlateManager(){
		// The pointer position is read every frame, even when the plate is hidden.
		Vector3 v = new Vector3(mainCam.ScreenToWorldPoint(Input.mousePosition).x,  mainCam.ScreenToWorldPoint(Input.mousePosition).y ,0 );
		if(Plate.activeSelf){
			if(use){return;}
			if(Input.GetMouseButton(0)){ 
				Plate.transform.position = v;
				for(int i = 0; i < basket2.Length; i++){
					float dist = Vector2.Distance(v, basket2[i].transform.GetChild (0).position);
					// Only a slot whose child 0 is still hidden can be filled, so each slot is
					// filled at most once.
					if(dist < 0.5f && !basket2 [i].transform.GetChild (0).gameObject.activeSelf && !complite){
						use = true;
						Plate.GetComponent<Animator> ().Play ("PlateUse");
						// The plate snaps to 1.5 units above the filled slot while its animation
						// plays.
						Plate.transform.position = new Vector2(basket2[i].transform.position.x,basket2[i].transform.position.y + 1.5f);
						StartCoroutine (UsePlate (1));
						basket2[i].transform.GetChild (0).gameObject.SetActive(true);
						basket2[i].transform.GetChild (0).GetComponent<Image>().color = GlobalData.colorTesto;
						if(GlobalData.IsFirtsGame.Equals(0)){
							Tutorial.Play("CloseTutorial");
						}
						StageComlite ();
					}
				}
			}
		}
	}
	IEnumerator UsePlate(float time){
		yield return new WaitForSeconds (time);
		use = false;
	}
	/// <summary>
	/// Counts the filled child images; when the count reaches 4, completion is scheduled.
	/// </summary>
	void StageComlite(){
		int s = 0;
		for (int i = 0; i < basket2.Length; i++) {
			if (basket2 [i].transform.GetChild (0).gameObject.activeSelf)
				s++;
			if (s.Equals (4)) {
				StartCoroutine(StageComplite (1.25f));
			}
		}
	}
	/// <summary>
	/// After the delay, the plate is hidden before the manager is told the stage is done.
	/// </summary>
	IEnumerator StageComplite(float time){
		yield return new WaitForSeconds (time);
		Plate.SetActive (false);
		gameManager.StageComplite ();
		complite = true;
	}
	#endregion
}
