using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the game as the example host plays it, with the engine, the game and the host loaded
/// afresh (their statics too) and its saved data in its own folder, kept for a later start.
/// </summary>
sealed class Play
{
    sealed class Fresh : AssemblyLoadContext
    {
        protected override Assembly Load(AssemblyName name)
        {
            string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
            return name.Name is "Example" or "Game" or "Stubs" ? LoadFromAssemblyPath(path) : null;
        }
    }

    readonly Fresh context = new Fresh();
    readonly StringWriter output = new StringWriter();
    readonly object host;
    public readonly string DataPath;

    public Play(string scene, string dataPath = null)
    {
        DataPath = dataPath ?? Directory.CreateTempSubdirectory("game").FullName;
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
        context.LoadFromAssemblyName(new AssemblyName("Example"));
        host = Activator.CreateInstance(Type("Host"), output);
        host.GetType().GetMethod("Start").Invoke(host, new object[] { scene });
    }

    Type Type(string name) { return context.Assemblies.Select(a => a.GetType(name)).First(t => t != null); }

    /// <summary>Runs typed commands; returns what they printed, which holds no exception.</summary>
    public string Run(params string[] lines)
    {
        string printed = RunAllowingExceptions(lines);
        Assert.DoesNotContain("[exception]", printed);
        return printed;
    }

    /// <summary>Runs typed commands where a script's own exception is expected; returns what they printed.</summary>
    public string RunAllowingExceptions(params string[] lines)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string line in lines) host.GetType().GetMethod("Run").Invoke(host, new object[] { line });
        return output.ToString().Substring(start);
    }

    public bool Quit { get { return (bool)host.GetType().GetProperty("Quit").GetValue(host); } }

    /// <summary>A test's own call into the engine or a stand-in, e.g. setting the store paid.</summary>
    public object Call(string type, string method, params object[] args)
    {
        return Type(type).GetMethod(method).Invoke(null, args);
    }

    /// <summary>A static field of the game's, as the scripts left it.</summary>
    public object Static(string type, string field)
    {
        return Type(type).GetField(field).GetValue(null);
    }

    /// <summary>Writes a save-game key as the save-game package stores it.</summary>
    public void Save(string key, string json)
    {
        Directory.CreateDirectory(Path.Combine(DataPath, "SaveGame"));
        File.WriteAllText(Path.Combine(DataPath, "SaveGame", key), json);
    }
}
