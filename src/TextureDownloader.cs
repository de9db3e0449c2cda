/*
 * Loads an image from url into a Texture2D. The file is cached under persistentDataPath/localPath,
 * named by the url's last path segment, and a cached file is read instead of downloaded. The file
 * is read in bufferSize chunks, one per frame, or all at once when bufferSize is 0 or less. After
 * a successful load, the texture goes to cb with key and the component removes itself.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using System.IO;

public class TextureDownloader : MonoBehaviour {
	
	public delegate void Callback(Texture2D loadedTexture, string key ); // El string se usa para recoger la key que se le ha pasado desde la llamada
	public string url;
	public string localPath;
	public Callback cb;
	public string key;
	public int bufferSize;
	
	/// <summary>
	/// Each of SHA-512's 64 hash bytes becomes two lowercase hex digits, so the result is 128
	/// characters long.
	/// </summary>
	public string GetSHA512HashString(string unhashed) {
		byte[] s = Encoding.ASCII.GetBytes(unhashed);
		SHA512 sha512 = SHA512.Create();
		byte[] hash = sha512.ComputeHash(s);
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < hash.Length; i++) {
			sb.Append(hash[i].ToString("x2"));
		}
		return sb.ToString();
	}
	
	IEnumerator renderWebImage() {
		// Spaces are replaced with '+' only for urls that start with http.
		if (url.StartsWith ("http")) {
			url = url.Replace (" ", "+");
		}
		string folder = Path.Combine (Application.persistentDataPath, localPath);
		System.IO.Directory.CreateDirectory(folder);
		int slash = url.LastIndexOf('/');
		// The cache name is the text after the last '/'. For example, a/b/c.png is stored as
		// c.png.
		string bannerName = url.Substring (slash + 1, url.Length - slash - 1);
		string loadedImagePath = Path.Combine (folder, bannerName);
		yield return null;
		if (!System.IO.File.Exists (loadedImagePath)) {
			WWW www = new WWW (url);
			yield return www;
			if (www.error == null) {
				byte[] imgBytes = www.bytes;
				FileStream fs = new FileStream(loadedImagePath,System.IO.FileMode.Create);
				fs.Write(imgBytes,0,imgBytes.Length);
				fs.Close();
			}
		}
		yield return null;

		Texture2D t2d = null;
		if (System.IO.File.Exists (loadedImagePath)) {
			FileStream fs = System.IO.File.OpenRead(loadedImagePath); 
			yield return fs;
			// An empty file is deleted and the coroutine ends without a callback, so the next run
			// downloads the image again.
			if(fs==null || fs.Length ==0){
				if(fs!=null) fs.Close();
				System.IO.File.Delete(loadedImagePath);
				yield break;
			}
			int i = 0;
			
			byte[] original = new byte[fs.Length];
			byte[] buffer;
			if(bufferSize >0){
				buffer = new byte[bufferSize];
			}else  {
				buffer = new byte[fs.Length];
			}
			// For every buffer-full of bytes:
			if(bufferSize >0){
				int read;
				while((read = fs.Read(buffer, 0, buffer.Length)) > 0) {
					// For every byte in the buffer:
					for(int b = 0; b < read; b++) {
						// Chunk i lands at offset bufferSize*i. For example, 10 bytes with
						// bufferSize 4 fill offsets 0, 4 and 8, and the last read is 2 bytes.
						original[bufferSize*i+b] = buffer[b];
					}
					i++;
					yield return null;
				}
			}else {
				fs.Read(original, 0, (int)fs.Length);
			}
			
			
			fs.Close();
			// This is a 1x1 placeholder. LoadImage resizes it to the decoded image.
			t2d = new Texture2D(1,1,TextureFormat.RGB24, false);
			yield return t2d;
			t2d.LoadImage(original);
			yield return null;
			if(cb!=null){
				cb(t2d, key);
			}
			Destroy(this);
		}
		
	}
	
	
	
	void Start()
	{
		StartCoroutine("renderWebImage");
	}
}
