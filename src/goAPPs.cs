/*
 * Each method opens one fixed external address through Application.OpenURL, handed to the system
 * from a UI button. Three use the store scheme to show other apps, and three open social-network
 * pages.
 */
using UnityEngine;

public class goAPPs : MonoBehaviour {


    public void goAPP1()
    {
        Application.OpenURL("market://details?id=com.velmerix.carcodes");
    }   

    public void goAPP2()
    {
        Application.OpenURL("market://details?id=com.calvaza.pdd");
    }    

    public void goAPP3()
    {
        Application.OpenURL("https://vk.com/calvaza");
    }  

    public void goAPP4()
    {
        Application.OpenURL("https://www.facebook.com/groups/000000000000000/");
    }   

    public void goAPP5()
    {
        Application.OpenURL("https://twitter.com/calvaza");
    }     

    public void goAPP6()
    {
        Application.OpenURL("market://details?id=com.calvaza.pdd2");
    }

}
