/*
 * Downloads advert banner textures and applies them to this object's materials. Awake attaches an
 * ImageListDownloader whose callback, AdvertIsLoaded, starts one TextureDownloader for each banner
 * that has a non-empty URL. Each downloader calls ImageIsLoaded with its texture and banner key.
 * ImageIsLoaded puts that texture on the first material whose name starts with the key, ignoring
 * case.
 */
using UnityEngine;

public class ShowAdvert : MonoBehaviour {


    TextureDownloader.Callback textureDownloaded = null;
    ImageListDownloader.Callback advertDownloaded = null;





    public void ImageIsLoaded(Texture2D loadedTexture, string key)
    {
        foreach (Material mat in renderer.materials)
        {
            // Only a prefix match is needed, so a material named "Banner1 (Instance)" matches the
            // key "banner1".
            if (mat.name.ToLower().StartsWith(key.ToLower()))
            {
                mat.mainTexture = loadedTexture;
                break;
            }
        }
    }


    public void AdvertIsLoaded(Advert advert)
    {
        foreach (Advert.Banner banner in advert.Banners)
        {
            if (!banner.Url.Equals(string.Empty))
            {
                // The delegate is rebuilt for each banner, so each downloader gets a callback that
                // holds only ImageIsLoaded.
                textureDownloaded = null;
                textureDownloaded += this.ImageIsLoaded;
                TextureDownloader tDownloader = gameObject.AddComponent<TextureDownloader>();
                tDownloader.url = banner.Url;
                tDownloader.localPath = "advert";            
                tDownloader.cb = textureDownloaded;
                tDownloader.key = banner.KeyName;
                tDownloader.bufferSize = 1024 * 100;
            }
        }
    }



    void Awake()
    {
        ImageListDownloader imageListDownloader = gameObject.AddComponent<ImageListDownloader>();
        advertDownloaded = null;
        advertDownloaded += this.AdvertIsLoaded;
        imageListDownloader.cb = advertDownloaded;
    }
}
