// Stand-in for the ParaMeter API client and its server, which are not served: a working
// replacement that keeps the developments and buildings in a JSON data file instead of on a server.
using Paradigm.ParaMeter.API.Models;
using Paradigm.ParaMeter.API.Models.Requests;
using Paradigm.ParaMeter.API.Models.Responses;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Paradigm.ParaMeter.API.Client;

public class ParaMeterClient(string dataFile) : IParaMeterClient
{
    private static readonly JsonSerializerOptions JsonOptions = new() { WriteIndented = true, Converters = { new JsonStringEnumConverter() } };

    private class Data
    {
        public List<DevelopmentModel> Developments { get; set; } = [];
        public List<BuildingModel> Buildings { get; set; } = [];
    }

    public Task<ApiResponse<BuildingModel>> GetBuilding(string id) => Run(data => Find(data, id));

    public Task<ApiResponse<DevelopmentModel>> GetProject(string developmentId) => Run(data =>
    {
        var development = data.Developments.FirstOrDefault(d => d.Id == developmentId)
            ?? throw new KeyNotFoundException("No development with id " + developmentId);
        development.Buildings = data.Buildings.Where(b => b.DevelopmentId == developmentId).ToList<BasicBuildingModel>();
        return development;
    });

    public Task<ApiResponse<List<BasicBuildingModel>>> ListBuildings(string? developmentId, bool detailed) => Run(data =>
        data.Buildings.Where(b => developmentId == null || b.DevelopmentId == developmentId)
            .Select(b => detailed ? b : new BasicBuildingModel { Id = b.Id, Name = b.Name, Empty = b.Empty, DesignSoftware = b.DesignSoftware })
            .ToList());

    public Task<ApiResponse<BuildingModel>> CreateBuilding(CreateBuildingRequest request) => Run(data =>
    {
        var building = new BuildingModel
        {
            Id = Guid.NewGuid().ToString("N"),
            Name = request.Name,
            Empty = true,
            DesignSoftware = request.DesignSoftware,
            Identifier = new BuildingIdentifier { ProjectNumber = request.ProjectNumber },
        };
        data.Buildings.Add(building);
        return building;
    }, save: true);

    public Task<ApiResponse<ImportDataResponse>> ImportData(string buildingId, string file) => Run(data =>
    {
        var building = Find(data, buildingId);
        var info = new FileInfo(file);
        var response = new ImportDataResponse();
        if (!info.Exists || info.Length == 0)
        {
            response.Messages.Add(new(ImportDataResponse.Severity.ERROR, info.Exists ? info.Name + " is empty." : file + " was not found."));
            return response;
        }

        building.ImportedFiles.Add(info.Name);
        building.Empty = false;
        response.Messages.Add(new(ImportDataResponse.Severity.INFO, $"Imported {info.Name} ({info.Length} bytes)."));
        return response;
    }, save: true);

    private static BuildingModel Find(Data data, string id) =>
        data.Buildings.FirstOrDefault(b => b.Id == id) ?? throw new KeyNotFoundException("No building with id " + id);

    /// <summary>
    /// Reads the data file, answers from it, and writes it back when the call changes it; any
    /// exception becomes the response's Error.
    /// </summary>
    private async Task<ApiResponse<T>> Run<T>(Func<Data, T> call, bool save = false)
    {
        try
        {
            var data = JsonSerializer.Deserialize<Data>(await File.ReadAllTextAsync(dataFile), JsonOptions)!;
            var content = call(data);
            if (save)
                await File.WriteAllTextAsync(dataFile, JsonSerializer.Serialize(data, JsonOptions));
            return new ApiResponse<T>(content, null);
        }
        catch (Exception ex)
        {
            return new ApiResponse<T>(default, ex);
        }
    }
}
