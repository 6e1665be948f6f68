//Native side of the offerwall, as ValdenexOfferwallAndroid calls it
public interface IValdenexOfferwallNativeHelper
{
    void CreateInstance(string className, string instanceMethod);

    void Call(string methodName, object[] args);
}
