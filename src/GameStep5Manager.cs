/*
 * Runs a baking stage: the player preheats a cooker, drops a baking form into it, bakes it, then
 * drags the result out. Each frame, Update calls OnDragForm to move the form with the pointer and
 * IsCookingManager to advance one shared cookingProgress timer for either preheating (IsHoting) or
 * baking (IsCooking). The button handlers OnFire, OpenAndClosedDoor and TouchForm move the state
 * flags forward. Tutorial clips play only while GlobalData.IsFirtsGame equals 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameStep5Manager : MonoBehaviour 
{
	public GameObject[] basket1;
	public GameObject[] basket2;
	public Image[] testo;
	public Sprite[] basketSprite;

	public GameObject[] Doors;
	/// <summary>
	/// Starts true, so the first toggle closes the door; Doors[0] is shown while open and Doors[1]
	/// while closed.
	/// </summary>
	private bool IsOpenedDoor = true;

	public GameObject targetFormBaking;
	public GameObject tableFormBacking;

	[Space(10)]
	public Transform GeneralParent;
	public Transform CookerParent;

	[Space(10)]
	public Image ButtonFireOn;
	public Sprite[] SpriteButtonFireOn;

	[Space(10)]
	public Slider CookingSlider;
	public GameObject SliderHandleImage;
	public Sprite[] SliderHundleSprites;

	[Space(10)]
	public GameManager gameManager;
	public Animator HotImage;

	[Space(10)]
	public ParticleSystem particle;

	[Space(10)]
	public Animator Tutorial;

	public AudioSource audioSource;
	public AudioSource Dzin;


	private Camera cameraMain;

	private bool CoockerIsHot = false;
	private bool IsReadyCooking;
	private bool IsCooking;
	private bool IsHoting;
	private bool CookingReady;
	private bool OnDragReadyCupcake;
	private bool isGameOver;
	private bool animStep1;
	private bool animStep2;

	/// <summary>
	/// Seconds summed from Time.deltaTime, shared by preheat and bake; zeroed half a second after
	/// preheating ends.
	/// </summary>
	private float cookingProgress;

	private bool complite;

	private bool showTut;
	private bool soundDzin;

	void Start () 
	{
		InitSpriteBasket();

		if (GlobalData.IsFirtsGame.Equals(0))
		{
			Tutorial.Play("Stage5step1");
		}
	}
	
	void Update () 
	{
		OnDragForm();
		IsCookingManager();

		// Checked every frame, so the clip is requested on each frame the bake stays inside the
		// 3.5–7 s window.
		if (cookingProgress > 3.5f && cookingProgress < 7f && IsCooking && !showTut && GlobalData.IsFirtsGame.Equals(0))
		{
			Tutorial.Play("Stage5step2");
		}

	}


	void InitSpriteBasket()
	{
		cameraMain = Camera.main;

		// One counter indexes both basket arrays and GlobalData.SelectedBasket, so each must have
		// at least basket1.Length entries, each a valid basketSprite index.
		for (int a = 0; a < basket1.Length; a++)
		{
			basket1[a].GetComponent<Image>().sprite = basketSprite[GlobalData.SelectedBasket[a]];
			basket2[a].GetComponent<Image>().sprite = basketSprite[GlobalData.SelectedBasket[a]];
		}

		for (int a = 0; a < testo.Length; a++)
		{
			testo[a].color = GlobalData.colorTesto;
		}
	}

	public void OpenAndClosedDoor()
	{
		// The door stays locked while preheating or baking; OnFire clears IsHoting or IsCooking
		// before calling this, so its automatic opening passes the check.
		if (IsCooking || IsHoting) return;

		if(IsOpenedDoor == false)
		{
			Doors[0].SetActive(true);
			Doors[1].SetActive(false);
			IsOpenedDoor = true;
		}
		else if(IsOpenedDoor == true)
		{
			Doors[0].SetActive(false);
			Doors[1].SetActive(true);
			IsOpenedDoor = false;

			if (GlobalData.IsFirtsGame.Equals(0))
			{
				Tutorial.Play("Stage5step2");
			}

		}
	}

	public void TouchForm()
	{
		if (!CoockerIsHot) return;

		// Before baking, the call swaps the table copy for the draggable copy; after baking it
		// only sets OnDragReadyCupcake so the second branch of OnDragForm takes over.
		if (!CookingReady)
		{
			if (!targetFormBaking.activeSelf)
			{
				targetFormBaking.SetActive(true);
				tableFormBacking.SetActive(false);

				targetFormBaking.transform.SetParent(GeneralParent);
			}
		}
		else
		{
			targetFormBaking.transform.SetParent(GeneralParent);
			OnDragReadyCupcake = true;
				
		}
	}

	void OnDragForm()
	{
		if (!CoockerIsHot) return;

		if(targetFormBaking.activeSelf && !IsReadyCooking)
		{
			Vector3 Pos = new Vector3(cameraMain.ScreenToWorldPoint(Input.mousePosition).x,cameraMain.ScreenToWorldPoint(Input.mousePosition).y,0);

			if(Input.GetMouseButton(0))
			{			
				targetFormBaking.transform.position = Pos;		
			}
			else if(Input.GetMouseButtonUp(0))
			{
				// Release within 1 world unit of the slot at (-0.2, 1.4) snaps the form in; e.g.
				// (0.5, 1.0) is about 0.81 away and snaps, while (1.0, 1.4) is 1.2 away and sends
				// it back to the table.
				float dist = Vector2.Distance(Pos, new Vector2(-0.2f, 1.4f));

				if(dist <= 1)
				{
					audioSource.Play();
					targetFormBaking.transform.position = new Vector2(-0.2f, 1.4f);
					targetFormBaking.transform.SetParent(CookerParent);
					targetFormBaking.transform.SetAsFirstSibling();

					IsReadyCooking = true;


					if (GlobalData.IsFirtsGame.Equals(0))
					{
						Tutorial.Play("Stage5step1");
						
					}

				}
				else
				{
					targetFormBaking.SetActive(false);
					tableFormBacking.SetActive(true);
				}
			}
		}
		else if(IsReadyCooking && IsOpenedDoor && OnDragReadyCupcake)
		{
			Vector3 Pos = new Vector3(cameraMain.ScreenToWorldPoint(Input.mousePosition).x,cameraMain.ScreenToWorldPoint(Input.mousePosition).y,0);

			if(Input.GetMouseButton(0))
			{			
				targetFormBaking.transform.position = Pos;		
			}
			else if(Input.GetMouseButtonUp(0))
			{
				// The finished form must land within 1 unit of (0, -2.5); a miss puts it back in
				// the cooker slot and clears OnDragReadyCupcake until TouchForm is called again.
				float dist = Vector2.Distance(Pos, new Vector2(0f, -2.5f));

				if(dist <= 1)
				{
					audioSource.Play();

					if(!complite)
					{
						targetFormBaking.SetActive(false);
						tableFormBacking.SetActive(true);

						StageComplite();
						complite = true;
					}

				}
				else
				{
					targetFormBaking.transform.position = new Vector2(-0.2f, 1.4f);
					targetFormBaking.transform.SetParent(CookerParent);
					targetFormBaking.transform.SetAsFirstSibling();
					OnDragReadyCupcake = false;
				}
			}
		}
	}

	/// <summary>
	/// One button serves both phases, read against cookingProgress. Preheat: a press with the door
	/// closed starts it, and a later press ends it only once progress passes 7 s. Bake: it needs a
	/// hot cooker, the form placed and the door closed; the first press starts it, and the second
	/// succeeds only in (3.5, 7], so a press at 2.0 s or 7.4 s calls GameOver.
	/// </summary>
	public void OnFire()
	{
		if (GlobalData.IsFirtsGame.Equals(0))
		{
			Tutorial.Play("CloseTutorial");
		}

		if (CoockerIsHot)
		{
			if (CookingReady || IsOpenedDoor || !IsReadyCooking) return;

			if (!IsCooking)
			{
				ButtonFireOn.sprite = SpriteButtonFireOn[1];
				SliderHandleImage.SetActive(true);
				SliderHandleImage.GetComponent<Animator>().Play("HandleSpawn");
				IsCooking = true;
			}
			else if (cookingProgress <= 3.5f)
			{
				gameManager.GameOver();
				isGameOver = true;
			}
			else if (cookingProgress > 3.5f && cookingProgress <= 7f)
			{
				CookingReady = true;
				IsCooking = false;
				SliderHandleImage.GetComponent<Animator>().Play("HandleClose");
				StartCoroutine(GlobalData.OnActiveSelf(false, SliderHandleImage, 0.5f));
				ButtonFireOn.sprite = SpriteButtonFireOn[0];
				particle.Play();
				particle.GetComponent<AudioSource>().Play();
				OpenAndClosedDoor();

				if (GlobalData.IsFirtsGame.Equals(0))
				{
					Tutorial.Play("Stage5step5");
				}
			}
			else if (cookingProgress > 7f)
			{
				gameManager.GameOver();
				isGameOver = true;
			}
		}
		else
		{
			if (!IsOpenedDoor && !IsHoting)
			{
				ButtonFireOn.sprite = SpriteButtonFireOn[1];
				SliderHandleImage.SetActive(true);
				SliderHandleImage.GetComponent<Animator>().Play("HandleSpawn");
				IsHoting = true;
			}
			else if (IsHoting && cookingProgress > 7f)
			{
				IsHoting = false;
				SliderHandleImage.GetComponent<Animator>().Play("HandleClose");
				StartCoroutine(GlobalData.OnActiveSelf(false, SliderHandleImage, 0.5f));

				CoockerIsHot = true;

				// Progress is zeroed only after 0.5 s, so until then the slider keeps its last
				// value.
				StartCoroutine(IsHotCooking(0.5f));
				ButtonFireOn.sprite = SpriteButtonFireOn[0];
				particle.Play();
				particle.GetComponent<AudioSource>().Play();
				OpenAndClosedDoor();

				if (GlobalData.IsFirtsGame.Equals(0))
				{
					Tutorial.Play("Stage5step4");
				}
			}
		}
	}

	IEnumerator IsHotCooking(float time)
	{
		yield return new WaitForSeconds (time);
		cookingProgress = 0f;
		CookingSlider.value = cookingProgress;
	}

	/// <summary>
	/// Both phases add Time.deltaTime each frame and mirror it on CookingSlider below 10. The
	/// handle sprite follows the bands ≤3.5, (3.5, 7] and &gt;7, mapped to sprite indices 2, 0, 1
	/// while preheating and 0, 1, 2 while baking.
	/// </summary>
	void IsCookingManager()
	{
		//sto caildo
		if (IsHoting)
		{
			cookingProgress += Time.deltaTime;

			if (cookingProgress < 10)
			{
				CookingSlider.value = cookingProgress;
			}
			else
			{
				// At 10 s, OnFire runs with progress above 7, so preheating ends on its own.
				OnFire();
			}

			if (cookingProgress <= 3.5f)
			{
				SliderHandleImage.GetComponent<Image>().sprite = SliderHundleSprites[2];
			}
			else if (cookingProgress > 3.5f && cookingProgress <= 7f)
			{
				SliderHandleImage.GetComponent<Image>().sprite = SliderHundleSprites[0];

				if (!animStep1)
				{
					HotImage.Play("HotCookers");
					animStep1 = true;
				}
			}
			else if (cookingProgress > 7f)
			{
				SliderHandleImage.GetComponent<Image>().sprite = SliderHundleSprites[1];

				if (!animStep2)
				{
					HotImage.Play("HotCookersBeggin");
					animStep2 = true;
				}
			}
		}
		else if (IsCooking && !isGameOver)//ora
		{
			cookingProgress += Time.deltaTime;

			if (cookingProgress < 10)
			{
				CookingSlider.value = cookingProgress;
			}
			else
			{
				// Baking past 10 s ends the game, and isGameOver stops this branch from running
				// again.
				gameManager.GameOver();
				isGameOver = true;
			}


			if (cookingProgress <= 3.5f)
			{
				SliderHandleImage.GetComponent<Image>().sprite = SliderHundleSprites[0];
			}
			else if (cookingProgress > 3.5f && cookingProgress <= 7f)
			{

				if (!soundDzin)
				{
					Dzin.Play();
					soundDzin = true;
				}

				SliderHandleImage.GetComponent<Image>().sprite = SliderHundleSprites[1];

				for (int a = 0; a < basket2.Length; a++)
				{
					// Lerp with t = Time.deltaTime*2 fades basket2's child 1 toward white; at 60
					// fps t ≈ 0.033, closing about 3% of the gap per frame, while basket1 jumps
					// straight to white.
					basket2[a].transform.GetChild(1).GetComponent<Image>().color = Color.Lerp(basket2[a].transform.GetChild(1).GetComponent<Image>().color, Color.white, Time.deltaTime*2);
					basket1[a].transform.GetChild(1).GetComponent<Image>().color = Color.white;
				}
			}
			else if (cookingProgress > 7f)
			{
				SliderHandleImage.GetComponent<Image>().sprite = SliderHundleSprites[2];

				for (int a = 0; a < basket2.Length; a++)
				{
					basket2[a].transform.GetChild(1).GetComponent<Image>().color = Color.Lerp(basket2[a].transform.GetChild(1).GetComponent<Image>().color, Color.gray, Time.deltaTime*2);
					basket1[a].transform.GetChild(1).GetComponent<Image>().color = Color.gray;
				}
			}
		}
	}

	/// <summary>
	/// Closes any tutorial before handing off to GameManager.StageComplite.
	/// </summary>
	void StageComplite()
	{
		if (GlobalData.IsFirtsGame.Equals(0))
		{
			Tutorial.Play("CloseTutorial");
		}

		gameManager.StageComplite();
	}
	
}
