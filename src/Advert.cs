/*
 * Holds advert data as plain settable properties: a float version and a list of banners, each
 * banner carrying a key name and a URL string; nothing here fills or checks them.
 */
using UnityEngine;
using System.Collections.Generic;

public class Advert {

    private float version;
    private List<Banner> banners;

    public class Banner
    {
        private string keyName;
        private string url;

        public string KeyName { get { return keyName; } set { keyName = value; } }
        public string Url { get { return url; } set { url = value; } }
    }

    public float Version { get { return version; } set { version = value; } }
    public List<Banner> Banners { get { return banners; } set { banners = value; } }



}
