/*
 * Saves and restores a set of teeth as JSON holding a version, a machine tag and teeth grouped by
 * shape level and index. Loading validates the text against a schema that is read from resources
 * once per process, then parses the version and machine and appends to Teeth. Saving groups Teeth
 * back into the same L and T key layout. The JObject is kept between calls and only its three
 * known keys are overwritten on save, so other keys from a loaded file survive a load and save.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NJsonSchema;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ToothDesigner.Machines;
using ToothDesigner.Properties;
using ToothDesigner.ToothShapes;
using ToothDesigner.Utilities;

namespace ToothDesigner.Serialization
{
    /// <summary>
    /// JSON file in text format for backup saving/restoring.
    /// </summary>
    class TeethBackupFile
    {
        /// <summary>
        /// A level key is L followed by the shape's integer value and a tooth key is T followed by
        /// the index, for example L2 and T7.
        /// </summary>
        const string LevelTag = "L{0}";
        const string MachineTypeTag = "_machine";
        const string TeethTag = "teeth";
        const string ToothTag = "T{0}";
        const string VersionTag = "_version";

        /// <summary>
        /// Load looks only for indices 0 to 9 under each level, while Save writes whatever indices
        /// Teeth holds.
        /// </summary>
        const int ToothCount = 10;

        static readonly JsonSchema Schema;

        static TeethBackupFile()
        {
            // The static constructor blocks on the asynchronous schema load, so a failure here
            // surfaces as TypeInitializationException on first use of the class.
            Schema = LoadSchema().Result;
        }

        JObject _document = new JObject();

        /// <summary>
        /// Version of the data.
        /// </summary>
        public uint DataLevel { get; set; }

        /// <summary>
        /// Serialized teeth.
        /// </summary>
        public List<PersistentTooth> Teeth { get; } = new List<PersistentTooth>();

        /// <summary>
        /// Target machine model.
        /// </summary>
        public MachineType Machine { get; set; }

        static async Task<JsonSchema> LoadSchema()
        {
            return await JsonSchema.FromJsonAsync(Resources.BackupSchema);
        }

        /// <summary>
        /// Adds <paramref name="tooth"/> to cache.
        /// </summary>
        public void AddTooth(ShapeType shape, int index, ToothParameters tooth)
        {
            Teeth.Add(new PersistentTooth(shape, index, tooth));
        }

        /// <summary>
        /// Loads content of JSON file <paramref name="fileName"/>.
        /// </summary>
        public void LoadFile(string fileName)
        {
            var json = File.ReadAllText(fileName);
            Load(json);
        }

        /// <summary>
        /// Saves current content to JSON file with <paramref name="fileName"/>.
        /// </summary>
        public void SaveFile(string fileName)
        {
            var json = Save();
            File.WriteAllText(fileName, json);
        }

        void Load(string json)
        {
            // Only the first reported error is thrown, with its path, kind and, when known, line
            // and position. In that case nothing is parsed and no property changes.
            var errors = Schema.Validate(json);
            foreach (var error in errors)
            {
                if (error.HasLineInfo)
                {
                    throw new JsonException($"{error.Path}: {error.Kind} on {error.LineNumber};{error.LinePosition}");
                }
                else
                {
                    throw new JsonException($"{error.Path}: {error.Kind}");
                }
            }

            _document = JObject.Parse(json);

            DataLevel = (uint)_document[VersionTag];
            // The tag goes through FromTag, so an unrecognized name loads as Unknown instead of
            // failing.
            Machine = MachineTypeInfo.FromTag((string)_document[MachineTypeTag]);

            var teeth = (JObject)_document[TeethTag];
            if (teeth == null)
            {
                return;
            }

            // Teeth is not cleared, so loaded teeth are appended to any already present. Only
            // levels for defined ShapeType values are read.
            foreach (ShapeType shape in Enum.GetValues(typeof(ShapeType)))
            {
                var level = teeth[String.Format(LevelTag, (int)shape)];
                if (level == null)
                {
                    continue;
                }

                for (var index = 0; index < ToothCount; index++)
                {
                    var tooth = (JArray)level[String.Format(ToothTag, index)];
                    if (tooth == null)
                    {
                        continue;
                    }

                    var data = new PersistentTooth(shape, index, tooth.Values<double>());
                    Teeth.Add(data);
                }
            }
        }

        /// <summary>
        /// Groups Teeth by Level and then by Index, so every tooth sharing both ends up in one
        /// array. For example, two teeth at level 1, index 3 both go under L1 then T3.
        /// </summary>
        string Save()
        {
            var levelContent = new JObject();
            {
                var map =
                    from tooth in Teeth
                    group tooth by tooth.Level into levelGroup
                    from indexGroup in levelGroup.GroupBy(tooth => tooth.Index)
                    select new { levelGroup, indexGroup };
                foreach (var items in map.GroupBy(a => a.levelGroup.Key, a => a.indexGroup))
                {
                    var indexContent = new JObject();
                    foreach (var item in items)
                    {
                        var teethContent = new JArray();
                        foreach (var tooth in item)
                        {
                            teethContent.Add(tooth.Values);
                        }

                        indexContent[string.Format(ToothTag, item.Key)] = teethContent;
                    }

                    levelContent[string.Format(LevelTag, (int)items.Key)] = indexContent;
                }
            }

            _document[VersionTag] = DataLevel;
            _document[MachineTypeTag] = MachineTypeInfo.Tag(Machine);
            _document[TeethTag] = levelContent;

            // Newtonsoft's ToString writes the document as indented text.
            return _document.ToString();
        }
    }
}
