/*
 * Writes an encoded texture to the app's persistent data folder. On Android, it then registers the
 * file with the gallery through a Java plugin, polling until the plugin reports a result. FilePath
 * and CurrentSaveState expose the last save's path and outcome to the caller.
 */
using System.Collections;
using System.IO;
using UnityEngine;

namespace Wellano.Xeno.Screenshot {
    public static class TextureWriter {
        private static AndroidJavaClass saveToGallery = null;
        private static AndroidJavaObject context = null;

        public static string FilePath { get; private set; }
        public static SaveState CurrentSaveState { get; private set; }

        /// <summary>
        /// The Java class and the current activity are looked up once, and only on Android; on
        /// other platforms both stay null and SaveInternal skips the gallery step.
        /// </summary>
        static TextureWriter() {
        if (Application.platform == RuntimePlatform.Android) {
        saveToGallery = new AndroidJavaClass("com.soygames.savetogallery.SaveToGallery");
        context = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        }

        public static IEnumerator Save(Texture2D texture, string fileName, ImageType imageType) {
            byte[] bytes;
            string extension;
            // Any ImageType other than PNG is encoded as JPG.
            if (imageType == ImageType.PNG) {
                bytes = texture.EncodeToPNG();
                extension = ".png";
            } else {
                bytes = texture.EncodeToJPG();
                extension = ".jpg";
            }
            // Example: fileName "shot" with PNG gives persistentDataPath + "/shot.png".
            string path = Application.persistentDataPath + "/" + fileName + extension;
            FilePath = path;
            yield return SaveInternal(bytes, path);
        }

        private static IEnumerator SaveInternal(byte[] bytes, string path) {
            CurrentSaveState = SaveState.NOTSAVED;
            var count = 0;
            File.WriteAllBytes(path, bytes);
            // Polls every 0.5 s while the state is NOTSAVED; the plugin's int is cast directly to
            // SaveState. Passes 1 to 30 query the plugin, and pass 31 sets TIMEOUT, so there are
            // at most 30 queries and 15.5 s of waiting. On other platforms the loop is skipped and
            // the state stays NOTSAVED.
            while (saveToGallery != null && CurrentSaveState == SaveState.NOTSAVED) {
                if (++count > 30) {
                    CurrentSaveState = SaveState.TIMEOUT;
                } else {
                    CurrentSaveState = (SaveState)saveToGallery.CallStatic<int>("addImageToGallery", context, path);
                }
                yield return new WaitForSeconds(0.5f);
            }
        }
    }
}
