/*
 * Workspace of drawing marks and pictures, stored as BSON through a default JsonSerializer. Both
 * lists start empty.
 */
using System.Collections.Generic;
using System.IO;
using CncView.XyzDrawing;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;

namespace ToothDesigner;

[JsonObject]
internal class WorkspaceDocument
{
    [JsonProperty]
    public IList<DrawingMark> Marks { get; set; } = new List<DrawingMark>();

    [JsonProperty]
    public IList<DrawingPicture> Pictures { get; set; } = new List<DrawingPicture>();

    public static WorkspaceDocument LoadFromFile(string fileName)
    {
        // FileMode.Open requires an existing file, so a missing file throws.
        using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
        using (var reader = new BsonReader(fileStream))
        {
            return new JsonSerializer().Deserialize<WorkspaceDocument>(reader);
        }
    }

    public void SaveToFile(string fileName)
    {
        // FileMode.Create replaces any existing file.
        using (var file = new FileStream(fileName, FileMode.Create, FileAccess.Write))
        using (var writer = new BsonWriter(file))
        {
            new JsonSerializer().Serialize(writer, this);
        }
    }
}
