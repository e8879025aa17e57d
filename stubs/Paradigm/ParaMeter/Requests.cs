// Stand-in for the ParaMeter API models, which are not served.
using Paradigm.ParaMeter.Common;

namespace Paradigm.ParaMeter.API.Models.Requests;

public record CreateBuildingRequest(string Name, string ProjectNumber, DesignSoftware DesignSoftware);
