using UnityEngine;
using System;
using System.Collections.Generic;

public class ValdenexOfferwallAndroid
{
    private const string RM_CLASS = "o";
    private const string RM_INSTANCE = "i";
    private const string RM_INIT = "a";
    private const string RM_OPEN = "b";
    private const string RM_ON_DESTROY = "d";

    private IValdenexOfferwallNativeHelper _nativeHelper = null;

    private ValdenexOfferwallAndroid()
    {
        // Singleton
    }

    //Initializing the singleton instance to null
    private static ValdenexOfferwallAndroid _instance = null;

    //Method to grab config from our ValdenexOfferwallAgent script
    private void GrabConfigFromAgent()
    {
        // This is non-null only once Instance() has created the singleton.
        if (_instance == null)
        {
            return;
        }
        GameObject agentObj = GameObject.Find("ValdenexOfferwallAgent");
        if (agentObj != null)
        {
            ValdenexOfferwallAgent agentScript = agentObj.GetComponent<ValdenexOfferwallAgent>();
            if (agentScript != null)
            {
                //Grab config from the unity agent script here
                if (agentScript.apiKeyAndroid != null)
                {
                    // The trimmed key is written back onto the scene component, not kept in a
                    // local copy.
                    agentScript.apiKeyAndroid = agentScript.apiKeyAndroid.Trim();
                }
                if (agentScript.apiKeyAndroid != null && agentScript.apiKeyAndroid != String.Empty)
                {
                    // A key that is empty or only whitespace after trimming means Init is never
                    // called, and the native side stays uninitialised.
                    Init(agentScript.apiKeyAndroid, getParamsFromInputArray(agentScript.parameters), agentScript.debugMode);
                }
            }
        }
    }

    //Method that checks if an instance already exists else returns it to the caller
    public static ValdenexOfferwallAndroid Instance()
    {
        if (_instance == null)
        {
            _instance = new ValdenexOfferwallAndroid();
        }
        return _instance;
    }

    //Set native helper for Android
    public void SetNativeHelper(IValdenexOfferwallNativeHelper helper)
    {
        this._nativeHelper = helper;
        // Off Android the helper is stored, but no native object is created and no config is read.
        if (Application.platform == RuntimePlatform.Android && _nativeHelper != null)
        {
            this._nativeHelper.CreateInstance("com.welsavo.u3d.plugins.valdenex.offerwall.o", RM_INSTANCE);
            // Config is read only after the native instance exists, so the Init call it may
            // trigger has an object to call into.
            GrabConfigFromAgent();
        }
    }

    //C# to java conversion method for init
    public void Init(string apiKey, Dictionary<string, string> parameters, bool debugMode)
    {
        //Calling native android
        if (Application.platform == RuntimePlatform.Android && _nativeHelper != null)
        {
            if (apiKey == null)
            {
                apiKey = "";
            }

            //Run through parameters array
            List<string> retItems = new List<string>();
            List<string> paramKeys;
            int i;
            string key, value;
            if (parameters != null && parameters.Count > 0)
            {
                paramKeys = new List<string>(parameters.Keys);
                for (i = 0; i < paramKeys.Count; i++)
                {
                    key = paramKeys[i];
                    // Null keys and null values are dropped rather than sent as empty pairs.
                    if (key != null)
                    {
                        value = parameters[key];
                        if (value != null)
                        {
                            //URL encode these strings
                            retItems.Add(URLEncode(key) + "=" + URLEncode(value));
                        }
                    }
                }
            }

            // With no usable parameters, an empty array is passed rather than null.
            this._nativeHelper.Call(RM_INIT, new object[] { apiKey, retItems.ToArray(), debugMode });
        }
    }

    //C# to java conversion method for open
    public void Open()
    {
        //Calling native android
        if (Application.platform == RuntimePlatform.Android && _nativeHelper != null)
        {
            this._nativeHelper.Call(RM_OPEN, new object[0]);
        }
    }

    //C# to java conversion method for releasing webview instance
    public void onDestroy()
    {
        //Calling native android
        if (Application.platform == RuntimePlatform.Android && _nativeHelper != null)
        {
            this._nativeHelper.Call(RM_ON_DESTROY, new object[0]);
        }
    }

    //Method to retrieve parameters dictionary from string array
    //example:[message:I am here!]
    private Dictionary<string, string> getParamsFromInputArray(string[] paramsArray)
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        if (paramsArray != null && paramsArray.Length > 0)
        {
            for (int i = 0; i < paramsArray.Length; i++)
            {
                string item = paramsArray[i];
                if (item != null)
                {
                    string[] splitStr = item.Split(new string[] { ":" }, 2, System.StringSplitOptions.None);
                    if (splitStr != null && splitStr.Length > 1)
                    {
                        // Split at the first colon only, so "a:b:c" yields key "a" and value "b:c",
                        // and an item with no colon is skipped. A repeated key keeps its last value.
                        dict[splitStr[0]] = splitStr[1];
                    }
                }
            }
        }
        return dict;
    }

    // URL encoding for native android URL decoder implementation...
    private string URLEncode(string src)
    {
        // A null input yields an empty string.
        string ret = "";
        if (src != null)
        {
            ret = System.Uri.EscapeDataString(src);
        }
        return ret;
    }
}
