/*
 * Checks through xUnit which calls the offerwall sends to its native class. The constructor
 * captures console output, where the stub bridge prints one line for each Java call, and
 * NativeCalls splits that text back into lines for the asserts. The scene list and
 * Application.platform are static and shared between tests, so Dispose resets both after each
 * test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class ValdenexOfferwallTests : IDisposable
{
    private const string NATIVE = "com.welsavo.u3d.plugins.valdenex.offerwall.o.";

    private StringWriter _output = new StringWriter();

    public ValdenexOfferwallTests()
    {
        Console.SetOut(this._output);
    }

    public void Dispose()
    {
        // Find returns null when a test made no agent, and removing null leaves the scene
        // unchanged
        GameObject.DestroyImmediate(GameObject.Find("ValdenexOfferwallAgent"));
        Application.platform = RuntimePlatform.WindowsEditor;
    }

    //Lines that reached the native side
    private string[] NativeCalls()
    {
        // Empty entries are dropped so the trailing newline adds no item
        return this._output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    //Puts an agent with this config in the scene and calls its Awake on Android, as the engine does
    private ValdenexOfferwallAgent StartAgent(string apiKey, string[] parameters)
    {
        Application.platform = RuntimePlatform.Android;
        GameObject agentObj = new GameObject("ValdenexOfferwallAgent");
        ValdenexOfferwallAgent agent = agentObj.AddComponent<ValdenexOfferwallAgent>();
        agent.apiKeyAndroid = apiKey;
        agent.parameters = parameters;
        agentObj.SendMessage("Awake");
        return agent;
    }

    //Init, Open and onDestroy as a game calls them, with no agent in the scene
    private void CallAsGame()
    {
        ValdenexOfferwallAndroid.Instance().SetNativeHelper(new ValdenexOfferwallNativeHelper());
        // A null key and a null-valued entry: on Android the expected line is "a(, [k=v%20w],
        // True)", with the key empty and the null entry left out
        ValdenexOfferwallAndroid.Instance().Init(null, new Dictionary<string, string> { { "k", "v w" }, { "n", null } }, true);
        ValdenexOfferwallAndroid.Instance().Open();
        ValdenexOfferwallAndroid.Instance().onDestroy();
    }

    [Fact]
    public void AwakeCreatesTheNativeObjectAndInitsWithTheTrimmedKeyAndEncodedParameters()
    {
        ValdenexOfferwallAgent agent = this.StartAgent(" key1 ", new string[] { "level:5", "name:Jörg Ü", "bad", "a:b:c", "q&=:x+y#z" });

        // Expected: key trimmed, each item split at its first colon, "bad" dropped, both sides
        // percent-encoded as UTF-8, and debug False since it was never set
        Assert.Equal(new string[] { NATIVE + "i()", NATIVE + "a(key1, [level=5, name=J%C3%B6rg%20%C3%9C, a=b%3Ac, q%26%3D=x%2By%23z], False)" }, this.NativeCalls());
        Assert.Equal("key1", agent.apiKeyAndroid);
    }

    [Fact]
    public void AwakeWithABlankKeyDoesNotInit()
    {
        this.StartAgent("   ", new string[] { "level:5" });

        // Only the native object is made: a key of only spaces gets no a call
        Assert.Equal(new string[] { NATIVE + "i()" }, this.NativeCalls());
    }

    [Fact]
    public void InitOpenAndOnDestroyReachTheNativeObjectOnAndroid()
    {
        Application.platform = RuntimePlatform.Android;
        this.CallAsGame();

        Assert.Equal(new string[] { NATIVE + "i()", NATIVE + "a(, [k=v%20w], True)", NATIVE + "b()", NATIVE + "d()" }, this.NativeCalls());
    }

    [Fact]
    public void OffAndroidNoCallReachesTheNativeSide()
    {
        this.CallAsGame();

        // Platform is still WindowsEditor, from its default or from Dispose
        Assert.Empty(this.NativeCalls());
    }
}
