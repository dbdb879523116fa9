// Stand-in for the phone's gallery and camera plugin: the picture "picked" is the PNG file named
// by the environment variable GALLERY_PICTURE; with no such file the user cancelled.
using System;
using System.IO;
using UnityEngine;

namespace com.grepgame.android.plugin
{
    public class Koi
    {
        static Koi instance;

        /// <summary>Gets the picture: a JSON array with its width and height, and its bytes.</summary>
        public Action<string, byte[]> imageDelegate;

        public static Koi getInstance() => instance ??= new Koi();

        public void openGallery() => Pick();
        public void openCamera() => Pick();

        void Pick()
        {
            string path = Environment.GetEnvironmentVariable("GALLERY_PICTURE");
            byte[] data = File.Exists(path) ? File.ReadAllBytes(path) : null;
            if (!Texture2D.PngSize(data, out int width, out int height))
            {
                Console.WriteLine("[gallery] no picture picked");
                return;
            }
            imageDelegate?.Invoke("[{\"width\":" + width + ",\"height\":" + height + "}]", data);
        }

        internal static void Reset() => instance = null;
    }
}
