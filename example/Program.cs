using System.Linq;
using UnityEngine;

public class Program
{
    //Does the engine's part: the agent in the scene with the key and parameters given, its Awake; then a game's calls
    public static void Main(string[] args)
    {
        Application.platform = RuntimePlatform.Android;
        GameObject agentObj = new GameObject("ValdenexOfferwallAgent");
        ValdenexOfferwallAgent agent = agentObj.AddComponent<ValdenexOfferwallAgent>();
        agent.apiKeyAndroid = args.FirstOrDefault();
        agent.parameters = args.Skip(1).ToArray();
        agent.debugMode = true;
        agentObj.SendMessage("Awake");
        ValdenexOfferwallAndroid.Instance().Open();
        ValdenexOfferwallAndroid.Instance().onDestroy();
    }
}
