/*
 * Shares a screenshot of the current screen to Twitter through the SPTwitter plugin and to
 * Facebook through the FB SDK. Each network follows the same path: a button press logs in if
 * needed, the screen is captured at the end of a frame, an editable text dialog opens, and the
 * dialog's text is posted with the picture. The showingFBMenu and showingTwitterMenu flags let
 * only one flow start at a time. The facebookPost and twitterPost flags record a successful post
 * and keep that network's button hidden afterwards.
 */
using System.Collections;
using UnityEngine;

public class SocialFeedDialogController : MonoBehaviour
{
    /// <summary>
    /// Becomes true only in Callback after an error-free Facebook response.
    /// </summary>
    public bool facebookPost;
    private bool twitterPost;

    private WWWForm wwwForm;

    public GameObject facebookShareButton;
    public GameObject shareTwitterButton;
    public GuiTextController feedDialogImage;
    public GuiTwitterFeedController feedTwitterDialogImage;


    /// <summary>
    /// Both press handlers do nothing unless both flags are false.
    /// </summary>
    public bool showingFBMenu;
    public bool showingTwitterMenu;

    private void Awake()
    {
        facebookPost = false;
        // The plugin reports each result by event name, so these handlers must be registered
        // before Init or AuthenticateUser runs.
        SPTwitter.instance.addEventListener("twitter_inited", OnInit);
        SPTwitter.instance.addEventListener("authentication_succeeded", OnAuth);
        SPTwitter.instance.addEventListener("authentication_failed", OnFailed);
        SPTwitter.instance.addEventListener("post_succeeded", OnTwitterPost);
        SPTwitter.instance.addEventListener("post_failed", OnPostFailed);
        
        SPTwitter.instance.Init();
    }

    void Update ()
    {
	
    }
	

    public void TwitterShareButtonPressed()
    {
        // Both buttons are hidden while the flow runs; OnFailed, OnPostFailed or the cancel handler
        // shows them again.
        if(!showingFBMenu && !showingTwitterMenu)
        {
            facebookShareButton.SetActive(false);
            shareTwitterButton.SetActive(false);
            showingTwitterMenu = true;
            Debug.Log("Twitter share button pressed");
            if (!SPTwitter.instance.IsAuthed)
            {
                ConnectTwitter();
            }
            else
            {
                PostNativeScreenshot();
            }
        }
    }

    public void ConnectTwitter()
    {
       SPTwitter.instance.AuthenticateUser();
    }

    void OnInit()
    {
        
    }

    /// <summary>
    /// Shows the Twitter dialog after login, the same path TwitterShareButtonPressed takes when the
    /// user is already authenticated.
    /// </summary>
    void OnAuth()
    {
        if(!facebookPost)
        {
            facebookShareButton.SetActive(false);
        }
        shareTwitterButton.SetActive(false);
        PostNativeScreenshot();
    }

    void OnFailed()
    {
        if (!facebookPost)
        {
            facebookShareButton.SetActive(true);
        }
        shareTwitterButton.SetActive(true);
        Debug.Log("login error");
        showingTwitterMenu = false;
    }

    void OnPostFailed()
    {
        shareTwitterButton.SetActive(true);
        if(!facebookPost)
        {
            facebookShareButton.SetActive(true);
        }
        showingTwitterMenu = false;
    }

    void OnTwitterPost()
    {
        twitterPost = true;
        if (!facebookPost)
        {
            facebookShareButton.SetActive(true);
        }
    }
    
    private void PostNativeScreenshot()
    {
        StartCoroutine(PostTWScreenshot());
    }

    /// <summary>
    /// Opens the Twitter text dialog one frame end later and releases the Twitter lock; the actual
    /// capture happens in postToTwitter.
    /// </summary>
    private IEnumerator PostTWScreenshot()
    {
        yield return new WaitForEndOfFrame();
        feedTwitterDialogImage.transform.gameObject.SetActive(true);
        showingTwitterMenu = false;
        if (!facebookPost)
        {
            facebookShareButton.SetActive(true);
        }
    }

