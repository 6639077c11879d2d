using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace SellaRen.Tests
{
    public class FirewallRuleTests
    {
        [Fact]
        public void MainAddsTheLicenceServerRuleThroughNetsh()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "ScientificComputing.sln")))
                root = Path.GetDirectoryName(root);
            string rules = Path.Combine(Path.GetTempPath(), "netsh-rules-" + Guid.NewGuid().ToString("N"));
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("NETSH_RULES", rules);
            Environment.SetEnvironmentVariable("PATH", Path.Combine(root, "stubs", "netsh") + Path.PathSeparator + path);
            try
            {
                MethodInfo main = Assembly.Load("SellaRen").GetType("SellaRen.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                main.Invoke(null, new object[] { new string[0] });
                Assert.Equal("Lormefen LS\tTCP\t10106\tin", File.ReadAllText(rules).Trim());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                File.Delete(rules);
            }
        }
    }
}
