/*
 * Picks the active machine model and its settings at startup, either from the last one persisted
 * in application settings or, when none is stored, an Nbs200 with default values. SetNewMachine is
 * the single path that replaces the current machine: it builds a model-specific default config,
 * copies the caller's values into it, writes the choice back to settings as JSON and raises
 * Changed. DefaultFromId maps a model to its config object and CreateCncGenerator maps the current
 * model to a CNC line generator.
 */
using System;
using Newtonsoft.Json;
using ToothDesigner.Machines;
using ToothDesigner.Properties;
using ToothDesigner.Serialization;
using ToothDesigner.ToothShapes;

namespace ToothDesigner
{
    internal class Machine
    {
        public Machine()
        {
            if (!string.IsNullOrEmpty(Settings.Default.LastMachine))
            {
                // The stored favorite supplies the model type and the values to copy; the model
                // version is always reset to the supported one.
                var favorite = JsonConvert.DeserializeObject<Favorite>(Settings.Default.LastMachine);
                var id = new MachineId(
                    favorite.Type,
                    MachineId.SupportedModelVersion);
                var config = DefaultFromId(id);
                // Overlaying the favorite on a fresh default leaves any value the favorite lacks
                // at its default.
                config.CopyFrom(favorite);
                SetNewMachine(id, config);
            }
            else
            {
                var id = new MachineId(MachineType.Nbs200, MachineId.SupportedModelVersion);
                var config = DefaultFromId(id);
                SetNewMachine(id, config);
            }
        }

        public IMachine Config { get; private set; }

        public MachineId Id { get; private set; }

        /// <summary>
        /// Every listed model shares the Nbs config class, parameterised by type; any other type
        /// throws ArgumentException.
        /// </summary>
        public static IMachine DefaultFromId(MachineId id)
        {
            switch (id.Type)
            {
                case MachineType.Nbs80:
                case MachineType.Nbs81:
                case MachineType.Nbs82:
                case MachineType.Nbs100:
                case MachineType.Nbs101:
                case MachineType.Nbs200:
                case MachineType.Nbs300:
                case MachineType.Nbs800:
                    return new Nbs(id.Type, id.Persistent);
            }

            throw new ArgumentException(nameof(id));
        }

        /// <summary>
        /// Nbs300 and Nbs800 use their own generator; every other listed model uses the base
        /// CncLines. The unsupported Nbs80 and Nbs100 have none.
        /// </summary>
        public CncLines CreateCncGenerator()
        {
            switch (Id.Type)
            {
                case MachineType.Nbs81:
                case MachineType.Nbs82:
                case MachineType.Nbs101:
                case MachineType.Nbs200:
                    return new CncLines(Config);
                case MachineType.Nbs300:
                case MachineType.Nbs800:
                    return new CncLinesNbs300(Config);
            }

            throw new NotSupportedException();
        }

        public event EventHandler<EventArgs> Changed;

        public void SetNewMachine(MachineId id, IMachineConfig config)
        {
            Id = id;
            // Building a fresh default and copying into it means Config never shares the caller's
            // config object.
            var machine = DefaultFromId(id);
            machine.CopyFrom(config);
            Config = machine;

            // The favorite is saved with an empty name, so the next start restores this model and
            // these values.
            var favorite = new Favorite(string.Empty, id.Type, config);
            Settings.Default.LastMachine = JsonConvert.SerializeObject(favorite);
            // During construction nothing can have subscribed yet, so only later calls reach
            // listeners.
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
