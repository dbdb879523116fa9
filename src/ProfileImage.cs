/*
 * Lets the user pick a profile picture through the plugin's gallery or camera, saves it as a PNG
 * in persistent storage, and shows it on both images. Start registers imageHandle as the plugin's
 * image delegate, so replies arriving before Start are not handled. The static LoadImageFile reads
 * the same file for other scripts.
 */
using System.IO;
using com.grepgame.android.plugin;
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;

public class ProfileImage : MonoBehaviour
{
    public Image maineMenuImage;
    public Image profileMenuImage;

    private void Start()
    {
        Koi.getInstance().imageDelegate = imageHandle;
    }

    public void openGallery()
    {
        Koi.getInstance().openGallery();
    }

    public void openCamera()
    {
        Koi.getInstance().openCamera();
    }

    private void imageHandle(string message, byte[] data)
    {
        JSONArray imageInfo = (JSONArray)JSON.Parse(message);
        JSONNode firstitem = imageInfo[0];
        int width = firstitem["width"].AsInt;
        int height = firstitem["height"].AsInt;

        // LoadImage resizes the texture to the decoded image, so the JSON width and height only
        // set the first allocation.
        Texture2D texture = new Texture2D(width, height, TextureFormat.BGRA32, false);
        texture.LoadImage(data);
        SaveImageFile(texture);

        Texture2D tex = LoadImageFile();
        Sprite spr = Sprite.Create(tex, new Rect(0, 0, texture.width, texture.height), new Vector2());
        maineMenuImage.sprite = spr;
        profileMenuImage.sprite = spr;
        // Only the decoded texture is destroyed; the reloaded one stays as the sprite's source.
        Destroy(texture);
    }

    public void SaveImageFile(Texture2D data)
    {
        File.WriteAllBytes((Application.persistentDataPath + "/ProfilePicture.png"), data.EncodeToPNG());
    }

    public static Texture2D LoadImageFile()
    {
        Texture2D tex = null;
        if (File.Exists(Application.persistentDataPath + "/ProfilePicture.png"))
        {
            var fileBytes = File.ReadAllBytes(Application.persistentDataPath + "/ProfilePicture.png");
            // A 2x2 placeholder that LoadImage resizes; without a file, null is returned.
            tex = new Texture2D(2, 2);
            tex.LoadImage(fileBytes);
        }

        return tex;
    }
}
