// Stand-in for the TS3AudioBot host, which no registry serves: the attributes and namespaces the
// plugin names, and a start that runs one chat command given as words.
using System;
using System.Linq;
using System.Reflection;

namespace TS3AudioBot.Audio { }
namespace TS3AudioBot.Config { }
namespace TS3AudioBot.Helper { }
namespace TS3AudioBot.Localization { }
namespace TS3AudioBot.ResourceFactories { }

namespace TS3AudioBot.Plugins
{
    [AttributeUsage(AttributeTargets.Class)]
    public class StaticPluginAttribute : Attribute { }
}

namespace TS3AudioBot.CommandSystem
{
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandAttribute : Attribute
    {
        public CommandAttribute(string name) { Name = name; }

        public string Name { get; }
    }
}

namespace TS3AudioBot
{
    public static class Bot
    {
        public static void Main(string[] args) => Console.WriteLine(Run(args).TrimEnd());

        public static string Run(params string[] words)
        {
            var plugins = typeof(Bot).Assembly.GetTypes().Where(t => t.IsDefined(typeof(Plugins.StaticPluginAttribute)));
            foreach (var method in plugins.SelectMany(t => t.GetMethods()))
            {
                var name = method.GetCustomAttribute<CommandSystem.CommandAttribute>()?.Name.Split(' ');
                if (name == null || !words.Take(name.Length).SequenceEqual(name))
                    continue;
                var parameters = method.GetParameters();
                var values = words.Skip(name.Length).ToArray();
                if (values.Length > parameters.Length || values.Length < parameters.Count(p => !p.IsOptional))
                    return "Wrong number of values for " + string.Join(" ", name);
                return (string)method.Invoke(null, parameters.Select((p, i) => i < values.Length ? values[i] : p.DefaultValue).ToArray());
            }
            return "Unknown command";
        }
    }
}
