/*
 * On Awake, attaches a new ImageListDownloader to this object with caching turned off and assigns
 * it no callback.
 */
using UnityEngine;

public class CheckBannersVersion : MonoBehaviour {
    ImageListDownloader.Callback advertDownloaded = null;

    void Awake()
    {
        getBannersList();
    }


    void getBannersList()
    {
        ImageListDownloader imageDownloader = gameObject.AddComponent<ImageListDownloader>();
        imageDownloader.cache = false;
    }
}
