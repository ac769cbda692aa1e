using System.IO;
using Xunit;
public class T5ScratchTests
{
    static void L(string s) { File.AppendAllText("/tmp/t5scratch/out.txt", s + "\n"); }
    static void Dump() { foreach (var go in UnityEngine.Object.FindObjectsOfType<UnityEngine.GameObject>()) if (go.activeInHierarchy) L("GO " + go.name); }
    [Fact]
    public void Scratch()
    {
        File.WriteAllText("/tmp/t5scratch/out.txt", "");
        TestHost.Boot();
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 60f, "login scene");
        var id = GameSparks.Core.GSServerStandIn.Instance.CreateAccount("tester", "secret", "t@example.org");
        GameSparks.Core.GSServerStandIn.Instance.Player(id).SetLong("onboardingStatus", 1000);
        TestHost.Run(1f);
        TestHost.Type("EmailInputField", "tester");
        TestHost.Type("PasswordInputField", "secret");
        TestHost.Click("LogInButton");
        for (int i = 0; i < 10; i++) { TestHost.Run(1f); L("SCENE " + i + " " + TestHost.ActiveScene()); }
        Dump();
        TestHost.Click("ShopButton");
        for (int i = 0; i < 5; i++) { TestHost.Run(1f); L("SCENE " + i + " " + TestHost.ActiveScene()); }
        Dump();
    }
}
