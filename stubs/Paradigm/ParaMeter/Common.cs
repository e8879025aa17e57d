// Stand-in for Paradigm.ParaMeter.Common, which is not served.
using Paradigm.ParaMeter.API.Models;
using System.Text.RegularExpressions;

namespace Paradigm.ParaMeter.Common;

public enum DesignSoftware
{
    None,
    Dbd,
    Ebd,
    Air,
    Mwf,
}

public static partial class CompiledRegexes
{
    /// <summary>
    /// "P11111[.1] - Project Name": group 1 is "P11111.1", group 2 "P11111", group 3 the project
    /// number "11111", group 4 the building number and group 5 the name.
    /// </summary>
    [GeneratedRegex(@"^((P(\d+))(?:\.(\d+))?) - (.+)$")]
    public static partial Regex ProjectBuildingRegex();
}

public static class BuildingExtensions
{
    public static IEnumerable<BasicBuildingModel> InProjectOrder(this IEnumerable<BasicBuildingModel> buildings) =>
        buildings.OrderBy(b => b.Name, StringComparer.OrdinalIgnoreCase);
}
