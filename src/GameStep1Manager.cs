/*
 * Runs a drag-and-drop matching round between a row of ingredient slots (FirstIngredients) and a
 * row of target images (SecondIngredients). At start each slot gets a different ingredient index
 * from 0 to 5, which sets its sprite and size and those of the target at the same position, and
 * the choices are copied into GlobalData.SelectedIngredients. A press on a slot calls
 * CreateOnPressObject, which spawns a loose Image copy and picks the target whose sprite matches.
 * Update then moves that copy with the pointer while IsDrag is set. On release near the target the
 * match is counted, and the sixth match calls GameManager.StageComplite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameStep1Manager : MonoBehaviour {
	[HideInInspector]
	public GameObject[] Doors;
	[HideInInspector]
	public Image[] FirstIngredients;
	[HideInInspector]
	public Image[] SecondIngredients;
	[HideInInspector]
	public Sprite[] SpriteIngredients;

	public HorizontalLayoutGroup[] hGroup;
	public Animator Tutorial;
	public AudioSource[]  audioSource;

	public Transform GeneralParent;
	/// <summary>
	/// Set by SelectedObjectScript.OnPress right after CreateOnPressObject and cleared on release;
	/// while false, a held button does not move the copy.
	/// </summary>
	public bool IsDrag;
	#region Dependencies
	[Space (10)]
	public GameManager gameManager;
	#endregion
	#region LocalData
	/// <summary>
	/// The floating copy being dragged; while it is non-null, Update calls OnDragObject every
	/// frame.
	/// </summary>
	private GameObject targetObg;
	/// <summary>
	/// The target image whose sprite matches the dragged type; it is assigned only when a match is
	/// found.
	/// </summary>
	private GameObject targetEndObj;
	private Camera mainCam;
	/// <summary>
	/// Index into FirstIngredients of the slot the current drag started from, so that slot can be
	/// hidden or restored.
	/// </summary>
	private int SelectedNumber;
	/// <summary>
	/// Count of successful drops; reaching 6 ends the stage.
	/// </summary>
	private int ScoreComplite;
	#endregion
	void Start () {
		Init ();
		InitIngredients ();
		if(GlobalData.IsFirtsGame.Equals(0)){
			Tutorial.Play("Stage1step1");
		}
	}
	void Update () {
		if(targetObg != null){
			OnDragObject (targetObg.transform,SelectedNumber);
		}
	}
	void Init(){
		mainCam = Camera.main;
	}
	void InitIngredients(){
		// Drawing without replacement gives each slot a distinct index. For example, if
		// Random.Range returns 2, index 2 is used and the pool shrinks to {0,1,3,4,5}.
		List<int> randomList = new List<int>{0,1,2,3,4,5};
		int[] slotIds = new int[FirstIngredients.Length];
		int[] outlineIds = new int[SecondIngredients.Length];
		for(int i = 0; i < FirstIngredients.Length; i++ ){
			// The integer overload excludes the upper bound, so it always yields a valid position
			// in the shrinking pool.
			int randomIndex = Random.Range(0, randomList.Count);
			slotIds[i] = randomList[randomIndex];
			// outlineIds is filled but never read.
			if(i < FirstIngredients.Length - 1){
				outlineIds[i] = randomList[randomIndex];
			}
			randomList.Remove(randomList[randomIndex]);
		}
		for(int i = 0; i < slotIds.Length; i++ ){
			// Each ingredient index fixes one square size that both rows share: index 0 is 80, 1
			// is 220, 2 is 200, 3 is 140, 4 is 100 and 5 is 180. A slot holding index 3 becomes
			// 140 by 140 in both rows.
			switch(slotIds[i]){
			case 0:
				FirstIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 80);
				FirstIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 80);
				SecondIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 80);
				SecondIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 80);
			break;
			case 1:
				FirstIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 220);
				FirstIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 220);
				SecondIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 220);
				SecondIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 220);
			break;
			case 2:
				FirstIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 200);
				FirstIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 200);
				SecondIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 200);
				SecondIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 200);
			break;
			case 3:
				FirstIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 140);
				FirstIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 140);
				SecondIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 140);
				SecondIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 140);
			break;
			case 4:
				FirstIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 100);
				FirstIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100);
				SecondIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 100);
				SecondIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 100);
			break;
			case 5:
				FirstIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 180);
				FirstIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 180);
				SecondIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 180);
				SecondIngredients[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 180);
			break;
			}
			// The sprite is chosen by ingredient index, so SpriteIngredients needs an entry for
			// every index up to 5.
			FirstIngredients[i].sprite = SpriteIngredients[slotIds[i]];
			// TypeObject is what the slot's press handler later passes back to CreateOnPressObject
			// as the type.
			FirstIngredients[i].GetComponent<SelectedObjectScript> ().TypeObject = slotIds[i];
			SecondIngredients[i].sprite = SpriteIngredients[slotIds[i]];
			GlobalData.SelectedIngredients [i] = slotIds [i];
		}
	}
	public void OpenFrezzer(){
		if(GlobalData.IsFirtsGame.Equals(0)){
			Tutorial.Play("Stage1step2");
		}
	}
	/// <summary>
	/// type is the ingredient index and numberObg is the slot position; the matching target is
	/// found by sprite, not by position.
	/// </summary>
	public void CreateOnPressObject(int type,int numberObg){
		audioSource [0].Play ();
		// An enabled layout group re-packs its active children, so turning the groups off keeps
		// the other slots in place when the dragged slot is deactivated.
		for(int i = 0 ; i < hGroup.Length; i++){
			hGroup [i].enabled = false;
		}
		GameObject Obj = new GameObject ();
		Obj.name = "Obg " + type;
		Image Img = Obj.AddComponent<Image> ();
		Img.sprite = SpriteIngredients [type];
		Img.preserveAspect = true;
		Obj.transform.SetParent (GeneralParent);
		// SetParent keeps world transforms by default, which can change the local scale, so the
		// scale is reset to one afterwards.
		Obj.transform.localScale = Vector2.one;
		// Type 0 keeps the default size of a newly added Image; every other type is drawn at 160
		// by 160.
		if(!type.Equals(0)){
			Obj.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 160);
			Obj.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 160);
		}
		targetObg = Obj;
		SelectedNumber = numberObg;
		// Sprites are unique per row because each index is used once, so at most one target
		// matches.
		for (int i = 0; i < SecondIngredients.Length; i++) {
			if (SecondIngredients [i].sprite == SpriteIngredients [type]) {
				targetEndObj = SecondIngredients [i].gameObject;
			}
		}
	}
	void OnDragObject(Transform obj,int number){
		if(Input.GetMouseButton(0) && IsDrag ){ 
			// The z value is forced to 0 so the copy stays on the UI plane whatever depth
			// ScreenToWorldPoint returns.
			obj.position = new Vector3(mainCam.ScreenToWorldPoint(Input.mousePosition).x,  mainCam.ScreenToWorldPoint(Input.mousePosition).y ,0 );
			if(FirstIngredients[number].gameObject.activeSelf){
				FirstIngredients[number].gameObject.SetActive(false);
			}
		}else if (Input.GetMouseButtonUp(0)){
			if(targetEndObj != null){
				// The drop counts only within 1 world unit of the target; Vector2.Distance ignores
				// z.
				if(Vector2.Distance(obj.position,targetEndObj.transform.position) < 1){
					audioSource [1].Play ();
					targetEndObj.GetComponent<Animator>().Play("SpawnObject");
					// A white tint shows the target image at full colour, which marks it as
					// filled.
					targetEndObj.GetComponent<Image>().color = Color.white;
					ScoreComplite ++;
					// The first successful drop closes the tutorial, but only while IsFirtsGame is
					// 0.
					if(ScoreComplite.Equals(1) && GlobalData.IsFirtsGame.Equals(0)){
						Tutorial.Play("CloseTutorial");
					}
					if(ScoreComplite.Equals(6)){
						ReadyNextStage();
					}
				}else{
					if(!FirstIngredients[number].gameObject.activeSelf){
						FirstIngredients[number].gameObject.SetActive(true);
					}
				}
				// Both outcomes destroy the copy and clear targetObg and IsDrag, which stops
				// Update from driving a drag.
				Destroy(obj.gameObject);
				targetObg = null;
				IsDrag = false;
			}else{
				FirstIngredients[number].gameObject.SetActive(true);
				Destroy(obj.gameObject);
				targetObg = null;
				IsDrag = false;
			}
		}
	}
	void ReadyNextStage(){
		gameManager.StageComplite ();
	}
}
