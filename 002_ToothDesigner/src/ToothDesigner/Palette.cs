/*
 * Holds the colours used for drawing, as serialisable brush and pen descriptions keyed by name
 * plus an unnamed indexed brush list, and the GDI+ Brush and Pen objects built from them. The
 * descriptions change through the preset methods, Load, or RestoreState, and only Refresh rebuilds
 * the drawing objects from them, so Refresh must follow any change before the objects are used.
 * SaveState and RestoreState keep an in-memory snapshot so edits can be rolled back, while Save
 * and Load persist the named brushes and pens, but not the indexed list, to application settings
 * as JSON.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using CncView.XyzDrawing;
using Newtonsoft.Json;
using ToothDesigner.Properties;
using ToothDesigner.Serialization;
using ToothDesigner.Utilities;

namespace ToothDesigner
{
    public class Palette : IDisposable, IPalette
    {
        /// <summary>
        /// Snapshot fields are null until SaveState runs.
        /// </summary>
        private Dictionary<NamedBrush, PaletteBrush> _savedBrushes;
        private List<PaletteBrush> _savedIndexedBrushes;
        private Dictionary<NamedPen, PalettePen> _savedPens;
        /// <summary>
        /// Drawing objects owned by this palette; they are released by Dispose and rebuilt by
        /// Refresh.
        /// </summary>
        private readonly Dictionary<NamedBrush, Brush> _brushObjects = new Dictionary<NamedBrush, Brush>();
        private readonly List<Brush> _indexedBrushObjects = new List<Brush>();
        private readonly Dictionary<NamedPen, Pen> _penObjects = new Dictionary<NamedPen, Pen>();

        /// <summary>
        /// The indexed list comes only from the presets and the snapshot.
        /// </summary>
        private List<PaletteBrush> IndexedBrushes { get; set; } = new List<PaletteBrush>();

        private Dictionary<NamedBrush, PaletteBrush> _brushes = new Dictionary<NamedBrush, PaletteBrush>();
        private Dictionary<NamedPen, PalettePen> _pens = new Dictionary<NamedPen, PalettePen>();

        public Palette()
        {
            // Refresh runs right after the defaults, so the object collections are never empty
            // after construction.
            SetPaletteDefault();
            Refresh();
        }

        public IReadOnlyDictionary<NamedBrush, PaletteBrush> Brushes => _brushes;
        public IReadOnlyDictionary<NamedPen, PalettePen> Pens => _pens;

        public void Dispose()
        {
            // Dispose releases the objects but leaves them in the collections; Refresh clears them
            // right after calling it.
            foreach (var b in _indexedBrushObjects)
            {
                b.Dispose();
            }

            foreach (var p in _penObjects.Values)
            {
                p.Dispose();
            }

            foreach (var b in _brushObjects.Values)
            {
                b.Dispose();
            }
        }

        public IReadOnlyDictionary<NamedBrush, Brush> BrushObjects => _brushObjects;

        public Pen CreateAlphaPen(NamedPen pen, int alpha)
        {
            // Each call builds a new pen that isn't kept in _penObjects, so Dispose never releases
            // it. An unknown name throws KeyNotFoundException.
            return _pens[pen].CreatePen(alpha);
        }

        public IReadOnlyList<Brush> IndexedBrushObjects => _indexedBrushObjects;

        public IReadOnlyDictionary<NamedPen, Pen> PenObjects => _penObjects;

        public static Palette Load()
        {
            // Starting from a palette with defaults means any name absent from the stored JSON
            // keeps its default entry.
            var palette = new Palette();
            if (!string.IsNullOrEmpty(Settings.Default.PaletteNamedBrushes))
            {
                try
                {
                    // The whole string is deserialised before the loop starts, so a JsonException
                    // leaves every default in place.
                    foreach (var item in JsonConvert.DeserializeObject<Dictionary<NamedBrush, PaletteBrush>>(
                        Settings.Default.PaletteNamedBrushes))
                    {
                        palette._brushes[item.Key] = item.Value;
                    }
                }
                catch (JsonException)
                {
                    // Clearing the stored text makes the next Load skip the bad data and use the
                    // defaults.
                    Settings.Default.PaletteNamedBrushes = string.Empty;
                }
            }

            if (!string.IsNullOrEmpty(Settings.Default.PaletteNamedPens))
            {
                try
                {
                    foreach (var item in JsonConvert.DeserializeObject<Dictionary<NamedPen, PalettePen>>(
                        Settings.Default.PaletteNamedPens))
                    {
                        palette._pens[item.Key] = item.Value;
                    }
                }
                catch (JsonException)
                {
                    Settings.Default.PaletteNamedPens = string.Empty;
                }
            }

            // The constructor already built objects from the defaults; this call disposes them and
            // rebuilds from the loaded entries.
            palette.Refresh();
            return palette;
        }

        public void Refresh()
        {
            // Releasing the old objects before clearing matters; once the references are dropped
            // they can no longer be disposed here.
            Dispose();
            _brushObjects.Clear();
            _penObjects.Clear();
            _indexedBrushObjects.Clear();

            // Add can't hit a duplicate key, because the collections were just cleared and the
            // sources are dictionaries.
            foreach (var b in Brushes)
            {
                _brushObjects.Add(b.Key, b.Value.CreateBrush());
            }

            foreach (var p in Pens)
            {
                _penObjects.Add(p.Key, p.Value.CreatePen());
            }

            foreach (var b in IndexedBrushes)
            {
                _indexedBrushObjects.Add(b.CreateBrush());
            }
        }

        public void RestoreState()
        {
            // SaveState must run first, since ToDictionary throws ArgumentNullException on a null
            // snapshot. New instances are built from the snapshot rather than reusing its objects,
            // and the drawing objects stay stale until Refresh.
            _pens = _savedPens.ToDictionary(x => x.Key, x => new PalettePen(x.Value));
            _brushes = _savedBrushes.ToDictionary(x => x.Key, x => new PaletteBrush(x.Value));
            IndexedBrushes = _savedIndexedBrushes.Select(x => new PaletteBrush(x)).ToList();
        }

        public void Save()
        {
            // Only the named brushes and pens are written; Load reads back the same two settings.
            Settings.Default.PaletteNamedBrushes = JsonConvert.SerializeObject(_brushes);
            Settings.Default.PaletteNamedPens = JsonConvert.SerializeObject(_pens);
        }

        public void SaveState()
        {
            // The snapshot is built from new instances rather than the live objects, so replacing
            // entries in the live collections later doesn't change it.
            _savedPens = _pens.ToDictionary(x => x.Key, x => new PalettePen(x.Value));
            _savedBrushes = _brushes.ToDictionary(x => x.Key, x => new PaletteBrush(x.Value));
            _savedIndexedBrushes = IndexedBrushes.Select(x => new PaletteBrush(x)).ToList();
        }

        /// <summary>
        /// Each preset, including this one, replaces all three description sets with the same nine
        /// brush names, ten pen names and three indexed brushes, so lookups by name work under any
        /// preset. Nothing is rebuilt until Refresh.
        /// </summary>
        public void SetPaletteCustom1()
        {
            IndexedBrushes = new List<PaletteBrush>
            {
                new PaletteBrush(16744448), new PaletteBrush(8388863), new PaletteBrush(32768),
            };

            _brushes = new Dictionary<NamedBrush, PaletteBrush>
            {
                { NamedBrush.Background, new PaletteBrush(16316664) },
                { NamedBrush.BackgroundHighlighted, new PaletteBrush(790561) },
                { NamedBrush.MachineSetup, new PaletteBrush(2508371) },
                { NamedBrush.MachineSetupHighlighted, new PaletteBrush(14268844) },
                { NamedBrush.ToothSide, new PaletteBrush(14219836) },
                { NamedBrush.ToothSideHighlighted, new PaletteBrush(6409788) },
                { NamedBrush.ToothBase, new PaletteBrush(2440054) },
                { NamedBrush.Material, new PaletteBrush(Color.FromArgb(2136299347)) },
                { NamedBrush.MaterialHighlighted, new PaletteBrush(Color.FromArgb(2136299347)) },
            };

            _pens = new Dictionary<NamedPen, PalettePen>
            {
                { NamedPen.BackgroundHighlighted, new PalettePen(16316664) },
                { NamedPen.BackgroundHighlighted1, new PalettePen(4243967) },
                { NamedPen.MachineSetup, new PalettePen(8360106) },
                { NamedPen.MachineSetupHighlighted, new PalettePen(11447973) },
                { NamedPen.ToothSide, new PalettePen(16737280) },
                { NamedPen.ToothSideHighlighted, new PalettePen(Color.Black, 2) },
                { NamedPen.ToothBase, new PalettePen(6409788) },
                { NamedPen.Debug, new PalettePen(15167313) },
                { NamedPen.Debug1, new PalettePen(11447982) },
                { NamedPen.Lines, new PalettePen(16777215) },
            };
        }

        public void SetPaletteCustom2()
        {
            IndexedBrushes = new List<PaletteBrush>
            {
                new PaletteBrush(16744448), new PaletteBrush(8388863), new PaletteBrush(32768),
            };

            _brushes = new Dictionary<NamedBrush, PaletteBrush>
            {
                { NamedBrush.Background, new PaletteBrush(0) },
                { NamedBrush.BackgroundHighlighted, new PaletteBrush(16777215) },
                { NamedBrush.MachineSetup, new PaletteBrush(0) },
                { NamedBrush.MachineSetupHighlighted, new PaletteBrush(16777215) },
                { NamedBrush.ToothSide, new PaletteBrush(13434675) },
                { NamedBrush.ToothSideHighlighted, new PaletteBrush(32768) },
                { NamedBrush.ToothBase, new PaletteBrush(15263999) },
                { NamedBrush.Material, new PaletteBrush(12632256, 16777215, HatchStyle.Percent30) },
                { NamedBrush.MaterialHighlighted, new PaletteBrush(12632256, 16777215, HatchStyle.Percent10) },
            };

            _pens = new Dictionary<NamedPen, PalettePen>
            {
                { NamedPen.BackgroundHighlighted, new PalettePen(0) },
                { NamedPen.BackgroundHighlighted1, new PalettePen(255) },
                { NamedPen.MachineSetup, new PalettePen(8404992) },
                { NamedPen.MachineSetupHighlighted, new PalettePen(11447973) },
                { NamedPen.ToothSide, new PalettePen(8421504) },
                { NamedPen.ToothSideHighlighted, new PalettePen(Color.Black, 2) },
                { NamedPen.ToothBase, new PalettePen(32768) },
                { NamedPen.Debug, new PalettePen(16711680) },
                { NamedPen.Debug1, new PalettePen(0) },
                { NamedPen.Lines, new PalettePen(0) },
            };
        }

        /// <summary>
        /// These are the values the constructor applies and that Load overlays with stored entries.
        /// </summary>
        public void SetPaletteDefault()
        {
            IndexedBrushes = new List<PaletteBrush>
            {
                new PaletteBrush(Color.Yellow), new PaletteBrush(Color.Brown), new PaletteBrush(Color.Gray),
            };

            _brushes = new Dictionary<NamedBrush, PaletteBrush>
            {
                { NamedBrush.Background, new PaletteBrush(Color.Black) },
                { NamedBrush.BackgroundHighlighted, new PaletteBrush(Color.FromKnownColor(KnownColor.ControlLight)) },
                { NamedBrush.MachineSetup, new PaletteBrush(Color.Black) },
                { NamedBrush.MachineSetupHighlighted, new PaletteBrush(Color.White) },
                { NamedBrush.ToothSide, new PaletteBrush(Color.Yellow) },
                { NamedBrush.ToothSideHighlighted, new PaletteBrush(Color.Red) },
                { NamedBrush.ToothBase, new PaletteBrush(Color.LightGray) },
                { NamedBrush.Material, new PaletteBrush(Color.LightBlue) },
                { NamedBrush.MaterialHighlighted, new PaletteBrush(Color.LightSeaGreen) },
            };

            _pens = new Dictionary<NamedPen, PalettePen>
            {
                { NamedPen.BackgroundHighlighted, new PalettePen(Color.Black) },
                { NamedPen.BackgroundHighlighted1, new PalettePen(Color.Blue) },
                { NamedPen.MachineSetup,new PalettePen(Color.DarkGray) },
                { NamedPen.MachineSetupHighlighted, new PalettePen(Color.Black) },
                { NamedPen.ToothSide, new PalettePen(Color.Black) },
                { NamedPen.ToothSideHighlighted, new PalettePen(Color.Black, 2.0f) },
                { NamedPen.ToothBase, new PalettePen(Color.Red) },
                { NamedPen.Debug, new PalettePen(Color.Red) },
                { NamedPen.Debug1, new PalettePen(Color.Black) },
                { NamedPen.Lines, new PalettePen(Color.Black) },
            };
        }
    }
}
