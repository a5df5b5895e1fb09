/*
 * Sets up four baskets from the player's GlobalData choices, then lets each click uncover part of
 * a hidden image through a new mask; the twelfth click ends the stage. Init caches the camera, so
 * it must run before any click is handled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameStep7Manager : MonoBehaviour {

	public GameObject[] Basket;
	public Sprite[] AllCreamSprite;
	public Sprite[] AllCandySprite;
	public Sprite[] AllBasketSprite;
	public GameObject Mask;
	public GameObject RealImage;
	public Transform GeneralParent;

	[Space(10)]
	public GameManager gameManager;

	[Space(10)]
	public Animator Tutorial;

	List<Image> AllCream = new List<Image>();
	/// <summary>
	/// There is one candy list per basket, so Basket may hold at most four entries, and each basket
	/// at most five candy children to match GlobalData.SelectedCandy.
	/// </summary>
	List<GameObject>[] AllCandy = new List<GameObject>[4];
	List<GameObject> allMask = new List<GameObject>();

	private Camera mainCam;
	private bool EndGame;

	private void Start () 
	{		
		Init();
		if (GlobalData.IsFirtsGame.Equals(0))
		{
			Tutorial.Play("Stage7step1");
		}
	}	

	private void Update () 
	{
		EatCupCake();
	}

	private void Init()
	{
		mainCam = Camera.main;

		for (int x = 0; x < AllCandy.Length; x++)
		{
			AllCandy[x] = new List<GameObject>();
		}

		for (int x = 0; x < Basket.Length; x++)
		{
			Basket[x].GetComponent<Image>().sprite = AllBasketSprite[GlobalData.SelectedBasket[x]];
			AllCream.Add(Basket[x].transform.GetChild(0).GetComponent<Image>());

			for (int y = 0; y < Basket[x].transform.GetChild(1).childCount; y++)
			{
				AllCandy[x].Add(Basket[x].transform.GetChild(1).GetChild(y).gameObject);
			}
		} 

		for (int x = 0; x < AllCream.Count; x++)
		{
			AllCream[x].sprite = AllCreamSprite[GlobalData.SelectedCream[x]];
		}

		for (int i = 0; i < AllCandy.Length; i++)
		{
			for (int j = 0; j < AllCandy[i].Count; j++)
			{
				AllCandy[i][j].SetActive(GlobalData.SelectedCandy[i][j]);
			}
		}
	}

	private void EatCupCake()
	{
		if (!EndGame)
		{
			if (Input.GetMouseButtonDown(0))
			{
				Vector3 mousePosition = new Vector3(mainCam.ScreenToWorldPoint(Input.mousePosition).x,
													mainCam.ScreenToWorldPoint(Input.mousePosition).y, 0);

				// Each mask clone sits at the click point with its own graphic hidden, so only its
				// child shows through.
				GameObject g = Instantiate(Mask, GeneralParent);
				g.transform.position = mousePosition;
				g.SetActive(true);
				g.AddComponent<Mask>().showMaskGraphic = false;

				GameObject o = Instantiate(RealImage, GeneralParent);
				// The image goes to the world origin before it is parented, and SetParent keeps
				// world position, so every mask reveals the same image at the click rather than a
				// copy that follows the mask.
				o.transform.position = Vector2.zero;
				o.transform.SetParent(g.transform);
				o.SetActive(true);

				allMask.Add(g);
				if (allMask.Count >= 12)
					StageComplite();
			}
		}
	}

	private void StageComplite()
	{
		if (GlobalData.IsFirtsGame.Equals(0))
		{
			Tutorial.Play("CloseTutorial");
		}

		GlobalData.IsFirtsGame = 1;
		PlayerPrefs.SetInt("IsFirtsGame", GlobalData.IsFirtsGame);
		gameManager.StageComplite();
		// Setting EndGame stops later clicks from being handled, so completion runs once.
		EndGame = true;
	}
}
