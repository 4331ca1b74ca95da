/*
 * Tries to open the page in the native Facebook app first, then waits one second. If the game was
 * not paused in that second, it opens the web page in the browser instead.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class Btn_Facebook : MonoBehaviour
{
    /// <summary>
    /// OnApplicationPause sets this flag, and OpenFacebookPage reads it one second after opening
    /// the app link to decide whether to open the web page.
    /// </summary>
    bool leftApp ;

    public void fb()
    {
        Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
        FlurryAnalytics.logEvent("btn_facebook", false);
        leftApp   = false;
        // The coroutine is started by its name as a string, so renaming OpenFacebookPage without
        // changing this string silently breaks the button.
        StartCoroutine("OpenFacebookPage");
    }

    IEnumerator OpenFacebookPage()
    {
        Application.OpenURL( "fb://profile/100000000000000" );
        
        // WaitForSeconds counts scaled time. A pause that happens during this second means another
        // app took the foreground.
        yield return new WaitForSeconds( 1f );
        
        if( leftApp ) {
            //the app will be left in the background when the page is opened
            leftApp   = false;
        } else {
            //if the app was not left in the background assume the native FB app wasn't installed
            Application.OpenURL( "https://www.facebook.com/Seltenix?fref=ts" );
        }
    }

    void OnApplicationPause()
    {
        leftApp   = true;
    }
}
