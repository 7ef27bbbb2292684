/*
 * Keeps named machine-limit presets as one JSON string in the application settings. Load
 * deserializes that string, or starts with an empty list when the string is null or empty. Add and
 * Remove change the in-memory list and then rewrite the whole setting through Save, which only
 * assigns the settings property and does not call Settings.Default.Save. Each Favorite copies its
 * limit values out of an IMachineConfig when it is constructed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using ToothDesigner.Machines;
using ToothDesigner.Properties;

namespace ToothDesigner.Serialization
{
    [JsonObject]
    class Favorite : IMachineConfig
    {
        /// <summary>
        /// Private parameterless constructor for Json.NET, which then fills the properties through
        /// their public setters.
        /// </summary>
        [JsonConstructor]
        private Favorite()
        { }

        /// <summary>
        /// Copies every limit and flag from source at this moment. HostName is not set here and
        /// stays null.
        /// </summary>
        public Favorite(string name, MachineType type, IMachineConfig source)
        {
            Name = name;
            Type = type;
            LimXN = source.LimXN;
            LimXP = source.LimXP;
            LimZN = source.LimZN;
            LimZP = source.LimZP;
            Orovnavac = source.Orovnavac;
            VMaxMmM = source.VMaxMmM;
            VMinMmM = source.VMinMmM;
            BMS = source.BMS;
        }

        public string HostName { get; set; }
        public string Name { get; set; }
        public MachineType Type { get; set; }
        public BmsType BMS { get; set; }
        public double LimXN { get; set; }
        public double LimXP { get; set; }
        public double LimZN { get; set; }
        public double LimZP { get; set; }
        public bool Orovnavac { get; set; }
        public double VMaxMmM { get; set; }
        public double VMinMmM { get; set; }
    }

    class Favorites : IEnumerable<Favorite>
    {
        private readonly List<Favorite> _favorites;

        private Favorites(List<Favorite> content)
        {
            _favorites = content;
        }

        private Favorites()
        {
            _favorites = new List<Favorite>();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return _favorites.GetEnumerator();
        }

        public IEnumerator<Favorite> GetEnumerator()
        {
            return _favorites.GetEnumerator();
        }

        public Favorite this[int index]
        {
            get { return _favorites[index]; }
        }

        public static Favorites Load()
        {
            var content = Settings.Default.Favorites;
            if (string.IsNullOrEmpty(content))
                return new Favorites();
            else
            {
                return new Favorites(
                    JsonConvert.DeserializeObject<List<Favorite>>(content)
                    );
            }
        }

        public void Add(Favorite favorite)
        {
            _favorites.Add(favorite);
            Save();
        }

        public void Remove(Favorite favorite)
        {
            // Favorite does not override Equals, so List.Remove removes only this same instance.
            // Save still runs when nothing matched.
            _favorites.Remove(favorite);
            Save();
        }

        private void Save()
        {
            // Favorites implements IEnumerable<Favorite>, so Json.NET writes it as a JSON array,
            // which is the shape Load reads back as List<Favorite>.
            Settings.Default.Favorites = JsonConvert.SerializeObject(this);
        }
    }
}
