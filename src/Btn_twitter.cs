/*
 * Tries to open the profile in the native Twitter app first, then waits one second. If the game
 * was not paused in that second, it opens the web profile instead.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class Btn_twitter : MonoBehaviour
{
    /// <summary>
    /// OnApplicationPause sets this flag, and OpenTwitterPage reads it one second after opening the
    /// app link to decide whether to open the web profile.
    /// </summary>
    bool leftApp;

    public void tw()
    {
        Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
        FlurryAnalytics.logEvent("btn_twitter",false);
        leftApp   = false;
        // The coroutine is started by its name as a string, so the string must stay equal to the
        // OpenTwitterPage method name.
        StartCoroutine("OpenTwitterPage");
    }

    IEnumerator OpenTwitterPage()
    {
        Application.OpenURL( "twitter://user?screen_name=Seltenix" );
        
        // WaitForSeconds counts scaled time. A pause that happens during this second means another
        // app took the foreground.
        yield return new WaitForSeconds( 1f );
        
        if( leftApp ) {
            //the app will be left in the background when the page is opened
            leftApp   = false;
        } else {
            //if the app was not left in the background assume the native Twitter app wasn't installed
            Application.OpenURL( "https://twitter.com/Seltenix" );
        }
    }

    void OnApplicationPause()
    {
        leftApp   = true;
    }
}
