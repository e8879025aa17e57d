// Stand-in for the ParaMeter API models, which are not served.
using Paradigm.ParaMeter.Common;
using System.Text.Json.Serialization;

namespace Paradigm.ParaMeter.API.Models;

public class BasicBuildingModel
{
    public string Id { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// True while no design data has been imported into the building.
    /// </summary>
    public bool Empty { get; set; }

    public DesignSoftware DesignSoftware { get; set; }
}

public class BuildingModel : BasicBuildingModel
{
    public string? DevelopmentId { get; set; }
    public BuildingIdentifier Identifier { get; set; } = new();
    public List<string> ImportedFiles { get; set; } = [];
}

public class BuildingIdentifier
{
    /// <summary>
    /// The digits of "P11111", as group 3 of CompiledRegexes.ProjectBuildingRegex gives them.
    /// </summary>
    public string ProjectNumber { get; set; } = string.Empty;
}

/// <summary>
/// A development, the project that groups buildings.
/// </summary>
public class DevelopmentModel
{
    public string Id { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;

    [JsonIgnore]
    public List<BasicBuildingModel> Buildings { get; set; } = [];
}
