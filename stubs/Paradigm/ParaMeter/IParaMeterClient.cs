// Stand-in for the ParaMeter API client, which is not served.
using Paradigm.ParaMeter.API.Models;
using Paradigm.ParaMeter.API.Models.Requests;
using Paradigm.ParaMeter.API.Models.Responses;

namespace Paradigm.ParaMeter.API.Client;

public interface IParaMeterClient
{
    Task<ApiResponse<BuildingModel>> GetBuilding(string id);

    Task<ApiResponse<DevelopmentModel>> GetProject(string developmentId);

    /// <summary>
    /// Lists the buildings of one development, or all when developmentId is null; without details
    /// each entry is a BasicBuildingModel summary.
    /// </summary>
    Task<ApiResponse<List<BasicBuildingModel>>> ListBuildings(string? developmentId, bool detailed);

    Task<ApiResponse<BuildingModel>> CreateBuilding(CreateBuildingRequest request);

    /// <summary>
    /// Imports a design file into a building.
    /// </summary>
    Task<ApiResponse<ImportDataResponse>> ImportData(string buildingId, string file);
}

/// <summary>
/// A call's answer: Error is set when the call failed, Content otherwise.
/// </summary>
public class ApiResponse<T>(T? content, Exception? error)
{
    public T? Content { get; } = content;
    public Exception? Error { get; } = error;
    public bool IsSuccessStatusCode => Error == null;
    public bool IsSuccessful => IsSuccessStatusCode && Content != null;
}
