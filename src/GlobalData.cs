/*
 * Static state shared by all scenes for the whole process: ingredient, basket, cream and candy
 * choices as indexes into sprite arrays, the current stage, the first-game flag and the object a
 * rewarded video will hide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class GlobalData {

    public static int[] SelectedIngredients = new int[6] { 1, 3, 2, 4, 0, 5 };

    public static int[] SelectedBasket = new int[4] { 3, 4, 2, 7 };

    public static int[] SelectedCream = new int[9];

    public static List<bool>[] SelectedCandy = new List<bool>[4] 
                            { new List<bool> { false, false, false, false, false },
                              new List<bool> { false, false, false, false, false },
                              new List<bool> { false, false, false, false, false },
                              new List<bool> { false, false, false, false, false }};

    public static Color colorTesto;
    public static int numberStage = -1;
    public static int IsFirtsGame = 0;

    public static GameObject CloseObjectRewardedVideo;

    /// <summary>
    /// Must be started through a MonoBehaviour's StartCoroutine; it waits _time seconds, then sets
    /// the object's active state.
    /// </summary>
    public static IEnumerator OnActiveSelf(bool _enabled, GameObject _object, float _time)
    {
        yield return new WaitForSeconds(_time);
        _object.SetActive(_enabled);
    }
}
