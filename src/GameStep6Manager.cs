/*
 * Runs a decorating stage: the player drags a cream onto each basket, and then the palette
 * switches to candies dragged onto the same baskets. PushCream and PushCandy are button callbacks
 * that arm a floating drag target with the chosen sprite and index. The drag routines called from
 * Update then move it with the pointer and, on release, record the choice for the basket hit in
 * GlobalData.SelectedCream or GlobalData.SelectedCandy.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStep6Manager : MonoBehaviour 
{
	public Image[] AllCream;
	public Image[] AllCandy;
	/// <summary>
	/// Each basket needs children 0, 1 and 2: child 0 is hidden once cream is placed, child 1 shows
	/// the cream, and child 2 holds one child per candy type.
	/// </summary>
	public GameObject[] Basket;

	public GameObject targetCream;
	public GameObject targetCandy;
	public GameObject butttonOkey;



	public Sprite[] AllCreamSprite;
	public Sprite[] AllCandySprite;
	public Sprite[] AllBasketSprite;

	[Space(10)]
	public Animator Tutorial;

	private Camera mainCam;

	private int SelectedCream;
	private int SelectCandy;

	/// <summary>
	/// Counts candy drops; at 4 a tutorial step plays.
	/// </summary>
	private int ScoreCandy;

	void Start () 
	{
		mainCam = Camera.main;

		for (int a = 0; a < Basket.Length; a++)
		{
			Basket[a].GetComponent<Image>().sprite = AllBasketSprite[GlobalData.SelectedBasket[a]];
		}

		if (GlobalData.IsFirtsGame.Equals(0))
		{
			Tutorial.Play("Stage6step1");
		}
	}

	void Update () 
	{
		OnDragCream();
		OnDragCandy();
	}

    #region Public

	public void PushCream(int _type)
	{
		targetCream.SetActive(true);
		targetCream.GetComponent<Image>().sprite = AllCreamSprite[_type];
		SelectedCream = _type;
    }

	public void PushCandy(int _type)
	{
		targetCandy.SetActive(true);
		targetCandy.GetComponent<Image>().sprite = AllCandySprite[_type];
		SelectCandy = _type;
    }

    #endregion

    #region Private

    void OnDragCream()
	{
		if(targetCream.activeSelf)
		{
			Vector3 Pos = new Vector3(mainCam.ScreenToWorldPoint(Input.mousePosition).x,mainCam.ScreenToWorldPoint(Input.mousePosition).y,0);

			//move
			if(Input.GetMouseButton(0))
			{			
				targetCream.transform.position = Pos;
				// While dragging, the chosen palette entry is drawn at half alpha; it is set back
				// to white on release.
				AllCream[SelectedCream].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
			}
			else if(Input.GetMouseButtonUp(0))
			{
				for (int a = 0; a < Basket.Length; a++)
				{
					float dist = Vector2.Distance(Pos, Basket[a].transform.GetChild(1).position);

					// Cream lands only within 0.5 world units of a basket's cream slot and only
					// while that slot is still hidden, so each basket takes one cream.
					if(dist <= 0.5f && !Basket[a].transform.GetChild(1).gameObject.activeSelf)
					{
						if (GlobalData.IsFirtsGame.Equals(0))
						{
							Tutorial.Play("CloseTutorial");
						}

						Basket[a].transform.GetChild(1).gameObject.SetActive(true);
						Basket[a].transform.GetChild(0).gameObject.SetActive(false);
						Basket[a].transform.GetChild(1).GetComponent<Image>().sprite = AllCreamSprite[SelectedCream];
						AllCream[SelectedCream].GetComponent<Image>().color = Color.white;
						targetCream.SetActive(false);
						GlobalData.SelectedCream[a] = SelectedCream;

						OnCandyMode();
					}
					else
					{
						targetCream.SetActive(false);
						AllCream[SelectedCream].GetComponent<Image>().color = Color.white;
					}
				}
			}
		}
	}

	void OnDragCandy()
	{
		if(targetCandy.activeSelf)
		{
			Vector3 Pos = new Vector3(mainCam.ScreenToWorldPoint(Input.mousePosition).x,mainCam.ScreenToWorldPoint(Input.mousePosition).y,0);

			//move
			if(Input.GetMouseButton(0))
			{			
				targetCandy.transform.position = Pos;
				AllCandy[SelectCandy].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
			}
			else if(Input.GetMouseButtonUp(0))
			{
				for (int a = 0; a < Basket.Length; a++)
				{
					float dist = Vector2.Distance(Pos, Basket[a].transform.GetChild(2).position);

					if(dist <= 0.5f)
					{
						if (GlobalData.IsFirtsGame.Equals(0))
						{
							Tutorial.Play("CloseTutorial");
						}

						Basket[a].transform.GetChild(2).GetChild(SelectCandy).gameObject.SetActive(true);
						AllCandy[SelectCandy].GetComponent<Image>().color = Color.white;
						targetCandy.SetActive(false);
						// Dropping the same candy type twice on a basket leaves the flag true and
						// still raises ScoreCandy.
						GlobalData.SelectedCandy[a][SelectCandy] = true;

						ScoreCandy = ScoreCandy + 1;


						if (ScoreCandy.Equals(4) && GlobalData.IsFirtsGame.Equals(0))
						{
							Tutorial.Play("Stage6step2");
						}

					}
					else
					{
						targetCandy.SetActive(false);
						AllCandy[SelectCandy].GetComponent<Image>().color = Color.white;
					}
				}
			}
		}
	}

	/// <summary>
	/// Counts baskets showing cream; when the count reaches 4, the cream palette's parent is
	/// hidden, the candy palette's parent is shown and the OK button is enabled.
	/// </summary>
	void OnCandyMode()
	{
		int score = 0;

		for (int a = 0; a < Basket.Length; a++)
		{
			if (Basket[a].transform.GetChild(1).gameObject.activeSelf)
			{
				score = score + 1;

				if (score.Equals(4))
				{
						AllCream[0].transform.parent.gameObject.SetActive(false);
						AllCandy[0].transform.parent.gameObject.SetActive(true);
					butttonOkey.SetActive(true);

					if (GlobalData.IsFirtsGame.Equals(0))
					{
						Tutorial.Play("Stage6step1");

					}


				}
			}
		}
	}

	public void StageComplite()
	{
		if (GlobalData.IsFirtsGame.Equals(0))
		{
			Tutorial.Play("CloseTutorial");
		}
	}
    #endregion
}