    public void postToTwitter()
    {
        StartCoroutine(MakeScreenshotAndPostToTwitter());
        showingTwitterMenu = false;
    }

    private IEnumerator MakeScreenshotAndPostToTwitter()
    {
        // The dialog and Facebook button are hidden before waiting, so the frame read below is
        // rendered without them.
        feedTwitterDialogImage.transform.gameObject.SetActive(false);

        facebookShareButton.SetActive(false);
        Debug.Log("twitter: "+facebookShareButton);
        Debug.Log("feedTwitterDialogImage: " +feedTwitterDialogImage);

        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        // For a 1920x1080 screen this reads 1920x1080 RGB24 pixels from the finished frame, which
        // ReadPixels can only do after WaitForEndOfFrame.
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();


        Debug.Log(feedTwitterDialogImage.stringToEdit);
        // The success or failure arrives later through the post_succeeded or post_failed handler.
        SPTwitter.instance.Post(feedTwitterDialogImage.stringToEdit, tex);

        Destroy(tex);

    }

    public void cancellTwitterFeed()
    {
        Debug.Log("boton cancelar tocado");
        showingTwitterMenu = false;
        if (!facebookPost)
        {
            facebookShareButton.SetActive(true);
        }
        shareTwitterButton.SetActive(true);
        feedTwitterDialogImage.transform.gameObject.SetActive(false);
    }

    public void FacebookShareButtonPressed()
    {
        if(!showingFBMenu && !showingTwitterMenu)
        {
            showingFBMenu = true;

            if(!FB.IsLoggedIn)
            {
                CallFBLogin();
            }
            else
            {
                StartCoroutine(TakeScreenshot());
            }
        }
    }

    private void CallFBLogin()
    {
        FB.Login("email,publish_actions", LoginCallback);
    }
    
    /// <summary>
    /// Success is judged by FB.IsLoggedIn, not by the result object; on failure the lock is
    /// released so the button works again.
    /// </summary>
    void LoginCallback(FBResult result)
    {
        if(FB.IsLoggedIn)
        {
            StartCoroutine(TakeScreenshot());
        }
        else
        {
            showingFBMenu = false;
        }
    }

    private IEnumerator TakeScreenshot()
    {
        facebookShareButton.SetActive(false);
        shareTwitterButton.SetActive(false);
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        // The PNG bytes are held in the wwwForm field until the user confirms in the dialog.
        byte[] screenshot = tex.EncodeToPNG();
        Destroy(tex);

        // PostToFacebbok reads this form, so it must only be reached after this coroutine has run.
        wwwForm = new WWWForm();
        wwwForm.AddBinaryData("image",screenshot, "FrontonResult.png");

        feedDialogImage.transform.gameObject.SetActive(true);

    }

    public void PostToFacebbok()
    {
        // Adds the text from the dialog.
        wwwForm.AddField("message", feedDialogImage.stringToEdit);
        
        FB.API("me/photos", Facebook.HttpMethod.POST, Callback, wwwForm);
        
        feedDialogImage.transform.gameObject.SetActive(false);
        showingFBMenu = false;
        if(!twitterPost)
        {
            shareTwitterButton.SetActive(true);
        }
    }

    private void Callback(FBResult response)
    {
        Debug.Log(response.Text);
        showingFBMenu = false;
        // On error, facebookPost stays false and the Facebook button returns so the user can
        // retry.
        if(response.Error == null)
        {
            facebookPost = true;
        }
        else
        {
            facebookShareButton.SetActive(true);
        }

    }

    /// <summary>
    /// Closes the Facebook dialog without posting; each network's button returns only if nothing was
    /// posted to it yet.
    /// </summary>
    public void cancellFeed()
    {
        Debug.Log("boton cancelar tocado");
        showingFBMenu = false;
        if(!twitterPost)
        {
            shareTwitterButton.SetActive(true);
        }
        if(!facebookPost)
        {
            facebookShareButton.SetActive(true);
        }
        feedDialogImage.transform.gameObject.SetActive(false);
    }
}
