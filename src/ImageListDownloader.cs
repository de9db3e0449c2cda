using UnityEngine;
using System.Collections;
using System.IO;

public class ImageListDownloader : MonoBehaviour {
	
	public delegate void Callback(Advert advert);
	public Callback cb;
	private string path = GlobalConstants.ADVERTS_XML_URL;
	private string localPath;  //aqui estara la ruta local donde se guardaran los banners
	public bool cache = true; // Si esta marcado como true, llama al cb con los datos del array obtenidos cacheados

	public void ImagesFileListLoaded() {
	}

	IEnumerator GetFileList() {
		string xmlLocalPath = Path.Combine (localPath, "banners.xml");
		Advert localAdvert = getLocalAdvert(xmlLocalPath);
		if(cache && localAdvert != null){
			//Llama al parser y coge las imagenes que necesita cargar
			cb(localAdvert);
		}
		else
		{
			WWW www = new WWW(WWW.UnEscapeURL(path));
			yield return www;
			
			if(www.error == null) {
				string theXmlString = www.text;

				//Guarda el xml que has cargado en local y actualiza local por posible nueva versión
				System.IO.Directory.CreateDirectory(localPath);
				Advert newAdvert = ResourceXmlLoader<Advert>.loadContainerFromContent (theXmlString);
				if(localAdvert !=null && localAdvert.Version<newAdvert.Version){
					System.IO.Directory.Delete (localPath,true); // Si se actualiza el xml se borran todas las imagenes del directorio (no se sabe si habra sustitucion de imagenes en el mismo xml)
					System.IO.Directory.CreateDirectory(localPath);
				}
				System.IO.File.WriteAllText (xmlLocalPath, theXmlString);
				if(cb != null){
					//Llama al parser y coge las imagenes que necesita cargar
					cb(newAdvert);
				}
			} else {
				Debug.LogError("Error on WWW: " + www.error);
			}
		}
		Destroy (this);
	}

	private Advert getLocalAdvert(string xmlLocalPath){
		Advert response = null;
		if(System.IO.File.Exists(xmlLocalPath)){
			response = ResourceXmlLoader<Advert>.loadContainerFromPersistent (xmlLocalPath);
		}
		return response;
	}

	void Start() {
		// The persistent path may not be read from a component's constructor, where field initializers run.
		localPath = Path.Combine(Application.persistentDataPath , "advert");
		StartCoroutine(GetFileList());
	}
}
