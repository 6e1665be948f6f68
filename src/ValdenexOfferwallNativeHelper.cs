using UnityEngine;

public class ValdenexOfferwallNativeHelper : IValdenexOfferwallNativeHelper
{
    private AndroidJavaObject _javaObject = null;

    //Gets the Java object from the class's static instance method and keeps it
    public void CreateInstance(string className, string instanceMethod)
    {
        this._javaObject = new AndroidJavaClass(className).CallStatic<AndroidJavaObject>(instanceMethod);
    }

    //Calls the method on the kept Java object with the args
    public void Call(string methodName, object[] args)
    {
        this._javaObject.Call(methodName, args);
    }
}
