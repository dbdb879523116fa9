/*
 * At start, loads the saved profile picture, if any, and sets one sprite built from it on both
 * images; without a saved file nothing changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitializeProperties : MonoBehaviour
{
    public Image profileImage;
    public Image profileMenuImage;

    // Start is called before the first frame update
    void Start()
    {
        Texture2D tex = ProfileImage.LoadImageFile();
        if (tex != null)
        {
            Sprite spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2());
            profileImage.sprite = spr;
            profileMenuImage.sprite = spr;
        }
    }
}
