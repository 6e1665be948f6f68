using UnityEngine;

public class ValdenexOfferwallAgent : MonoBehaviour
{
    public string apiKeyAndroid = null;
    //Each item is key:value
    public string[] parameters = null;
    public bool debugMode = false;

    //Start of the plugin: on Android the native object is created and this config is read
    private void Awake()
    {
        ValdenexOfferwallAndroid.Instance().SetNativeHelper(new ValdenexOfferwallNativeHelper());
    }
}
