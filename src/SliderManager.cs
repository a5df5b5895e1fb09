/*
 * Animates two horizontal carousels, one for creams and one for candies, and only an active
 * carousel is animated. Move steps a selected index left or right with wraparound. Each frame,
 * Update eases the content container toward a stored x for that index and resizes each child by
 * its distance from the selection. Children are collected once at Start, so one index picks both
 * the container position and the child to enlarge.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SliderManager : MonoBehaviour 
{
	public Transform ContentCream;
	public Transform ContentCandy;

	/// <summary>
	/// Both selections start at 0, the first entry of each position table.
	/// </summary>
	private int SelectedObjectCream;
	private int SelectObjectCandy;

	/// <summary>
	/// Container x targets per selected index: six for creams and five for candies; Move wraps
	/// within these lengths.
	/// </summary>
	private float[] posXCream;
	private float[] posXCandy;

	private List<Transform> objectsCream = new List<Transform>();
	private List<Transform> objectsCandy = new List<Transform>();

	void Start () 
	{
		Init();
	}

#region Private
	
	void Init ()
	{
		posXCream = new float[6] { 1.53f, 0.53f, 0.18f, -0.15f, -0.5f, -1.5f };
		posXCandy = new float[5] { 1.2f, 0.3f, -0.07f, -0.3f, -1.2f };

		// Hierarchy order sets item order, matching the index Move changes.
		for (int a = 0; a < ContentCream.childCount; a++)
		{
			objectsCream.Add(ContentCream.GetChild(a));
		}

		for (int a = 0; a < ContentCandy.childCount; a++)
		{
			objectsCandy.Add(ContentCandy.GetChild(a));
		}
	}

	void Update () 
	{
		SliderManagerMoveCream();
		SliderManagerMoveCandy();
	}

	void SliderManagerMoveCream()
	{
		if (ContentCream.gameObject.activeSelf)
		{
			// Lerp with t = Time.deltaTime*5 closes a fixed share of the gap each frame; at 60 fps
			// t ≈ 0.083, so a container at x = 0 heading for 1.53 reaches about 0.13 after one
			// frame. Assigning the Vector2 to position sets z to 0.
			ContentCream.transform.position = Vector2.Lerp(ContentCream.transform.position, new Vector2(posXCream[SelectedObjectCream], ContentCream.transform.position.y), Time.deltaTime * 5);

			for (int a = 0; a < objectsCream.Count; a++)
			{
				Vector2 size;

				// The selected item grows toward 180×180, its direct neighbours (index difference
				// of 1) toward 100×100, and all others shrink toward 0, with the same factor; e.g.
				// a selected item 100 wide becomes about 106.7 on the next frame at 60 fps.
				if (a.Equals(SelectedObjectCream))
				{
					size = Vector2.Lerp(new Vector2(objectsCream[a].GetComponent<RectTransform>().rect.width, objectsCream[a].GetComponent<RectTransform>().rect.height), new Vector2(180, 180), Time.deltaTime * 5);

					objectsCream[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
					objectsCream[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);
				}
				else
				{
					if (a < SelectedObjectCream)
					{
						//sopra
						if (a - SelectedObjectCream == -1)
						{
							size = Vector2.Lerp(new Vector2(objectsCream[a].GetComponent<RectTransform>().rect.width, objectsCream[a].GetComponent<RectTransform>().rect.height), new Vector2(100, 100), Time.deltaTime * 5);

							objectsCream[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
							objectsCream[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);
						}
						else
						{
							size = Vector2.Lerp(new Vector2(objectsCream[a].GetComponent<RectTransform>().rect.width, objectsCream[a].GetComponent<RectTransform>().rect.height), new Vector2(0, 0), Time.deltaTime * 5);

							objectsCream[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
							objectsCream[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);
						}
					}
					else if (a > SelectedObjectCream)
					{
						//sotto
						if (a - SelectedObjectCream == 1)
						{
							size = Vector2.Lerp(new Vector2(objectsCream[a].GetComponent<RectTransform>().rect.width, objectsCream[a].GetComponent<RectTransform>().rect.height), new Vector2(100, 100), Time.deltaTime * 5);

							objectsCream[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
							objectsCream[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);
						}
						else
						{
							size = Vector2.Lerp(new Vector2(objectsCream[a].GetComponent<RectTransform>().rect.width, objectsCream[a].GetComponent<RectTransform>().rect.height), new Vector2(0, 0), Time.deltaTime * 5);

							objectsCream[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
							objectsCream[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);
						}
					}
				}
			}
		}
	}

	void SliderManagerMoveCandy()
	{
		if (ContentCandy.gameObject.activeSelf)
		{
			// Same easing for candies, using posXCandy and the candy selection.
			ContentCandy.transform.position = Vector2.Lerp(ContentCandy.transform.position, new Vector2(posXCandy[SelectObjectCandy], ContentCandy.transform.position.y), Time.deltaTime * 5);

			for (int a = 0; a < objectsCandy.Count; a++)
			{
				Vector2 size;

				// Candies follow the same size rule as creams: 180 for the selection, 100 for
				// neighbours, 0 for the rest.
				if (a.Equals(SelectObjectCandy))
				{
					size = Vector2.Lerp(new Vector2(objectsCandy[a].GetComponent<RectTransform>().rect.width, objectsCandy[a].GetComponent<RectTransform>().rect.height), new Vector2(180, 180), Time.deltaTime * 5);

					objectsCandy[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
					objectsCandy[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);
				}
				else
				{
					if (a < SelectObjectCandy)
					{
						//sopra
						if (a - SelectObjectCandy == -1)
						{
							size = Vector2.Lerp(new Vector2(objectsCandy[a].GetComponent<RectTransform>().rect.width, objectsCandy[a].GetComponent<RectTransform>().rect.height), new Vector2(100, 100), Time.deltaTime * 5);

							objectsCandy[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
							objectsCandy[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);
						}
						else
						{
							size = Vector2.Lerp(new Vector2(objectsCandy[a].GetComponent<RectTransform>().rect.width, objectsCandy[a].GetComponent<RectTransform>().rect.height), new Vector2(0, 0), Time.deltaTime * 5);

							objectsCandy[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
							objectsCandy[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);
						}
					}
					else if (a > SelectObjectCandy)
					{
						//sotto
						if (a - SelectObjectCandy == 1)
						{
							size = Vector2.Lerp(new Vector2(objectsCandy[a].GetComponent<RectTransform>().rect.width, objectsCandy[a].GetComponent<RectTransform>().rect.height), new Vector2(100, 100), Time.deltaTime * 5);

							objectsCandy[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
							objectsCandy[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);
						}
						else
						{
							size = Vector2.Lerp(new Vector2(objectsCandy[a].GetComponent<RectTransform>().rect.width, objectsCandy[a].GetComponent<RectTransform>().rect.height), new Vector2(0, 0), Time.deltaTime * 5);

							objectsCandy[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
							objectsCandy[a].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);
						}
					}
				}
			}
		}
	}
#endregion

#region Public

	/// <summary>
	/// Takes "Left" or "Right"; any other string changes nothing. The cream carousel wins when
	/// active, and candies move only while the cream content is inactive.
	/// </summary>
	public void Move(string _type)
	{
		if (ContentCream.gameObject.activeSelf)
		{
			switch (_type)
			{
				case "Left":
					// Left from 0 wraps to the last position, index 5 for creams.
					if (SelectedObjectCream <= 0)
					{
						SelectedObjectCream = posXCream.Length - 1;
					}
					else
					{
						SelectedObjectCream = SelectedObjectCream - 1;
					}
					break;

				case "Right":
					// Right from the last position wraps back to 0.
					if (SelectedObjectCream >= posXCream.Length - 1)
					{
						SelectedObjectCream = 0;
					}
					else
					{
						SelectedObjectCream = SelectedObjectCream + 1;
					}

					break;
			}
		}
		else if (ContentCandy.gameObject.activeSelf)
		{
			switch (_type)
			{
				case "Left":
					// The same wraparound for candies, where Left from 0 goes to index 4.
					if (SelectObjectCandy <= 0)
					{
						SelectObjectCandy = posXCandy.Length - 1;
					}
					else
					{
						SelectObjectCandy = SelectObjectCandy - 1;
					}
					break;

				case "Right":
					if (SelectObjectCandy >= posXCandy.Length - 1)
					{
						SelectObjectCandy = 0;
					}
					else
					{
						SelectObjectCandy = SelectObjectCandy + 1;
					}       

                    break;
             }
        }
    }

    #endregion
}
