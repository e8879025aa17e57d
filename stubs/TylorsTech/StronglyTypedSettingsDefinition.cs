// Stand-in for TylorsTech.SimpleJsonSettings, which is not served: settings kept in one JSON file,
// where the [DefaultValue]s and initialisers fill in what the file lacks.
using Newtonsoft.Json;
using System.ComponentModel;
using System.Reflection;

namespace TylorsTech.SimpleJsonSettings;

public abstract class StronglyTypedSettingsDefinition
{
    private static readonly JsonSerializerSettings JsonSettings = new()
    {
        // Lists and dictionaries from the file replace the initialisers' instead of adding to them.
        ObjectCreationHandling = ObjectCreationHandling.Replace,
        Formatting = Formatting.Indented,
    };

    [JsonIgnore]
    public string FilePath { get; private set; } = string.Empty;

    public static T Load<T>(string path) where T : StronglyTypedSettingsDefinition, new()
    {
        var settings = new T { FilePath = path };
        foreach (var property in typeof(T).GetProperties())
            if (property.GetCustomAttribute<DefaultValueAttribute>() is { } defaultValue)
                property.SetValue(settings, defaultValue.Value);
        if (File.Exists(path))
            JsonConvert.PopulateObject(File.ReadAllText(path), settings, JsonSettings);
        return settings;
    }

    public void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
        File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, JsonSettings));
    }
}
