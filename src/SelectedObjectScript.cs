/*
 * Forwards a press on an ingredient slot, with its TypeObject and NumberObj, to the scene's
 * GameStep1Manager and turns on dragging.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectedObjectScript : MonoBehaviour {

	public int TypeObject;
	public int NumberObj;
	private GameStep1Manager GsM1;
	private Sprite SpriteObject;
	void Start () {
		GsM1 = FindObjectOfType<GameStep1Manager> ();
	}
	public void OnPress(){
		GsM1.CreateOnPressObject (TypeObject,NumberObj);
		GsM1.IsDrag = true;
	}
}
