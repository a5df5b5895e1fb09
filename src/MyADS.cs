/*
 * Downloads one icon per URL in wwwIcon, one after another, and shows each in the Image with the
 * same index; OpenUrl opens whatever link it is given.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MyADS : MonoBehaviour {

    public string[] wwwIcon;
    public Image[] sprite;
    int _currentDay;

    private void Start()
    {
        StartCoroutine(LoadImageUrl());
    }

    public IEnumerator LoadImageUrl()
    {
        for (int i = 0; i < wwwIcon.Length; i++)
        {
            WWW www = new WWW(wwwIcon[i]);

            // Wait for download to complete
            yield return www;

            // assign texture; a failed download leaves the slot as it is
            if (string.IsNullOrEmpty(www.error))
            {
                Texture2D texture = www.texture;
                // The sprite covers the whole texture with its pivot at (0.1, 0.1); white colour
                // shows it untinted.
                sprite[i].sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.1f, 0.1f));
                sprite[i].color = Color.white;
            }
            www.Dispose();
        }
    }

    public void OpenUrl(string _url)
    {
        Application.OpenURL(_url);
    }
}
